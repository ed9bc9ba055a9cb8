using UnityEngine;
using System.Collections.Generic;

//script for 'spellbook' and its child 'spell card'
public class Spellbookscript : MonoBehaviour {
	public GameObject spellgroup;
	public Trashpilescript trashpile;
	private int spellnumber;	//count for how many spell card inside spell book, which is using for calculate next spell card position
	public TextMesh spellbookname;
	// Use this for initialization
	void Start () {
		spellnumber = 0;
	}
	
	// Update is called once per frame
	void Update () {
		spellbookname.transform.localPosition = new Vector3 (-1.3f*(spellnumber-1), 1f, 0);
	}

	public void learnspell(GameObject s)
	{
		GameObject tempspell = Instantiate(s, new Vector3(0,0,0), new Quaternion(0,0,0,0)) as GameObject;
		tempspell.transform.parent = spellgroup.transform;
		tempspell.AddComponent<Touchresponse>();
		Destroy (tempspell.gameObject.GetComponent("Rearrangespellscript"));
		tempspell.transform.localPosition = new Vector3(-1.3f * spellnumber, 0, -0.1f*spellnumber);
		tempspell.transform.localEulerAngles = new Vector3 (0, 0, 0);
		tempspell.transform.localScale = new Vector3 (0.6f, 0.6f, 1);
		spellnumber++;
	}

	//return a list of all spell card inside spell book
	public List<Spell> getallspells()
	{
		List<Spell> templist = new List<Spell> ();
		foreach (Transform child in spellgroup.transform) {
				if (child.tag == "Spell") {
			templist.Add (child.gameObject.GetComponent<Spell>());
				}
		}
		return templist;
	}

	public void removeallspells ()
	{
		foreach (Spell s in getallspells()) {
			Destroy (s.gameObject.GetComponent("Touchresponse"));
			trashpile.addspell(s.gameObject);
		}
		spellnumber = 0;
	}
}
