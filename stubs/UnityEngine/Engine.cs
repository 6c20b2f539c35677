// Stand-in for Unity: time, input, screen, camera, physics, logging, saved values, scene loading
// and the plain components the game's scripts use. Written from those scripts' calls; the host
// (the example, or a test) drives it through Host.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Globalization;

namespace UnityEngine
{
	/// <summary>
	/// Here deltaTime is always Host's fixed 1/30 s times timeScale, set in each Host.frame,
	/// whereas Unity measures each frame's real length.
	/// </summary>
	public static class Time
	{
		/// <summary>The last frame's length in scaled time.</summary>
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1;
	}

	public static class Input
	{
		public static float GetAxis (string axisName) { return Host.axes.TryGetValue (axisName, out float v) ? v : 0; }
		/// <summary>
		/// Only button 0 can read as held, whereas Unity reports each mouse button.
		/// </summary>
		public static bool GetMouseButton (int button) { return Host.mouse_down && button == 0; }
		public static Vector3 mousePosition { get { return Host.mouse_position; } }
	}

	public enum ScreenOrientation { Portrait, LandscapeLeft }
	public static class SleepTimeout { public const int NeverSleep = -1; }

	public static class Screen
	{
		/// <summary>
		/// A fixed 1280 by 720 screen, whereas Unity reports the device's size.
		/// </summary>
		public static int width = 1280, height = 720;
		public static int sleepTimeout;
		public static ScreenOrientation orientation;
	}

	public static class GUI
	{
		/// <summary>True when the host pressed a button with this label in this frame.</summary>
		public static bool Button (Rect position, string text) { return Host.press (text); }
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60;
		public static Camera main { get { return GameObject.FindGameObjectWithTag ("MainCamera")?.GetComponent<Camera> (); } }

		public Vector3 ScreenToWorldPoint (Vector3 p)
		{
			float half_height = p.z * Mathf.Tan (fieldOfView / 2 * Mathf.Deg2Rad);
			float half_width = half_height * Screen.width / Screen.height;
			Vector3 local = new Vector3 ((p.x / Screen.width * 2 - 1) * half_width, (p.y / Screen.height * 2 - 1) * half_height, p.z);
			return transform.position + transform.rotation * local;
		}
	}

	public struct LayerMask
	{
		public int value;
		public static implicit operator int (LayerMask mask) { return mask.value; }
		public static implicit operator LayerMask (int value) { return new LayerMask { value = value }; }
	}

	public abstract class Collider : Component
	{
		public Vector3 center;
		/// <summary>Distance from a point to this collider's surface, 0 or less inside.</summary>
		internal abstract float distance (Vector3 p);
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = new Vector3 (1, 1, 1);
		internal override float distance (Vector3 p)
		{
			Vector3 d = p - (transform.position + center);
			Vector3 outside = new Vector3 (Math.Max (Math.Abs (d.x) - size.x / 2, 0), Math.Max (Math.Abs (d.y) - size.y / 2, 0), Math.Max (Math.Abs (d.z) - size.z / 2, 0));
			return outside.magnitude;
		}
	}

	public class CapsuleCollider : Collider
	{
		public float radius = 0.5f, height = 2;
		internal override float distance (Vector3 p)
		{
			Vector3 half = Vector3.up * Math.Max (height / 2 - radius, 0), middle = transform.position + center;
			return Physics.segment_distance (middle - half, middle + half, q => (p - q).magnitude) - radius;
		}
	}

	public static class Physics
	{
		public static bool CheckCapsule (Vector3 start, Vector3 end, float radius, int layerMask)
		{
			return Host.find (typeof (Collider)).Cast<Collider> ().Any (c =>
				(layerMask & (1 << c.gameObject.layer)) != 0 && segment_distance (start, end, c.distance) <= radius);
		}

		/// <summary>The least of a convex distance along the segment a..b, by ternary search.</summary>
		internal static float segment_distance (Vector3 a, Vector3 b, Func<Vector3, float> distance)
		{
			float lo = 0, hi = 1;
			for (int i = 0; i < 60; i++) {
				float m1 = lo + (hi - lo) / 3, m2 = hi - (hi - lo) / 3;
				if (distance (a + (b - a) * m1) <= distance (a + (b - a) * m2)) hi = m2; else lo = m1;
			}
			return distance (a + (b - a) * lo);
		}
	}

	public enum LogType { Error, Assert, Warning, Log, Exception }

	public static class Debug
	{
		public static void Log (object message) { Application.log (message + "", LogType.Log); }
		public static void LogError (object message) { Application.log (message + "", LogType.Error); }
		public static void LogException (Exception exception) { Application.log (exception.ToString (), LogType.Exception); }
	}

