/*
 * An element card that, only while the game controller is selecting elements, reports elementcode
 * as the selected action on click and toggles its selected mark; clicks at other times clear the
 * mark.
 */
using UnityEngine;

public class Elementcard : MonoBehaviour {
	public int elementcode;
	bool selected;
	GameScript gamecontroller;
	CardGlowingEffect effect;
	// Use this for initialization
	void Start () {
		selected = false;
		gamecontroller = GameObject.FindGameObjectWithTag ("GameController").GetComponent<GameScript>();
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
			selected = false;
		}
	}
	// Update is called once per frame
	void Update () {
		
	}
}
