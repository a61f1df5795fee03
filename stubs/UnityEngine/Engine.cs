// Stands in for the Unity engine: the frame loop, scenes, time, input, the camera and the console.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	// The host's side of the engine: it registers the scenes, starts one and runs the frames
	public static class Engine
	{
		public static bool quit;
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<GameObject> destroying = new List<GameObject>();
		internal static bool loading;
		static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
		static int? pendingLevel;

		// Scenes in build order, each with the function that builds its objects
		public static void AddScene(string name, Action build) => scenes.Add((name, build));

		public static void Start(string scene)
		{
			quit = false;
			Time.time = 0;
			LoadLater(SceneIndex(scene));
			LoadPending();
		}

		internal static int SceneIndex(string name) => scenes.FindIndex(s => s.name == name);

		// The host's look at the scene: the first object of that name, active or not
		public static GameObject FindAny(string name) => objects.Find(o => o.name == name);

		// A template that neither runs nor is found until instantiated
		public static GameObject Prefab(GameObject go)
		{
			objects.Remove(go);
			foreach (Transform child in go.transform.children)
				Prefab(child.gameObject);
			return go;
		}

		internal static void LoadLater(int index)
		{
			if (index >= 0 && index < scenes.Count) pendingLevel = index;
			else Debug.Log("That scene is not in the build");
		}

		static void LoadPending()
		{
			if (pendingLevel is not int index) return;
			pendingLevel = null;
			foreach (GameObject o in objects)
				o.destroyed = true;
			objects.Clear();
			Application.loadedLevel = index;
			Console.WriteLine("Loaded scene " + scenes[index].name);
			loading = true;
			scenes[index].build();
			loading = false;
			foreach (GameObject o in objects.ToArray())
				foreach (Component c in o.components.ToArray())
					if (c is MonoBehaviour b) b.Call("Awake");
		}

		// One frame; events are the host's input events (a button's click), handled after Start and before Update
		public static void Frame(float seconds, Action events = null)
		{
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			StartPending();
			events?.Invoke();
			Each("Update");
			Each("LateUpdate");
			StartPending(); // what this frame created is started before its first physics, as in Unity
			Physics.Step();
			foreach (GameObject go in destroying)
				Remove(go);
			destroying.Clear();
			LoadPending();
		}

		static IEnumerable<MonoBehaviour> Running()
		{
			foreach (GameObject o in objects.ToArray())
				foreach (Component c in o.components.ToArray())
					if (c is MonoBehaviour b && b.enabled && !o.destroyed && o.activeInHierarchy) yield return b;
		}

		static void StartPending()
		{
			foreach (MonoBehaviour b in Running())
				if (!b.started) {
					b.started = true;
					b.Call("Start");
				}
		}

		static void Each(string message)
		{
			foreach (MonoBehaviour b in Running())
				if (b.started) b.Call(message);
		}

		static void Remove(GameObject go)
		{
			go.destroyed = true;
			objects.Remove(go);
			go.transform.parent?.children.Remove(go.transform);
			foreach (Transform child in go.transform.children.ToArray())
				Remove(child.gameObject);
		}
	}

	public static class Time
	{
		public static float deltaTime, time, timeScale = 1;
	}

	public enum KeyCode { W, A, S, D, Space, LeftShift, R, Escape }

	public static class Input
	{
		// Keys (KeyCode names) and buttons (Fire1, Fire2) held this frame, and the mouse's screen pixel, set by the host
		public static readonly HashSet<string> held = new HashSet<string>();
		public static Vector3 mousePosition;

		public static bool GetKey(KeyCode key) => held.Contains(key.ToString());
		public static bool GetButton(string buttonName) => held.Contains(buttonName);
	}

	public static class Application
	{
		public static int loadedLevel;

		// Replaces every object with that scene at the end of the frame
		public static void LoadLevel(string name) => Engine.LoadLater(Engine.SceneIndex(name));
		public static void LoadLevel(int index) => Engine.LoadLater(index);
		public static void Quit() => Engine.quit = true;
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}

	public static class Cursor
	{
		public static bool visible = true;
	}

	// A perspective camera over an 800 x 600 screen
	public class Camera : Behaviour
	{
		internal const float width = 800, height = 600, fieldOfView = 60;

		public static Camera main => GameObject.FindWithTag("MainCamera")?.GetComponent<Camera>();

		public Ray ScreenPointToRay(Vector3 position)
		{
			float slope = MathF.Tan(fieldOfView * MathF.PI / 360f) / (height / 2);
			var direction = new Vector3((position.x - width / 2) * slope, (position.y - height / 2) * slope, 1);
			return new Ray(transform.position, transform.rotation * direction);
		}
	}
}
