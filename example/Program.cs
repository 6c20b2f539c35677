using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The host's part: starts the main menu with its saved values in a file in the working folder,
/// then reads commands from standard input, one a line, until the end of input or a quit.
/// </summary>
public static class Program
{
	public static void Main ()
	{
		scenes.register ();
		Host.use_prefs_file ("saved_values.txt");
		Host.load_scene ("main_menu");
		Host.frame ();
		string line;
		while (!Host.quit && (line = Console.ReadLine ()) != null) {
			try {
				run (line);
			} catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException) {
				Console.WriteLine ("? " + line);
			}
		}
	}

	/// <summary>
	/// One command. A click, on or off is followed by one frame, as a click lands within a frame.
	/// </summary>
	public static void run (string line)
	{
		string[] words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return;
		string rest = string.Join (" ", words.Skip (1));
		switch (words[0]) {
		case "wait":
			Host.run (float.Parse (words[1], CultureInfo.InvariantCulture));
			return;
		case "show":
			Console.WriteLine ("scene " + SceneManager.GetActiveScene ().name);
			foreach (GameObject o in Host.active ()) {
				Text text = o.GetComponent<Text> ();
				Console.WriteLine (path (o) + (text != null ? ": " + text.text : ""));
			}
			return;
		case "prefs":
			foreach (var p in Host.saved_values ()) Console.WriteLine (p.Key + " = " + p.Value);
			return;
		case "axis":
			Host.set_axis (string.Join (" ", words.Skip (1).SkipLast (1)), float.Parse (words[^1], CultureInfo.InvariantCulture));
			return;
		case "mouse":
			Host.set_mouse (float.Parse (words[1], CultureInfo.InvariantCulture), float.Parse (words[2], CultureInfo.InvariantCulture), words[3] == "1");
			return;
		case "gui":
			Host.press_gui (rest);
			break;
		case "on":
		case "off":
			GameObject target = find (rest, words[0] == "on");
			if (target == null) return;
			target.SetActive (words[0] == "on");
			break;
		default:
			GameObject receiver = find (words[0], false);
			if (receiver == null || words.Length < 2) return;
			string arg = string.Join (" ", words.Skip (2));
			receiver.SendMessage (words[1], arg == "" ? null : int.TryParse (arg, out int n) ? n : (object)GameObject.Find (arg) ?? arg);
			break;
		}
		Host.frame ();
	}

	/// <summary>The active object of that name; with inactive, an inactive one too.</summary>
	static GameObject find (string name, bool inactive)
	{
		GameObject found = GameObject.Find (name) ?? (inactive ? Host.all ().FirstOrDefault (o => o.name == name) : null);
		if (found == null) Console.WriteLine ("no object " + name);
		return found;
	}

	static string path (GameObject o)
	{
		return o.transform.parent == null ? o.name : path (o.transform.parent.gameObject) + "/" + o.name;
	}
}
