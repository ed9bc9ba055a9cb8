/*
 * A hand element card that reacts to clicks only while the game controller is in element-selecting
 * mode. Each click reports elementcode as the selected action and toggles selected, and the card
 * glows for as long as that mode lasts.
 */
using UnityEngine;

public class HandscriptElement : MonoBehaviour {
	public int elementcode;
	bool selected;
	GameScript gamecontroller;
	CardGlowingEffect effect;
	// Use this for initialization
	void Start () {
		selected = false;
		gamecontroller = GameObject.FindGameObjectWithTag ("GameController").GetComponent<GameScript> ();
		effect = GetComponentInChildren<CardGlowingEffect> ();
	}
	public bool getselected()
	{
		return selected;
	}
	public void setselected(bool b)
	{
		selected = b;
	}
	void OnMouseDown()
	{
		if (gamecontroller.getelementseleting ()) {
			gamecontroller.SetSelectedAction(elementcode);
			selected = !selected;
		} else {
			// Clicks outside selecting mode clear the mark instead of toggling it.
			selected = false;
		}
	}
	// Update is called once per frame
	void Update () {
		if (gamecontroller.getelementseleting ()) {
			effect.inprogress = true;
		} else {
			effect.inprogress = false;
		}
	}
}
