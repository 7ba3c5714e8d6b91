/*
 * Plays the assigned clip as music through SoundSystem on start.
 */
using UnityEngine;

public class GiveMusic : MonoBehaviour {

	public AudioClip Sound;
	
	
	void Start () {
		SoundSystem.instance.PlayMusic (Sound);
	}
	
	void Update () {
	
	}
}
