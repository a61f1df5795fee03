using UnityEngine;

public class HideCursor : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Hides the cursor once at scene start; nothing in this script shows it again.
		Cursor.visible = false;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
