/*
 * Models the element deck as a list of integer card values. Start fills it with the values 1–4
 * three times, giving 12 cards, and shuffles it. draw gives the top value to a spawned flying card
 * aimed at the hand. When decksize reaches zero and the discard has cards, the discard is moved
 * back and reshuffled, player1 trades 1 HP for 1 VP, and draw tries again.
 */
using UnityEngine;
using System.Collections.Generic;

public class Elementdeckscript : MonoBehaviour {

	public GameScript gamecontroller;


	List<int> deck;
	List<int> discard;
	List<int> hp;
	List<int> shield;
	List<int> score;

	public Playerhand hand;
	public GameObject card;
	/// <summary>
	/// Counter shown on screen. draw and sufflediscard keep it in step, so it is not read from
	/// deck.Count.
	/// </summary>
	int decksize=12;
	public TextMesh displaytext;
	float nextdrawTime;
	public TextMesh Discardtext;













	public void hptoscore(){
		gamecontroller.player1.Hp --;
		gamecontroller.player1.Vp += 1;
	}


	public void sufflediscard(){
		while (discard.Count!=0)
		{
			deck.Add(discard[0]);
			discard.RemoveAt(0);
			decksize++;
		}
		shuffle(deck);
	}

	public void shuffle(List<int> list){ 
		print(Random.Range(0,list.Count-1));
		// this function shuffle the list we input
		for (int i = 0; i < list.Count*2; i++) {
			// A random element is moved to the end of the list, twice list.Count times; for 12
			// cards that is 24 moves.
			int ind=Random.Range(0,list.Count);
			list.Add(list[ind]);
			list.RemoveAt(ind);

		}
	}
	public void removetop(){
		deck.RemoveAt(0);
	}
	public int gettop(){
		return deck[0];
	}

	public void adddiscard(int i){
		discard.Add (i);

	}


	public void draw(){




		if (decksize>0) {
			var flycard= Instantiate(card, new Vector3(transform.position.x,transform.position.y,0), new Quaternion(0, 0, 0, 0))as GameObject;
			flyingcard cardinfo=flycard.GetComponent<flyingcard>();
			cardinfo.InitiateNewCard(hand.transform.position,gettop(),1);
			decksize--;
			removetop();
		} else {
			if (discard.Count!=0){
				sufflediscard();
				hptoscore();
				draw();
			}
			else{
				print("out of discard");
			}
		}

	}














	void Start () {
		deck=new List<int>();
		discard=new List<int>();
		hp=new List<int>();
		shield=new List<int>();
		score=new List<int>();
		for (int i = 1; i < 4; i++) {
			for (int j = 1; j < 5; j++) {
					deck.Add(j);

			}
		}


		nextdrawTime=Time.time;



		shuffle(deck);


	}














	// Update is called once per frame
	void Update () {
		displaytext.text = decksize.ToString ();
		Discardtext.text = discard.Count.ToString ();
	}
}
