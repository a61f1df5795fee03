// Drives the game's scripts through example/'s scenes, as a player types, and reads what the player would see.
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Tests run one at a time because each one redirects Console.Out and the scripts keep static
/// state. xUnit makes a new instance for each test, so the constructor and Dispose bracket every
/// test.
/// </summary>
public abstract class GameTest : IDisposable
{
	readonly TextWriter console = Console.Out;
	readonly StringWriter output = new StringWriter();

	protected GameTest() => Console.SetOut(output);

	// The engine and the scripts keep static state: put back what a test changes
	public void Dispose()
	{
		Console.SetOut(console);
		ApplicationModel.currentLevel = 0;
		CarryStats.maxHealth = 200;
		CarryStats.maxShields = 100;
		CarryTorchshipStats.maxHealth = 1500;
		CarryTorchshipStats.maxShields = 100;
		Time.timeScale = 1;
		Cursor.visible = true;
	}

	// Starts the scene, types the lines and returns what was printed
	protected string Play(string scene, params string[] lines)
	{
		// Clearing first limits the result to this scene's startup output and the typed lines.
		output.GetStringBuilder().Clear();
		Game.Begin(scene);
		return Then(lines);
	}

	// Types the lines and returns what was printed since the last look
	protected string Then(params string[] lines)
	{
		foreach (string line in lines)
			Game.Command(line);
		string seen = output.ToString();
		output.GetStringBuilder().Clear();
		return seen;
	}

	/// <summary>
	/// GameObject.Find gives null for an object that is not active in the hierarchy, and
	/// Engine.FindAny is tried then.
	/// </summary>
	protected static GameObject Find(string name) => GameObject.Find(name) ?? Engine.FindAny(name);
	protected static T Get<T>(string name) where T : Component => Find(name).GetComponent<T>();
	protected static Vector3 Position(string name) => Find(name).transform.position;

	// How many enemies of each kind and health packs are in the scene
	protected static int[] Counts() => System.Array.ConvertAll(new[] { "Enemy", "EliteEnemy", "Interceptor", "EnemyDrone", "Pickup" },
		tag => GameObject.FindGameObjectsWithTag(tag).Length);

	protected static System.Collections.Generic.List<GameObject> Spawned()
	{
		var spawned = new System.Collections.Generic.List<GameObject>();
		foreach (string tag in new[] { "Enemy", "EliteEnemy", "Interceptor", "EnemyDrone", "Pickup", "Asteroid", "Building1", "BuildingConnected" })
			spawned.AddRange(GameObject.FindGameObjectsWithTag(tag));
		return spawned;
	}

	// Puts a spawned object where the test wants it
	protected static GameObject Place(string name, float x, float z)
	{
		GameObject go = Find(name);
		// y is set to 0, so the object lands on the plane the player moves on.
		go.transform.position = new Vector3(x, 0, z);
		return go;
	}
}
