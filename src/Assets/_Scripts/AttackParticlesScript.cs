using UnityEngine;

public class AttackParticlesScript : MonoBehaviour {

	private float counter;
	public float lifespan = 1f;

	// Update is called once per frame

	void Update () {
		// Deactivates rather than destroys and resets the counter, so the object can be re-enabled
		// and timed again.
		if (counter >= lifespan) {
			gameObject.SetActive(false);
			counter = 0;
		}
		counter += Time.deltaTime;
	}
}
