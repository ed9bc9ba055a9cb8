/*
 * Lets the player learn a spell by clicking this card in phase 3. A yes/no popup asks first. The
 * coroutine then waits for two hand elements, checks and spends them against the spell's two learn
 * costs, and waits for a spell book pick. Each wait polls once a second, so a step can lag up to a
 * second behind a click.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic ;

public class Academyscript : MonoBehaviour {
	
	public bool learningspell;
	public Spell spell;
	public GameObject spellobject;
	public Popupscript popup;
	public Spellbookscript spellbook1 , spellbook2 , spellbook3 ;
	public GameScript gamecontroller;
	public PhaseControl phase;
	public Academyshow traycontroller;
	public Handtraycontrol handtraycontroller;
	public Playerhand hand ;

	public GameObject selectbtn;
	/// <summary>
	/// Builds the cost text from two codes 1 to 6: for example, learncost1 1 and learncost2 3 give
	/// FIRE EARTH. Codes outside that range add nothing, and if both miss the result stays null.
	/// </summary>
	string numcost2string ()
	{
		string s = null;
		if (spell.learncost1 == 1) s += "FIRE ";
		if (spell.learncost1 == 2) s += "WATER ";
		if (spell.learncost1 == 3) s += "EARTH ";
		if (spell.learncost1 == 4) s += "HOLY ";
		if (spell.learncost1 == 5) s += "DARK ";
		if (spell.learncost1 == 6) s += "WILD ";
		if (spell.learncost2 == 1) s += "FIRE";
		if (spell.learncost2 == 2) s += "WATER";
		if (spell.learncost2 == 3) s += "EARTH";
		if (spell.learncost2 == 4) s += "HOLY";
		if (spell.learncost2 == 5) s += "DARK";
		if (spell.learncost2 == 6) s += "WILD";
		return s;
	}
	// Use this for initialization
	void Start () {	
	}
	
	IEnumerator learnspell () {
		while (popup.getshowpopup())
		{
			yield return new WaitForSeconds (1.0f);
		}
		// Only popup action 1 goes on; any other answer ends the coroutine without changes.
		if (popup.getselectedaction()==1)
		{
			List<int> reso = new List<int>();
			int learncost = 2;
			reso.Add(spell.learncost1);
			reso.Add(spell.learncost2);
			List<int> handlist = new List<int>();
			if (learncost!=0)
			{
				gamecontroller.bannercontrol.changedisplay(true,"Pay "+numcost2string()+" for learning spell "+spellobject.name+".\n");
				gamecontroller.SetSelectedAction(0);
				gamecontroller.setelementselecting(true);
				gamecontroller.handtray.settraystatus(false);
				// Waits until the hand reports at least two selected cards; the list is then
				// copied into handlist for the cost check and payment.
				while (gamecontroller.hand.getselectedlist().Count<learncost)
				{
					yield return new WaitForSeconds (1.0f);
				}
				for (int i=0;i<gamecontroller.hand.getselectedlist().Count;i++)
				{
					handlist.Add(gamecontroller.hand.getselectedlist()[i]);
				}
				gamecontroller.setelementselecting(false);
			}
			if (hand.checkspendcost(reso,handlist))
			{
				hand.spendresources(handlist);
				traycontroller.settraystatus(true);
				handtraycontroller.settraystatus(true);
				gamecontroller.bannercontrol.changedisplay(true,"Select a spell book to place the spell "+spellobject.name+".");
			} else {
				popup.setupnotificationpopup("Insufficient learning cost.");
				popup.startpopup();
				traycontroller.settraystatus(false);
				yield break;
			}
			gamecontroller.spellselection.TriggerSelection();
			// Stays here until a spell book pick sets SelectedAction to nonzero. Values other than
			// 1, 2 and 3 place the spell nowhere but still request phase 4.
			while (gamecontroller.SelectedAction==0)
			{
				yield return new WaitForSeconds (1.0f);
			}
			gamecontroller.spellselection.TriggerSelectionEnd();
			if (gamecontroller.SelectedAction==1)
			{
				spellbook1.learnspell(spellobject);
			}
			if (gamecontroller.SelectedAction==2)
			{
				spellbook2.learnspell(spellobject);
			}
			if (gamecontroller.SelectedAction==3)
			{
				spellbook3.learnspell(spellobject);
			}
			gamecontroller.bannercontrol.changedisplay(false);
			gamecontroller.setchangephase(4);
		}

	}
	void OnMouseDown()
	{
		if (phase.CurrentPhase==3) {
			traycontroller.settraystatus(true);
			handtraycontroller.settraystatus(true);
			popup.setupyesnopopup("Do you want to learn "+spell.name+"? \n It cost you:"+numcost2string()+".");
			popup.startpopup();
			StartCoroutine(learnspell());
		}
	}
	
	
	// Update is called once per frame
	void Update () {
		
	}
}
