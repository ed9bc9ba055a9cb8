/*
 * Drives the bottom prompt banner: a caller picks a changedisplay overload to set the text, which
 * buttons show and whether the banner is up. Update then slides the banner a little each frame
 * toward its shown or hidden spot. A button's number lands in selectedaction, which every overload
 * except the first resets to 0, so a caller can poll getselectedaction until a press sets it.
 */
using UnityEngine;

public class BannerScript : MonoBehaviour {

	public bannerbtn yesbtn;
	public bannerbtn nookbtn;
	private bool yesbtndisplay;
	private bool nobtndisplay;
	private string notification;
	public TextMesh content;
	public Vector3 x;
	/// <summary>
	/// 0 means no button has been pressed yet; it is set from outside through setselectedaction.
	/// </summary>
	private int selectedaction;
	private bool ondisplay;

	// Use this for initialization
	void Start () {
		yesbtndisplay = false;
		nobtndisplay = false;
		selectedaction = 0;
		ondisplay = false;
	}

	/*To display only the banner
	 * parameters bool b: display on or not
	 * */
	public void changedisplay(bool b)
	{
		ondisplay = b;
		DisplayUpdate ();
	}
	/*To display the banner with only the ok button and the content
	 * parameters bool b: display on or not
	 * string s: content of the banner
	 * */
	public void changedisplay(bool b, string s)
	{
		selectedaction = 0;
		ondisplay = b;
		nobtndisplay = false;
		yesbtndisplay = false;
		notification = s;
		DisplayUpdate ();
	}
	/*To display the banner with only the ok button, with a renamed OK and the content
	 * parameters bool b: display on or not
	 * string s: content of the banner
	 * string s2: rename button from OK to s2;
	 * */
	public void changedisplay(bool b, string s, string s2)
	{
		selectedaction = 0;
		ondisplay = b;
		// Only nookbtn is shown here, carrying the label s2; it is the button the comments call
		// OK.
		nobtndisplay = true;
		yesbtndisplay = false;
		notification = s;
		nookbtn.updatetext (s2);
		DisplayUpdate ();
	}
	/*To display the banner with both button and the content
	 * parameters bool b: display on or not
	 * string s: content of the banner
	 * string s2: rename button from OK to s2;
	 * string s3: rename button from No to s3;
	 * */
	public void changedisplay(bool b, string s, string s2, string s3)
	{
		selectedaction = 0;
		ondisplay = b;
		nobtndisplay = true;
		yesbtndisplay = true;
		notification = s;
		yesbtn.updatetext (s2);
		nookbtn.updatetext (s3);
		DisplayUpdate ();
	}
	public void setselectedaction(int i)
	{
		selectedaction = i;
	}
	public int getselectedaction()
	{
		return selectedaction;
	}
	public bool getondisplay(){
		return ondisplay;
	}
	/// <summary>
	/// Runs every frame from Update, so changes made by changedisplay take effect gradually rather
	/// than at once.
	/// </summary>
	private void DisplayUpdate()
	{
		//change the status of btns
		if (yesbtndisplay) {
			yesbtn.gameObject.SetActive(true);
		} else {
			yesbtn.gameObject.SetActive(false);
		}
		if (nobtndisplay) {
			nookbtn.gameObject.SetActive(true);
		} else {
			nookbtn.gameObject.SetActive(false);
		}

		//change the status of banner
		Vector3 hide_pos = new Vector3(0,-5.38f,-7);
		if (ondisplay==false) {
			// The banner moves at most 0.1 units per call, so going from hidden y -5.38 to shown y
			// -3.38 takes 20 frames.
			gameObject.transform.position = Vector3.MoveTowards (gameObject.transform.position,hide_pos , 0.1f);
		}
		Vector3 nothide_pos = new Vector3(0,-3.38f,-7);
		if (ondisplay==true) {
			gameObject.transform.position = Vector3.MoveTowards (gameObject.transform.position,nothide_pos , 0.1f);
		}

		//change the content
		if (ondisplay) {
			content.gameObject.SetActive (true);
			content.text = notification;
		} else {
			content.gameObject.SetActive (false);
		}

	}
	// Update is called once per frame
	void Update () {
		DisplayUpdate ();
	}
}
