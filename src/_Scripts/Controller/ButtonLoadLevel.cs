using UnityEngine;

/// <summary>
/// Each method loads a scene by name, so these names must match scenes added to the build settings.
/// </summary>
public class ButtonLoadLevel : MonoBehaviour {

	//This function loads the Bulwark level
	public void LoadBulwarkNewGame()
	{
		Debug.Log ("Loading New Level Bulwark...");
		Application.LoadLevel ("Bulwark Test");
	}

	//This function loads the LAV level
	public void LoadLAVNewGame()
	{
		Debug.Log ("Loading New Level LAV...");
		Application.LoadLevel ("LAV Test");
	}

	//This function loads the Torchship level
	public void LoadTorchshipNewGame()
	{
		Debug.Log ("Loading New Level Torchship...");
		Application.LoadLevel ("Torchship Test");
	}
}
