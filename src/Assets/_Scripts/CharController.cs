/*
 * Moves the player through a CharacterController using a velocity kept in movement. Each frame,
 * the WASD keys add to that velocity along the world z and x axes, and it then decays a little.
 * Shift doubles the amount added, Space brakes harder, and a speed cap stops any further
 * acceleration. Collisions reverse the stored velocity and shrink it.
 */
using UnityEngine;

public class CharController : MonoBehaviour {

	public float forwardSpeed = 0.2f;
	public float speedModifier = 1.0f;
	public float sprintModifier = 2.0f;

	public float activeDeceleration = 1.015f;
	public float passiveDeceleration = 1.005f;

	public float maxSpeed = 5.0f;
	
	private Vector3 movement;
	private float actualSpeed;

	private float yAxisLocation;

	private CharacterController controller;
	private GameObject MainCharacter;
	
	void Start () {
		Debug.Log ("Remember to remove the R functionality before you build");
		controller = GetComponent<CharacterController> ();	
		MainCharacter = GameObject.FindWithTag ("Player");
		}
	
	void Update () {

		speedModifier = 1.0f;
		actualSpeed = forwardSpeed * speedModifier;

	// yAxisLocation is never assigned, so it stays 0. This sets a vertical speed proportional to
	// the height offset, which pulls the object back toward y = 0.
	if (transform.position.y != yAxisLocation) {
			movement.y = (yAxisLocation - transform.position.y) * 0.9f;
		}

	if (Input.GetKey (KeyCode.Space)) {
			movement.z /= activeDeceleration;
			movement.x /= activeDeceleration;
		}

		if (Input.GetKey(KeyCode.LeftShift)) {
			speedModifier *= sprintModifier;
			actualSpeed = forwardSpeed * speedModifier;
		}

		// This only blocks new acceleration. The velocity already stored in movement still carries
		// the object.
		if (controller.velocity.magnitude >= maxSpeed) {
			actualSpeed = 0;
		}

		if (Input.GetKey(KeyCode.W)) {
			movement.z = movement.z + actualSpeed;
		}

		if (Input.GetKey(KeyCode.S)) {
			movement.z -= actualSpeed;
		}

		if (Input.GetKey(KeyCode.D)) {
			movement.x = movement.x + actualSpeed;
		}

		if (Input.GetKey(KeyCode.A)) {
			movement.x = movement.x - actualSpeed;
		}

		movement.z /= passiveDeceleration;
		movement.x /= passiveDeceleration;

		controller.Move (movement * Time.deltaTime);
	}

	void OnControllerColliderHit(ControllerColliderHit col){
		Debug.Log("Collision Detected on Player");
		// With the default 1.015, this divides by -2.03, which reverses direction and roughly
		// halves the speed: 2.03 becomes -1.
		movement.z /= (-2 * activeDeceleration);
		movement.x /= (-2 * activeDeceleration);
		}

}
