/*
 * Shows a modal IMGUI window with a message and one or two buttons, on either the left or the
 * right half of the screen, and records which button the player pressed. A caller picks a layout
 * with one of the setup methods, then calls startpopup, then polls getshowpopup until it turns
 * false before reading getselectedaction. Each setup method calls init first, so the choice, the
 * message and the side are reset every time. setupnotificationpopup also passes the message to
 * anotherpopup.changedisplay with false.
 */
using UnityEngine;

//Notification Popup Script
public class Popupscript : MonoBehaviour {
	public GUISkin myskin;

	public GameScript gamecontroller;
	public ElementSelect elementselectcontroller;
	private bool showPopUp;
	/// <summary>
	/// 0 means nothing has been chosen yet; a button press stores 1 for the first button or 2 for
	/// the second.
	/// </summary>
	private int SelectedAction;

	private string notificationtext;

	private string action1text;
	private bool action1appear;
	private string action2text;
	private bool action2appear;
	private string action3text;
	private bool action3appear;

	private bool left;
	public BannerScript anotherpopup;

	void Start () {
	
	}

	/// <summary>
	/// This does not show the window; startpopup has to follow a setup call.
	/// </summary>
	private void init()
	{
		showPopUp = false;
		SelectedAction = 0;
		notificationtext = string.Empty;
		left = true;
	}

	//setup Pop up base on function calling
	public void setupnotificationpopup(string s)
	{
		init ();
		action1appear = true;
		action1text = "OK";
		action2appear = false;
		action3appear = false;
		notificationtext = s;

		anotherpopup.changedisplay (false, s, "OK");

	}
	public void setuprightnotificationpopup(string s, string s1)
	{
		init ();
		action1appear = true;
		action1text = s1;
		action2appear = false;
		action3appear = false;
		notificationtext = s;

		// Puts the window on the right half of the screen; init sets it back to the left on the
		// next setup.
		left = false;
	}

	public void setupyesnopopup(string s)
	{
		init ();
		action1appear = true;
		action1text = "Yes";
		action2appear = true;
		action2text = "No";
		notificationtext = s;
		action3appear = false;

	}

	public int getselectedaction()
	{
		return SelectedAction;
	}

	public bool getshowpopup()
	{
		return showPopUp;
	}

	public void startpopup()
	{
		showPopUp = true;
	}

	public void closepopup()
	{
		showPopUp = false;
	}

	void OnGUI() {
		if (showPopUp) 
		{
			GUI.skin = myskin;
			// Both sides use integer screen maths; at 1920x1080 the window is 960 wide, starts 180
			// down and is 1080/4*3 = 810 tall.
			if(left)
				GUI.Window (0, new Rect (0, Screen.height/6, Screen.width/2, Screen.height/4*3), truefalsepopup, string.Empty);
			else
				GUI.Window (0, new Rect (Screen.width/2, Screen.height/6, Screen.width/2, Screen.height/4*3), truefalsepopup, string.Empty);
		}
	}

	void truefalsepopup(int windowID)
	{
		GUI.skin = myskin;
		myskin.box.wordWrap = true;
		myskin.box.fontSize = Screen.width / 30;
		myskin.button.fontSize = Screen.width / 35;

		// The message box keeps a 50-pixel margin on each side of the half-screen window.
		GUI.Box(new Rect(50, 100, (Screen.width/2)-100, (Screen.height/3)), notificationtext);

		// This is the two-button layout; at 1080 high both buttons sit at y = 1080/4*3*5/7 = 578.
		if (!action3appear && action2appear) {
			if (GUI.Button (new Rect (Screen.width/8, Screen.height/4*3*5/7, Screen.width/8, Screen.height*3/28), action1text)) {
				SelectedAction = 1;
				showPopUp = false;
			}
			if (GUI.Button (new Rect (Screen.width/4, Screen.height/4*3*5/7, Screen.width/8, Screen.height*3/28), action2text)) {
				SelectedAction = 2;
				showPopUp = false;
			}
		}
		if (action1text == "Fire")
		{
		}
		// This is the single-button layout, with a button twice as wide; no button is drawn here
		// when the label is "Fire".
		if (!action3appear && !action2appear && action1text != "Fire") {
			if (GUI.Button (new Rect (Screen.width/8, Screen.height/4*3*5/7, Screen.width/4, Screen.height*3/28), action1text)) {
				SelectedAction = 1;
				showPopUp = false;
			}
		}

	}
	// Update is called once per frame
	void Update () {
	
	}
}
