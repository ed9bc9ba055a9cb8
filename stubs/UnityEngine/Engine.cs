// Stand-in for the game engine's loop, scenes, time, input and player: it runs frames, loads the scenes
// the example registers, and reads typed commands in place of a screen and a mouse.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;

namespace UnityEngine
{
	public static class Time
	{
		public static float time => (float)Engine.time;
		/// <summary>
		/// Always 0.02 s per frame here; in Unity deltaTime is the real length of the last frame,
		/// which varies.
		/// </summary>
		public static float deltaTime => Engine.Step;
	}

	public static class Input
	{
		public static Vector3 mousePosition;
		/// <summary>
		/// Only button 0 is ever down here, and only in the frame a click is sent; Unity reports
		/// the other mouse buttons as well.
		/// </summary>
		public static bool GetMouseButtonDown (int button) => button == 0 && Engine.mouseDown;
	}

	public static class Application
	{
		public static void LoadLevel (string name) => Engine.level = name;
		/// <summary>
		/// Only writes the URL to the output; Unity opens it in the system's browser.
		/// </summary>
		public static void OpenURL (string url) => Engine.Output.WriteLine ("open: " + url);
	}

	public static class Engine
	{
		public const float Step = 0.02f;
		public static TextWriter Output = Console.Out;
		public static string Scene { get; private set; }
		internal static double time;
		internal static int frame;
		internal static bool mouseDown;
		internal static string level, pressed;
		internal static readonly List<GameObject> objects = new List<GameObject> ();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour> ();
		internal static readonly List<Object> destroys = new List<Object> ();
		internal static readonly List<string> gui = new List<string> ();
		static readonly List<Coroutine> coroutines = new List<Coroutine> ();
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action> ();
		static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo> ();
		static List<string> shownGui = new List<string> ();
		static List<GameObject> listed = new List<GameObject> ();
		static bool clicking;
		static GameObject clicked;

		public static void Register (string name, Action build) => scenes [name] = build;

		// A prefab is never sent messages; its clones are.
		public static void Prefab (GameObject go) => go.prefab = true;

		public static void Load (string name)
		{
			foreach (GameObject g in objects.ToList ()) Kill (g);
			objects.Clear (); behaviours.Clear (); coroutines.Clear (); destroys.Clear (); shownGui.Clear (); listed.Clear ();
			level = pressed = null;
			clicking = false;
			Scene = name;
			scenes [name] ();
		}

		static bool IsPrefab (GameObject g) => g.prefab || (g.transform.parent is Transform p && IsPrefab (p.gameObject));
		internal static bool Live (GameObject g) => !g.destroyed && !IsPrefab (g) && g.activeInHierarchy;
		static bool Live (MonoBehaviour b) => !b.destroyed && Live (b.gameObject);

		public static GameObject Find (string name) => objects.FirstOrDefault (g => g.name == name && Live (g));

		// Clicks the object (null: empty space) in the next frame.
		public static void Click (GameObject go)
		{
			clicking = true;
			clicked = go;
		}

		public static void Press (string label) => pressed = label;

		public static void Run (float seconds)
		{
			for (int n = (int)Math.Round (seconds / Step); n > 0; n--) Frame ();
		}

		public static void Frame ()
		{
			frame++;
			time = frame * (double)Step;
			mouseDown = clicking;
			if (clicking && clicked != null && Live (clicked)) {
				Send (clicked, "OnMouseDown");
				// OnMouseUp follows OnMouseDown in the same frame here; in Unity it comes when the
				// button is released, in a later frame.
				Send (clicked, "OnMouseUp");
			}
			clicking = false;
			for (int i = 0; i < behaviours.Count; i++) {
				MonoBehaviour b = behaviours [i];
				if (!b.started && Live (b)) {
					b.started = true;
					Call (b, "Start");
				}
			}
			foreach (MonoBehaviour b in behaviours.ToList ())
				if (b.started && Live (b)) Call (b, "Update");
			foreach (Coroutine c in coroutines.ToList ())
				if (Ready (c)) Advance (c);
			coroutines.RemoveAll (c => c.done);
			gui.Clear ();
			foreach (MonoBehaviour b in behaviours.ToList ())
				if (b.started && Live (b)) Call (b, "OnGUI");
			shownGui = gui.ToList ();
			pressed = null;
			foreach (Object o in destroys.ToList ()) Kill (o);
			destroys.Clear ();
			objects.RemoveAll (g => g.destroyed);
			behaviours.RemoveAll (b => b.destroyed);
			mouseDown = false;
			if (level != null) Load (level);
		}

		static void Kill (Object o)
		{
			o.destroyed = true;
			if (o is GameObject g) {
				foreach (Component c in g.components) c.destroyed = true;
				foreach (Transform child in g.transform) Kill (child.gameObject);
				g.transform.parent?.children.Remove (g.transform);
			} else if (o is Component c) {
				c.gameObject.components.Remove (c);
			}
		}

