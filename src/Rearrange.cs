/*
 * Lets the player, in phase 3 and holding at least four hand cards, spend the whole hand to empty
 * all three spellbooks into the trash pile and then put the spells back in a new order.
 * OnMouseDown checks the phase and the hand size, spends the hand and starts the coroutine. The
 * coroutine opens the trays, moves every spell to the trash pile and shows a notice. It then polls
 * once a second until the notice closes and the trash pile is empty, shows a second notice,
 * restores the trays and switches to phase 4.
 */
using UnityEngine;
using System.Collections;

public class Rearrange : MonoBehaviour
{
	public GameScript gamecontroller;
	public Trashpilescript trashpile;
	IEnumerator arrangespell ()
	{
		gamecontroller.academy.settraystatus(true);
		trashpile.settemptray(true);
		trashpile.settraystatus(false);
		gamecontroller.spellbook3.removeallspells();
		gamecontroller.spellbook2.removeallspells();
		gamecontroller.spellbook1.removeallspells();

		gamecontroller.popupobject.setupnotificationpopup ("You may now select the order of each spell adding back into the spellbooks.");
		gamecontroller.popupobject.startpopup ();

		while (gamecontroller.popupobject.getshowpopup ()) {
			yield return new WaitForSeconds (1);
		}

		// Each spell leaves the trash pile when the player puts it back into a book through
		// Rearrangespellscript, so this wait lasts until every spell has been placed.
		while (trashpile.gettrashdsize () != 0) {
			yield return new WaitForSeconds(1);
		}

		gamecontroller.popupobject.setupnotificationpopup ("You have just successfully rearrange all your spells");
		gamecontroller.popupobject.startpopup ();
		
		while (gamecontroller.popupobject.getshowpopup ()) {
			yield return new WaitForSeconds (1);
		}

		trashpile.settemptray(false);
		trashpile.settraystatus(true);

		gamecontroller.setchangephase (4);
	}
	
	void OnMouseDown()
	{
		if (gamecontroller.phase.CurrentPhase == 3) {
			if(gamecontroller.hand.gethandlist().Count >= 4)
			{
				print ("START");
				// The hand is spent before the coroutine starts.
				gamecontroller.hand.spendallhand();
				StartCoroutine(arrangespell ());
			}
			else
			{
				gamecontroller.popupobject.setupnotificationpopup("Insufficient resources for rearrange");
				gamecontroller.popupobject.startpopup ();
			}
		}
	}

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
