using UnityEngine;

//The Script for each spell object when touch and view will do
public class Touchresponse : MonoBehaviour
{
	private Vector3 initpos;
	private bool onpreview;
	public void setinitpost (Vector3 pos)
	{
		initpos = pos;
	}
	// Use this for initialization
	void Start ()
	{
		onpreview = false;
	}

	void OnMouseDown()
	{
		if (!onpreview) {
			setinitpost(transform.localPosition);
			transform.localScale += new Vector3(1.5f, 1.5f, 0);
			transform.position = new Vector3 (0,0,-5);
			onpreview = true;
		} else {
			transform.localScale -= new Vector3(1.5f, 1.5f, 0);
			transform.localPosition = initpos;
			onpreview = false;
		}
	}

	void OnMouseUp()
	{}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
