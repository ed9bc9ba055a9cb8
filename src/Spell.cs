/*
 * Holds one spell card's data: its name, learning and casting costs as element codes, and a list
 * of effect codes. It runs the spell's effects and its cost payment as coroutines. triggerfunc
 * goes through func in order, running attack (1), draw (2), shield (3), heal (4) or extract (5),
 * and waits for finishfunc after each before raising the controller's finish signal.
 * spendspellcastcost shows a payment banner and checks the player's chosen hand elements against
 * the non-zero cast costs, then reports success and the finish signal. Both poll shared controller
 * state once a second, such as SelectedAction, the banner's chosen action and the
 * element-selecting flag, which other scripts set.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
/*
    Spell:
     - attack
     - draw
     - shield
     - heal
     - extract

     Cost value:
     * none                       - 0
     * Fire                       - 1
     * Water                      - 2
     * Earth                      - 3
     * Holy                       - 4
     * Dark                       - 5
     * Wild                       - 6

*/

//for individual spell obj
public class Spell : MonoBehaviour {
	public string spellname;
	public string description;
	public int learncost1;
	public int learncost2;
	public int castcost1;						//Note because that castcost is not an array or a list, so that, the number of cast cost is set to 3
	public int castcost2;
	public int castcost3;
	public List<int> func;

	//because spell function is declare in each function, hence gamecontroller and handtray is called for extracting and paying for casting
	public GameScript gamecontroller;
	public Handtraycontrol handtray;

	//bool that indicate one funciton end, and return that bool to gamecontroller
	private bool finishfunc;

	void Start () {
		gamecontroller = GameObject.FindGameObjectWithTag ("GameController").GetComponent<GameScript> ();
		handtray = GameObject.FindGameObjectWithTag ("Handtray").GetComponent<Handtraycontrol> ();
	}

	/// <summary>
	/// Builds the cost label with a trailing space per element; for example, costs 1, 6, 0 give
	/// "FIRE WILD ". A code of 0 or above 6 adds nothing.
	/// </summary>
	private string numcost2string()
	{
		string returnstring = null;
		if (castcost1 == 1) {
			returnstring += "FIRE ";}
		if (castcost1 == 2) {
			returnstring += "WATER ";}
		if (castcost1 == 3) {
			returnstring += "EARTH ";}
		if (castcost1 == 4) {
			returnstring += "HOLY ";}
		if (castcost1 == 5) {
			returnstring += "DARK ";}
		if (castcost1 == 6) {
			returnstring += "WILD ";}

		if (castcost2 == 1) {
			returnstring += "FIRE ";}
		if (castcost2 == 2) {
			returnstring += "WATER ";}
		if (castcost2 == 3) {
			returnstring += "EARTH ";}
		if (castcost2 == 4) {
			returnstring += "HOLY ";}
		if (castcost2 == 5) {
			returnstring += "DARK ";}
		if (castcost2 == 6) {
			returnstring += "WILD ";}

		if (castcost3 == 1) {
			returnstring += "FIRE ";}
		if (castcost3 == 2) {
			returnstring += "WATER ";}
		if (castcost3 == 3) {
			returnstring += "EARTH ";}
		if (castcost3 == 4) {
			returnstring += "HOLY ";}
		if (castcost3 == 5) {
			returnstring += "DARK ";}
		if (castcost3 == 6) {
			returnstring += "WILD ";}

		return returnstring;
	}

	IEnumerator attack()
	{
		// If the opponent has no shield, they lose 1 HP and player1 gains 1 VP; otherwise they
		// lose one shield.
		if (gamecontroller.player2.getshield () == 0) {
			gamecontroller.player2.sethp(gamecontroller.player2.gethp() - 1);
			gamecontroller.player1.setvp(gamecontroller.player1.getvp() + 1);
		} else {
			gamecontroller.player2.setshield(gamecontroller.player2.getshield() - 1);
		}
		Instantiate (gamecontroller.attackobject, new Vector3 (-0.38f, -5.5f, -10), new Quaternion(0,0,0,0));
		finishfunc = true;
		yield return new WaitForSeconds(1);
	}

	IEnumerator draw()
	{
		gamecontroller.element.draw ();

		finishfunc = true;
		yield return new WaitForSeconds(1);
	}

	IEnumerator shield()
	{
		// Waits for the element picker to finish, then adds a shield using the element code left
		// in SelectedAction.
		StartCoroutine(gamecontroller.popupobject.elementselectcontroller.StartSelectElement());
		
		while (gamecontroller.popupobject.elementselectcontroller.getprogressstatus ()){yield return new WaitForSeconds(1);}

		gamecontroller.popupobject.elementselectcontroller.addTargetShield (gamecontroller.SelectedAction);

		finishfunc = true;
	}

	IEnumerator heal()
	{
		// At 12 HP or more the heal turns into 1 VP instead.
		if (gamecontroller.player1.gethp () >= 12) {
			gamecontroller.player1.setvp(gamecontroller.player1.getvp() + 1);
		} else {
			gamecontroller.player1.sethp(gamecontroller.player1.gethp() + 1);
		}
			GameObject tem = Instantiate (gamecontroller.healobject, new Vector3 (0f, -5f, -0.25f), new Quaternion(0,0,0,0)) as GameObject;
			tem.transform.localEulerAngles = new Vector3 (270, 0, 0);

		finishfunc = true;
		yield break;
	}

