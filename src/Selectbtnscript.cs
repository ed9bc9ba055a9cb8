/*
 * A clickable button that passes its stored action code to GameScript.SetSelectedAction and bobs
 * gently while moving toward z = -1.
 */
using UnityEngine;

public class Selectbtnscript : MonoBehaviour
{
	public float speed;

	private int actioncode;
	private GameScript gamecontroller;
	// Use this for initialization
	void Start ()
	{
		gamecontroller = GameObject.FindGameObjectWithTag ("GameController").GetComponent<GameScript> ();
	}

	public void setactioncode (int i)
	{
		actioncode = i;
	}
	
	void OnMouseDown()
	{
		gamecontroller.SetSelectedAction (actioncode);
		print (actioncode);
	}
	
	// Update is called once per frame
	void Update ()
	{
		float move = speed * Time.deltaTime;
		// The target y is shifted by sin(Time.time*5)*0.01, and each frame it moves at most
		// speed*deltaTime.
		transform.position = Vector3.MoveTowards (transform.position, new Vector3 (transform.position.x, transform.position.y+Mathf.Sin(Time.time*5)*0.01f, -1), move);
	}
}
