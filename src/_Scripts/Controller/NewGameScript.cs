using UnityEngine;
using UnityEngine.UI;

public class NewGameScript : MonoBehaviour {


	public GameObject NewGameButtonsEmpty;
	public GameObject HideOnPress1;
	public GameObject HideOnPress2;
	public GameObject HideOnPress3;

	// Use this for initialization
	void Start () 
	{
		// Hidden at start so that only makeNewGamesActive reveals the new game buttons.
		NewGameButtonsEmpty.SetActive (false);
	}
	
	// Shows the new game buttons and hides the others
	public void makeNewGamesActive()
	{
		// All four objects must be assigned in the Inspector or these calls throw.
		NewGameButtonsEmpty.SetActive (true);
		HideOnPress1.SetActive (false);
		HideOnPress2.SetActive (false);
		HideOnPress3.SetActive (false);
	}
}
