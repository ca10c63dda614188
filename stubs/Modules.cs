// Stand-in for UnityEngine's input, GUI, physics, camera, animation, audio, storage and platform parts
// (Unity itself can't be had here). No renderer, no art: GUI calls are recorded, sounds are printed.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Screen
	{
		/// <summary>
		/// Fixed at 800 by 480, where Unity reports the real screen or window size.
		/// </summary>
		public static int width => 800;
		public static int height => 480;
	}

	public enum KeyCode { Escape }

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position, deltaPosition;
	}

	// The device: the host sets the mouse, keys, wheel and fingers of each frame.
	public static class Input
	{
		public static Vector3 mousePosition;
		public static bool mouseButton, mouseButtonDown;
		public static HashSet<string> keys = new HashSet<string>();
		public static float scrollWheel;
		public static Touch[] touches;
		static Vector3 lastMousePosition;

		/// <summary>
		/// Only button 0 can be down here; Unity also reports buttons 1 and 2.
		/// </summary>
		public static bool GetMouseButton(int button) => button == 0 && mouseButton;
		/// <summary>
		/// EndFrame empties keys every frame, so GetKey, unlike Unity's, is true only on the frame
		/// a key is set.
		/// </summary>
		public static bool GetKey(string name) => keys.Contains(name);
		public static bool GetKeyDown(string name) => keys.Contains(name);
		public static bool GetKeyDown(KeyCode key) => keys.Contains(key.ToString().ToLowerInvariant());

		// The frame that puts the button down has no travel: the pointer got there with the button up.
		public static float GetAxis(string axis) =>
			axis == "Mouse X" ? (mouseButtonDown ? 0 : mousePosition.x - lastMousePosition.x) * 0.1f :
			axis == "Mouse Y" ? (mouseButtonDown ? 0 : mousePosition.y - lastMousePosition.y) * 0.1f :
			axis == "Mouse ScrollWheel" ? scrollWheel : 0;

		public static int touchCount => touches.Length;
		public static Touch GetTouch(int index) => touches[index];

		// The one-frame parts of the input are gone after a frame.
		internal static void EndFrame()
		{
			lastMousePosition = mousePosition;
			mouseButtonDown = false;
			keys.Clear();
			scrollWheel = 0;
			touches = new Touch[0];
		}
	}

	public static class iPhoneInput
	{
		/// <summary>
		/// Fixed at (0, 0, -1); Unity reads the device's accelerometer.
		/// </summary>
		public static Vector3 acceleration = new Vector3(0, 0, -1);
	}

	public class Texture : Object
	{
		public int width, height;
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	public class GUIStyle
	{
		public int fontSize;
		public float fixedWidth, fixedHeight;
	}

	public class GUISkin : Object
	{
		public GUIStyle[] customStyles;
		public GUIStyle horizontalSlider = new GUIStyle(), horizontalSliderThumb = new GUIStyle();
	}

	public enum ScaleMode { StretchToFill }

	// Records each call of a frame for the host; a button is pressed on the frame the mouse goes down inside it.
	public static class GUI
	{
		public static GUISkin skin;

		static void Record(string what, Rect r) =>
			Engine.gui.Add(what + string.Format(CultureInfo.InvariantCulture, " {0:F0} {1:F0} {2:F0} {3:F0}", r.x, r.y, r.width, r.height));

		static string Name(Texture t) => t ? t.name : "null";

		// The first button that takes the press uses it up.
		static bool Pressed(Rect r)
		{
			// Unity's GUI.Button instead returns true when the mouse is released over the button.
			bool pressed = Input.mouseButtonDown && r.Contains(new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y));
			Input.mouseButtonDown &= !pressed;
			return pressed;
		}

		public static bool Button(Rect position, string text)
		{
			Record("Button \"" + text + "\"", position);
			return Pressed(position);
		}

		public static bool Button(Rect position, Texture image, GUIStyle style)
		{
			Record("Button " + Name(image), position);
			return Pressed(position);
		}

		public static void Label(Rect position, string text) => Record("Label \"" + text + "\"", position);
		public static void Label(Rect position, string text, GUIStyle style) => Label(position, text);
		public static void DrawTexture(Rect position, Texture image) => Record("Texture " + Name(image), position);
		public static void DrawTexture(Rect position, Texture image, ScaleMode mode) => DrawTexture(position, image);
	}

	public static class Resources
	{
		// <name>.png from the Resources folder beside the program, its size read from the PNG header.
		public static Object Load(string name, Type type)
		{
			// Only PNGs are found, each as a Texture2D whatever type is asked; Unity loads any
			// asset kind from its Resources folders.
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", name + ".png");
			if (!File.Exists(file))
				return null;
			byte[] b = File.ReadAllBytes(file);
			return new Texture2D(b[16] << 24 | b[17] << 16 | b[18] << 8 | b[19], b[20] << 24 | b[21] << 16 | b[22] << 8 | b[23]) { name = name };
		}
	}

	// Kept in PlayerPrefs.txt in the working directory: a line a key, "I" or "S", the key and the value, tab-separated.
	public static class PlayerPrefs
	{
		const string File = "PlayerPrefs.txt";
		static Dictionary<string, object> values = new Dictionary<string, object>();

		internal static void Load() => values = !System.IO.File.Exists(File) ? new Dictionary<string, object>() :
			System.IO.File.ReadAllLines(File).Select(l => l.Split('\t')).ToDictionary(p => p[1], p => p[0] == "I" ? (object)int.Parse(p[2]) : p[2]);

		/// <summary>
		/// Values reach the file only when Save is called; Unity also writes them out when the
		/// application quits.
		/// </summary>
		public static void Save() => System.IO.File.WriteAllLines(File, values.Select(p => (p.Value is int ? "I" : "S") + "\t" + p.Key + "\t" + p.Value));

		public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
		public static string GetString(string key) => values.TryGetValue(key, out object v) && v is string s ? s : "";
		public static void SetInt(string key, int value) => values[key] = value;
		public static void SetString(string key, string value) => values[key] = value;
		public static void DeleteAll() => values.Clear();
	}

	public static class Application
	{
		public static void LoadLevel(int index) => Engine.level = index;
		public static void OpenURL(string url) => Console.WriteLine("OpenURL " + url);

		public static void Quit()
		{
			Console.WriteLine("Quit");
			Engine.quit = true;
		}
	}

	// Every collider is a sphere round its object's position.
	public class Collider : Component
	{
		public float radius = 0.5f;
	}

	public class Collision
	{
		public GameObject gameObject;
	}

	public struct RaycastHit
	{
		public Vector3 point, normal;
		public Collider collider;
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool freezeRotation;
		internal Vector3 force;

		public void AddForce(Vector3 f) => force = force + f;
	}

	public static class Physics
	{
		static readonly HashSet<(Collider, Collider)> ignored = new HashSet<(Collider, Collider)>();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		internal static void Clear()
		{
			ignored.Clear();
			touching.Clear();
		}

		public static void IgnoreCollision(Collider a, Collider b)
		{
			ignored.Add((a, b));
			ignored.Add((b, a));
		}

		public static bool Raycast(Ray ray, out RaycastHit hit) => Raycast(ray.origin, ray.direction, out hit);

		// The nearest collider that the ray enters; colliders that hold the origin are skipped.
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit)
		{
			hit = new RaycastHit();
			Vector3 d = direction.normalized;
			float best = float.MaxValue;
			foreach (Collider c in Engine.All<Collider>())
			{
				Vector3 oc = origin - c.transform.position;
				float b = Vector3.Dot(oc, d), disc = b * b - oc.sqrMagnitude + c.radius * c.radius;
				if (oc.sqrMagnitude <= c.radius * c.radius || disc < 0)
					continue;
				float t = -b - (float)Math.Sqrt(disc);
				if (t < 0 || t >= best)
					continue;
				best = t;
				hit.point = origin + d * t;
				hit.normal = (hit.point - c.transform.position).normalized;
				hit.collider = c;
			}
			return hit.collider != null;
		}

		// Moves the bodies, swept, and sends OnCollisionEnter to both objects of each pair that starts to touch.
		internal static void Step()
		{
			var now = new HashSet<(Collider, Collider)>();
			List<Collider> colliders = Engine.All<Collider>();
			foreach (Rigidbody body in Engine.All<Rigidbody>())
			{
				// No gravity or mass is applied and bodies pass through each other, unlike a Unity
				// Rigidbody, which falls by default, divides force by mass and is pushed back on
				// contact.
				body.velocity = body.velocity + body.force * Time.deltaTime;
				body.force = Vector3.zero;
				Vector3 from = body.transform.position, to = from + body.velocity * Time.deltaTime;
				body.transform.position = to;
				Collider mine = body.collider;
				if (mine == null)
					continue;
				foreach (Collider other in colliders)
					if (other.gameObject != body.gameObject && !ignored.Contains((mine, other)) && Distance(other.transform.position, from, to) < mine.radius + other.radius)
						now.Add(other.GetHashCode() < mine.GetHashCode() ? (other, mine) : (mine, other));
			}
			foreach ((Collider a, Collider b) in now.Where(p => !touching.Contains(p)).ToList())
			{
				Enter(a, b);
				Enter(b, a);
			}
			touching = now;
		}

		static void Enter(Collider c, Collider other)
		{
			foreach (MonoBehaviour m in c.gameObject.components.OfType<MonoBehaviour>().ToList())
				Engine.Send(m, "OnCollisionEnter", new Collision { gameObject = other.gameObject });
		}

		static float Distance(Vector3 p, Vector3 a, Vector3 b)
		{
			Vector3 ab = b - a;
			float t = ab.sqrMagnitude > 0 ? Mathf.Clamp(Vector3.Dot(p - a, ab) / ab.sqrMagnitude, 0, 1) : 0;
			return (a + ab * t - p).magnitude;
		}
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60;

		public static Camera main => Engine.All<Camera>().FirstOrDefault(c => c.enabled && c.tag == "MainCamera");

		public Ray ViewportPointToRay(Vector3 p)
		{
			float h = (float)Math.Tan(fieldOfView / 2 * Mathf.Deg2Rad), w = h * Screen.width / Screen.height;
			return new Ray(transform.position, transform.rotation * new Vector3((p.x * 2 - 1) * w, (p.y * 2 - 1) * h, 1));
		}
	}

	public class Animation : Behaviour
	{
		string current;
		float end;

		// Every clip lasts 0.3 s.
		public void Play(string clip)
		{
			current = clip;
			end = Time.time + 0.3f;
		}

		public bool isPlaying => Time.time < end;
		public bool IsPlaying(string clip) => isPlaying && current == clip;
	}

	public class AnimationClip : Object { }

	public class AudioClip : Object
	{
		/// <summary>
		/// Every clip counts as one second long; Unity gives the clip's real length.
		/// </summary>
		public float length = 1;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		float end;

		public bool isPlaying => Time.time < end;

		public void Play()
		{
			PlayClipAtPoint(clip, transform.position);
			end = Time.time + clip.length;
		}

		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) => Console.WriteLine("sound " + clip.name);
	}

	public static class Debug
	{
		public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
	}

	public enum AndroidActivityIndicatorStyle { Large }

	public static class Handheld
	{
		public static void SetActivityIndicatorStyle(AndroidActivityIndicatorStyle style) { }
		public static void StartActivityIndicator() { }
	}

	public class AndroidJavaClass { }

	public class AndroidJavaObject { }

	public class GUIText : Behaviour { }

	public class CharacterController : Component { }

	public class UnityException : Exception { }

	public class RequireComponent : Attribute
	{
		/// <summary>
		/// Does nothing here; in Unity, adding the script also adds the named component.
		/// </summary>
		public RequireComponent(Type type) { }
	}

	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}
}
