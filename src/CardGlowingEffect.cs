/*
 * Makes a sprite overlay pulse while inprogress is set and keeps it fully transparent otherwise;
 * other scripts switch inprogress on and off.
 */
using UnityEngine;

public class CardGlowingEffect : MonoBehaviour {
	public bool inprogress;
	// Use this for initialization
	void Start () {
		inprogress = false;
	}

	void Updategrahpic()
	{
		if (inprogress) {
			SpriteRenderer car_spriteRender= GetComponent<SpriteRenderer> ();
			// Alpha swings between 0 and 0.5 and repeats about every 1.57 seconds (pi/2).
			car_spriteRender.color = new Color(1,1,1,Mathf.Abs(Mathf.Cos(Time.time*2)/2));
			
		} else {
			SpriteRenderer car_spriteRender= GetComponent<SpriteRenderer> ();
			car_spriteRender.color = new Color(1,1,1,0);
		}
	}
	// Update is called once per frame
	void Update () {
		Updategrahpic ();
	}
}
