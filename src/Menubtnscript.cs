/*
 * On click, asks a yes/no question through the game controller's popup and polls once a second
 * until it closes. If the answer is 1 (yes), it ends the game as a loss through GameScript.losing.
 */
using UnityEngine;
using System.Collections;

public class Menubtnscript : MonoBehaviour {
	public GameScript gamecontroller;
	IEnumerator quitgame(){
		gamecontroller.popupobject.setupyesnopopup ("Do you want to quit the gamme and back to menu? \n All game progress will be lose!");
		gamecontroller.popupobject.startpopup();
		while (gamecontroller.popupobject.getshowpopup() ) {
			yield return new WaitForSeconds (1f);		
		}
		print (gamecontroller.popupobject.getselectedaction ());
		// 0 standby / 1 yes 2 no
		if (gamecontroller.popupobject .getselectedaction()== 1) {
			StartCoroutine(
				gamecontroller.losing ("You have forfeit the game!")
				);
		} 
		
	}
	void Start () {
	
	}
	void OnMouseDown(){
		StartCoroutine (quitgame());
	}

	// Update is called once per frame
	void Update () {
	
	}
}
