using UnityEngine;

/// <summary>
/// The shared switch flags, sized in the scene.
/// </summary>
public class ListSystem : MonoBehaviour {
	public bool[] SwitchFlags;
}
