using UnityEngine;

public class TurretAim : MonoBehaviour {

	/// <summary>
	/// With speed at 0, Slerp never moves, so the turret does not turn until a speed is set.
	/// </summary>
	public float speed;

	void Update ()
	{
		//Set up a variable to put our "mouse on the ground" input 
		Plane groundPlane = new Plane(Vector3.up, this.transform.position);
		//Cast a ray from the screen to any object we are pointing at
		Ray screenPointRay = Camera.main.ScreenPointToRay( Input.mousePosition );
		// Raycast returns false when the ray is parallel to the plane or points away from it, and
		// the turret keeps its rotation for that frame.
		float distance = 0.0f;
		//Check to see if raycast hit a plane (our ground)
		if( groundPlane.Raycast(screenPointRay, out distance ) )
		{
			//Test to see where the mouse is pointing. Saves a position when the mouse ray hits the plane
			Vector3 target = screenPointRay.GetPoint( distance );
			Quaternion rotation = Quaternion.LookRotation( target - this.transform.position );
			//Test to see where the current rotation is and what the input rotation is, then subtract these and apply the turning speed
			transform.rotation = Quaternion.Slerp (transform.rotation, rotation, speed*Time.deltaTime);
		}
	}
}
