/*
 * Lets the player click a spell waiting in the trash pile and choose which of the three spellbooks
 * gets a copy of it. The coroutine sets the trash pile's learning flag, shows a banner, places a
 * preview copy at the anchor point and raises the spellbook arrows. It then polls
 * gamecontroller.SelectedAction once a second: the arrows supply 1 to 3, and the banner's second
 * action is mapped to 4, which cancels. Afterwards the spell is learned into the chosen book and
 * removed from the trash pile, the preview is destroyed and the flags are cleared.
 */
using UnityEngine;
using System.Collections;

public class Rearrangespellscript : MonoBehaviour {

	public GameScript gamecontroller;
	public Trashpilescript trash;
	public GameObject anchorpt;

	// Use this for initialization
	void Start () {
		gamecontroller = GameObject.FindGameObjectWithTag ("GameController").GetComponent<GameScript> ();
		trash = GameObject.FindGameObjectWithTag ("Trashpile").GetComponent<Trashpilescript> ();
		anchorpt = GameObject.FindGameObjectWithTag ("anchorpt");
	}
	
	IEnumerator arrangespell ()
	{
		trash.setlearning (true);
		trash.settraystatus (true);

		gamecontroller.bannercontrol.changedisplay (true, "Select a spell book for " + gameObject.GetComponent<Spell>().spellname + ".", "Stop");
		GameObject tmpobj = Instantiate (gameObject) as GameObject;
		// The preview copy loses both scripts, so clicking it cannot start another arrangement.
		Destroy (tmpobj.gameObject.GetComponent ("Rearrangespellscript"));
		Destroy (tmpobj.gameObject.GetComponent ("Spell"));
		tmpobj.transform.parent = anchorpt.transform;
		tmpobj.transform.localScale = new Vector3 (1, 1, 1);
		tmpobj.transform.localPosition = new Vector3 (0, 0.5f, -5);
		gamecontroller.spellselection.TriggerSelection ();
		
		while (gamecontroller.SelectedAction == 0) {
			if (gamecontroller.bannercontrol.getselectedaction () == 2){
				gamecontroller.SetSelectedAction (4);
			}
			yield return new WaitForSeconds(1);
		}
		gamecontroller.bannercontrol.changedisplay (false);
		gamecontroller.spellselection.TriggerSelectionEnd();
		if (gamecontroller.SelectedAction == 1) {
			gamecontroller.spellbook1.learnspell(gameObject);
		}
		if (gamecontroller.SelectedAction == 2) {
			gamecontroller.spellbook2.learnspell(gameObject);
		}
		if (gamecontroller.SelectedAction == 3) {
			gamecontroller.spellbook3.learnspell(gameObject);
		}
		// With 4 the spell stays in the trash pile, so Rearrange keeps waiting until it is placed.
		if (gamecontroller.SelectedAction != 4)
		{
			trash.discardtrash(gameObject);
		}
		Destroy (tmpobj);
		trash.settraystatus (false);
		trash.setlearning (false);
	}

	void OnMouseDown()
	{
		// The learning flag lets only one spell be arranged at a time.
		if (!trash.getlearning ()) {
			StartCoroutine (arrangespell ());
		}
	}

	// Update is called once per frame
	void Update ()
	{
	
	}
}
