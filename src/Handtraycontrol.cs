/*
 * Slides a tray between a closed and an open position. settraystatus sets the target and clears
 * every hand selection. A click toggles the tray, but a closed tray stays closed while
 * animationshowing is true.
 */
using UnityEngine;

public class Handtraycontrol : MonoBehaviour {


	bool trayclosed;
	public Playerhand hand;
	public bool animationshowing;

	public GameObject tray;


	
	public void settraystatus(bool b){
		trayclosed = b;
		hand.setallselectstatus (false);
	}
	
	// Use this for initialization
	void Start () {
		trayclosed=true;
	}
	
	void OnMouseDown()  
	{ 
		if (trayclosed && !animationshowing) {


			settraystatus(false);
		}
		else{
			
			
			settraystatus(true);
		}
	} 
	
	// Update is called once per frame
	void Update () {
		// MoveTowards moves the tray at most 0.1 units per frame, so the slide speed depends on
		// frame rate.
		Vector3 closedpos = new Vector3(-5.06F,-6.36F,-2);
		if (trayclosed) {
			tray.transform.position= Vector3.MoveTowards(tray.transform.position,closedpos, 0.1f);	
		}
		Vector3 openpos = new Vector3(-5.06F,-4F,-2);
		if (!trayclosed) {
			tray.transform.position= Vector3.MoveTowards(tray.transform.position,openpos, 0.1f);			
		}
	}
}
