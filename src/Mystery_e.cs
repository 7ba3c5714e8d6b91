/*
 * On player contact, sets ObjNum consecutive ListSystem flags starting at ListNum. When CheckFlag
 * is on, it also plays Sound and locks itself until the flag at ListNum + EndNum is raised, which
 * it then clears.
 */
using UnityEngine;

public class Mystery_e : MonoBehaviour {
	public GameObject ListSyst;
	ListSystem LS;
	public int ListNum;
	public int ObjNum;
	public int EndNum;
	bool StopFlag;

	public AudioClip Sound;

	public bool CheckFlag = true;

	void Start () { 
		LS = ListSyst.GetComponent<ListSystem>();
	}

	void Update () {
		// This is the unlock signal: consuming it here lets the next player contact fire again.
		if (LS.SwitchFlags[ListNum + EndNum]) {
			StopFlag = false;
			LS.SwitchFlags[ListNum + EndNum] = false;
		}
	}

	void OnTriggerEnter2D(Collider2D c) {
		if (c.tag == "Player" && !StopFlag) {
			for (int i=0;i<ObjNum;i++) {
				LS.SwitchFlags[ListNum + i] = true;
			}
			if(CheckFlag){
				StopFlag = true;
				SoundSystem.instance.PlaySound (Sound);
			}
		}
	}
}
