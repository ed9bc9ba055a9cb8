using UnityEngine;

public class TouchSensor : MonoBehaviour
{
	public GameObject testcard;
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (Input.GetMouseButtonDown (0)) {
						Vector2 thisspot = new Vector2 ();
						Vector3 middlepoint = new Vector3 (0, 0, 0);
						thisspot = Input.mousePosition;
						print (thisspot);
						Instantiate(testcard, middlepoint, transform.rotation); //instantiate the thing.
				}
	}
}
