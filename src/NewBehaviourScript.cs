using UnityEngine;

public class NewBehaviourScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	void OnMouseDown(){
		Application.LoadLevel("TutorialScene");
	}
	// Update is called once per frame
	void Update () {
	
	}
}
