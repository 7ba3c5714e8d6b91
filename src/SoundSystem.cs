using UnityEngine;

/// <summary>
/// The scene's one player of music and sounds, reached through instance.
/// </summary>
public class SoundSystem : MonoBehaviour {
	public static SoundSystem instance;

	void Awake () {
		instance = this;
	}

	public void PlayMusic (AudioClip clip) {
		audio.clip = clip;
		audio.loop = true;
		audio.Play ();
	}

	public void PlaySound (AudioClip clip) {
		audio.PlayOneShot (clip);
	}
}
