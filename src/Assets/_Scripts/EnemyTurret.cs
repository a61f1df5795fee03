/*
 * Turns the turret to face the player instantly, with no smoothing and no firing, whenever the
 * player is within AwareDistance.
 */
using UnityEngine;

public class EnemyTurret : MonoBehaviour {
	
	public float AwareDistance = 25f;
	public float Damping = 6.0f;
	private float Distance;
	private Quaternion QuatRot;
	private float yAxisLocation;
	
	private float attackTime;
	private float ableToAttack;
	
	private Vector3 moveDirection = Vector3.zero;
	
	private CharacterController controller;
	
	private GameObject TargetObject;
	private Transform Target;
	
	void Start() {
		TargetObject = GameObject.FindWithTag ("Player");
		Target = TargetObject.transform;
	}
	
	void Update()
	{
		if (TargetObject != null) {
			Distance = Vector3.Distance(Target.position, transform.position);
			if(Distance < AwareDistance)
			{
				aware();
			}
		}
	}
	void aware()
	{
		Vector3 forward = Target.TransformDirection(Vector3.forward);
		Vector3 toOther = Target.position - transform.position;
		// The player's forward direction is used as the up hint, so the turret's roll follows the
		// player's heading as well as its aim.
		transform.rotation = Quaternion.LookRotation(toOther, forward);
	}

}
