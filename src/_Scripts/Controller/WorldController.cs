using UnityEngine;

public class WorldController: MonoBehaviour
{
	public GameObject RespawnUI;

	void Update ()
	{
		//If R is pressed go back to main menu
		if (Input.GetKey(KeyCode.R))
		{
			// Time scale is reset here because Death and Victory in TorchshipHealth set it to
			// zero.
			Application.LoadLevel("Torchship Menu");
			RespawnUI.SetActive(false);
			Time.timeScale = 1.0f;
		}

		//If escape is pressed then quit
		if(Input.GetKey(KeyCode.Escape))
		{
			Debug.Log("Quitting...");
			Application.Quit();
		}
	}

	/// <summary>
	/// levelNumber is not read: the level always advances by one and the current scene reloads.
	/// </summary>
	public void NewLevel(int levelNumber)
	{
		//This loads the next level after we get to increment the level which is held in applicationModel
		ApplicationModel.currentLevel = ApplicationModel.currentLevel + 1;
		Debug.Log ("Level " + ApplicationModel.currentLevel + " Loaded");
		Application.LoadLevel(Application.loadedLevel);
	}

	//Changes the applicationModel level, used for debugging and things
	private void SetLevel(int levelNumber)
	{
		ApplicationModel.currentLevel = levelNumber;
	}


}