		static MethodInfo Message (Type type, string name)
		{
			if (!messages.TryGetValue ((type, name), out MethodInfo m))
				messages [(type, name)] = m = type.GetMethod (name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			return m;
		}

		// An exception in a script is logged, as the engine does, and the frame goes on.
		static void Call (MonoBehaviour b, string name)
		{
			try {
				Message (b.GetType (), name)?.Invoke (b, null);
			} catch (TargetInvocationException e) {
				Console.Error.WriteLine (e.InnerException);
			}
		}

		static void Send (GameObject go, string name)
		{
			foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour> ().ToList ())
				if (Live (b)) Call (b, name);
		}

		internal static Coroutine StartCoroutine (MonoBehaviour owner, IEnumerator routine)
		{
			var c = new Coroutine { owner = owner, routine = routine };
			coroutines.Add (c);
			Advance (c);
			return c;
		}

		static bool Ready (Coroutine c)
		{
			if (c.owner.destroyed || c.owner.gameObject.destroyed) c.done = true;
			if (c.done) return false;
			if (c.wait is Coroutine other) return other.done;
			if (c.wait is WaitForSeconds) return time + 1e-9 >= c.until;
			return frame > c.frame;
		}

		static void Advance (Coroutine c)
		{
			try {
				c.done = !c.routine.MoveNext ();
			} catch (Exception e) {
				Console.Error.WriteLine (e);
				c.done = true;
			}
			if (c.done) return;
			c.wait = c.routine.Current;
			c.frame = frame;
			if (c.wait is WaitForSeconds w) c.until = time + w.seconds;
		}

		// Clones the whole hierarchy; references inside it point at the clones, any other stays.
		internal static GameObject Clone (GameObject original, Vector3? position, Quaternion? rotation)
		{
			var map = new Dictionary<Object, Object> ();
			GameObject root = Copy (original, map);
			foreach (KeyValuePair<Object, Object> pair in map)
				if (pair.Key is Component from && !(from is Transform))
					foreach (FieldInfo f in from.GetType ().GetFields (BindingFlags.Public | BindingFlags.Instance))
						f.SetValue (pair.Value, CopyValue (f.GetValue (from), map));
			root.name = original.name + "(Clone)";
			root.transform.position = position ?? original.transform.position;
			root.transform.localRotation = rotation ?? original.transform.localRotation;
			return root;
		}

		static GameObject Copy (GameObject from, Dictionary<Object, Object> map)
		{
			var to = new GameObject (from.name) { tag = from.tag, active = from.active };
			map [from] = to;
			map [from.transform] = to.transform;
			to.transform.localPosition = from.transform.localPosition;
			to.transform.localScale = from.transform.localScale;
			to.transform.localRotation = from.transform.localRotation;
			foreach (Component c in from.components.Where (c => !(c is Transform)).ToList ())
				map [c] = to.Add ((Component)Activator.CreateInstance (c.GetType (), true));
			foreach (Transform child in from.transform)
				Copy (child.gameObject, map).transform.Attach (to.transform);
			return to;
		}

		static object CopyValue (object value, Dictionary<Object, Object> map)
		{
			if (value is Object o && map.TryGetValue (o, out Object clone)) return clone;
			if (value is Array a) return a.Clone ();
			if (value is IList && value.GetType ().IsGenericType) return Activator.CreateInstance (value.GetType (), value);
			return value;
		}

		static bool Clickable (GameObject g) => Live (g) && g.components.Any (c => c is MonoBehaviour b && Message (b.GetType (), "OnMouseDown") != null);

		// The screen: the scene and game time, every active TextMesh, the popup, and the clickable objects, numbered.
		public static string Look ()
		{
			var s = new StringBuilder ();
			s.AppendLine ($"== {Scene}, {time.ToString ("F2", CultureInfo.InvariantCulture)} s");
			foreach (GameObject g in objects.Where (Live))
				foreach (TextMesh t in g.components.OfType<TextMesh> ())
					s.AppendLine ($"{g.name}: {t.text}");
			foreach (string line in shownGui) s.AppendLine ("popup: " + line);
			listed = objects.Where (Clickable).ToList ();
			s.AppendLine ("clickable: " + string.Join (", ", listed.Select ((g, i) => $"{i + 1} {g.name}")));
			return s.ToString ();
		}

		// The typed-command player of ENGINE.md: look, click, press, wait, quit.
		public static void Play (string first, TextReader input, TextWriter output)
		{
			Output = output;
			Load (first);
			Frame ();
			output.Write (Look ());
			string line;
			while ((line = input.ReadLine ()) != null) {
				string [] words = line.Trim ().Split (' ', 2);
				string arg = words.Length > 1 ? words [1].Trim () : "";
				if (words [0] == "quit") break;
				if (words [0] == "click") {
					GameObject target = arg == "" ? null : int.TryParse (arg, out int n) && n >= 1 && n <= listed.Count ? listed [n - 1] : Find (arg);
					if (arg != "" && target == null) {
						output.WriteLine ("nothing to click named " + arg);
						continue;
					}
					Click (target);
					Run (2);
				} else if (words [0] == "press") {
					Press (arg);
					Run (2);
				} else if (words [0] == "wait" && float.TryParse (arg, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds)) {
					Run (seconds);
				} else if (words [0] != "look") {
					output.WriteLine ("commands: look, click NAME, click N, click, press LABEL, wait SECONDS, quit");
					continue;
				}
				output.Write (Look ());
			}
		}
	}
}
