using UnityEngine;

public class Enlargescript : MonoBehaviour {
	public GameObject previewobject;


	// Use this for initialization
	void Start () {
	
	}
	void OnMouseDown()  
	{ 
		var n=Instantiate(previewobject, new Vector3(0,0,0), new Quaternion(0, 0, 0, 0))as GameObject;
		n.transform.localScale+=new Vector3(1,1,0);
		n.transform.position=new Vector3(0,0,-5);
		n.transform.localEulerAngles=new Vector3(0,0,0);
		n.AddComponent<touchdestoryscript> ();

	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
