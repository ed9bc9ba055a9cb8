/*
 * Keeps the player's element hand in two parallel lists: handarray holds the values 1–5 and
 * handcardobject holds their card objects. handelement holds a count per element. drawcard adds to
 * all three. spendresource and banishresource remove the first match from all three, and
 * spendresource also flies a card to the discard area. The plural versions check counts first, and
 * Update lays out the cards and count labels every frame.
 */
using UnityEngine;
using System.Collections.Generic;

public class Playerhand : MonoBehaviour {
	public GameObject fire, water, plant, light, dark;
	public TextMesh firenum, waternum, earthnum, holynum, darknum;
	public GameObject handobject;
	/// <summary>
	/// Index value-1 counts the cards of each element value; for example, handelement[2] is the
	/// number of 3s.
	/// </summary>
	int[] handelement;
	List<int> handarray;
	int handsize;
	List<GameObject> handcardobject;
	public Elementdeckscript deck;
	public GameObject card;
	public GameObject discardarea;






	/// <summary>
	/// Works on copies of both lists. The first pass pairs each non-6 cost with an equal spend
	/// value. The second pass lets each 6 in the cost take any one leftover spend value. It returns
	/// true only when nothing is left on either side. Example: cost [1,6] and spend [3,1]: the
	/// first pass pairs the 1s, the second matches 6 with 3, both lists are empty, so the result is
	/// true.
	/// </summary>
	public bool checkspendcost(List<int> cost, List<int> spend)
	{
		List<int> costlist=new List<int>();
		for (int i=0;i<cost.Count;i++) {
			costlist.Add(cost[i]);
		}
			
		List<int> spendlist=new List<int>();

		for (int i=0;i<spend.Count;i++) {
			spendlist.Add(spend[i]);
		}
		
		print (spendlist);
		print (costlist);
		int j=0;
		int k=0;
		while (k<(costlist.Count) && j<(spendlist.Count))		{
			while (costlist [k] == 6 && k<(costlist.Count)) {k++;
				if (k>=(costlist.Count)){break;}
			}
			if (k<(costlist.Count) ){
				if(costlist[k]==spendlist[j]){
					// j restarts at 0 because removing an entry shifts the spend list.
					costlist.RemoveAt(k);spendlist.RemoveAt(j);j=0;
				}else{j++;}
			}
		}
		j = 0;k = 0;
		while (k<(costlist.Count) && spendlist.Count!=0) {
			while (costlist [k] !=6&& k<(costlist.Count)) {k++;
				if (k>=(costlist.Count)){break;}
			}
			if (k<(costlist.Count) ){
			costlist.RemoveAt(k);spendlist.RemoveAt(0);
			}
		}
		if (costlist.Count==0 && spendlist.Count==0) {return true;}
		else {return false;}
	}



	void updatehandvisual()
	{
		// Above 15 units of width (7 or more cards at 2.4 each), spacing shrinks to 15/handsize;
		// for example, 10 cards sit 1.5 apart. Selected cards rise by 0.5 and z steps by -0.1 per
		// card.
		if (2.4f * handsize > 15f) {
			for (int i =0; i <handsize; i++) {
				if (handcardobject [i].GetComponent<HandscriptElement> ().getselected()){handcardobject [i].transform.localPosition = new Vector3 (i * 15f / handsize, 0.5f, -i * 0.1f);}
				else{handcardobject [i].transform.localPosition = new Vector3 (i * 15f / handsize, 0f, -i * 0.1f);}
			}
		}
		else {for (int i =0; i <handsize; i++) {
				if (handcardobject [i].GetComponent<HandscriptElement> ().getselected()){handcardobject [i].transform.localPosition = new Vector3 (i * 2.4f, 0.5f, -i * 0.1f);}
				else{handcardobject [i].transform.localPosition = new Vector3 (i * 2.4f, 0f, -i * 0.1f);}
			}
		}

		firenum.text = handelement [0].ToString ();
		waternum.text = handelement [1].ToString ();
		earthnum.text = handelement [2].ToString ();
		holynum.text = handelement [3].ToString ();
		darknum.text = handelement [4].ToString ();
	}




	public int gethandsize(){
		return handsize;
	}



	public void setallselectstatus(bool b){
		for (int i=0; i<handsize; i++) {
			handcardobject[i].GetComponent<HandscriptElement>().setselected(b);
		}

	}




	public void sethandlist(List<int> h){
		handarray = h;
	}
	public List<int> gethandlist(){
		return handarray;
	}



