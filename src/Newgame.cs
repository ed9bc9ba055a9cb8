using UnityEngine;

public class Newgame : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	void OnMouseDown(){
		Application.LoadLevel("GameScene");
	}
	// Update is called once per frame
	void Update () {
	
	}
}