	IEnumerator extract()
	{
			// SelectedAction is cleared first so that an earlier value does not count as a choice.
			gamecontroller.SetSelectedAction (0);
			gamecontroller.setelementselecting(true);
			gamecontroller.bannercontrol.changedisplay(true, "Please select element that you want to extract.", "stop");
			gamecontroller.handtray.settraystatus(false);
			// The wait ends when an element is picked or when the banner's action is pressed.
			while(gamecontroller.SelectedAction == 0 && gamecontroller.bannercontrol.getselectedaction () == 0) {
				yield return new WaitForSeconds(1);
			}
			if (gamecontroller.SelectedAction != 0) {
				List<int> tmplist = new List<int> ();
				tmplist.Add(gamecontroller.SelectedAction);
				gamecontroller.hand.banishresources (tmplist);
				gamecontroller.player1.Vp += 1;
				gamecontroller.bannercontrol.changedisplay(false);
			}
			else{
				gamecontroller.popupobject.setupnotificationpopup ("You have no hand for this extracting, 1 HP will be moving to Score.");
				gamecontroller.popupobject.startpopup ();
				while (gamecontroller.popupobject.getshowpopup ()) {
					yield return new WaitForSeconds (1);
				}
				gamecontroller.player1.Hp --;
				gamecontroller.player1.Vp += 1;
			}
		finishfunc = true;
		gamecontroller.setelementselecting(false);
	}

	public IEnumerator triggerfunc()
	{
		int i = 0;
		while (i<func.Count) {
			finishfunc = false;
			print("doing function" + func[i]);
			if(func[i] == 1){yield return StartCoroutine (attack ());}
			if(func[i] == 2){yield return StartCoroutine (draw ());}
			if (func[i] == 3){yield return StartCoroutine (shield ());}
			if(func[i] == 4){yield return StartCoroutine (heal ());}
			// An extract with an empty hand is settled here, with the same HP-to-VP trade, without
			// entering extract.
			if(func[i] == 5 && gamecontroller.hand.gethandsize() == 0) 
			{
				gamecontroller.popupobject.setupnotificationpopup ("You have no hand for this extracting, 1 HP will be moving to Score.");
				gamecontroller.popupobject.startpopup ();
				while (gamecontroller.popupobject.getshowpopup ()) {
					yield return new WaitForSeconds (1);
				}
				gamecontroller.player1.Hp --;
				gamecontroller.player1.Vp ++;
				finishfunc = true;
			}
			if(func[i] == 5 && gamecontroller.hand.gethandsize() != 0) {yield return StartCoroutine (extract ());}

			// Every branch above yields until its effect ends, so this loop only waits when
			// finishfunc is still false.
			while(!finishfunc)
			{yield return new WaitForSeconds(1);}
			i++;
		}
		gamecontroller.setfinishsignal (true);
	}

	public IEnumerator spendspellcastcost()
	{
		// Zero costs are dropped; for example, costs 2, 2, 0 give [2, 2], so two elements must be
		// selected.
		List<int> costlist = new List<int>();
		handtray.settraystatus (false);
		if (castcost1 != 0){costlist.Add (castcost1);}
		if (castcost2 != 0){costlist.Add (castcost2);}
		if (castcost3 != 0){costlist.Add (castcost3);}
		bool checkbool = false;
		gamecontroller.bannercontrol.changedisplay(true, "Pay " + numcost2string() + " for " + spellname, "Stop");

		// Repeats while the banner is shown; a valid selection hides it, and otherwise
		// SelectedAction is reset and the player tries again.
		while (gamecontroller.bannercontrol.getondisplay()) {

			gamecontroller.SetSelectedAction(0);
			gamecontroller.setelementselecting(true);
			gamecontroller.handtray.settraystatus(false);
			// Waits until enough elements are selected; if the banner disappears first, the break
			// goes on to check the partial selection.
			while (gamecontroller.hand.getselectedlist().Count < costlist.Count) {

				if(gamecontroller.bannercontrol.getondisplay()){
					yield return new WaitForSeconds (1);
				} else {
					break;
				}
			}
			List<int> spendlist = new List<int> ();
			for (int i = 0; i < gamecontroller.hand.getselectedlist().Count; i++) {
				spendlist.Add (gamecontroller.hand.getselectedlist () [i]);
			}
			checkbool = gamecontroller.hand.checkspendcost (costlist, spendlist);

			if(checkbool == true) {
				gamecontroller.bannercontrol.changedisplay(false);
				// checkbool now holds the result of spending, so setsuccessfulprocess reports
				// whether the resources were actually spent.
				checkbool = gamecontroller.hand.spendresources(spendlist);
			}
			
			handtray.settraystatus (false);

			gamecontroller.setelementselecting(false);
		}
		gamecontroller.setsuccessfulprocess(checkbool);
		handtray.settraystatus (true);
		gamecontroller.setfinishsignal (true);
	}

	// Update is called once per frame
	void Update () {
	
	}
}
