// The start: does the Unity host's part for the game's scripts on the stand-in engine (stubs/UnityEngine).
// It starts at the menu, or at the scene its first argument names, and runs one frame per line of input:
//   W LeftShift Fire1 x10   keys and buttons held, for 10 frames (an empty line holds nothing for a frame)
//   mouse 400 450           puts the mouse at that screen pixel (the screen is 800 x 600, up is north)
//   click New Game          clicks a button on the screen, then runs a frame
//   show Main Character     prints where an object is, its facing, whether it is shown, its animation and text
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static partial class Game
{
	public const float FrameTime = 1f / 60;

	// What each button's onClick calls, and the UI last seen shown or hidden
	static readonly Dictionary<GameObject, Action> buttons = new Dictionary<GameObject, Action>();
	static readonly Dictionary<GameObject, bool?> screen = new Dictionary<GameObject, bool?>();

	static Game()
	{
		Scene("Torchship Menu", Menu);
		Scene("Bulwark Test", Bulwark);
		Scene("LAV Test", LAV);
		Scene("Torchship Test", Torchship);
	}

	static void Scene(string name, Action build) => Engine.AddScene(name, () => {
		buttons.Clear();
		screen.Clear();
		build();
	});

	public static void Main(string[] args)
	{
		Begin(args.Length > 0 ? args[0] : "Torchship Menu");
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null)
			Command(line);
	}

	public static void Begin(string scene)
	{
		Input.held.Clear();
		Input.mousePosition = new Vector3(400, 300, 0);
		Engine.Start(scene);
		Look();
		Frame(); // the first frame shows before the player can act
	}

	public static void Command(string line)
	{
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		string rest = words.Length > 1 ? line.Trim().Substring(words[0].Length).Trim() : "";
		if (words.Length == 3 && words[0] == "mouse" && float.TryParse(words[1], out float x) && float.TryParse(words[2], out float y)) {
			Input.mousePosition = new Vector3(x, y, 0);
		} else if (words.Length > 1 && words[0] == "click") {
			GameObject button = GameObject.Find(rest);
			if (button != null && buttons.TryGetValue(button, out Action onClick)) Frame(onClick);
			else Console.WriteLine("No button " + rest + " on the screen");
		} else if (words.Length > 1 && words[0] == "show") {
			Show(rest);
		} else {
			int frames = 1;
			if (words.Length > 0 && words[^1].StartsWith("x") && int.TryParse(words[^1].Substring(1), out frames))
				words = words[..^1];
			foreach (string word in words)
				if (!Enum.IsDefined(typeof(KeyCode), word) && word != "Fire1" && word != "Fire2") {
					Console.WriteLine("Unknown key or command: " + word);
					return;
				}
			Input.held.UnionWith(words);
			for (int i = 0; i < frames && !Engine.quit; i++)
				Frame();
			Input.held.Clear();
		}
	}

	static void Frame(Action events = null)
	{
		Engine.Frame(FrameTime, events);
		bool loaded = screen.ContainsValue(null);
		Look();
		if (loaded) Frame(); // a new scene's first frame shows before the player can act
	}

	// Prints the UI that came on or went off the screen
	static void Look()
	{
		var shown = new List<string>();
		var hidden = new List<string>();
		foreach (GameObject ui in new List<GameObject>(screen.Keys)) {
			bool now = ui.activeInHierarchy;
			if (screen[ui] is bool was && was != now) (now ? shown : hidden).Add(ui.name);
			screen[ui] = now;
		}
		if (shown.Count > 0) Console.WriteLine("Shown: " + string.Join(", ", shown));
		if (hidden.Count > 0) Console.WriteLine("Hidden: " + string.Join(", ", hidden));
	}

	static void Show(string name)
	{
		GameObject go = GameObject.Find(name) ?? Engine.FindAny(name);
		if (go == null) {
			Console.WriteLine("No " + name + " in the scene");
			return;
		}
		string seen = name + ": position " + go.transform.position + ", facing " + go.transform.rotation.eulerAngles + (go.activeInHierarchy ? ", shown" : ", hidden");
		if (go.GetComponent<Animation>() is Animation animation) seen += ", playing " + (animation.playing ?? "nothing");
		if (go.GetComponent<Renderer>() is Renderer renderer && !renderer.enabled) seen += ", not drawn";
		if (go.GetComponent<Collider>() is Collider collider && !collider.enabled) seen += ", not solid";
		if (go.GetComponent<Text>() is Text text) seen += ", text \"" + text.text + "\"";
		Console.WriteLine(seen);
	}
}