	/// <summary>
	/// New cards start at local (3,0,-2); updatehandvisual then places them by index each frame.
	/// </summary>
	public void drawcard(int i){
		handarray.Add (i);
		GameObject temp=null;
		if (i == 1) {handelement[0]++;temp=Instantiate(fire) as GameObject;}
		if (i == 2) {handelement[1]++;temp=Instantiate(water)as GameObject;}
		if (i == 3) {handelement[2]++;temp=Instantiate(plant)as GameObject;}
		if (i == 4) {handelement[3]++;temp=Instantiate(light)as GameObject;}
		if (i == 5) {handelement[4]++;temp=Instantiate(dark)as GameObject;}
		temp.transform.parent = handobject.transform;
		temp.transform.localPosition =new Vector3 (3,0, -2);		
		handcardobject.Add (temp);
		handsize++;
	
	}
	/// <summary>
	/// Tallies the request per element and fails if any tally exceeds the hand's count, so a
	/// request for two 1s needs two 1s in hand.
	/// </summary>
	bool checkresource(List<int> resourcelist){ 
		int[] tempc=new int[5];
		for (int i = 0; i < resourcelist.Count; i++) {
			if (resourcelist[i]==1){tempc[0]++;}
			if (resourcelist[i]==2){tempc[1]++;}
			if (resourcelist[i]==3){tempc[2]++;}
			if (resourcelist[i]==4){tempc[3]++;}
			if (resourcelist[i]==5){tempc[4]++;}
		}
		for (int i = 0; i < 5; i++) {
			if(tempc[i]>handelement[i]){return false;}
		}
		return true;// means all pass
			
	}


	/// <summary>
	/// Only the first matching card is removed. The same index is used in both lists, which keeps
	/// them aligned.
	/// </summary>
	bool spendresource(int target){// return false if someting go wrong,call this after check all resource is enough
		for (int i = 0; i <handarray.Count; i++) {
			if (handarray [i] == target) {
					// use handobject + handarray [i] to destroy and remove from array
					handarray.RemoveAt(i);
					Destroy(handcardobject[i]);
					 handcardobject.RemoveAt(i);
					handelement[target-1]--;
					handsize--;
				GameObject tempcard= Instantiate(card, new Vector3(this.transform.position.x,this.transform.position.y,0), new Quaternion(0, 0, 0, 0))as GameObject;
				flyingcard cardinfo=tempcard.GetComponent<flyingcard>();
				cardinfo.InitiateNewCard(discardarea.transform.position,target,3);
				return true;
					
				}
			
			}
		
		return false; // cannot find
	}
	bool banishresource(int target){// return false if someting go wrong,call this after check all resource is enough
		for (int i = 0; i <handarray.Count; i++) {
			if (handarray [i] == target) {
				// use handobject + handarray [i] to destroy and remove from array
				handarray.RemoveAt(i);
				Destroy(handcardobject[i]);
				handcardobject.RemoveAt(i);
				handelement[target-1]--;
				handsize--;
				return true;
				
			}
			
		}
		
		return false; // cannot find
	}



	/// <summary>
	/// All-or-nothing on counts: nothing is removed unless checkresource passes for the whole list.
	/// </summary>
	public bool spendresources(List<int> resourcelist){
		if (checkresource (resourcelist)) {
			for (int i = 0; i < resourcelist.Count; i++) {spendresource (resourcelist [i]);}

		} else {return false;}
		return true;
	}
	public bool banishresources(List<int> resourcelist){
		if (checkresource (resourcelist)) {
			for (int i = 0; i < resourcelist.Count; i++) {banishresource (resourcelist [i]);}
			
		} else {return false;}
		return true;
	}


	/// <summary>
	/// Returns the selected values in hand order, read from handarray at the same index as each
	/// card object.
	/// </summary>
	public List<int> getselectedlist(){
		List<int> slist=new List<int>();
		for (int i=0; i<handcardobject.Count; i++) {
			if (handcardobject[i].GetComponent<HandscriptElement>().getselected()){
				slist.Add(handarray[i]);
			}
		}
		return slist;
	}

	/// <summary>
	/// Removing handarray[0] each time empties the hand one card at a time, each card flying to the
	/// discard area.
	/// </summary>
	public void spendallhand(){
		while (handarray.Count!=0) {
			spendresource(handarray[0]);
		}
	}




	// Use this for initialization
	void Start () {
		handarray = new List<int> ();
		handcardobject = new List<GameObject> ();
		handelement = new int[5];
	}

	// Update is called once per frame
	void Update () {
		updatehandvisual();
	}
}
