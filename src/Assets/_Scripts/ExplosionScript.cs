using UnityEngine;

public class ExplosionScript : MonoBehaviour {

	private float counter;
	public float lifespan = 1f;

	// Update is called once per frame

	void Update () {
		// Destroyed after lifespan seconds; unlike the attack particle, it is not reused.
		if (counter >= lifespan) {
			Destroy(gameObject);
		}
		counter += Time.deltaTime;
	}
}
