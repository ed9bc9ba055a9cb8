/*
 * Moves an attack effect toward the top of the board during phase 2 and toward the bottom during
 * phase 5, destroying it on arrival; in any other phase it stays put.
 */
using UnityEngine;

public class Attack : MonoBehaviour {

	public float speed;
	GameScript gamecontroller;
	// Use this for initialization
	void Start () {
		gamecontroller = GameObject.FindGameObjectWithTag ("GameController").GetComponent<GameScript>();
	}
	
	// Update is called once per frame
	void Update () {
		float step = speed * Time.deltaTime;
		if (gamecontroller.phase.CurrentPhase == 2) {
			transform.position = Vector3.MoveTowards (transform.position, new Vector3 (-0.38f, 6.4f, -10), step);
			// MoveTowards lands exactly on the target once it is within one step, so this check is
			// met on the arrival frame.
			if (transform.position==new Vector3 (-0.38f, 6.4f, -10))
			{
				Destroy(gameObject);
			}
		}
		if (gamecontroller.phase.CurrentPhase == 5) {
			transform.position = Vector3.MoveTowards (transform.position, new Vector3 (-0.38f, -5.5f, -10), step);
			if (transform.position==new Vector3 (-0.38f, -5.5f, -10))
			{
				Destroy(gameObject);
			}
		}
	}
}
