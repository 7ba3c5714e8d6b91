/*
 * Builds a ranking text once at start. It reads scoreRangeReal saved scores for the current area
 * and mode from PlayerPrefs and writes one padded line per rank into this object's GUIText.
 */
using UnityEngine;
using System.Collections.Generic;

public class Ranking : MonoBehaviour {
	public int scoreRangeReal;
	public GameObject AreaSaverSyst;
	AreaSaverSystem ArSS;

	string Ar;
	string Mo;
	GUIText Text;
	string S = "";
	int num;

	List<int> ScoreList = new List<int>();

	// Use this for initialization
	void Start () {
		Text = GetComponent<GUIText>();
		ArSS = AreaSaverSyst.GetComponent<AreaSaverSystem>();
		Ar = ArSS.AreaNumber.ToString();
		Mo = ArSS.ModeNumber.ToString();

		for(int i = 0; i < scoreRangeReal; i++){
			// The key is the rank index followed by the area and mode numbers: index 2, area 1,
			// mode 0 gives "210". Missing keys read as 0.
			string key = i.ToString();
			key += Ar;
			key += Mo;
			ScoreList.Add(PlayerPrefs.GetInt(key,0));
		}
		for(int i = 0; i < scoreRangeReal; i++){
			num = i + 1;
			string rankAndScore = num.ToString() + ScoreList[i].ToString();
			int n = rankAndScore.Length;
			// Pads each line to about twelve characters: rank 1 with score 500 gives "1500",
			// length 4, so eight dots. Lengths of 12 or more give no dots.
			int m = 12 - n;
			S = S + "" + num;
			for(int j = 0; j < m; j ++){
				S += "…";
			}
			S = S + "" + ScoreList[i].ToString();
			S += "\r\n";
		}

		Text.text = S;
	}

	void Update () {
	}
}
