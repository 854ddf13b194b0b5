// Stand-in for the Unity engine, which is the host of the scripts and is not rebuilt here: its
// objects and components, scene loading and the frame loop. Nothing is drawn.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		public virtual string name { get; set; }

		public override string ToString () {
			return name + " (" + GetType ().Name + ")";
		}
	}

	public class GameObject : Object {
		internal readonly List<Component> components = new List<Component> ();
		bool active = true;
		public string tag = "Untagged";
		public Transform transform { get; }

		public GameObject (string name) {
			this.name = name;
			transform = new RectTransform { gameObject = this };
			components.Add (transform);
			Host.objects.Add (this);
		}

		public GameObject gameObject => this;
		public bool activeSelf => active;
		public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive (bool value) {
			if (active == value) return;
			bool was = activeInHierarchy;
			active = value;
			if (Host.loading || was == activeInHierarchy) return;
			if (value) Host.Activate (this); else Host.Deactivated ();
		}

		public T AddComponent<T> () where T : Component, new() {
			T component = new T { gameObject = this };
			components.Add (component);
			return component;
		}

		public T GetComponent<T> () {
			return components.OfType<T> ().FirstOrDefault ();
		}

		/// <summary>Calls the named method on every script of this object.</summary>
		public void SendMessage (string methodName) {
			foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour> ().ToList ()) Host.Send (behaviour, methodName);
		}

		internal string path => transform.parent == null ? name : transform.parent.gameObject.path + "/" + name;

		/// <summary>An active object by name, or by a path of names that ends at it.</summary>
		public static GameObject Find (string name) {
			return Host.objects.FirstOrDefault (o => o.activeInHierarchy && (o.name == name || name.Contains ('/') && (o.path == name || o.path.EndsWith ("/" + name))));
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name = value; }

		public T GetComponent<T> () {
			return gameObject.GetComponent<T> ();
		}

		/// <summary>The components on this object and its children, active ones only.</summary>
		public T[] GetComponentsInChildren<T> () {
			List<T> found = new List<T> ();
			Collect (transform, found);
			return found.ToArray ();
		}

		static void Collect<T> (Transform t, List<T> found) {
			if (!t.gameObject.activeInHierarchy) return;
			found.AddRange (t.gameObject.components.OfType<T> ());
			foreach (Transform child in t.children) Collect (child, found);
		}
	}

	public class Transform : Component {
		internal readonly List<Transform> children = new List<Transform> ();
		public Transform parent { get; private set; }
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		public Quaternion rotation = Quaternion.identity;

		public Vector3 position {
			get => parent == null ? localPosition : parent.position + localPosition;
			set => localPosition = parent == null ? value : value - parent.position;
		}

		public int childCount => children.Count;

		/// <summary>Keeps the world position, as Unity does by default.</summary>
		public void SetParent (Transform new_parent, bool worldPositionStays = true) {
			Vector3 world = position;
			parent?.children.Remove (this);
			parent = new_parent;
			parent?.children.Add (this);
			if (worldPositionStays) position = world;
		}

		public void SetAsFirstSibling () {
			parent.children.Remove (this);
			parent.children.Insert (0, this);
		}

		/// <summary>A child by a path of names, inactive ones too.</summary>
		public Transform Find (string path) {
			Transform t = this;
			foreach (string step in path.Split ('/')) {
				t = t.children.FirstOrDefault (c => c.name == step);
				if (t == null) return null;
			}
			return t;
		}

		public void Translate (float x, float y, float z) {
			position += rotation * new Vector3 (x, y, z);
		}

		public void Rotate (float x, float y, float z) {
			rotation = rotation * Quaternion.Euler (x, y, z);
		}

		public Vector3 TransformDirection (Vector3 direction) {
			return rotation * direction;
		}
	}

	public class RectTransform : Transform {
		public Vector2 sizeDelta;
		public Vector2 offsetMin;
		public Vector2 offsetMax;

		public Vector2 anchoredPosition {
			get => localPosition;
			set => localPosition = new Vector3 (value.x, value.y, localPosition.z);
		}

		public Rect rect => new Rect (-sizeDelta.x / 2, -sizeDelta.y / 2, sizeDelta.x, sizeDelta.y);
	}

	public class Behaviour : Component {
		public bool enabled = true;
		public bool isActiveAndEnabled => enabled && gameObject.activeInHierarchy;
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken;
		internal bool started;

		public void Invoke (string methodName, float time) {
			Host.Schedule (this, time, () => Host.Send (this, methodName), false);
		}

		public Coroutine StartCoroutine (IEnumerator routine) {
			if (!gameObject.activeInHierarchy) {
				Debug.Log ("Coroutine not started: " + name + " is inactive");
			} else {
				Host.Step (this, routine);
			}
			return new Coroutine ();
		}

		public static void print (object message) {
			Debug.Log (message);
		}
	}

	public class Coroutine {
	}

	public class WaitForSeconds {
		internal readonly float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}

	/// <summary>
	/// The host's loop: scenes registered by build index, loading, and frames of 1/30 s that run
	/// Start, the physics step, Update, then what is due of Invoke, coroutines and animation events.
	/// </summary>
	public static class Host {
		public const float frame_time = 1f / 30f;
		static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action> ();
		internal static readonly List<GameObject> objects = new List<GameObject> ();
		static readonly List<Timer> timers = new List<Timer> ();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo> ();
		internal static bool loading;
		internal static int pending_scene = -1;
		internal static double time;

		class Timer {
			public Component owner;
			public double due;
			public bool stops_with_object;
			public Action action;
		}

		/// <summary>Registers the code that builds a scene: its objects, components and inspector values.</summary>
		public static void Register (int index, Action build) {
			scenes [index] = build;
		}

		/// <summary>
		/// Replaces the scene; once it is built, Awake and OnEnable run on the active objects, and
		/// public lists and strings left null are set empty, as the serializer leaves them.
		/// </summary>
		public static void Load (int index) {
			objects.Clear ();
			timers.Clear ();
			loading = true;
			scenes [index] ();
			loading = false;
			foreach (MonoBehaviour behaviour in Behaviours ()) {
				foreach (FieldInfo field in behaviour.GetType ().GetFields (BindingFlags.Public | BindingFlags.Instance)) {
					if (field.GetValue (behaviour) != null) continue;
					if (field.FieldType == typeof (string)) field.SetValue (behaviour, "");
					if (field.FieldType.IsGenericType && field.FieldType.GetGenericTypeDefinition () == typeof (List<>)) field.SetValue (behaviour, Activator.CreateInstance (field.FieldType));
				}
			}
			foreach (MonoBehaviour behaviour in Behaviours ()) {
				if (behaviour.gameObject.activeInHierarchy) Wake (behaviour);
			}
		}

		public static void Frame () {
			time += frame_time * Time.timeScale;
			Time.deltaTime = frame_time * Time.timeScale;
			List<MonoBehaviour> waiting;
			while ((waiting = Behaviours ().Where (b => b.awoken && !b.started && b.isActiveAndEnabled).ToList ()).Count > 0) {
				foreach (MonoBehaviour behaviour in waiting) {
					behaviour.started = true;
					Send (behaviour, "Start");
				}
			}
			foreach (GameObject o in objects.Where (o => o.activeInHierarchy)) {
				foreach (Rigidbody body in o.components.OfType<Rigidbody> ()) body.velocity = Vector3.zero;
			}
			foreach (MonoBehaviour behaviour in Behaviours ().Where (b => b.started).ToList ()) {
				if (behaviour.isActiveAndEnabled) Send (behaviour, "Update");
			}
			foreach (Timer timer in timers.Where (t => t.due <= time + 1e-6).ToList ()) {
				if (timers.Remove (timer)) Call (timer.action);
			}
			Input.EndFrame ();
			if (pending_scene >= 0) {
				int index = pending_scene;
				pending_scene = -1;
				Load (index);
			}
		}

		/// <summary>Runs frames for the given seconds of unscaled time.</summary>
		public static void Wait (float seconds) {
			for (int i = 0; i < Math.Round (seconds / frame_time); i++) Frame ();
		}

		/// <summary>The objects of the scene, each root followed by its children, as the hierarchy lists them.</summary>
		public static IEnumerable<GameObject> Hierarchy () {
			return objects.Where (o => o.transform.parent == null).SelectMany (o => Below (o.transform));
		}

		static IEnumerable<GameObject> Below (Transform t) {
			return new [] { t.gameObject }.Concat (t.children.SelectMany (Below));
		}

		public static string PathOf (GameObject o) {
			return o.path;
		}

		static IEnumerable<MonoBehaviour> Behaviours () {
			return objects.SelectMany (o => o.components.OfType<MonoBehaviour> ()).ToList ();
		}

		internal static void Wake (MonoBehaviour behaviour) {
			if (behaviour.awoken) return;
			behaviour.awoken = true;
			Send (behaviour, "Awake");
			if (behaviour.isActiveAndEnabled) Send (behaviour, "OnEnable");
		}

		internal static void Activate (GameObject o) {
			foreach (MonoBehaviour behaviour in o.GetComponent<Transform> ().GetComponentsInChildren<MonoBehaviour> ()) {
				if (!behaviour.awoken) Wake (behaviour);
				else if (behaviour.enabled) Send (behaviour, "OnEnable");
			}
		}

		/// <summary>Deactivating an object stops the coroutines and animations on it and below it.</summary>
		internal static void Deactivated () {
			timers.RemoveAll (t => t.stops_with_object && !t.owner.gameObject.activeInHierarchy);
		}

		internal static void Schedule (Component owner, float delay, Action action, bool stops_with_object) {
			timers.Add (new Timer { owner = owner, due = time + delay, action = action, stops_with_object = stops_with_object });
		}

		internal static void Step (MonoBehaviour owner, IEnumerator routine) {
			bool more = false;
			Call (() => more = routine.MoveNext ());
			if (more) {
				float delay = routine.Current is WaitForSeconds wait ? wait.seconds : 0f;
				Schedule (owner, delay, () => Step (owner, routine), true);
			}
		}

		/// <summary>Calls the most-derived method of that name, public or not, as Unity's messages do.</summary>
		internal static void Send (MonoBehaviour behaviour, string name) {
			Type type = behaviour.GetType ();
			if (!methods.TryGetValue ((type, name), out MethodInfo method)) {
				for (Type t = type; method == null && t != typeof (MonoBehaviour); t = t.BaseType) {
					method = t.GetMethod (name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				}
				methods [(type, name)] = method;
			}
			if (method != null) Call (() => method.Invoke (behaviour, null));
		}

		/// <summary>An exception in a script is printed and the loop goes on, as in Unity's console.</summary>
		internal static void Call (Action action) {
			try {
				action ();
			} catch (TargetInvocationException e) {
				Debug.LogException (e.InnerException);
			} catch (Exception e) {
				Debug.LogException (e);
			}
		}
	}
}

namespace UnityEngine.SceneManagement {
	public static class SceneManager {
		/// <summary>The scene is replaced at the end of the frame.</summary>
		public static void LoadScene (int sceneBuildIndex) {
			Host.pending_scene = sceneBuildIndex;
		}
	}
}

namespace UnityEngine.Assertions {
	/// <summary>Present so that the namespace that GameControler names exists; nothing calls it.</summary>
	public static class Assert {
	}
}
