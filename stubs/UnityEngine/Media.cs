// Stands in for the Unity engine's renderers, animations, sounds and UI text: with no screen or speakers here,
// a sound or a text change is printed.
using System;

namespace UnityEngine
{
	public class Renderer : Component
	{
		public bool enabled = true;
	}

	public enum WrapMode { Default, Once, Loop, PingPong, ClampForever }

	// Records the clip it plays; clip is the one Play() starts
	public class Animation : Behaviour
	{
		public string clip = "Default";
		public string playing;
		public WrapMode wrapMode;

		public void Play() => playing = clip;
		public void CrossFade(string animation, float fadeLength) => playing = animation;
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;

		public void Play() => Console.WriteLine("Sound: " + clip?.name + (loop ? " (looped)" : ""));
		public void PlayOneShot(AudioClip clip) => Console.WriteLine("Sound: " + clip?.name);
	}
}

namespace UnityEngine.UI
{
	public class Text : Component
	{
		string shown;

		public string text
		{
			get => shown;
			set {
				shown = value;
				Console.WriteLine("[" + gameObject.name + "] " + value);
			}
		}
	}
}
