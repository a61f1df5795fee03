/*
 * Shows the thruster effects that match the movement keys each frame. W lights the lower exhaust,
 * S the upper, D the left and A the right. Holding LeftShift together with a key also lights that
 * side's afterburner. Each effect switches off as soon as its key is released, so the effects
 * depend only on the keys held now. Every referenced object must be assigned, because SetActive is
 * called on it every frame.
 */
using UnityEngine;

public class ExhaustController : MonoBehaviour {

	public GameObject ExhaustUpper = null;
	public GameObject AfterburnUpper = null;
	public GameObject ExhaustLower = null;
	public GameObject AfterburntLower = null;
	public GameObject ExhaustLeft = null;
	public GameObject AfterburnLeft = null;
	public GameObject ExhaustRight = null;
	public GameObject AfterburnRight = null;
	public GameObject ExhaustAfterburn = null;

	// Update is called once per frame
	void Update () {

		if (Input.GetKey (KeyCode.W)) {
			ExhaustLower.SetActive(true);
		} else {
			ExhaustLower.SetActive(false);
		}

		// The afterburner needs both keys; Shift alone lights nothing.
		if (Input.GetKey (KeyCode.W) && Input.GetKey(KeyCode.LeftShift)) {
			AfterburntLower.SetActive(true);
		} else {
			AfterburntLower.SetActive(false);
		}

		if (Input.GetKey (KeyCode.S)) {
			ExhaustUpper.SetActive(true);
		} else {
			ExhaustUpper.SetActive(false);		
		}

		if (Input.GetKey (KeyCode.S) && Input.GetKey(KeyCode.LeftShift)) {
			AfterburnUpper.SetActive(true);
		} else {
			AfterburnUpper.SetActive(false);
		}

		if (Input.GetKey (KeyCode.D)) {
			ExhaustLeft.SetActive(true);
		} else {
			ExhaustLeft.SetActive(false);
		}

		if (Input.GetKey (KeyCode.D) && Input.GetKey(KeyCode.LeftShift)) {
			AfterburnLeft.SetActive(true);
		} else {
			AfterburnLeft.SetActive(false);
		}

		if (Input.GetKey (KeyCode.A)) {
			ExhaustRight.SetActive(true);
		} else {
			ExhaustRight.SetActive(false);
		}

		if (Input.GetKey (KeyCode.A) && Input.GetKey(KeyCode.LeftShift)) {
			AfterburnRight.SetActive(true);
		} else {
			AfterburnRight.SetActive(false);
		}
	}
}
