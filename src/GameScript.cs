/*
 * Runs a five-phase turn loop. setchangephase writes the phase number to PhaseControl and raises a
 * flag. On the next frame Update starts the matching phase coroutine and a win check. Each phase
 * coroutine waits on popups and on values that other components set through the public setters
 * (SelectedAction, finishprocess, successfulproccess). It then calls setchangephase for the next
 * phase, so play runs 1→2→3→4→5→1.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GameScript : MonoBehaviour {
	
	public PhaseControl phase;

	public TextMesh notification;
	public Spellbookscript  spellbook1,spellbook2,spellbook3;
	public Spellbookselection spellselection;
	public Playerinfo player1,player2;//use to store hp,vp,shield int
	public Popupscript popupobject;
	public Academyshow academy;
	public Elementdeckscript element;
	public Playerhand hand;
	public Shieldscript shield;
	public Handtraycontrol handtray;
	public GameObject firstspell,secspell,thirdspell;
	public GameObject attackobject, healobject,shieldobject;
	public GameObject selectbtn;
	public TutorialHandler tutorial;

	int roundcounter;
	bool elementselecting;
	bool endgame;




	//this is flags
	bool finishprocess;
	/// <summary>
	/// setchangephase raises this and Update clears it after starting one phase coroutine, so each
	/// phase change starts its procedure only once.
	/// </summary>
	bool changephase;
	bool successfulproccess;
	public int SelectedAction;
	public BannerScript bannercontrol;
	public bool compairtwolost(List<int> s, List<int> r){
		return true;
	}
	public void setelementselecting(bool b){
		elementselecting = b;
	}
	public bool getelementseleting(){
		return elementselecting;
	}
	public void setsuccessfulprocess(bool b){
		successfulproccess = b;
	}
	public bool getsuccessfulprocess(){
		return successfulproccess;
	}
	public void setfinishsignal(bool b){
		finishprocess = b;
	}
	public bool getfinishsignal(){
		return finishprocess;	
	}
	public void setchangephase(int i){
		changephase = true;
		phase.CurrentPhase = i;
	}



	/// <summary>
	/// Enters phase 1, deals four elements and gives each spellbook its starting spell.
	/// roundcounter sets the AI's strength in phase 5.
	/// </summary>
	public void startnewgame(){
		setchangephase (1);
		element.draw ();
		element.draw ();
		element.draw ();
		element.draw ();
		spellbook1.learnspell (firstspell);
		spellbook2.learnspell (secspell);
		spellbook3.learnspell (thirdspell);
		roundcounter = 0;
	}

	void Start () {
		startnewgame ();

		endgame = false;

	}
	/// <summary>
	/// Polls each second until the popup closes. It then sets endgame, so Update stops starting
	/// phases, and fades to the menu scene. losing does the same.
	/// </summary>
	public IEnumerator winning(string s){
		popupobject.setupnotificationpopup (s);
		popupobject.startpopup ();
		print ("HOH");
		while (popupobject.getshowpopup() ) {
			yield return new WaitForSeconds (1f);		
		}
		endgame = true;
		AutoFade.LoadLevel ("Menuscreen", 1, 1, Color.black);
	}
	public IEnumerator losing(string s){
		popupobject.setupnotificationpopup (s);
		popupobject.startpopup ();
		while (popupobject.getshowpopup() ) {
			yield return new WaitForSeconds (1f);		
		}
		endgame = true;
		AutoFade.LoadLevel ("Menuscreen", 1, 1, Color.black);
	}

	/// <summary>
	/// The tests run in a fixed order, so if both sides reach 0 HP at once it counts as a loss. A
	/// VP win needs 20 or more.
	/// </summary>
	IEnumerator checkwinning(){
		if (player1.Hp <= 0) {
			StartCoroutine(
				losing ("Your HP is 0! You lose!")
				);
		}
		else if (player2.Hp<=0) {
			StartCoroutine(winning ("Your opponent HP is 0! You win!"));
		}

		else if (player1.Vp>=20) {
			StartCoroutine(winning ("You reach 20 VP! You win!"));
		}
		else if (player2.Vp>=20) {
			StartCoroutine(losing ("Your opponent reach 20 VP! You lose!"));
		}

		yield return new WaitForSeconds (1f);
	}

	public void SetSelectedAction(int i){
	
		SelectedAction = i;
	}

	/// <summary>
	/// Casts the spells from the last entry back to the first. For each one it starts
	/// spendspellcastcost and polls finishprocess every second; the result arrives through
	/// setsuccessfulprocess and setfinishsignal. On success it runs triggerfunc and waits the same
	/// way. On failure it returns to phase 3 and drops the rest of the list.
	/// </summary>
	IEnumerator handlespelllist(List<Spell> s){
		bool casting=true;
		int index = s.Count;
		while (index>0) {
			finishprocess =false;
			successfulproccess = false;
			casting = false;
			while (!successfulproccess) {
				if (!casting) {
					casting = true;
					SelectedAction=0;
					finishprocess = false;
					StartCoroutine (s [index - 1].spendspellcastcost ());
					print ("A");
					while (!finishprocess) {
						yield return new WaitForSeconds (1f);
					}	
					print("B");
					// it will be either true or false
					// if is successful, then trigger spell
					
					if (successfulproccess){	
						print("C");
						finishprocess = false;
						StartCoroutine (s [index - 1].triggerfunc ());
						while (!finishprocess) {
							yield return new WaitForSeconds (1f);
						}	
						print("D");
						casting = false;
					
					}
					
					// if is fail, show the previous menu and allow to user select another
					else{
						phase.CurrentPhase=3;
						changephase=true;
						yield break;
					}

				}
			}
			index--;
		}
		// The 2-second pause comes only after real casting; an empty list goes straight to phase
		// 3.
		if (s.Count!=0) {
			yield return new WaitForSeconds (2f);
		}
		setchangephase (3);
	}


	IEnumerator phase1procedure(){
		yield return StartCoroutine (tutorial.tutorial1());

		// With no shields the discard step is skipped.
		if (shield.getshieldsize () == 0) {

		} else {
			shield.settraystatus(false);
			elementselecting=true;
			SelectedAction=0;
			popupobject.setupnotificationpopup("Press Okay when you finish shield discarding");
			popupobject.startpopup();
			while (popupobject.getshowpopup() ) {
				// While the popup is open, each shield index reported through SelectedAction is
				// discarded. SelectedAction is then reset to wait for the next one.
				if (SelectedAction!=0){
					shield.discardshield(SelectedAction);
					SelectedAction=0;
				}
				yield return new WaitForSeconds (1f);		
			}
			elementselecting=false;
			shield.settraystatus(true);
		}
		setchangephase (2);
	}
	IEnumerator phase2procedure(){
		yield return StartCoroutine (tutorial.tutorial2 ());
		// Until tutorial step 2 is marked done, only spellbook1 gets a select button. tutordone[2]
		// is set at the end, so later rounds offer all three.
		if (!tutorial.tutordone [2]) {			
			popupobject.setupnotificationpopup("Normally you can choose any spellbook, but in tutorial please press 'select' on spellbook1.");
			popupobject.startpopup();
			while (popupobject.getshowpopup() ) {
				yield return new WaitForSeconds (1f);		
			}
		}
		SelectedAction = 0;
		GameObject Btn1=Instantiate(selectbtn, new Vector3(0,0,0), new Quaternion(0, 0, 0, 0))as GameObject;//selectbtn 
		Btn1.transform.parent = spellbook1.spellbookname.transform;// spellbooks
		Btn1.transform.localPosition = new Vector3 (0f, 0.5f, 0f);
		Arrowscript select1 = Btn1.GetComponent<Arrowscript> ();
		Arrowscript select2=null;
		Arrowscript select3=null;
		if (tutorial.tutordone[2]) {
				
		
			Btn1=Instantiate(selectbtn, new Vector3(0,0,0), new Quaternion(0, 0, 0, 0))as GameObject;//selectbtn 
			Btn1.transform.parent = spellbook2.spellbookname.transform;// spellbooks
			Btn1.transform.localPosition = new Vector3 (0f, 0.5f, 0f);
			select2 = Btn1.GetComponent<Arrowscript> ();
			Btn1=Instantiate(selectbtn, new Vector3(0,0,0), new Quaternion(0, 0, 0, 0))as GameObject;//selectbtn 
			Btn1.transform.parent = spellbook3.spellbookname.transform;// spellbooks
			Btn1.transform.localPosition = new Vector3 (0f, 0.5f, 0f);
			select3 = Btn1.GetComponent<Arrowscript> ();
			select2.setactioncode (2);
			select3.setactioncode (3);
		}
		select1.setactioncode (1);

		// The select buttons report 1–3 through SelectedAction. It was reset to 0 above, so an old
		// value cannot end this wait.
		while (SelectedAction==0) {
			yield return new WaitForSeconds (1f);		
		}
		Destroy (select1.gameObject);
		// to make the button disappear
		if (tutorial.tutordone[2]){
		Destroy (select2.gameObject);
		Destroy (select3.gameObject);
		}
		List<Spell> spelllist=new List<Spell>();
		if (SelectedAction == 1) {
			spelllist=spellbook1.getallspells ();
		}
		if (SelectedAction == 2) {
			spelllist=spellbook2.getallspells ();
		}
		if (SelectedAction == 3) {
			spelllist=spellbook3.getallspells ();
		}


		// handlespelllist is started, not awaited, so this coroutine ends at once; handlespelllist
		// itself moves play on to phase 3.
		StartCoroutine (handlespelllist (spelllist)	);
		tutorial.tutordone [2] = true;
	}
		
	IEnumerator phase3procedure(){
		//first need to check have enough card to learn, if no then just plain player to next phase
		shield.settraystatus(true);// because this make sure user can discard. (recover spell can make full shield)

		yield return StartCoroutine (tutorial.tutorial4());

		// With fewer than two elements, learning is skipped and play goes to phase 4. Otherwise
		// the academy tray is opened and the phase is left unchanged here.
		if (hand.gethandlist().Count < 2) {
			popupobject.setupnotificationpopup("You have insufficient elements to learn spell");
			popupobject.startpopup();
			while (popupobject.getshowpopup() ) {
				yield return new WaitForSeconds (1f);		
			}
			setchangephase(4);
		} else {
			academy.settraystatus(false);
		}
	}
	
	IEnumerator phase4procedure(){
		yield return StartCoroutine (tutorial.tutorial5 ());
		// Opens the hand tray while the whole hand is discarded and four elements are drawn half a
		// second apart. It then closes the tray and moves to phase 5.
		handtray.settraystatus (false);


		hand.spendallhand();
		element.draw ();
		yield return new WaitForSeconds (0.5f);
		element.draw ();
		yield return new WaitForSeconds (0.5f);
		element.draw ();
		yield return new WaitForSeconds (0.5f);
		element.draw ();
		yield return new WaitForSeconds (0.5f);

		handtray.settraystatus (true);
		setchangephase(5);
	}
	
	IEnumerator phase5procedure(){

		yield return StartCoroutine (tutorial.tutorial6 ());
		
		// The int overload of Random.Range excludes its maximum, so AIaction is 1–4, one value per
		// AI move.
		int AIaction = Random.Range (1, 5);
		string AIactiontxt = string.Empty;
		if (AIaction == 1) {
			// roundcounter / 4 is integer division, so the strength steps up every four rounds:
			// rounds 0–3 give 1 and rounds 4–7 give 2.
			int shieldno=Mathf.RoundToInt ((roundcounter) / 4)+1;
			player2.Shield+=shieldno;
			AIactiontxt="He create "+shieldno.ToString()+" Shield.";
		}
		if (AIaction == 2) {
			int recover=Mathf.RoundToInt ((roundcounter) / 4)+1;
			AIactiontxt="He recover "+recover.ToString()+" HP.";
			// HP is capped at 12 and any healing past the cap scores VP. For example, Hp 11 with
			// recover 2 ends at Hp 12 and Vp +1.
			while (recover!=0) {
				if (player2.Hp<12){
					player2.Hp++;
				}
				else{
					player2.Vp++;
				}
				recover--;
			}
		}
		if (AIaction == 3) {
			// Unlike the other moves this one has no +1, so it scores 0 VP in rounds 0–3.
			player2.Vp+=Mathf.RoundToInt ((roundcounter) / 4);
			AIactiontxt="He extract and score "+Mathf.RoundToInt ((roundcounter) / 4).ToString()+"Vp";
		}
		if (AIaction == 4) {
			int atkdmg=Mathf.RoundToInt ((roundcounter) / 4)+1;
			AIactiontxt="He make a "+atkdmg.ToString()+" Attack to you!";
			Instantiate(attackobject, new Vector3(-0.38f,6.4f,-10), new Quaternion(0, 0, 0, 0));
			// Each damage point removes one shield if any remain, otherwise one HP.
			while (atkdmg>0){
				if(shield.getshieldsize()!=0){
					shield.discardshield();
				}
				else{
					player1.Hp--;
				}
				atkdmg--;
			}
		}
		popupobject.setupnotificationpopup ("AI has complete his action. \n"+AIactiontxt);
		popupobject.startpopup ();
		while (popupobject.getshowpopup() ) {
			yield return new WaitForSeconds (1f);		
		}
		roundcounter++;
		setchangephase (1);
	}
	// Update is called once per frame
	void Update () {
		// Phase coroutines run across many frames. Only a raised flag starts one, and each ends by
		// calling setchangephase for the next phase.
		if (changephase && !endgame) {
			if (phase.CurrentPhase == 1){
				StartCoroutine(phase1procedure());//discard shield shield
			}
			if (phase.CurrentPhase == 2){
				StartCoroutine(phase2procedure());
			}
			if (phase.CurrentPhase == 3){
				StartCoroutine(phase3procedure());
			}
			if (phase.CurrentPhase == 4){
				StartCoroutine(phase4procedure());
			}
			if (phase.CurrentPhase == 5){
				StartCoroutine(phase5procedure());
			}
			StartCoroutine(checkwinning());
			changephase = false;
		}
	}
}
