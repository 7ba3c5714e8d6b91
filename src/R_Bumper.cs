/*
 * Each player collision raises ListSystem flag Num and plays Sound, leaving the flag for some
 * other component to consume.
 */
using UnityEngine;

public class R_Bumper : MonoBehaviour {
	public GameObject ListSyst;
	ListSystem LS;
	public int Num;

	public AudioClip Sound;

	void Start () { 
		LS = ListSyst.GetComponent<ListSystem>();
	}

	void Update () {
	}

	void OnCollisionEnter2D (Collision2D c) {
		if (c.gameObject.tag == "Player") {
			LS.SwitchFlags[Num] = true;
			SoundSystem.instance.PlaySound (Sound);
			}
		}
}
