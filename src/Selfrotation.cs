using UnityEngine;

public class Selfrotation : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

        this.transform.localRotation = Quaternion.Euler(new Vector3(0,0,this.transform.localRotation.eulerAngles.z+3));
        this.transform.localScale = new Vector3(Mathf.Sin(Time.time)*0.2f,Mathf.Sin(Time.time)* 0.2f, Mathf.Sin (Time.time) * 0.2f); 
	}
}
