using UnityEngine;

public class SoundManager : MonoBehaviour {
	public static SoundManager instance;
	public AudioClip[] clips;

	void Awake () {
		instance = this;
	}

	/// <summary>
	/// Plays the clip of that name on this object's AudioSource.
	/// </summary>
	public void PlayMusic (string name, bool loop) {
		AudioSource source = GetComponent<AudioSource>();
		foreach (AudioClip clip in clips) {
			if (clip.name == name) {
				source.clip = clip;
				source.loop = loop;
				source.Play();
			}
		}
	}
}
