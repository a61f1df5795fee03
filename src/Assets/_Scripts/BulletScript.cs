using UnityEngine;

public class BulletScript : MonoBehaviour {

	private float timer;
	public float lifetime = 2f;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		timer += 1 * Time.deltaTime;
		// Removes the bullet after lifetime seconds of game time, whether or not it hit anything.
		if (timer >= lifetime) {
			Destroy(this.gameObject);
		}
	}
}
