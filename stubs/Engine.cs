// Stand-in for the Unity engine (its scene, objects, messages and frame loop), which can't be had
// here. The host in host/ builds each scene in code and runs the frames through Engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public static string[] scenes;
		public static Action<string> build;
		public static List<GameObject> objects = new List<GameObject>();
		public static bool quit;
		internal static bool loading;
		internal static int level, next = -1, frame;
		static List<Timed> invokes = new List<Timed>(), destroys = new List<Timed>();
		static List<Routine> routines = new List<Routine>();
		static string lastError;

		class Timed { public float due; public Object target; public string method; }
		class Routine { public MonoBehaviour owner; public IEnumerator body; public float due; public int after; }

		/// <summary>Starts the game as the player would: fresh time and sound, the first scene open.</summary>
		public static void Start(string[] sceneList, Action<string> builder)
		{
			scenes = sceneList;
			build = builder;
			quit = false;
			Time.timeScale = 1;
			AudioListener.pause = false;
			Input.acceleration = Vector3.zero;
			Open(0);
		}

		/// <summary>Closes the open scene, builds the one at index, wakes it and starts its scripts.</summary>
		public static void Open(int index)
		{
			foreach (GameObject g in objects.ToArray())
				Kill(g);
			invokes.Clear();
			destroys.Clear();
			routines.Clear();
			level = index;
			loading = true;
			build(scenes[index]);
			loading = false;
			foreach (GameObject g in objects.ToArray())
				if (g.transform.parent == null)
					Wake(g);
			StartScripts();
		}

		/// <summary>One frame of the given real length.</summary>
		public static void Frame(float seconds)
		{
			frame++;
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			StartScripts();
			foreach (Behaviour b in Live())
				Send(b, "Update");
			foreach (Timed t in Due(invokes))
				if (t.target)
					Send((Component)t.target, t.method);
			foreach (Routine r in routines.ToArray())
				if (!r.owner)
					routines.Remove(r);
				else if (frame > r.after && Time.time >= r.due)
					Step(r);
			foreach (Behaviour b in Live())
				Send(b, "LateUpdate");
			foreach (Timed t in Due(destroys))
				Kill(t.target);
			Input.down = null;
			if (next >= 0) {
				int n = next;
				next = -1;
				Open(n);
			}
		}

		/// <summary>The back key (or another) held down for one frame.</summary>
		public static void Press(KeyCode key, float seconds)
		{
			Input.down = key;
			Frame(seconds);
		}

		/// <summary>The physics reports a running into b, with the contact at b.</summary>
		public static void Collide(GameObject a, GameObject b)
		{
			// The single contact point is always b's position, while Unity reports the points
			// where the colliders actually touch.
			ContactPoint[] at = { new ContactPoint { point = b.transform.position } };
			foreach (Component c in a.components.ToArray())
				Send(c, "OnCollisionEnter", new Collision { gameObject = b, contacts = at });
			foreach (Component c in b.components.ToArray())
				Send(c, "OnCollisionEnter", new Collision { gameObject = a, contacts = at });
		}

		/// <summary>Calls a script's method by name, private ones too; what it throws is printed.</summary>
		public static object Send(Component c, string method, params object[] args)
		{
			MethodInfo m = c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null || (m.GetParameters().Length != args.Length && m.GetParameters().Length != 0))
				return null;
			try {
				return m.Invoke(c, m.GetParameters().Length == 0 ? null : args);
			} catch (TargetInvocationException e) {
				Report(e.InnerException, c.GetType().Name + "." + method);
				return null;
			}
		}

		static void Report(Exception e, string where)
		{
			string error = e.GetType().Name + ": " + e.Message + " (in " + where + ")";
			if (error != lastError)
				Console.WriteLine(error);
			lastError = error;
		}

		static IEnumerable<Behaviour> Live()
		{
			return objects.ToArray().Where(g => !g.destroyed && g.activeInHierarchy).SelectMany(g => g.components.ToArray())
				.OfType<Behaviour>().Where(b => b.awoken && b.enabled && !b.destroyed);
		}

		static void StartScripts()
		{
			foreach (Behaviour b in Live())
				if (!b.started) {
					b.started = true;
					Send(b, "Start");
				}
		}

		static List<Timed> Due(List<Timed> list)
		{
			List<Timed> due = list.Where(t => t.due <= Time.time).ToList();
			list.RemoveAll(due.Contains);
			return due;
		}

		static void Later(List<Timed> list, float seconds, Object target, string method)
		{
			list.Add(new Timed { due = Time.time + seconds, target = target, method = method });
		}

		internal static void Invoke(MonoBehaviour owner, string method, float seconds) { Later(invokes, seconds, owner, method); }

		internal static void Destroy(Object target, float seconds) { Later(destroys, seconds, target, null); }

		internal static void Run(MonoBehaviour owner, IEnumerator body)
		{
			Step(new Routine { owner = owner, body = body });
		}

		static void Step(Routine r)
		{
			routines.Remove(r);
			try {
				if (!r.body.MoveNext())
					return;
			} catch (Exception e) {
				Report(e, r.owner.GetType().Name + " coroutine");
				return;
			}
			WaitForSeconds wait = r.body.Current as WaitForSeconds;
			// Only WaitForSeconds delays a coroutine; any other yielded value, such as a nested
			// coroutine, resumes it on the next frame, whereas Unity waits for a yielded coroutine
			// to finish.
			r.due = Time.time + (wait == null ? 0 : wait.seconds);
			r.after = frame;
			routines.Add(r);
		}

		/// <summary>Awake (once) and OnEnable for each script of the object and its active children.</summary>
		internal static void Wake(GameObject root)
		{
			if (loading || !objects.Contains(root))
				return;
			foreach (GameObject g in root.Tree().Where(g => g.activeInHierarchy).ToList())
				foreach (Component c in g.components.ToArray())
					Wake(c);
		}

		internal static void Wake(Component c)
		{
			if (!c.awoken) {
				c.awoken = true;
				Send(c, "Awake");
			}
			if (c is Behaviour && ((Behaviour)c).enabled)
				Send(c, "OnEnable");
		}

		/// <summary>OnDisable for each awake, enabled script of the object and its active children.</summary>
		internal static void Sleep(GameObject root)
		{
			foreach (GameObject g in root.Tree().Where(g => g.activeInHierarchy).ToList())
				foreach (Behaviour b in g.components.OfType<Behaviour>().ToArray())
					if (b.awoken && b.enabled)
						Send(b, "OnDisable");
		}

		static void Kill(Object target)
		{
			if (!target)
				return;
			GameObject g = target as GameObject;
			if (g == null) {
				Component c = (Component)target;
				c.destroyed = true;
				c.gameObject.components.Remove(c);
				return;
			}
			// Destroying an object sends OnDisable to its scripts but never OnDestroy, which Unity
			// calls on each script of a destroyed object.
			Sleep(g);
			foreach (GameObject d in g.Tree().ToList()) {
				d.destroyed = d.transform.destroyed = true;
				foreach (Component c in d.components)
					c.destroyed = true;
				objects.Remove(d);
			}
			g.transform.parent = null;
		}
	}

	public class Object
	{
		public string name;
		internal bool destroyed;

		static bool Alive(Object o) { return (object)o != null && !o.destroyed; }

		public static bool operator ==(Object a, Object b) { return Alive(a) ? ReferenceEquals(a, b) : !Alive(b); }

		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public static implicit operator bool(Object o) { return Alive(o); }

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// The original is cast to GameObject, so passing a component throws here, while Unity
			// copies the component's object and returns the copied component.
			GameObject copy = ((GameObject)original).Clone(null);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			Engine.Wake(copy);
			return copy;
		}

		public static void Destroy(Object obj) { Destroy(obj, 0); }

		public static void Destroy(Object obj, float t) { Engine.Destroy(obj, t); }
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public Transform transform;
		internal List<Component> components = new List<Component>();
		bool active = true;

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			Engine.objects.Add(this);
		}

		public GameObject gameObject { get { return this; } }

		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value)
		{
			if (value == active)
				return;
			if (!value)
				Engine.Sleep(this);
			active = value;
			if (value)
				Engine.Wake(this);
		}

		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

		public T GetComponentInChildren<T>()
		{
			T found = GetComponent<T>();
			foreach (Transform child in transform.children)
				if (found == null && child.gameObject.activeSelf)
					found = child.gameObject.GetComponentInChildren<T>();
			return found;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T { gameObject = this };
			components.Add(c);
			if (!Engine.loading && activeInHierarchy && Engine.objects.Contains(this))
				Engine.Wake(c);
			return c;
		}

		public static GameObject FindGameObjectWithTag(string tag) { return FindGameObjectsWithTag(tag).FirstOrDefault(); }

		public static GameObject FindWithTag(string tag) { return FindGameObjectWithTag(tag); }

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return Engine.objects.Where(g => !g.destroyed && g.activeInHierarchy && g.tag == tag).ToArray();
		}

		internal IEnumerable<GameObject> Tree()
		{
			return new[] { this }.Concat(transform.children.ToArray().SelectMany(c => c.gameObject.Tree()));
		}

		internal GameObject Clone(Transform parent)
		{
			GameObject copy = new GameObject(parent == null ? name + "(Clone)" : name) { tag = tag, active = active };
			copy.transform.position = transform.position;
			copy.transform.eulerAngles = transform.eulerAngles;
			copy.transform.parent = parent;
			foreach (Component c in components)
				copy.components.Add(c.Copy(copy));
			foreach (Transform child in transform.children)
				child.gameObject.Clone(copy.transform);
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		internal bool awoken, started;

		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }

		public T GetComponentInChildren<T>() { return gameObject.GetComponentInChildren<T>(); }

		internal Component Copy(GameObject owner)
		{
			// MemberwiseClone copies fields as they are, so a copy's fields that point to the
			// original's own children or components still point there; Unity's Instantiate remaps
			// such references to the new copies.
			Component c = (Component)MemberwiseClone();
			c.gameObject = owner;
			c.awoken = c.started = false;
			return c;
		}
	}

	public class Behaviour : Component
	{
		bool on = true;

		public bool enabled {
			get { return on; }
			set {
				if (on == value)
					return;
				on = value;
				if (awoken && gameObject.activeInHierarchy)
					Engine.Send(this, value ? "OnEnable" : "OnDisable");
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		public void Invoke(string methodName, float time) { Engine.Invoke(this, methodName, time); }

		public void StartCoroutine(string methodName) { StartCoroutine((IEnumerator)Engine.Send(this, methodName)); }

		public void StartCoroutine(IEnumerator routine) { Engine.Run(this, routine); }

		public static void print(object message) { Console.WriteLine(message); }
	}

	public class WaitForSeconds
	{
		public float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
}
