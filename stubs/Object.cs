// Stand-in for UnityEngine's objects, components and frame loop (Unity itself can't be had here).
// The host builds the scenes and calls Engine.Frame once a frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		static bool Alive(Object o) => !(o is null) && !o.destroyed;

		public static implicit operator bool(Object o) => Alive(o);
		/// <summary>
		/// Two different destroyed objects count as equal here; Unity compares them by instance ID,
		/// so only a destroyed object and null match.
		/// </summary>
		public static bool operator ==(Object a, Object b) => ReferenceEquals(a, b) || !Alive(a) && !Alive(b);
		public static bool operator !=(Object a, Object b) => !(a == b);
		public override bool Equals(object o) => base.Equals(o);
		public override int GetHashCode() => base.GetHashCode();

		public static void Destroy(Object o, float t = 0) => Engine.destroys.Add((o, Time.time + t));

		// Copies the object with its children and components; fields that pointed inside the original point at the copies.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			var map = new Dictionary<Object, Object>();
			GameObject root = original as GameObject ?? ((Component)original).gameObject;
			GameObject copy = Copy(root, map);
			copy.name = root.name + "(Clone)";
			foreach (Component c in map.Values.OfType<Component>().ToList())
				for (Type t = c.GetType(); t != typeof(Object); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (f.GetValue(c) is Object v && map.TryGetValue(v, out Object n))
							f.SetValue(c, n);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return map[original];
		}

		static GameObject Copy(GameObject g, Dictionary<Object, Object> map)
		{
			var c = new GameObject(g.name) { tag = g.tag, active = g.active };
			map[g] = c;
			map[g.transform] = c.transform;
			c.transform.localPosition = g.transform.localPosition;
			c.transform.localRotation = g.transform.localRotation;
			foreach (Component k in g.components.Where(k => !(k is Transform)))
			{
				// MemberwiseClone copies every field, private ones included, and leaves arrays and
				// lists shared with the original; Unity copies only serialized fields and gives
				// the copy its own arrays and lists.
				var n = (Component)k.MemberwiseClone();
				n.gameObject = c;
				if (n is MonoBehaviour b)
					b.started = false;
				c.components.Add(n);
				map[k] = n;
			}
			foreach (Transform t in g.transform.children)
				Copy(t.gameObject, map).transform.parent = c.transform;
			return c;
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public Transform transform;
		internal bool active = true;
		internal List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public GameObject gameObject => this;
		public bool activeSelf => active;
		public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value) => active = value;

		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T { gameObject = this };
			components.Add(c);
			return c;
		}

		public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);
		public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));

		public Animation animation => GetComponent<Animation>();
		public Rigidbody rigidbody => GetComponent<Rigidbody>();
		public AudioSource audio => GetComponent<AudioSource>();
		public Camera camera => GetComponent<Camera>();
		public Collider collider => GetComponent<Collider>();

		public static GameObject Find(string name) => Engine.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;

		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

		public Animation animation => gameObject.animation;
		public Rigidbody rigidbody => gameObject.rigidbody;
		public AudioSource audio => gameObject.audio;
		public Camera camera => gameObject.camera;
		public Collider collider => gameObject.collider;
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class Transform : Component
	{
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		Transform parentTransform;
		internal List<Transform> children = new List<Transform>();

		// Keeps the local position and rotation.
		public Transform parent
		{
			get => parentTransform;
			// Unity's parent setter keeps the world position and rotation instead, changing the
			// local ones.
			set
			{
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
			}
		}

		public Vector3 position
		{
			get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
			set => localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position);
		}

		public Quaternion rotation
		{
			get => parent == null ? localRotation : parent.rotation * localRotation;
			set => localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
		}

		public Vector3 eulerAngles => rotation.eulerAngles;
		public Vector3 forward => rotation * Vector3.forward;

		/// <summary>
		/// Matches a direct child's name only; Unity also takes a path such as "a/b" to search
		/// deeper.
		/// </summary>
		public Transform Find(string name) => children.FirstOrDefault(c => c.gameObject.name == name);

		public void Rotate(float x, float y, float z) => localRotation = localRotation * Quaternion.Euler(x, y, z);

		public Vector3 TransformDirection(Vector3 direction) => rotation * direction;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public void Invoke(string method, float time) => InvokeRepeating(method, time, 0);

		public void InvokeRepeating(string method, float time, float rate) =>
			Engine.invokes.Add(new Engine.Call { owner = this, method = method, at = Time.time + time, rate = rate });

		public void CancelInvoke(string method)
		{
			foreach (Engine.Call c in Engine.invokes.Where(c => c.owner == this && c.method == method))
				c.cancelled = true;
		}

		public void StartCoroutine(IEnumerator routine) => Engine.Step(new Engine.Routine { owner = this, body = routine });

		public static void print(object message) => Console.WriteLine(message);
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public static class Time
	{
		/// <summary>
		/// Fixed at 0.02 s a frame; Unity reports each frame's real duration.
		/// </summary>
		public static float deltaTime => 0.02f;
		public static float time { get; internal set; }
	}

	// The host's side: the scene list, the frame loop and the GUI calls of the last frame.
	public static class Engine
	{
		public static List<GameObject> objects = new List<GameObject>();
		public static Action[] scenes;
		public static bool quit;
		public static List<string> gui = new List<string>();
		internal static int frame, level = -1;
		internal static List<Call> invokes = new List<Call>();
		internal static List<Routine> routines = new List<Routine>();
		internal static List<(Object o, float at)> destroys = new List<(Object, float)>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		const float Epsilon = 0.001f;

		internal class Call { public MonoBehaviour owner; public string method; public float at, rate; public bool cancelled; }

		internal class Routine { public MonoBehaviour owner; public IEnumerator body; public float at; public int frame; }

		// A fresh start of the game: time 0, saved PlayerPrefs read again, scene 0 built.
		public static void Start(params Action[] sceneList)
		{
			scenes = sceneList;
			frame = 0;
			Time.time = 0;
			quit = false;
			Clear();
			PlayerPrefs.Load();
			Input.EndFrame();
			scenes[0]();
		}

		// Takes an object (with its children) out of the scene: a prefab.
		public static void Prefab(GameObject g)
		{
			objects.Remove(g);
			foreach (Transform t in g.transform.children)
				Prefab(t.gameObject);
		}

		public static void Frame()
		{
			frame++;
			Time.time = frame * Time.deltaTime;
			// Only Start, Update, LateUpdate, OnGUI, OnCollisionEnter and invoked or coroutine
			// methods are ever called; Unity also sends Awake, OnEnable, FixedUpdate, OnDestroy
			// and more, and runs physics at fixed steps before Update, not once after it.
			foreach (MonoBehaviour b in All<MonoBehaviour>())
				if (!b.started && Live(b))
				{
					b.started = true;
					Send(b, "Start");
				}
			Each("Update");
			Physics.Step();
			foreach (Call c in invokes.ToList())
				if (!c.cancelled && Time.time >= c.at - Epsilon)
				{
					c.at += c.rate;
					c.cancelled = c.rate <= 0 || c.owner.destroyed;
					if (!c.owner.destroyed)
						Send(c.owner, c.method);
				}
			invokes.RemoveAll(c => c.cancelled);
			foreach (Routine r in routines.ToList())
				if (!Live(r.owner))
					routines.Remove(r);
				else if (r.frame < frame && Time.time >= r.at - Epsilon)
				{
					routines.Remove(r);
					Step(r);
				}
			Each("LateUpdate");
			gui.Clear();
			Each("OnGUI");
			foreach ((Object o, float at) d in destroys.ToList())
				if (Time.time >= d.at - Epsilon)
				{
					destroys.Remove(d);
					Kill(d.o);
				}
			if (level >= 0)
			{
				int n = level;
				Console.WriteLine("LoadLevel " + n);
				Clear();
				scenes[n]();
			}
			Input.EndFrame();
		}

		internal static void Step(Routine r)
		{
			try
			{
				if (!r.body.MoveNext())
					return;
			}
			catch (Exception e)
			{
				Report(e);
				return;
			}
			// Any yielded value but WaitForSeconds resumes on the next frame; Unity waits for a
			// yielded nested IEnumerator to finish first.
			r.at = Time.time + ((r.body.Current as WaitForSeconds)?.seconds ?? 0);
			r.frame = frame;
			routines.Add(r);
		}

		static void Clear()
		{
			foreach (GameObject g in objects.ToList())
				Kill(g);
			invokes.Clear();
			routines.Clear();
			destroys.Clear();
			Physics.Clear();
			level = -1;
		}

		static void Kill(Object o)
		{
			if (o is GameObject g)
			{
				g.transform.parent = null;
				KillTree(g);
			}
			else if (o is Component c && c)
			{
				c.destroyed = true;
				c.gameObject.components.Remove(c);
			}
		}

		static void KillTree(GameObject g)
		{
			foreach (Transform t in g.transform.children.ToList())
				KillTree(t.gameObject);
			g.destroyed = true;
			g.components.ForEach(c => c.destroyed = true);
			objects.Remove(g);
		}

		static bool Live(Behaviour b) => b && b.enabled && b.gameObject.activeInHierarchy;

		internal static List<T> All<T>() where T : Component =>
			objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToList();

		static void Each(string message)
		{
			foreach (MonoBehaviour b in All<MonoBehaviour>())
				if (b.started && Live(b))
					Send(b, message);
		}

		// Calls the method of that name on the script's class, whatever its access, if the class has one.
		internal static void Send(Component target, string name, params object[] args)
		{
			(Type, string) key = (target.GetType(), name);
			if (!methods.TryGetValue(key, out MethodInfo m))
				methods[key] = m = key.Item1.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null,
					args.Select(a => a.GetType()).ToArray(), null);
			try
			{
				m?.Invoke(target, args);
			}
			catch (TargetInvocationException e)
			{
				Report(e.InnerException);
			}
		}

		static void Report(Exception e) => Console.WriteLine(e.GetType().Name + ": " + e.Message);
	}
}
