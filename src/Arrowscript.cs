/*
 * A clickable arrow that reports its actioncode to the game controller as the selected action and
 * bobs gently up and down.
 */
using UnityEngine;

public class Arrowscript : MonoBehaviour {
	public float speed;
	GameScript gamecontroller;
	int actioncode;
	// Use this for initialization
	void Start () {
		gamecontroller = GameObject.FindGameObjectWithTag ("GameController").GetComponent<GameScript>();
	}
	public void setactioncode(int i){
		actioncode = i;
	}
	void OnMouseDown()
	{
		gamecontroller.SetSelectedAction (actioncode);
		print (actioncode);
	}
	// Update is called once per frame
	void Update () {
		float step = speed * Time.deltaTime;
		// The target sits only sin(5t)*0.01 above or below the current spot, so each frame the
		// arrow drifts at most that far, capped by speed times deltaTime.
		transform.position = Vector3.MoveTowards(transform.position, new Vector3(transform.position.x,transform.position.y+Mathf.Sin(Time.time*5)*0.01f,transform.position.z), step);
	}
}
