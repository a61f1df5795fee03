/*
 * Moves the camera each frame toward a point five units behind the followed object, at height
 * CameraFollowDistance, then points it straight down.
 */
using UnityEngine;

public class CameraController : MonoBehaviour {

	public GameObject CharacterToFollow;
	public int CameraFollowDistance = 100;

	void Update () {
	
		if (CharacterToFollow != null) {
			Vector3 velocity = Vector3.zero;
			Vector3 intermediatePosition = CharacterToFollow.transform.forward * 5;	
			Vector3 newPos = CharacterToFollow.transform.position - intermediatePosition;
			newPos.y = CameraFollowDistance;
			transform.position = Vector3.SmoothDamp(transform.position, newPos, ref velocity, 0.05f);
			transform.LookAt(CharacterToFollow.transform);
			// Overrides the rotation that LookAt just set, so the view ends up looking straight
			// down.
			transform.rotation = Quaternion.Euler (90, 0, 0);
		}	
	}
}
