/*
 * Drives the Animator bool isLowerL from whether the player is inside this trigger, setting it on
 * enter and clearing it on exit.
 */
using UnityEngine;

public class RealMoon : MonoBehaviour {
	bool isLowerL;
	void Start () {
		isLowerL = false;
	}

	void Update () {

		// Pushed to the Animator on every frame, so the animation follows the latest trigger
		// state.
		GetComponent<Animator>().SetBool ("isLowerL",isLowerL);

	}

	void OnTriggerEnter2D(Collider2D c){
		if(c.tag == "Player"){
			isLowerL = true;
		}
	}
	void OnTriggerExit2D(Collider2D c){
		if(c.tag == "Player"){
			isLowerL = false;
		}
	}
}
