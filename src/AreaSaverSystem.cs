using UnityEngine;

/// <summary>
/// The area and mode being played, which pick the stored scores.
/// </summary>
public class AreaSaverSystem : MonoBehaviour {
	public int AreaNumber;
	public int ModeNumber;
}
