/*
 * On click, spawns three tutorial page objects at the origin, stacked at z -6, -5.9 and -5.8.
 */
using UnityEngine;

public class Infoscript : MonoBehaviour {
	public GameObject tutorialpage1,tutorialpage2,tutorialpage3;

	bool click,waitingforclick;

	// Use this for initialization
	void Start () {
			
	}
	
	void OnMouseDown(){
		Instantiate(tutorialpage1, new Vector3(0,0,-6), new Quaternion(0, 0, 0, 0));
		Instantiate(tutorialpage2, new Vector3(0,0,-5.9f), new Quaternion(0, 0, 0, 0));
		Instantiate(tutorialpage3, new Vector3(0,0,-5.8f), new Quaternion(0, 0, 0, 0));
	}
	void Update () {
	}
}
