// Stand-in for the part of the Unity engine API (UnityEngine) that the menu, the example and the tests use.
// Unity is not on these machines: this is a plain in-memory replacement, not the engine. What the player
// would see outside the menu (a web page, quitting) is printed, and the last one kept for the host to read.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine
{
	public class Object
	{
		public string name { get; set; }
	}

	public class GameObject : Object
	{
		readonly List<Component> components = new List<Component> ();

		public GameObject (string name)
		{
			this.name = name;
		}

		public bool activeSelf { get; private set; } = true;

		public void SetActive (bool value)
		{
			activeSelf = value;
		}

		public T GetComponent<T> () where T : Component
		{
			foreach (Component c in components)
			{
				if (c is T found)
					return found;
			}
			return null;
		}

		public T AddComponent<T> () where T : Component, new()
		{
			T c = new T ();
			c.gameObject = this;
			components.Add (c);
			if (c is MonoBehaviour b)
				Engine.Add (b);
			return c;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
	}

	public class MonoBehaviour : Component
	{
		public void StartCoroutine (IEnumerator routine)
		{
			Engine.StartCoroutine (routine);
		}

		public static void print (object message)
		{
			Console.WriteLine (message);
		}
	}

	// Saved values, kept as text in memory for as long as the process runs.
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, string> values = new Dictionary<string, string> ();

		public static int GetInt (string key, int defaultValue = 0)
		{
			return values.TryGetValue (key, out string s) ? int.Parse (s, CultureInfo.InvariantCulture) : defaultValue;
		}

		public static float GetFloat (string key, float defaultValue = 0)
		{
			return values.TryGetValue (key, out string s) ? float.Parse (s, CultureInfo.InvariantCulture) : defaultValue;
		}

		public static string GetString (string key, string defaultValue = "")
		{
			return values.TryGetValue (key, out string s) ? s : defaultValue;
		}

		public static void SetInt (string key, int value) => values[key] = value.ToString (CultureInfo.InvariantCulture);

		public static void SetFloat (string key, float value) => values[key] = value.ToString (CultureInfo.InvariantCulture);

		public static void SetString (string key, string value) => values[key] = value;

		public static void DeleteAll () => values.Clear ();
	}

	public static class Time
	{
		public static float timeScale = 1;
		public static float deltaTime;
	}

	public enum KeyCode
	{
		None,
		Escape
	}

	public static class Input
	{
		// Set by Engine.PressKey for one frame.
		internal static KeyCode down;

		public static bool GetKeyDown (KeyCode key) => key == down;
	}

	public static class Mathf
	{
		public static float Clamp01 (float value) => Math.Clamp (value, 0f, 1f);

		public static int RoundToInt (float value) => (int)Math.Round (value);
	}

	public static class Application
	{
		public static string LastUrl;
		public static bool HasQuit;

		public static void Quit ()
		{
			HasQuit = true;
			Console.WriteLine ("application quit");
		}

		public static void OpenURL (string url)
		{
			LastUrl = url;
			Console.WriteLine ("URL opened: " + url);
		}
	}

	public class AudioClip : Object
	{
	}

	// No sound is made; the clip last played is kept.
	public class AudioSource : Component
	{
		public float volume = 1;
		public bool loop;
		public bool mute;
		public AudioClip LastPlayed;

		public void PlayOneShot (AudioClip clip)
		{
			LastPlayed = clip;
		}
	}

	public struct Vector3
	{
	}

	public class AsyncOperation
	{
		public float progress { get; internal set; }
		public bool isDone { get; internal set; }
		internal int scene;
	}
}
