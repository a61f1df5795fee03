using UnityEngine;

public class ShootingScript : MonoBehaviour {

	public Rigidbody bullet;
	public float bulletSpeed = 10.0f;
	//We are using this one because I'm dumb and the wiki and manual tell me to do this
	public float refire = 1.0f;
	private bool ableToFire = true;
	private float timer;
	/// <summary>
	/// Found by name at Start, so a scene object named WorldController must exist or Fire throws.
	/// </summary>
	private GameObject WorldController;

	void Start()
	{
		WorldController = GameObject.Find ("WorldController");
	}

	void Fire()
	{
		Rigidbody bulletInstance;
		// Velocity is set directly, so the bullet's mass does not affect its speed.
		bulletInstance = Instantiate (bullet, this.transform.position, this.transform.rotation) as Rigidbody;
		bulletInstance.velocity = this.transform.forward * bulletSpeed;
		// DontRequireReceiver lets the shot go ahead when nothing handles the sound message.
		WorldController.SendMessage ("playFriendFireSound", SendMessageOptions.DontRequireReceiver);

	}
	
	// Update is called once per frame
	void Update ()
	{
		//Check to see if we can fire
		if (ableToFire)
		if (Input.GetButton ("Fire1"))
		{
			Fire();
			//Since we are using the method with Input.GetButton we need to manually set a condition to not allow firing
			//more than once, and we need to start the counter which counters when we can fire again
			ableToFire = false;
			timer = 0.0f;
		}

		// The timer keeps running while idle, so the first press after a pause fires at once. Held
		// fire gives one shot per refire seconds.
		timer += 1.0f * Time.deltaTime;
		//Check the counter to see if we have passed the specified refire time. If so, allow fire again.
		if (timer >= refire)
		{
			ableToFire = true;
		}
	}
}
