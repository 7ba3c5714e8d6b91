/*
 * Draws a saved ranking with IMGUI. Start loads scoreRangeReal scores for the current area and
 * mode from PlayerPrefs and takes the label style and first-row rectangle from LabelSizeLocalize.
 * OnGUI then draws one dotted rank-and-score label per row.
 */
using UnityEngine;
using System.Collections.Generic;

public class ResultFlame : MonoBehaviour {
	public float x;
	public float y;
	public float weight;
	public float height;
	Rect Scores;
	public int scoreRangeReal;

	public GameObject AreaSaverSyst;
	AreaSaverSystem ArSS;
	
	string Ar;
	string Mo;

	public GUIStyleState styleState;

	string S = "";

	GUIStyle style;

	public Font F;
	LabelSizeLocalize LSL;

	public Rect fRect;

	List<int> ScoreList = new List<int>();

	// Use this for initialization
	void Start () {
		ArSS = AreaSaverSyst.GetComponent<AreaSaverSystem>();
		Ar = ArSS.AreaNumber.ToString();
		Mo = ArSS.ModeNumber.ToString();
		// Uses the same key as Ranking: rank index, then area, then mode, with 0 for missing keys.
		for(int i = 0; i < scoreRangeReal; i++){
			string key = i.ToString();
			key += Ar;
			key += Mo;
			ScoreList.Add(PlayerPrefs.GetInt(key,0));
		}

		// LabelSizeLocalize must already have set GS and R by the time this runs, because the
		// style and rectangle are read only once.
		LSL = GetComponent<LabelSizeLocalize>();
		style = LSL.GS;
		fRect = LSL.R;
	}
	
	// Update is called once per frame
	void Update () {
	}

	void OnGUI(){
		string s ="";
		for(int i = 0; i < scoreRangeReal; i++){
			style.normal = styleState;
			Scores = fRect;
			// Rows stack downward from fRect: row i starts at fRect.y + i × fRect.height, so with
			// height 30 the third row is 60 below the first.
			Scores.y = fRect.y + i * fRect.height;
			string score = ScoreList[i].ToString();
			int num = i + 1;
			string rank = num.ToString();
			string rankAndScore = rank + score;
			int n = rankAndScore.Length;

			// Pads to about eighteen characters: rank 10 with score 12345 gives "1012345", length
			// 7, so eleven dots.
			int m = 18 - n;
			for(int j = 0; j < m; j ++){
			s += "…";
			}
				GUI.Label(Scores,rank+s+score,style);
				// s is cleared after each label so the dots from one row do not carry into the
				// next.
				s = "";

		}
	}
}
