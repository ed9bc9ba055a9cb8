/*
 * Puts one selection arrow above each of the three spellbook name labels and gives them action
 * codes 1 to 3, so that clicking an arrow sets the controller's SelectedAction to that book's
 * number. TriggerSelection resets SelectedAction to 0 and creates only the arrows that are
 * missing. TriggerSelectionEnd destroys all three. Callers poll SelectedAction between the two
 * calls.
 */
using UnityEngine;

public class Spellbookselection : MonoBehaviour
{
	public GameScript gamecontroller;
	private Arrowscript arrow1;
	private Arrowscript arrow2;
	private Arrowscript arrow3;

	public void TriggerSelection ()
	{
		gamecontroller.SetSelectedAction (0);

		//if onselect is on then do not create another arrows onto the spell book, this part only creat and manipulate the 3 buttons but not the spell for check later
		GameObject tmpobj;
		// Unity's == reports a destroyed object as null, so arrows removed by TriggerSelectionEnd
		// are created again here.
		if (arrow1 == null) {
			tmpobj = Instantiate (gamecontroller.selectbtn, new Vector3 (0, 0, 0), new Quaternion (0, 0, 0, 0)) as GameObject;
			// The arrow is a child of the name label, which Spellbookscript.Update shifts by
			// -1.3*(spellnumber-1), so the arrow follows the book as spells are added.
			tmpobj.transform.parent = gamecontroller.spellbook1.spellbookname.transform;
			tmpobj.transform.localPosition = new Vector3 (0, 0.5f, 0);
			arrow1 = tmpobj.GetComponent<Arrowscript> ();
		}
		if (arrow2 == null) {
			tmpobj = Instantiate (gamecontroller.selectbtn, new Vector3 (0, 0, 0), new Quaternion (0, 0, 0, 0)) as GameObject;
			tmpobj.transform.parent = gamecontroller.spellbook2.spellbookname.transform;
			tmpobj.transform.localPosition = new Vector3 (0, 0.5f, 0);
			arrow2 = tmpobj.GetComponent<Arrowscript> ();
		}
		if (arrow3 == null) {
			tmpobj = Instantiate (gamecontroller.selectbtn, new Vector3 (0, 0, 0), new Quaternion (0, 0, 0, 0)) as GameObject;
			tmpobj.transform.parent = gamecontroller.spellbook3.spellbookname.transform;
			tmpobj.transform.localPosition = new Vector3 (0, 0.5f, 0);
			arrow3 = tmpobj.GetComponent<Arrowscript> ();
		}
			// The codes are set again on every call, including on arrows that already existed.
			arrow2.setactioncode (2);
			arrow3.setactioncode (3);
			arrow1.setactioncode (1);
	}

	public void TriggerSelectionEnd ()
	{
		// TriggerSelection must have run first, or the arrow fields are null.
		Destroy (arrow1.gameObject);
		Destroy (arrow2.gameObject);
		Destroy (arrow3.gameObject);
	}
}
