/*
 * A trigger pickup. When an object tagged Player enters, it sends Heal with healAmount, asks
 * WorldController to play the health sound and removes itself. Other objects pass through
 * untouched.
 */
using UnityEngine;

public class GiveHealth : MonoBehaviour {
	
	public float healAmount = 50f;
	
	private GameObject WorldController;
	
	void Start () {
		WorldController = GameObject.Find("WorldController");
	}
	
	void OnTriggerEnter(Collider col) {
		if (col.gameObject.tag == "Player") {
			col.gameObject.SendMessage("Heal", healAmount, SendMessageOptions.DontRequireReceiver);
			Debug.Log (healAmount + " Health applied to " + col.gameObject.name);
			
			WorldController.SendMessage ("playHealthSound", SendMessageOptions.DontRequireReceiver);
			
			Destroy (gameObject);
		}
	}
}
