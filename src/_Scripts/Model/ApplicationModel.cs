using UnityEngine;

/// <summary>
/// Static, so the value survives scene loads; an int field starts at zero.
/// </summary>
public class ApplicationModel
{
	//This keeps track of the current level the user is on and allows us to keep it between levels
	public static int currentLevel;
}
