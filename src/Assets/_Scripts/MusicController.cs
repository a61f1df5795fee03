/*
 * Adds an AudioSource at start and plays MainTheme on a loop for as long as this object exists.
 */
using UnityEngine;

public class MusicController : MonoBehaviour {

	public AudioClip MainTheme;

	// Use this for initialization
	void Start () {
		AudioSource audio = gameObject.AddComponent<AudioSource>();
		audio.clip = MainTheme;
		audio.loop = true;
		audio.Play();
	}
}
