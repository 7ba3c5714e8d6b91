/*
 * When the player enters this trigger, raises ObjNum consecutive ListSystem flags starting at
 * ListNum and plays Sound.
 */
using UnityEngine;
public class SwitchLine : MonoBehaviour {
	public GameObject ListSyst;
	ListSystem LS;
	public int ListNum;
	public int ObjNum;

	public AudioClip Sound;

	void Start () { 
		LS = ListSyst.GetComponent<ListSystem>();
	}

	void Update () {
	}

	void OnTriggerEnter2D(Collider2D c) {
		if (c.tag == "Player") {
			// With ListNum 4 and ObjNum 3, flags 4, 5 and 6 are set.
			for (int i=0;i<ObjNum;i++) {
				LS.SwitchFlags[ListNum + i] = true;
			}
			SoundSystem.instance.PlaySound (Sound);
		}
	}
}
