using UnityEngine;

/// <summary>
/// Gives the direction of a hit, from the object that hit to this one.
/// </summary>
public class ChangeDirection : MonoBehaviour {

	// In degrees, 0 along +x and counterclockwise, e.g. a hit from straight below gives 90.
	public double AngleDecision (Collision2D c) {
		Vector3 from = c.gameObject.transform.position;
		return System.Math.Atan2(transform.position.y - from.y, transform.position.x - from.x) * 180 / System.Math.PI;
	}
}
