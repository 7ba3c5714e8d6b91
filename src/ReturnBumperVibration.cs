/*
 * Makes a bumper kick out and return after a hit. A collision at rest asks ChangeDirection for an
 * angle in degrees. The bumper then moves along that angle at speed Mul for LimitTime seconds and
 * back along the opposite direction for the same time. At rest (Progress 0) it is held still at
 * its starting position.
 */
using UnityEngine;

public class ReturnBumperVibration : MonoBehaviour {	
	ChangeDirection CD;
	int Progress = 0;
	double Angle;
	double radian;
	public double Mul;
	float time;
	public float LimitTime;
	Vector2 OriPosition;

	// Use this for initialization
	void Start () {
		CD = GetComponent<ChangeDirection> ();
		OriPosition = rigidbody2D.position;
	}
	
	// Update is called once per frame
	void Update () {
		// Angle is in degrees: Angle 90 gives a velocity of (0, Mul), and Angle 0 gives (Mul, 0).
		radian = Angle*System.Math.PI/180;
		double calcX = System.Math.Cos (radian);
		double calcY = System.Math.Sin (radian);
		float calcX2 = (float)(calcX * Mul);
		float calcY2 = (float)(calcY * Mul);
		
		if (Progress == 0) {
			rigidbody2D.velocity = new Vector2(0f,0f);
			// Outward and return phases each end on the first frame past LimitTime, so their
			// lengths can differ slightly; snapping back removes the leftover offset.
			if(rigidbody2D.position != OriPosition){
				rigidbody2D.position = OriPosition;
			}
		}
		if (Progress == 1) {
			time += Time.deltaTime;
			rigidbody2D.velocity = new Vector2(calcX2, calcY2);
			if (time > LimitTime) {
				time = 0;
				Progress = 2;
			}
		}
		if (Progress == 2) {
			time += Time.deltaTime;
			rigidbody2D.velocity = new Vector2(-calcX2, -calcY2);
			if (time > LimitTime) {
				time = 0;
				Progress = 0;
			}
		}

	}
	
	/// <summary>
	/// Hits during motion are ignored, so the angle chosen at the first contact is kept for both
	/// phases.
	/// </summary>
	void OnCollisionEnter2D(Collision2D c){
		if (Progress == 0)
		{
			Angle = CD.AngleDecision(c);
		Progress = 1;
		}

	}
	
	
}
