using UnityEngine;

public class WheelSpin : MonoBehaviour {

	public int spinSpeed;
	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
	}

	public void SpinWheelForwards()
	{
		// Only the z argument is multiplied by deltaTime, so y turns spinSpeed degrees per call.
		gameObject.transform.Rotate(0, spinSpeed * -1,0 * Time.deltaTime);
	}
	public void SpinWheelBackwards()
	{
		gameObject.transform.Rotate(0, spinSpeed,0 * Time.deltaTime);
	}

}
