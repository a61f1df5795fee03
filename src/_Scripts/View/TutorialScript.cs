/*
 * Hides ControlText at start; each makeActive call flips it between shown and hidden.
 */
using UnityEngine;
using UnityEngine.UI;

public class TutorialScript : MonoBehaviour {
	
	public GameObject ControlText;

	// Use this for initialization
	void Start () 
	{
		ControlText.active = false;
	}

	public void makeActive()
	{
		if (!ControlText.active) {
			ControlText.active = true;
		} else {
			ControlText.active = false;
		}
	}

}