	public static class Application
	{
		public delegate void LogCallback (string condition, string stackTrace, LogType type);
		public static event LogCallback logMessageReceived;

		internal static void log (string message, LogType type)
		{
			// Listeners get an empty stack trace, where Unity supplies one.
			Console.WriteLine (type == LogType.Log ? message : type + ": " + message);
			logMessageReceived?.Invoke (message, "", type);
		}

		/// <summary>The browser is the host's: the address is printed.</summary>
		public static void OpenURL (string url) { Debug.Log ("OpenURL " + url); }

		public static void Quit () { Debug.Log ("Application.Quit"); Host.quit = true; }

		public static void LoadLevel (int index) { Host.load (index); }
	}

	/// <summary>Saved values: in memory, and in the host's file when it names one.</summary>
	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, object> values = new Dictionary<string, object> ();
		internal static string file;

		public static bool HasKey (string key) { return values.ContainsKey (key); }
		public static int GetInt (string key, int defaultValue = 0) { return values.TryGetValue (key, out object v) && v is int i ? i : defaultValue; }
		public static float GetFloat (string key, float defaultValue = 0) { return values.TryGetValue (key, out object v) && v is float f ? f : defaultValue; }
		public static string GetString (string key, string defaultValue = "") { return values.TryGetValue (key, out object v) && v is string s ? s : defaultValue; }
		public static void SetInt (string key, int value) { set (key, value); }
		public static void SetFloat (string key, float value) { set (key, value); }
		public static void SetString (string key, string value) { set (key, value); }

		static void set (string key, object value)
		{
			values[key] = value;
			// Every set rewrites the whole file at once, whereas Unity writes saved values to disk
			// on PlayerPrefs.Save or when the application quits.
			if (file != null)
				File.WriteAllLines (file, values.Select (p => p.Key + "\t" + p.Value.GetType ().Name + "\t" + Convert.ToString (p.Value, CultureInfo.InvariantCulture)));
		}

		internal static void load (string path)
		{
			file = path;
			if (!File.Exists (path)) return;
			foreach (string[] p in File.ReadAllLines (path).Select (l => l.Split ('\t', 3)).Where (p => p.Length == 3))
				values[p[0]] = p[1] == "Int32" ? int.Parse (p[2], CultureInfo.InvariantCulture)
					: p[1] == "Single" ? float.Parse (p[2], CultureInfo.InvariantCulture) : (object)p[2];
		}
	}

	public class AsyncOperation
	{
		internal string scene;
		public float progress { get; internal set; }
		public bool isDone { get; internal set; }
		public bool allowSceneActivation = true;
	}

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public sealed class Coroutine
	{
		internal MonoBehaviour owner;
		internal System.Collections.IEnumerator routine;
		internal int resume_frame;
		internal double resume_at;
	}

	[AttributeUsage (AttributeTargets.Class)]
	public sealed class AddComponentMenu : Attribute { public AddComponentMenu (string menuName) { } }

	public class Sprite : Object { }
	public class Material : Object { }
	public class AudioClip : Object { }
	public class SpriteRenderer : Component { }
	public class Rigidbody : Component { public bool freezeRotation; }

	public class Animator : Behaviour
	{
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool> ();
		/// <summary>
		/// Only the values are kept and no animation plays, unlike Unity's Animator, which drives
		/// states from them.
		/// </summary>
		public void SetBool (string name, bool value) { bools[name] = value; }
		public bool GetBool (string name) { return bools.TryGetValue (name, out bool v) && v; }
	}

	public class AudioSource : Behaviour
	{
		public bool mute;
		/// <summary>The speaker is the device's: the clip played is logged.</summary>
		public static void PlayClipAtPoint (AudioClip clip, Vector3 position) { Debug.Log ("sound " + clip.name); }
	}

	public static class RenderSettings
	{
		public static float fogDensity;
		public static Color fogColor, ambientLight;
		public static Material skybox;
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene { public string name; }

	public static class SceneManager
	{
		public static Scene GetActiveScene () { return new Scene { name = Host.scene_name }; }
		public static AsyncOperation LoadSceneAsync (string sceneName) { return Host.load_async (sceneName); }
	}
}

namespace UnityEngine.Advertisements
{
	/// <summary>Placeholder: the scripts import this namespace and call nothing in it.</summary>
	public class Advertisement { }
}

namespace UnityEngine.SocialPlatforms
{
	/// <summary>Placeholder: the scripts import this namespace and call nothing in it.</summary>
	public class Range { }
}
