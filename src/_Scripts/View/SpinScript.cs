/*
 * Sets the object's Animation to loop, so its clip repeats endlessly.
 */
using UnityEngine;

public class SpinScript : MonoBehaviour {
	
	private Animation anim;

	// Use this for initialization
	void Start ()
	{
		anim = gameObject.GetComponent<Animation> ();
		anim.wrapMode = WrapMode.Loop;
	}
	

}
