/*
 * Drives a basic enemy with the same distance rules as the elite enemy, but with two guns and a
 * gentler height correction. Within AwareDistance it turns to face the player. Within AttackRange
 * it damages the player directly; otherwise, within ChaseRange, it flies forward and fires both
 * guns. Shooting and direct damage share the attackTime cooldown.
 */
using UnityEngine;

public class EnemyController : MonoBehaviour {

	public float AwareDistance = 25f;
	public float ChaseRange = 10f;
	public float Damping = 6.0f;

	public float AttackRange = 2.0f;
	public float attackRepeatTime = 1.0f;
	public float damage = 40.0f;

	public float movSpeed;

	public GameObject AngryParticle;
	public GameObject AttackParticle;

	private float Distance;
	private Quaternion QuatRot;
	private float yAxisLocation;

	private float attackTime;
	private float ableToAttack;

	private Vector3 moveDirection = Vector3.zero;

	private CharacterController controller;

	// Left and Right Fire Locations
	public GameObject FireLocationLeft;
	public GameObject FireLocationRight;

	private GameObject TargetObject;
	private Transform Target;

	void Start() {
		controller = gameObject.GetComponent<CharacterController> ();
		attackTime = Time.time;
		TargetObject = GameObject.FindWithTag ("Player");
		Target = TargetObject.transform;
		}

	void Update()
	{
		// Unity's overloaded null check also reports a destroyed player as null, so the enemy
		// stops acting once the player has died.
		if (TargetObject != null) {
			Distance = Vector3.Distance(Target.position, transform.position);
			if(Distance < AwareDistance)
			{
				aware();
			}
			if (Distance > AwareDistance)
			{
				AngryParticle.SetActive(false);
			}
			// Attack and chase are exclusive: inside AttackRange the enemy stops moving and only
			// deals damage.
			if(Distance < AttackRange)
			{
				attack();
			}
			else if(Distance < ChaseRange)
			{
				chase();
			}
		}
	}
	void aware()
	{
		var heading = Target.position - transform.position;
		var rotation = Quaternion.LookRotation(heading);
		
		QuatRot = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * Damping);
		QuatRot = Quaternion.Euler (new Vector3(0,QuatRot.eulerAngles.y,0));
		transform.rotation = QuatRot;
	}

	void chase()
	{
		AngryParticle.SetActive(true);
		AttackParticle.SetActive(false);
		moveDirection = transform.forward;
		moveDirection *= movSpeed;

		if (transform.position.y != yAxisLocation) {
			// The 0.05 factor gives a much slower drift toward y = 0 than the 0.9 used by the
			// elite enemy.
			moveDirection.y = (yAxisLocation - transform.position.y) * 0.05f;
		}

		controller.Move (moveDirection * Time.deltaTime);
		
		if(Time.time > attackTime)
		{
			FireLocationLeft.GetComponent<EnemyShootingScript>().Fire();
			FireLocationRight.GetComponent<EnemyShootingScript>().Fire();
			// For example, firing at Time.time 3.0 with attackRepeatTime 1 means the next shot or
			// hit needs Time.time above 4.0.
			attackTime = Time.time + attackRepeatTime;
		}
	}

	void attack() {
		
		if(Time.time > attackTime)
		{
			TargetObject.SendMessage("ApplyDamage",
			                            damage,
			                            SendMessageOptions.DontRequireReceiver);
			
			Debug.Log("The Enemy Has Attacked, should see particles");
			attackTime = Time.time + attackRepeatTime;
			AttackParticle.SetActive(true);
		}
	}
}
