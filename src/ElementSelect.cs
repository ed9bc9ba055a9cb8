/*
 * Runs the shield pick across the five element decks. StartSelectElement, run as a coroutine,
 * makes all decks clickable and glowing, then polls once a second until a deck click stores its
 * id. It then passes that id to the game controller as the selected action and turns the decks off
 * again.
 */
using UnityEngine;
using System.Collections;

public class ElementSelect : MonoBehaviour {
	public GameScript gamecontroller;
	bool inprogress;
	public ElementPublic fire,water,earth,light,dark;
	private int selectedelements;
	// Use this for initialization
	void Start () {
		inprogress = false;
	}
	public void setselectedelements(int i)
	{
		selectedelements = i;
	}
	public void addTargetShield(int i)
	{
		// Ids 1 to 5 map to fire, water, earth, light and dark; any other id adds no shield.
		if (i==1) fire.addshield();
		if (i==2) water.addshield();
		if (i==3) earth.addshield();
		if (i==4) light.addshield();
		if (i==5) dark.addshield();
	}
	void setallprogress(bool b)
	{
		inprogress = b;
		fire.setinprogress(b);
		water.setinprogress(b);
		earth.setinprogress(b);
		light.setinprogress(b);
		dark.setinprogress(b);
	}
	public bool getprogressstatus()
	{
		return inprogress;
	}
	public IEnumerator StartSelectElement()
	{
		selectedelements = 0;
		setallprogress(true);
		gamecontroller.bannercontrol.changedisplay(true,"Please select an element you want to choose as shield");
		while (selectedelements==0)
		{
			yield return new WaitForSeconds (1.0f);
		}
		gamecontroller.bannercontrol.changedisplay(false);
		gamecontroller.SetSelectedAction(selectedelements);
		setallprogress (false);
	}
	// Update is called once per frame
	void Update () {
		
	}
}
