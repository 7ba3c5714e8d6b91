using UnityEngine;

/// <summary>
/// Makes a label's rect and style from fractions of the screen, so the label keeps its place and
/// size on any screen.
/// </summary>
public class LabelSizeLocalize : MonoBehaviour {
	// x and width are fractions of Screen.width, y and height of Screen.height.
	public Rect RectRate;
	// A fraction of Screen.height.
	public float FontSizeRate;

	public GUIStyle GS;
	public Rect R;

	void Awake () {
		R = new Rect(RectRate.x * Screen.width, RectRate.y * Screen.height, RectRate.width * Screen.width, RectRate.height * Screen.height);
		GS = new GUIStyle();
		GS.fontSize = (int)(FontSizeRate * Screen.height);
	}
}
