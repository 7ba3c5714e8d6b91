/*
 * When the player hits this switch, MoveObject's rigidbody spins at the negated anglarVelocity
 * until its rotation drops below -moveAngle, then stops.
 */
using UnityEngine;

public class NormalSwitchMoveRight : MonoBehaviour {
	public GameObject MoveObject;

	bool moveFlag = false;

	public float moveAngle;

	public float anglarVelocity;
		
	void Start () {
	}

	void Update () {
		if(moveFlag){
			MoveObject.rigidbody2D.angularVelocity = -anglarVelocity;
			// With moveAngle 45, it stops on the first frame after rotation goes below -45
			// degrees.
			if(MoveObject.rigidbody2D.rotation < -moveAngle){
				MoveObject.rigidbody2D.angularVelocity = 0;
				moveFlag = false;
				}
			}
		}

	void OnCollisionEnter2D(Collision2D c){
		if(c.gameObject.tag == "Player"){
		moveFlag = true;
		}
	}
}
