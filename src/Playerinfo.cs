/*
 * Holds a player's HP, VP and shield counts behind plain getters and setters, and copies them into
 * its text meshes each frame, skipping an unset shield text.
 */
using UnityEngine;

public class Playerinfo : MonoBehaviour {
	public int Hp, Vp, Shield;
	public TextMesh hptext, vptext, shieldtext;

	public int gethp(){
		return Hp;
	}
	public void sethp(int i){
		Hp = i;
	}
	public int getvp(){
		return Vp;
	}
	public void setvp(int i){
		Vp = i;
	}
	public int getshield(){
		return Shield;
	}
	public void setshield(int i){
		Shield = i;
	}

	// Use this for initialization
	void Start () {
	
	}

	// Update is called once per frame
	void Update () {
		hptext.text = Hp.ToString ();
		vptext.text = Vp.ToString ();
		if (shieldtext != null)
			shieldtext.text = Shield.ToString ();
	}
}
