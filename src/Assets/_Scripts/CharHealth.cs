/*
 * Tracks health for an object whose death scores points for the player. Damage arrives as
 * ApplyDamage messages. When health reaches zero or below, the object plays an explosion sound,
 * removes itself, spawns a death effect and awards scoreWorth to the player.
 */
using UnityEngine;

public class CharHealth : MonoBehaviour {

	public float minHealth;
	public float maxHealth = 100.0f;
	public float health = 100.0f;

	public GameObject deathExplosion;

	public float scoreWorth = 20.0f;

	private GameObject MainCharacter;
	private GameObject WorldController;

	void Start () {
		health = maxHealth;
		MainCharacter = GameObject.FindWithTag ("Player");
		WorldController = GameObject.Find("WorldController");
	}

	public void ApplyDamage (float damageTotal) {
		
		health -= damageTotal;
		
		Debug.Log ("Damage " + damageTotal + " was applied to " + gameObject.name);
		
		if (health <= 0) {
			health = minHealth;
			Death();
		}
	}

	void Death() {
		WorldController.SendMessage ("playExplosionSound", SendMessageOptions.DontRequireReceiver);
		// Destroy takes effect only at the end of the frame, so the transform is still valid for
		// the Instantiate call below.
		Destroy (gameObject);
		Instantiate (deathExplosion, transform.position, transform.rotation);
		MainCharacter.SendMessage("IncrementScore", scoreWorth, SendMessageOptions.DontRequireReceiver);
	}
}
