using UnityEngine;

/// <summary>
/// The table's score.
/// </summary>
public class ScoreSystem : MonoBehaviour {
	public int Score;
}
