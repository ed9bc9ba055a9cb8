/*
 * Clicking it calls settraystatus(true) on both trays and, in phase 3, asks a yes/no question and
 * moves to phase 4 if the player answers Yes.
 */
using UnityEngine;
using System.Collections;

public class Skiplearningphase : MonoBehaviour
{
	public GameScript gamecontroller;
	public Handtraycontrol handtraycontroller;
	public Academyshow traycontroller;
	// Use this for initialization
	void Start ()
	{
	}

	IEnumerator skiplearning ()
	{
		if (gamecontroller.phase.CurrentPhase == 3) {
			gamecontroller.popupobject.setupyesnopopup ("Do you want to skip learning phase?");
			gamecontroller.popupobject.startpopup ();
			while (gamecontroller.popupobject.getshowpopup ()) {
				yield return new WaitForSeconds (1);
			}
			
			// 1 is the "Yes" button of setupyesnopopup; "No" gives 2 and leaves the phase
			// unchanged.
			if (gamecontroller.popupobject.getselectedaction () == 1) {
				gamecontroller.setchangephase (4);
			}
		}
	}

	void OnMouseDown()
	{
		StartCoroutine (skiplearning ());
		// These run right after the coroutine starts, whatever the phase.
		traycontroller.settraystatus (true);
		handtraycontroller.settraystatus (true);
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
