/*
 * Represents one element shield deck. While ElementSelect has the deck in progress, a click
 * reports its elementid. addshield takes a card off the deck, sends a flying card toward the game
 * controller's shield and removes the deck once it is empty.
 */
using UnityEngine;

public class ElementPublic : MonoBehaviour {
	public int elementid;
	bool inprogress;
	public int deckcardnumber;
	public TextMesh decknumdisplay;
	public ElementSelect selectcontroller;
	public CardGlowingEffect overlay;
	public GameObject flyingcardanim;
	// Use this for initialization
	void Start () {
		inprogress = false;
	}
	public void setinprogress(bool b)
	{
		inprogress = b;
		// Keeps the glow overlay in step with whether the deck can be picked.
		overlay.inprogress = b;
	}
	public bool getinprogress()
	{
		return inprogress;
	}
	public void addshield()
	{
		deckcardnumber--;
		GameObject fly_card = Instantiate(flyingcardanim,new Vector3(transform.position.x,transform.position.y,0),new Quaternion(0,0,0,0)) as GameObject;

		flyingcard fly_script = fly_card.GetComponent<flyingcard> ();

		fly_script.InitiateNewCard(selectcontroller.gamecontroller.shield.gameObject.transform.position,elementid,2);
		// Only an exact count of zero removes the deck: for example, 1 card left becomes 0 and the
		// object is destroyed.
		if (deckcardnumber == 0) {
			Destroy(gameObject);
		}
	}
	void OnMouseDown()
	{
		if (inprogress) {
			selectcontroller.setselectedelements(elementid);
		}
	}
	void Update () {
		decknumdisplay.text = deckcardnumber.ToString ();
	}
}
