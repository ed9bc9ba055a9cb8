/*
 * Moves four phase markers every frame based on CurrentPhase, which GameScript writes through
 * setchangephase. The current phase's marker moves toward local (0,0,-1.2) and the others toward
 * (0,1,-1.2), each at most 0.1 units per frame. Phase 5 has no marker, so during phase 5 all four
 * sit in the raised position.
 */
using UnityEngine;

public class PhaseControl : MonoBehaviour {
	public int CurrentPhase;
	public GameObject  phase1, phase2, phase3, phase4;

	// Use this for initialization
	void Start () {
		CurrentPhase = 1;
	}
	void PhaseChange(int c){
		Vector3 cachedpos=new Vector3 (0,1,-1.2f);
		if (c != 1) {
			phase1.transform.localPosition= Vector3.MoveTowards(phase1.transform.localPosition, cachedpos, 0.1f);	
		}
		if (c != 2) {
			phase2.transform.localPosition= Vector3.MoveTowards(phase2.transform.localPosition, cachedpos, 0.1f);	
		}
		if (c != 3) {
			phase3.transform.localPosition= Vector3.MoveTowards(phase3.transform.localPosition, cachedpos, 0.1f);	
		}
		if (c != 4) {
			phase4.transform.localPosition= Vector3.MoveTowards(phase4.transform.localPosition, cachedpos, 0.1f);	
		}
		cachedpos=new Vector3 (0,0,-1.2f);
		if (c == 1) {
			phase1.transform.localPosition= Vector3.MoveTowards(phase1.transform.localPosition, cachedpos, 0.1f);	
		}
		if (c == 2) {
			phase2.transform.localPosition= Vector3.MoveTowards(phase2.transform.localPosition, cachedpos, 0.1f);	
		}
		if (c == 3) {
			phase3.transform.localPosition= Vector3.MoveTowards(phase3.transform.localPosition, cachedpos, 0.1f);	
		}
		if (c == 4) {
			phase4.transform.localPosition= Vector3.MoveTowards(phase4.transform.localPosition, cachedpos, 0.1f);	
		}
	}

	// Update is called once per frame
	void Update () {
		PhaseChange (CurrentPhase);
	}
}
