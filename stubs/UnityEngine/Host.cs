// Stand-in for Unity: the host's side of the engine. The example (or a test) registers the scene
// builders, runs frames, presses GUI buttons, sets input and names the saved-values file; the
// lifecycle (Awake, OnEnable, Start, Update, OnGUI, coroutines, Invoke, Destroy, scene loads) runs
// here in Unity's order.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Host
	{
		public const float frame_seconds = 1f / 30;
		public static bool quit;
		internal static readonly List<GameObject> objects = new List<GameObject> ();
		internal static bool building;
		internal static string scene_name;
		internal static readonly Dictionary<string, float> axes = new Dictionary<string, float> ();
		internal static bool mouse_down;
		internal static Vector3 mouse_position;
		static readonly List<(string name, Action build)> scenes = new List<(string, Action)> ();
		static readonly List<Coroutine> coroutines = new List<Coroutine> ();
		static readonly List<(MonoBehaviour owner, string method, double at)> invokes = new List<(MonoBehaviour, string, double)> ();
		static readonly List<(GameObject obj, double at)> destroys = new List<(GameObject, double)> ();
		static readonly List<AsyncOperation> loads = new List<AsyncOperation> ();
		static string pending_scene, gui_label;
		static double clock;
		static int frame_count;

		/// <summary>Forgets every scene, object, saved value and input: a fresh start.</summary>
		public static void reset ()
		{
			foreach (var list in new IList[] { objects, scenes, coroutines, invokes, destroys, loads }) list.Clear ();
			axes.Clear ();
			PlayerPrefs.values.Clear ();
			PlayerPrefs.file = null;
			pending_scene = gui_label = scene_name = null;
			quit = mouse_down = false;
			Time.timeScale = 1;
		}

		/// <summary>Scenes get build indexes in the order they are added.</summary>
		public static void add_scene (string name, Action build) { scenes.Add ((name, build)); }

		public static void use_prefs_file (string path) { PlayerPrefs.load (path); }

		public static IEnumerable<KeyValuePair<string, object>> saved_values () { return PlayerPrefs.values; }

		public static void set_axis (string name, float value) { axes[name] = value; }

		public static void set_mouse (float x, float y, bool down) { mouse_position = new Vector3 (x, y); mouse_down = down; }

		/// <summary>The next OnGUI's button with this label answers true.</summary>
		public static void press_gui (string label) { gui_label = label; }

		internal static bool press (string label)
		{
			if (label != gui_label) return false;
			gui_label = null;
			return true;
		}

		/// <summary>Builds a scene as Unity loads one: every object first, then Awake and OnEnable.</summary>
		public static void load_scene (string name)
		{
			foreach (GameObject o in objects.Where (o => o.transform.parent == null && !o.kept).ToList ()) destroy_now (o);
			var scene = scenes.FirstOrDefault (s => s.name == name);
			scene_name = name;
			int first = objects.Count;
			building = true;
			try { scene.build (); } finally { building = false; }
			// Awake and OnEnable then run object by object in creation order, an order Unity does
			// not promise between objects.
			foreach (GameObject o in objects.Skip (first).ToList ())
				if (o.activeInHierarchy && !o.destroyed)
					foreach (MonoBehaviour b in o.components.OfType<MonoBehaviour> ().Where (b => !b.awoken).ToList ()) enable (b);
		}

		public static IEnumerable<GameObject> all () { return objects.ToList (); }

		public static IEnumerable<GameObject> active () { return objects.Where (o => o.activeInHierarchy).ToList (); }

		internal static IEnumerable<Object> find (Type type) { return active ().SelectMany (o => o.components).Where (type.IsInstanceOfType); }

		/// <summary>Runs the frames of this many seconds, at 30 a second.</summary>
		public static void run (float seconds)
		{
			for (int i = 0; i < Math.Round (seconds / frame_seconds); i++) frame ();
		}

		public static void frame ()
		{
			frame_count++;
			Time.deltaTime = frame_seconds * Time.timeScale;
			clock += Time.deltaTime;
			// A load held at 0.9 activates in the frame after allowSceneActivation is set.
			foreach (AsyncOperation op in loads.ToList ()) {
				if (op.progress < 0.9f) {
					// A load gains 0.1 a frame and is capped at 0.9, so it is held there after
					// about nine frames and activates in the first later frame that has
					// allowSceneActivation set; in Unity, progress depends on the scene's real
					// loading.
					op.progress = Math.Min (0.9f, op.progress + 0.1f);
				} else if (op.allowSceneActivation) {
					loads.Remove (op);
					op.progress = 1;
					op.isDone = true;
					load_scene (op.scene);
				}
			}
			List<MonoBehaviour> live = active ().SelectMany (o => o.components.OfType<MonoBehaviour> ()).ToList ();
			foreach (MonoBehaviour b in live)
				if (!b.started && usable (b)) {
					b.started = true;
					b.call ("Start");
				}
			foreach (string method in new[] { "Update", "OnGUI" })
				foreach (MonoBehaviour b in live)
					if (b.started && usable (b)) b.call (method);
			// A pressed label counts only in the frame after press_gui; if no button with that
			// label was drawn, the press is dropped here.
			gui_label = null;
			foreach (Coroutine c in coroutines.ToList ())
				if (coroutines.Contains (c) && frame_count >= c.resume_frame && clock >= c.resume_at) step (c);
			foreach (var i in invokes.Where (i => clock >= i.at).ToList ()) {
				invokes.Remove (i);
				if (i.owner) i.owner.call (i.method);
			}
			foreach (var d in destroys.Where (d => clock >= d.at).ToList ()) {
				destroys.Remove (d);
				destroy_now (d.obj);
			}
			if (pending_scene != null) {
				string name = pending_scene;
				pending_scene = null;
				load_scene (name);
			}
		}

		static bool usable (MonoBehaviour b) { return b.enabled && b.awoken && !b.gameObject.destroyed && b.gameObject.activeInHierarchy; }

		internal static AsyncOperation load_async (string name)
		{
			if (scenes.All (s => s.name != name)) {
				Debug.LogError ("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings");
				return null;
			}
			AsyncOperation op = new AsyncOperation { scene = name };
			loads.Add (op);
			return op;
		}

		internal static void load (int index)
		{
			if (index < 0 || index >= scenes.Count)
				Debug.LogError ("Scene with build index: " + index + " couldn't be loaded because it has not been added to the build settings");
			else
				pending_scene = scenes[index].name;
		}

		internal static void enable (MonoBehaviour b)
		{
			if (b == null) return;
			if (!b.awoken) {
				b.awoken = true;
				b.call ("Awake");
			}
			if (b.enabled && b.gameObject.activeInHierarchy) b.call ("OnEnable");
		}

		internal static void enable_tree (GameObject o)
		{
			if (!o.activeSelf) return;
			foreach (MonoBehaviour b in o.components.OfType<MonoBehaviour> ().ToList ()) enable (b);
			foreach (Transform child in o.transform.children.ToList ()) enable_tree (child.gameObject);
		}

		/// <summary>OnDisable, and the coroutines stop, as when Unity deactivates an object.</summary>
		internal static void disable_tree (GameObject o)
		{
			foreach (MonoBehaviour b in o.components.OfType<MonoBehaviour> ().ToList ()) {
				coroutines.RemoveAll (c => ReferenceEquals (c.owner, b));
				if (b.awoken && b.enabled) b.call ("OnDisable");
			}
			foreach (Transform child in o.transform.children.ToList ())
				if (child.gameObject.activeSelf) disable_tree (child.gameObject);
		}

		internal static void destroy (GameObject obj, float t)
		{
			if (obj != null) destroys.Add ((obj, clock + t));
		}

		static void destroy_now (GameObject o)
		{
			if (o.destroyed) return;
			foreach (Transform child in o.transform.children.ToList ()) destroy_now (child.gameObject);
			if (o.activeInHierarchy) disable_tree (o);
			foreach (MonoBehaviour b in o.components.OfType<MonoBehaviour> ().Where (b => b.awoken)) b.call ("OnDestroy");
			o.destroyed = true;
			objects.Remove (o);
			o.transform.parent?.children.Remove (o.transform);
			coroutines.RemoveAll (c => ReferenceEquals (c.owner.gameObject, o));
		}

		internal static Coroutine start_coroutine (MonoBehaviour owner, IEnumerator routine)
		{
			if (!owner.gameObject.activeInHierarchy) {
				Debug.LogError ("Coroutine couldn't be started because the the game object '" + owner.gameObject.name + "' is inactive!");
				return null;
			}
			Coroutine c = new Coroutine { owner = owner, routine = routine };
			coroutines.Add (c);
			step (c);
			return c;
		}

		/// <summary>Runs a coroutine to its next yield: null waits a frame, WaitForSeconds scaled time.</summary>
		static void step (Coroutine c)
		{
			bool more;
			try {
				more = c.routine.MoveNext ();
			} catch (Exception e) {
				Debug.LogException (e);
				more = false;
			}
			if (!more) {
				coroutines.Remove (c);
				return;
			}
			c.resume_frame = frame_count + 1;
			// Any yield other than WaitForSeconds, a nested coroutine included, resumes in the
			// next frame, whereas Unity waits for a nested routine to finish.
			c.resume_at = c.routine.Current is WaitForSeconds w ? clock + w.seconds : 0;
		}

		internal static void invoke (MonoBehaviour owner, string method, float time) { invokes.Add ((owner, method, clock + time)); }
	}
}
