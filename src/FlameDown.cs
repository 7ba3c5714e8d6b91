using UnityEngine;

/// <summary>
/// down is true while the player is inside this trigger.
/// </summary>
public class FlameDown : MonoBehaviour {
	public bool down;

	void OnTriggerEnter2D(Collider2D c){
		if(c.tag == "Player"){
			down = true;
		}
	}
	void OnTriggerExit2D(Collider2D c){
		if(c.tag == "Player"){
			down = false;
		}
	}
}
