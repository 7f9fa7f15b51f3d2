// Stands in for the Unity engine's player loop: not a Unity API. Scenes are registered by name in
// build order, each a builder; the host runs frames and passes input through here.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public static class Engine {
		public const float FrameTime = 1 / 30f;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<string> sceneNames = new List<string>();
		static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
		static readonly List<Routine> routines = new List<Routine>();
		static readonly Dictionary<Renderer, bool> visible = new Dictionary<Renderer, bool>();
		internal static string pending;

		class Routine {
			public MonoBehaviour owner;
			public IEnumerator steps;
			public double until;
		}

		public static IList<GameObject> Objects {
			get { return objects.AsReadOnly(); }
		}

		public static void AddScene(string name, Action build) {
			if (!builders.ContainsKey(name)) sceneNames.Add(name);
			builders[name] = build;
		}

		internal static string SceneName(int index) {
			return sceneNames[index];
		}

		/// <summary>
		/// Unloads the scene (objects kept by DontDestroyOnLoad stay) and builds the named one.
		/// </summary>
		public static void Load(string name) {
			pending = null;
			if (!builders.ContainsKey(name)) {
				Debug.Log("Level '" + name + "' couldn't be loaded");
				return;
			}
			foreach (GameObject g in objects.ToArray()) {
				if (!g.keep && g.transform.parent == null) Object.Destroy(g);
			}
			Application.loadedLevel = sceneNames.IndexOf(name);
			builders[name]();
		}

		/// <summary>
		/// Takes a built object and its children out of the scene, to be used through Instantiate.
		/// </summary>
		public static void Prefab(GameObject g) {
			objects.Remove(g);
			foreach (Transform child in g.transform.children) Prefab(child.gameObject);
		}

		public static void Mouse(float x, float y, bool? button) {
			Input.mousePosition = new Vector3(x, y, 0);
			if (button == true && !Input.button) Input.buttonDown = true;
			if (button != null) Input.button = button.Value;
		}

		public static void Tap() {
			Input.buttonDown = true;
		}

		public static void Frame() {
			Time.realtime += FrameTime;
			Time.deltaTime = FrameTime * Time.timeScale;
			Time.scaled += Time.deltaTime;
			MonoBehaviour[] live = objects.Where(g => g.active).SelectMany(g => g.components).OfType<MonoBehaviour>().Where(b => b.enabled).ToArray();
			foreach (MonoBehaviour b in live) {
				if (b.started || b.destroyed) continue;
				b.started = true;
				IEnumerator routine = Send(b, "Start") as IEnumerator;
				if (routine != null) Run(b, routine);
			}
			foreach (MonoBehaviour b in live) {
				if (!b.destroyed && b.enabled && b.gameObject.active) Send(b, "Update");
			}
			foreach (Routine r in routines.ToArray()) {
				if (r.owner == null || !r.owner.gameObject.active) routines.Remove(r);
				else if (Time.scaled >= r.until) Step(r);
			}
			foreach (Renderer r in objects.SelectMany(g => g.components).OfType<Renderer>().ToArray()) {
				bool now = r.enabled && r.gameObject.active;
				bool was;
				visible.TryGetValue(r, out was);
				visible[r] = now;
				if (now != was) r.gameObject.SendMessage(now ? "OnBecameVisible" : "OnBecameInvisible");
			}
			foreach (Renderer r in visible.Keys.Where(r => r == null).ToArray()) visible.Remove(r);
			Input.buttonDown = false;
			if (pending != null) Load(pending);
		}

		public static void Quit() {
			foreach (GameObject g in objects.ToArray()) g.SendMessage("OnApplicationQuit");
			PlayerPrefs.Save();
		}

		internal static void Run(MonoBehaviour owner, IEnumerator steps) {
			var r = new Routine { owner = owner, steps = steps };
			routines.Add(r);
			Step(r);
		}

		static void Step(Routine r) {
			bool more;
			try {
				more = r.steps.MoveNext();
			} catch (Exception e) {
				Debug.Log(e);
				more = false;
			}
			if (!more) {
				routines.Remove(r);
				return;
			}
			WaitForSeconds wait = r.steps.Current as WaitForSeconds;
			r.until = wait == null ? double.MinValue : Time.scaled + wait.seconds;
		}

		/// <summary>
		/// Calls a message method by name, private or not, on the class and its bases; an exception is
		/// logged, as the engine does.
		/// </summary>
		internal static object Send(object target, string name, params object[] args) {
			for (Type t = target.GetType(); t != null; t = t.BaseType) {
				MethodInfo m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(x => x.Name == name && x.GetParameters().Length == args.Length);
				if (m == null) continue;
				try {
					return m.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
				} catch (Exception e) {
					Debug.Log(e);
					return null;
				}
			}
			return null;
		}
	}
}
