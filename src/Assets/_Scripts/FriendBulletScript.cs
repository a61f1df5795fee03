/*
 * A projectile that lives for lifetime seconds. On its first collision with anything not tagged
 * Player or FriendBullet, it sends ApplyDamage, spawns an explosion and destroys itself.
 */
using UnityEngine;

public class FriendBulletScript : MonoBehaviour {
	
	private float timer;
	public float lifetime = 2f;
	
	public GameObject explosionEffect;
	private GameObject explosionClone;
	public float damage = 10f;
	
	private Collider collid;
	
	// Use this for initialization
	void Start () {
		collid = GetComponent <Collider>();
		// The collider stays off for the first 0.1 s, so nothing can hit the bullet at the point
		// where it spawns.
		collid.enabled = false;
	}
	
	// Update is called once per frame
	void Update () {
		timer += 1 * Time.deltaTime;
		if (timer >= 0.1f) {
			collid.enabled = true;
		}
		if (timer >= lifetime) {
			Destroy(this.gameObject);
		}
	}
	void OnCollisionEnter(Collision col) {
		
		// Ignored hits neither damage the other object nor destroy the bullet.
		if (col.gameObject.tag != "Player" && col.gameObject.tag != "FriendBullet") {
			col.gameObject.SendMessage ("ApplyDamage",
			                            damage,
			                            SendMessageOptions.DontRequireReceiver);
			
			Instantiate (explosionEffect, transform.position, transform.rotation);
			Destroy (this.gameObject);
		}
	}
}
