// Stands in for the Unity engine: objects, components, behaviours and transforms, only as this game calls them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public string name;
		internal bool destroyed;

		static bool Dead(Object o) {
			return o is null || o.destroyed;
		}

		// A destroyed object compares equal to null, as in Unity.
		public static bool operator ==(Object a, Object b) {
			return Dead(a) ? Dead(b) : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) {
			return !(a == b);
		}

		/// <summary>
		/// Destruction happens at once here, unlike Unity, which delays Object.Destroy until after
		/// the current Update loop.
		/// </summary>
		public static void Destroy(Object o) {
			if (o == null) return;
			GameObject g = o as GameObject;
			if (g != null) {
				foreach (Transform child in g.transform.children.ToArray()) Destroy(child.gameObject);
				if (g.transform.parent != null) g.transform.parent.children.Remove(g.transform);
				Engine.objects.Remove(g);
				foreach (Component c in g.components.ToArray()) Destroy(c);
				g.destroyed = true;
				return;
			}
			Component component = (Component)o;
			component.gameObject.components.Remove(component);
			Behaviour b = component as Behaviour;
			if (b != null && b.enabled && b.gameObject.active) Engine.Send(b, "OnDisable");
			component.destroyed = true;
		}

		public static void DontDestroyOnLoad(Object o) {
			((GameObject)o).keep = true;
		}

		public static Object FindObjectOfType(Type type) {
			return Engine.objects.Where(g => g.active).SelectMany(g => g.components).FirstOrDefault(type.IsInstanceOfType);
		}

		/// <summary>
		/// Copies a GameObject with its children and components; fields that point inside the original
		/// point at the copies. The copies get Awake.
		/// </summary>
		public static Object Instantiate(Object original) {
			var copies = new Dictionary<Object, Object>();
			GameObject copy = Copy((GameObject)original, null, copies);
			foreach (Component c in copies.Values.OfType<Component>()) {
				for (Type t = c.GetType(); t != typeof(Object); t = t.BaseType) {
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
						Object value = f.GetValue(c) as Object;
						if (!(value is null) && copies.ContainsKey(value)) f.SetValue(c, copies[value]);
					}
				}
			}
			foreach (MonoBehaviour b in copies.Values.OfType<MonoBehaviour>().ToArray()) Engine.Send(b, "Awake");
			return copy;
		}

		static GameObject Copy(GameObject g, Transform parent, Dictionary<Object, Object> copies) {
			// The copy keeps the original's name here, whereas Unity's Instantiate appends
			// "(Clone)" to it.
			var copy = new GameObject(g.name);
			copy.active = g.active;
			copy.transform.parent = parent;
			copy.transform.localPosition = g.transform.localPosition;
			copies[g] = copy;
			copies[g.transform] = copy.transform;
			foreach (Component c in g.components.Where(c => !(c is Transform))) {
				Component clone = (Component)c.MemberwiseClone();
				clone.gameObject = copy;
				if (clone is MonoBehaviour) ((MonoBehaviour)clone).started = false;
				copy.components.Add(clone);
				copies[c] = clone;
			}
			foreach (Transform child in g.transform.children) Copy(child.gameObject, copy.transform, copies);
			return copy;
		}
	}

	public class GameObject : Object {
		internal List<Component> components = new List<Component>();
		internal bool keep;
		public bool active = true;
		public readonly Transform transform;

		public GameObject(string name) {
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
			components.Add(transform);
			Engine.objects.Add(this);
		}

		public Renderer renderer {
			get { return GetComponent<Renderer>(); }
		}

		public static GameObject Find(string name) {
			return Engine.objects.FirstOrDefault(g => g.active && g.name == name);
		}

		public T AddComponent<T>() where T : Component, new() {
			var c = new T();
			c.gameObject = this;
			components.Add(c);
			// Only Awake is sent when a component is added here; Unity also sends OnEnable to an
			// enabled behaviour.
			if (c is MonoBehaviour) Engine.Send(c, "Awake");
			return c;
		}

		public T GetComponent<T>() where T : class {
			return components.OfType<T>().FirstOrDefault();
		}

		public T GetComponentInChildren<T>() where T : class {
			return GetComponentsInChildren<T>().FirstOrDefault();
		}

		public T[] GetComponentsInChildren<T>() where T : class {
			var found = new List<T>();
			if (active) found.AddRange(components.OfType<T>());
			foreach (Transform child in transform.children) found.AddRange(child.gameObject.GetComponentsInChildren<T>());
			return found.ToArray();
		}

		public void SetActiveRecursively(bool on) {
			// Switching an object off sends OnDisable here, but switching it on sends no OnEnable,
			// unlike Unity.
			if (active && !on) foreach (Behaviour b in components.OfType<Behaviour>().Where(b => b.enabled).ToArray()) Engine.Send(b, "OnDisable");
			active = on;
			foreach (Transform child in transform.children) child.gameObject.SetActiveRecursively(on);
		}

		public void SendMessage(string methodName, params object[] args) {
			foreach (Component c in components.ToArray()) Engine.Send(c, methodName, args);
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }

		public Transform transform {
			get { return gameObject.transform; }
		}

		public Renderer renderer {
			get { return gameObject.renderer; }
		}

		public Collider collider {
			get { return GetComponent<Collider>(); }
		}

		public T GetComponent<T>() where T : class {
			return gameObject.GetComponent<T>();
		}

		public T GetComponentInChildren<T>() where T : class {
			return gameObject.GetComponentInChildren<T>();
		}

		public T[] GetComponentsInChildren<T>() where T : class {
			return gameObject.GetComponentsInChildren<T>();
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;

		public void StartCoroutine(IEnumerator routine) {
			Engine.Run(this, routine);
		}

		public void Invoke(string methodName, float time) {
			StartCoroutine(InvokeLater(methodName, time));
		}

		IEnumerator InvokeLater(string methodName, float time) {
			yield return new WaitForSeconds(time);
			Engine.Send(this, methodName);
		}
	}

	public class Transform : Component {
		internal readonly List<Transform> children = new List<Transform>();
		Transform _parent;
		public Vector3 localPosition;

		public Transform parent {
			get { return _parent; }
			set {
				if (_parent != null) _parent.children.Remove(this);
				_parent = value;
				if (value != null) value.children.Add(this);
			}
		}

		public Vector3 position {
			// World position is only the parent's position plus localPosition here; Unity's
			// Transform also applies the parents' rotation and scale.
			get { return _parent == null ? localPosition : _parent.position + localPosition; }
			set { localPosition = _parent == null ? value : value - _parent.position; }
		}
	}
}
