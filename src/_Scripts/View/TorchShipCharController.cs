/*
 * Drives the player ship through a CharacterController by building up one movement vector. W and S
 * add thrust along the facing direction, and A and D turn faster at higher speed. Space brakes,
 * and Left Shift doubles thrust and raises the speed cap. Each frame, y is pulled toward
 * yAxisLocation and x and z decay before Move applies the vector.
 */
using UnityEngine;

public class TorchShipCharController : MonoBehaviour {

	public float forwardSpeed = 5.0f;
	private float actualSpeed;
	private float speedModifier = 1.0f;
	public float sprintModifier = 2.0f;
	public float activeDeceleration = 1.015f;
	public float passiveDeceleration = 1.005f;
	public float wheelTurnSpeed = 50.0f;
	private float finalTurnSpeed;
	public float maxSpeed = 30.0f;
	private float actualMaxSpeed;
	private float newMaxSpeed;
	private float yAxisLocation;
	private Vector3 movement;
	private CharacterController controller;
	private GameObject MainCharacter;

	public GameObject TorchshipModel;
	
	// Use this for initialization
	void Start ()
	{
		Debug.Log ("Remember to remove the R and L key functionality before you build");
		controller = GetComponent<CharacterController>();
		MainCharacter = GameObject.Find ("Main Character");
		actualMaxSpeed = maxSpeed;
		newMaxSpeed = actualMaxSpeed * sprintModifier;
	}
	
	// Update is called once per frame
	void Update ()
	{
		actualSpeed = forwardSpeed * speedModifier;
		speedModifier = 1.0f;
		if (transform.position.y != yAxisLocation)
		{
			movement.y = (yAxisLocation - transform.position.y) * 0.9f;
		}

		if (Input.GetKey (KeyCode.Space))
		{
			movement.z = movement.z / activeDeceleration;
			movement.x = movement.x / activeDeceleration;
		}
		if (Input.GetKey (KeyCode.LeftShift))
		{
			speedModifier = speedModifier * sprintModifier;
			actualSpeed = forwardSpeed * speedModifier;
			actualMaxSpeed = newMaxSpeed;
		}
		else 
		{
			TorchshipModel.GetComponent<Animation> ().CrossFade ("Idle", 0.5f);
			actualMaxSpeed = maxSpeed;
		}

		// At the cap only new thrust is zeroed for this frame; the existing movement still carries
		// and only decays.
		if (controller.velocity.magnitude >= actualMaxSpeed) 
		{
			actualSpeed = 0.0f;
		}
		if (Input.GetKey (KeyCode.W))
		{
			movement = movement + (transform.forward * actualSpeed);
			TorchshipModel.GetComponent<Animation> ().CrossFade ("Back_Engines_Out", 0.5f);
		}
		if (Input.GetKey (KeyCode.S))
		{
			movement = movement + (-transform.forward * actualSpeed) * 0.2f;
		}
		
		if (Input.GetKey (KeyCode.D))
		{
			// Turn rate grows with speed and is zero at rest. With wheelTurnSpeed 50, speed 1
			// gives 25 degrees/s and speed 9 gives 45 degrees/s.
			finalTurnSpeed = wheelTurnSpeed * controller.velocity.magnitude / (1 + controller.velocity.magnitude);
			transform.Rotate(Vector3.up * finalTurnSpeed * Time.deltaTime);
		}
		if (Input.GetKey (KeyCode.A))
		{
			finalTurnSpeed = wheelTurnSpeed * controller.velocity.magnitude / (1 + controller.velocity.magnitude);
			transform.Rotate(-Vector3.up * finalTurnSpeed * Time.deltaTime);
			
		} 

		

		// The decay is applied per frame, not per second, so the same time span shrinks movement
		// more at higher frame rates.
		movement.z = movement.z / passiveDeceleration;
		movement.x = movement.x / passiveDeceleration;
		controller.Move(movement * Time.deltaTime);
	}

	//This is called when we hit something like an asteroid
	void OnControllerColliderHit(ControllerColliderHit col)
	{
		Debug.Log ("Collision Detected on Player");
		// Dividing by a negative factor reverses and shrinks the motion. With 1.015, an x of 10
		// becomes about -4.93, a bounce.
		movement.z = movement.z / (-2.0f * activeDeceleration);
		movement.x = movement.x / (-2.0f * activeDeceleration);
	}


}
