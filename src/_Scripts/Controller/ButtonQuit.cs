using UnityEngine;

public class ButtonQuit : MonoBehaviour
{
	//This function quits the game, but doesn't work when we are in the web player
	public void QuitGame()
	{
		Debug.Log ("Quitting");
		// Application.Quit has no effect while running inside the editor.
		Application.Quit ();
	}
}
