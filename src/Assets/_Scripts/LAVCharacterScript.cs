/*
 * Drives a wheeled vehicle. W and S push it along its facing, and A and D turn it at a rate that
 * grows with speed. Space brakes and also sharpens turning, and Shift raises both acceleration and
 * the speed cap. Update reads the input and builds the movement velocity; LateUpdate then decays
 * that velocity and applies it through the CharacterController, so each move follows that frame's
 * input. Wheel objects are told by message to spin.
 */
using UnityEngine;

public class LAVCharacterScript : MonoBehaviour {

	public float forwardSpeed = 0.2f;
	private float speedModifier = 1.0f;
	public float sprintModifier = 2.0f;

	public float activeDeceleration = 1.015f;
	public float passiveDeceleration = 1.005f;

	public float maxSpeed = 5.0f;
	public float wheelTurnSpeed = 5.0f;
	public float handbrakeTurnSpeed = 10.0f;
	
	private Vector3 movement;
	private float actualSpeed;
	private float actualMaxSpeed;
	private float newMaxSpeed;
	private float finalTurnSpeed;
	private float originalWheelTurnSpeed;

	private float yAxisLocation;

	public GameObject Wheel1;
	public GameObject Wheel2;
	public GameObject Wheel3;
	public GameObject Wheel4;

	private CharacterController controller;
	private GameObject MainCharacter;

	void Start () {
		Debug.Log ("Remember to remove the R and L key functionality before you build");
		controller = GetComponent<CharacterController> ();	
		MainCharacter = GameObject.Find("Main Character");
		
		actualMaxSpeed = maxSpeed;
		// This is computed once, so the sprint cap uses maxSpeed and sprintModifier as they are at
		// start: 5 * 2 = 10 by default.
		newMaxSpeed = actualMaxSpeed * sprintModifier;
		originalWheelTurnSpeed = wheelTurnSpeed;
	}
	
	void Update () {
		// speedModifier here still holds whatever the previous frame left in it; it is then reset
		// to 1 before this frame's Shift check.
		actualSpeed = forwardSpeed * speedModifier;
		speedModifier = 1.0f;

		if (transform.position.y != yAxisLocation) {
			movement.y = (yAxisLocation - transform.position.y) * 0.9f;
		}

		if (Input.GetKey (KeyCode.Space)) {
			movement.z /= activeDeceleration;
			movement.x /= activeDeceleration;
			wheelTurnSpeed = handbrakeTurnSpeed;
		} else {
			wheelTurnSpeed = originalWheelTurnSpeed;
		}

		if (Input.GetKey (KeyCode.LeftShift)) {
			speedModifier *= sprintModifier;
			actualSpeed = forwardSpeed * speedModifier;
			actualMaxSpeed = newMaxSpeed;
		} else {
			actualMaxSpeed = maxSpeed;
		}

		if (controller.velocity.magnitude >= actualMaxSpeed) {
			actualSpeed = 0;
		}

		if (Input.GetKey (KeyCode.W)) {
			movement += transform.forward * actualSpeed;
			Wheel1.SendMessage ("SpinWheelForwards", SendMessageOptions.DontRequireReceiver);
			Wheel2.SendMessage ("SpinWheelForwards", SendMessageOptions.DontRequireReceiver);
			Wheel3.SendMessage ("SpinWheelForwards", SendMessageOptions.DontRequireReceiver);
			Wheel4.SendMessage ("SpinWheelForwards", SendMessageOptions.DontRequireReceiver);
		}

		if (Input.GetKey (KeyCode.S)) {
			// Reverse thrust is 70% of forward thrust.
			movement += -transform.forward * actualSpeed * 0.7f;
			Wheel1.SendMessage ("SpinWheelBackwards", SendMessageOptions.DontRequireReceiver);
			Wheel2.SendMessage ("SpinWheelBackwards", SendMessageOptions.DontRequireReceiver);
			Wheel3.SendMessage ("SpinWheelBackwards", SendMessageOptions.DontRequireReceiver);
			Wheel4.SendMessage ("SpinWheelBackwards", SendMessageOptions.DontRequireReceiver);
		}

		if (Input.GetKey (KeyCode.D)) {
			// The turn rate scales by v / (1 + v). At rest it is 0. At speed 4 with wheelTurnSpeed
			// 5 it is 5 * 4 / 5 = 4 degrees per second, and it approaches wheelTurnSpeed as speed
			// grows.
			finalTurnSpeed = wheelTurnSpeed * controller.velocity.magnitude / (1 + controller.velocity.magnitude);
			transform.Rotate (Vector3.up * finalTurnSpeed * Time.deltaTime);
		}

		if (Input.GetKey (KeyCode.A)) {
			finalTurnSpeed = wheelTurnSpeed * controller.velocity.magnitude / (1 + controller.velocity.magnitude);
			transform.Rotate(-Vector3.up * finalTurnSpeed * Time.deltaTime);
		}
	}

	void LateUpdate () {
		movement.z /= passiveDeceleration;
		movement.x /= passiveDeceleration;

		controller.Move (movement * Time.deltaTime);
	}

	void OnControllerColliderHit(ControllerColliderHit col){

		if (col.gameObject.tag != "FriendBullet") {
			Debug.Log ("Collision Detected on Player with object " + col.gameObject.name);
			// Dividing by -1.015 reverses horizontal movement while keeping nearly all of its
			// speed. Hits from objects tagged FriendBullet are ignored.
			movement.z /= (-1 * activeDeceleration);
			movement.x /= (-1 * activeDeceleration);
		}
	}
}	
