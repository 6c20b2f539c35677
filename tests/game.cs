using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// A fresh first launch of the example for each test: its scenes, no saved values, the game's
/// static fields as they first were, and what gets logged. An exception logged fails the test.
/// </summary>
public abstract class game : IDisposable
{
	static readonly Dictionary<FieldInfo, object> statics = typeof (main_menu_1).Assembly.GetTypes ()
		.SelectMany (t => t.GetFields (BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
		.Where (f => !f.IsLiteral && !f.IsInitOnly).ToDictionary (f => f, f => f.GetValue (null));

	protected readonly List<string> log = new List<string> ();
	readonly List<string> exceptions = new List<string> ();

	protected game ()
	{
		Host.reset ();
		foreach (var s in statics) s.Key.SetValue (null, s.Value);
		scenes.register ();
		Application.logMessageReceived += on_log;
	}

	void on_log (string message, string trace, LogType type)
	{
		(type == LogType.Exception ? exceptions : log).Add (message);
	}

	public void Dispose ()
	{
		Application.logMessageReceived -= on_log;
		Assert.Empty (exceptions);
	}

	protected static void start (string scene = "main_menu")
	{
		Host.load_scene (scene);
		Host.frame ();
	}

	protected static void run (params string[] commands)
	{
		foreach (string command in commands) Program.run (command);
	}

	/// <summary>The main menu past the splash and the info panel, where a name is entered.</summary>
	protected static void menu ()
	{
		start ();
		run ("wait 1.1", "Getting_Input GetInput Bob", "canvas back_from_info");
	}

	/// <summary>The game scene, reached from the menu's level button.</summary>
	protected static void level (int level_no)
	{
		menu ();
		run ("canvas play_btn_presssed", "canvas level_btn_pressed " + level_no, "wait 1");
	}

	/// <summary>The air strike kills every soldier, and the level is won 3 s later.</summary>
	protected static void win ()
	{
		run ("on air_strike_movement", "wait 6");
	}

	protected static GameObject obj (string name) { return Host.all ().First (o => o.name == name); }
	protected static bool on (string name) { return Host.all ().Any (o => o.name == name && o.activeInHierarchy); }
	protected static string text (string name) { return obj (name).GetComponent<Text> ().text; }
	protected static Image image (string name) { return obj (name).GetComponent<Image> (); }
	protected static T script<T> (string name) { return obj (name).GetComponent<T> (); }
	protected static int saved (string key) { return PlayerPrefs.GetInt (key); }
	protected static string scene () { return UnityEngine.SceneManagement.SceneManager.GetActiveScene ().name; }
}
