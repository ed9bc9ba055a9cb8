using UnityEngine;

public class bannerbtn : MonoBehaviour {

	public BannerScript bannercontroller;
	public TextMesh btntext;
	public int btnvalue;

	// Use this for initialization
	void Start () {
		
	}

	public void updatetext (string s) {
		btntext.text = s;
	}

	// Update is called once per frame
	void Update () {
		
	}

	void OnMouseDown () {
		bannercontroller.setselectedaction (btnvalue);
        bannercontroller.changedisplay (false);
	}
}
