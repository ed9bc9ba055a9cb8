using UnityEngine;

public class Gokickstartpage : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	void OnMouseDown()  
	{ 
		Application.OpenURL ("https://crowdfunding.example/projects/game?token=TOKEN_PLACEHOLDER");
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
