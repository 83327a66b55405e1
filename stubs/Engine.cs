// Stand-in for Unity's player loop, for the host that plays Unity's part (the example, the tests); not Unity API.
// Awake runs when a behaviour is added; Start once, before its first Update; Update on each behaviour whose
// object is active; each coroutine steps once a frame; scenes that are loading move on.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public static class Engine
{
	static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour> ();
	static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour> ();
	static readonly List<IEnumerator> coroutines = new List<IEnumerator> ();
	internal static readonly List<AsyncOperation> loading = new List<AsyncOperation> ();

	internal static void Add (MonoBehaviour behaviour)
	{
		behaviours.Add (behaviour);
		Call (behaviour, "Awake");
	}

	internal static void StartCoroutine (IEnumerator routine)
	{
		if (routine.MoveNext ())
			coroutines.Add (routine);
	}

	// The key is down during the next frame only.
	public static void PressKey (KeyCode key)
	{
		Input.down = key;
	}

	public static void Frame (float deltaTime)
	{
		Time.deltaTime = deltaTime;
		foreach (MonoBehaviour b in behaviours.ToArray ())
		{
			if (b.gameObject.activeSelf && started.Add (b))
				Call (b, "Start");
		}
		foreach (MonoBehaviour b in behaviours.ToArray ())
		{
			if (b.gameObject.activeSelf)
				Call (b, "Update");
		}
		foreach (IEnumerator routine in coroutines.ToArray ())
		{
			if (!routine.MoveNext ())
				coroutines.Remove (routine);
		}
		foreach (AsyncOperation operation in loading.ToArray ())
		{
			UnityEngine.SceneManagement.SceneManager.Advance (operation);
		}
		Input.down = KeyCode.None;
	}

	// Drops the old scene's behaviours, coroutines and loadings, as when the menu scene is loaded again.
	public static void Clear ()
	{
		behaviours.Clear ();
		started.Clear ();
		coroutines.Clear ();
		loading.Clear ();
	}

	// Awake, Start and Update are private in the scripts: found by name, as Unity does.
	static void Call (MonoBehaviour behaviour, string method)
	{
		behaviour.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, System.Type.EmptyTypes, null)?.Invoke (behaviour, null);
	}
}
