/*
 * Hides the confirm-quit button at start. makeActive then reveals it and hides this object in its
 * place.
 */
using UnityEngine;

public class QuitButtonVisibility : MonoBehaviour {

	public GameObject ConfirmQuitButton;
	
	// Use this for initialization
	void Start () {
		ConfirmQuitButton.SetActive(false);
	}
	
	public void makeActive() {
		ConfirmQuitButton.SetActive (true);
		gameObject.SetActive (false);
	}
}
