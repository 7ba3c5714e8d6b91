/*
 * When the player hits this switch, MoveObject's rigidbody spins at anglarVelocity each frame
 * until its rotation passes moveAngle, then stops.
 */
using UnityEngine;

public class NormalSwitchMoveLeft : MonoBehaviour {
	public GameObject MoveObject;

	bool moveFlag = false;

	public float moveAngle;

	public float anglarVelocity;
		
	void Start () {
	}

	void Update () {
		if(moveFlag){
			MoveObject.rigidbody2D.angularVelocity = anglarVelocity;
			// Rotation is in degrees, so moveAngle 45 stops it on the first frame after rotation
			// exceeds 45.
			if(MoveObject.rigidbody2D.rotation > moveAngle){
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
