/*
 * On any collision, sends ApplyDamage with damage to whatever was hit, spawns explosionEffect here
 * and destroys this object. The hit object does not need to handle the message.
 */
using UnityEngine;

public class CollidingScript : MonoBehaviour {

	public GameObject explosionEffect;
	private GameObject explosionClone;
	public float damage = 10f;

	void OnCollisionEnter(Collision col) {

		col.gameObject.SendMessage ("ApplyDamage",
		                            damage,
		                            SendMessageOptions.DontRequireReceiver);

		Instantiate (explosionEffect, transform.position, transform.rotation);
		Destroy (this.gameObject);
	}
}
