// The example: plays Unity's part for the main menu. Loads the menu scene, runs one frame, then reads one
// command a line and prints what changed on screen after each (see README.md for the commands).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	/// <summary>
	/// Every frame run here, at start and after each command, advances time by 0.1 seconds.
	/// </summary>
	const float FrameTime = 0.1f;
	static MainMenue menu;

	public static void Main ()
	{
		menu = MenuScene.Load ();
		// One frame runs each Start, which reads the saved values, before the first screen is
		// printed.
		Engine.Frame (FrameTime);
		// Against an empty record, where everything counts as hidden, this prints every shown
		// object and every text, slider and toggle.
		Dictionary<string, string> before = Show (new Dictionary<string, string> ());
		Console.WriteLine ("Type commands, one a line (see README.md).");
		string line;
		// Stops when the menu quits the application or the input ends.
		while (!Application.HasQuit && (line = Console.ReadLine ()) != null)
		{
			// Splits into at most two parts: the command, and the rest of the line as a single
			// argument.
			string[] words = line.Trim ().Split (' ', 2, StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0)
				continue;
			try
			{
				Run (words[0], words.Length > 1 ? words[1] : null);
			}
			catch (Exception e)
			{
				// Exceptions from a method called through Invoke arrive wrapped, so the inner
				// message is printed; the screen is compared even after an error.
				Console.WriteLine ("error: " + (e.InnerException ?? e).Message);
			}
			before = Show (before);
		}
	}

	static void Run (string command, string argument)
	{
		switch (command)
		{
		case "frames":
			// frames and pref return early, so they skip the extra frame at the end of Run.
			for (int i = int.Parse (argument); i > 0; i--)
				Engine.Frame (FrameTime);
			return;
		case "pref":
			Console.WriteLine (argument + " = " + PlayerPrefs.GetString (argument, "(not saved)"));
			return;
		case "key":
			// The key is down only during the frame run at the end of Run.
			Engine.PressKey (Enum.Parse<KeyCode> (argument));
			break;
		case "restart":
			// PlayerPrefs outlive the reload, so the new menu reads back what the old one saved.
			menu = MenuScene.Load ();
			break;
		case "set":
			string[] words = argument.Split (' ');
			// Looks up a public MainMenue field by name; an unknown name gives null, which falls
			// through to the message.
			object widget = typeof (MainMenue).GetField (words[0])?.GetValue (menu);
			if (widget is Slider slider)
				slider.value = float.Parse (words[1], CultureInfo.InvariantCulture);
			else if (widget is Toggle toggle)
				toggle.isOn = bool.Parse (words[1]);
			else
			{
				Console.WriteLine ("no slider or toggle " + words[0]);
				return;
			}
			break;
		default:
			// Only methods declared on MainMenue itself are accepted, so inherited ones such as
			// StartCoroutine are refused; an overloaded name throws and is printed as an error.
			MethodInfo method = typeof (MainMenue).GetMethod (command);
			if (method == null || method.DeclaringType != typeof (MainMenue))
			{
				Console.WriteLine ("unknown command " + command);
				return;
			}
			ParameterInfo[] parameters = method.GetParameters ();
			object[] arguments = new object[parameters.Length];
			if (parameters.Length > 0)
				arguments[0] = Convert.ChangeType (argument, parameters[0].ParameterType, CultureInfo.InvariantCulture);
			method.Invoke (menu, arguments);
			break;
		}
		// The frame after each change lets Update save settings and lets coroutines and scene
		// loadings move on.
		Engine.Frame (FrameTime);
	}

	// Prints each object shown or hidden, text, slider and toggle that differs from before (where a missing
	// entry counts as hidden); returns the screen now.
	static Dictionary<string, string> Show (Dictionary<string, string> before)
	{
		Dictionary<string, string> now = new Dictionary<string, string> ();
		foreach (FieldInfo field in typeof (MainMenue).GetFields (BindingFlags.Public | BindingFlags.Instance))
		{
			object value = field.GetValue (menu);
			// A single value is wrapped so both kinds loop alike; fields of other types, or a
			// null, yield no state and are skipped.
			Array items = value as Array ?? new[] { value };
			for (int i = 0; i < items.Length; i++)
			{
				string state = items.GetValue (i) switch
				{
					GameObject g => g.activeSelf ? "shown" : "hidden",
					Text t => "\"" + t.text + "\"",
					Slider s => s.value.ToString (CultureInfo.InvariantCulture),
					Toggle t => t.isOn ? "on" : "off",
					_ => null
				};
				// Array entries are labelled with their index, for example CoinsText[1].
				string label = value is Array ? field.Name + "[" + i + "]" : field.Name;
				if (state == null)
					continue;
				now[label] = state;
				if (before.GetValueOrDefault (label, "hidden") != state)
					Console.WriteLine ("  " + label + ": " + state);
			}
		}
		return now;
	}
}
