/*
 * Slides the tray between hidden x -17 and shown x -1.5 by at most 0.5 units per frame, about 31
 * frames end to end; a click toggles it, and settraystatus(true) closes it.
 */
using UnityEngine;

public class Academyshow : MonoBehaviour {
	bool trayclosed;
	public GameObject tray;
	// Use this for initialization
	void Start () {
		trayclosed = true;
	}
	void OnMouseDown()
	{
	    if (trayclosed)
	    {
	        trayclosed = false;
	    }
	    else
	    {
	        trayclosed = true;
	    }
	}

	public void settraystatus(bool b)
	{
	    trayclosed = b;
	}

	// Update is called once per frame
	void Update () {
	    Vector3 hide_pos = new Vector3 (-17f, 0, -1.1f);
	    if (trayclosed == true)
	    {
	        tray.transform.position = Vector3.MoveTowards(tray.transform.position, hide_pos, 0.5f);

	    }
	    Vector3 nothide_pos = new Vector3(-1.5f, 0, -1.1f);
	    if (trayclosed == false)
	    {
	        tray.transform.position = Vector3.MoveTowards(tray.transform.position, nothide_pos, 0.5f);

	    }
	}
}
