/*
 * Plays game sounds on request. Friendly and enemy fire each get their own added AudioSource, so
 * each shot restarts its clip. Explosions and pickups play as one-shots on the object's existing
 * AudioSource, so they can overlap.
 */
using UnityEngine;
using UnityEngine.UI;

public class SoundController : MonoBehaviour {

	public AudioClip FriendFire;
	public AudioClip EnemyFire;
	public AudioClip Explosion;
	public AudioClip HealthSound;
	private AudioSource audioCenter;
	public AudioSource friendFireAudioSource;
	public AudioSource enemyFireAudioSource;

	// Use this for initialization
	void Start ()
	{
		audioCenter = GetComponent<AudioSource>();
		// Play on a dedicated source cuts off the previous friendly shot rather than stacking it.
		friendFireAudioSource = gameObject.AddComponent<AudioSource>();
		friendFireAudioSource.clip = FriendFire;
		enemyFireAudioSource = gameObject.AddComponent<AudioSource>();
		enemyFireAudioSource.clip = EnemyFire;

	}
	
	// Update is called once per frame
	void Update ()
	{

	}

	public void playFriendFireSound()
	{
		friendFireAudioSource.Play ();
	}

	public void playEnemyFireSound()
	{
		enemyFireAudioSource.Play ();
	}

	public void playExplosionSound()
	{
		audioCenter.PlayOneShot (Explosion);
	}

	public void playHealthSound()
	{
		audioCenter.PlayOneShot (HealthSound);
		Debug.Log ("Playing Health Pickup Sound");
	}

}
