/*
 * Keeps a player's shields as a queue of element codes, each with a matching token object, and a
 * tray that slides open or shut. addshield appends a code and spawns its token under shieldobject.
 * discardshield removes either the oldest shield or the first one with a given code, sends a
 * flying card toward the discard area and destroys the token. Update moves the tray toward its
 * open or closed position and lays out the tokens every frame.
 */
using UnityEngine;
using System.Collections.Generic;

public class Shieldscript : MonoBehaviour {
	
	private bool trayclosed;
	public GameObject tray;

	//For spawning tokens for fire, water, plant, light and darkness. Note that instantiate token of spell element is not included
	public GameObject fire;
	public GameObject water;
	public GameObject plant;
	public GameObject light;
	public GameObject dark;
	public GameObject shieldobject;
	/// <summary>
	/// shieldarray and shieldcardobject hold the same shields at the same index, and shieldsize
	/// equals their counts; every add and remove updates all three.
	/// </summary>
	private List<int> shieldarray;
	private int shieldsize;
	private List<GameObject> shieldcardobject;


	public Elementdeckscript deck;
	public GameObject card;
	public GameObject discardarea;

	public int getshieldsize()
	{
		return shieldsize;
	}
	
	//Arrange shield token positions, which is used when rendering shields.
	private void updatehandvisual()
	{
		// Tokens are spaced 1.2 apart until 2.4*size goes past 15, which first happens at 7 tokens
		// (16.8). After that they are squeezed into 5 units; for example, 10 tokens get a spacing
		// of 0.5. Each token sits 0.1 further forward in z, so later tokens overlap earlier ones.
		if (2.4f * shieldsize > 15.0f) {
			for(int x = 0; x < shieldsize; x++)
			{
				shieldcardobject[x].transform.localPosition = new Vector3(x*(5.0f / shieldsize), 0, -x*0.1f);
			}
		} else {
			for (int x = 0; x < shieldsize; x++) {
				shieldcardobject [x].transform.localPosition = new Vector3 (x * 1.2f, 0, -x * 0.1f);
			}
		}
	}

	//Adding shield into shield array by using GAME engine index
	public void addshield(int i)
	{
		// Adding a shield opens the tray.
		trayclosed = false;
		shieldarray.Add (i);
	
		GameObject tmpshield = null;
		// Codes 1 to 5 pick the fire, water, plant, light and dark token prefabs.
		if (i == 1) {
						tmpshield = Instantiate (fire) as GameObject;
				} else if (i == 2) {
						tmpshield = Instantiate (water) as GameObject;
				} else if (i == 3) {
						tmpshield = Instantiate (plant) as GameObject;
				} else if (i == 4) {
						tmpshield = Instantiate (light) as GameObject;
				} else if (i == 5) {
						tmpshield = Instantiate (dark) as GameObject;
				}
		tmpshield.transform.parent = shieldobject.transform;
		// This is only a starting spot; updatehandvisual moves the token on the next Update.
		tmpshield.transform.localPosition = new Vector3 (3, 0, -2);
		shieldcardobject.Add (tmpshield);

		shieldsize++;
	}

	/// <summary>
	/// Removes the oldest shield, at index 0, so there must be at least one shield.
	/// </summary>
	public void discardshield()
	{
		//destory the shield that is first added in shield group
		GameObject card = Instantiate (this.card, new Vector3 (transform.position.x, transform.position.y, 0), new Quaternion(0,0,0,0)) as GameObject;
		flyingcard fc = card.GetComponent<flyingcard> ();
		fc.InitiateNewCard (discardarea.transform.position, shieldarray [0], 3);
		shieldarray.RemoveAt (0);
		Destroy (shieldcardobject [0]);
		shieldcardobject.RemoveAt (0);
		shieldsize--;
	}

	public void discardallshield ()
	{
		// Discards from the front until none are left.
		while (shieldsize != 0) {
						discardshield ();
				}
	}

	/// <summary>
	/// Removes only the first shield with code i; if there is no match, nothing happens.
	/// </summary>
	public void discardshield(int i)
	{
		for (int x = 0; x < shieldarray.Count; x++) {
						if (shieldarray [x] == i) {
								GameObject card = Instantiate (this.card, new Vector3 (transform.position.x, transform.position.y, 0), new Quaternion (0, 0, 0, 0)) as GameObject;
								flyingcard fc = card.GetComponent<flyingcard> ();
								fc.InitiateNewCard (discardarea.transform.position, shieldarray [x], 3);
								shieldarray.RemoveAt (x);
								Destroy (shieldcardobject [x]);
								shieldcardobject.RemoveAt (x);
								shieldsize--;
								return;
						}
				}
	}
	
	// Use this for initialization
	void Start ()
	{
		// The lists exist only after Start has run, so addshield and discardshield depend on it.
		trayclosed = true;
		shieldarray = new List<int> ();
		shieldcardobject = new List<GameObject> ();
	}
	
	void OnMouseDown()
	{
		if (trayclosed) {
			trayclosed = false;
		} else {
			trayclosed = true;
		}
	}

	public void settraystatus(bool b)
	{
		trayclosed = b;
	}
	
	// Update is called once per frame
	void Update ()
	{
		//translate elements tabel between close and open
		Vector3 closedpos = new Vector3 (7.79f, 1.93f, -1.2f);
		if (trayclosed == true) {
			
			// The tray moves 0.5 units per frame, not scaled by frame time.
			tray.transform.position = Vector3.MoveTowards (tray.transform.position, closedpos, 0.5f);
		}
		
		Vector3 openpos = new Vector3 (0, 1.93f, -1.2f);
		if (trayclosed == false) {
			
			tray.transform.position = Vector3.MoveTowards (tray.transform.position, openpos, 0.5f);
		}

		updatehandvisual ();
	}
}
