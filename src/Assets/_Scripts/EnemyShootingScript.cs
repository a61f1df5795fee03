/*
 * Fires one shot each time Fire is called. It plays the ship model's animation, spawns the bullet
 * at this transform with velocity forward * bulletSpeed, and asks WorldController to play the fire
 * sound. It keeps no cooldown of its own, so callers must pace the calls.
 */
using UnityEngine;

public class EnemyShootingScript : MonoBehaviour {

	public Rigidbody bullet;
	public float bulletSpeed = 10.0f;
	
	public float refire = 1;
	private float timer;
	
	public GameObject ThisShipModel;
	private GameObject WorldController;
	
	private bool ableToFire = true;

	void Start() {
		WorldController = GameObject.Find("WorldController");
	}

	public void Fire () {
		
		ThisShipModel.GetComponent<Animation>().Play();
		
		Rigidbody fired = (Rigidbody) Instantiate(bullet, transform.position, transform.rotation);
		fired.velocity = transform.forward * bulletSpeed;
		
		WorldController.SendMessage ("playEnemyFireSound", SendMessageOptions.DontRequireReceiver);
	}
}
