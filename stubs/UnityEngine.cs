// Stand-in for the Unity engine (UnityEngine): only the types and members that the game's scripts
// call, written from their callers, with real vector and quaternion arithmetic and no rendering or
// sound. Engine runs frames as the engine does, for a host program that builds the scenes.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net.Http;
using System.Reflection;
using System.Threading.Tasks;

namespace UnityEngine
{
	/// <summary>
	/// The engine's part: the objects of the loaded scene, the scene loaders and the frame loop.
	/// </summary>
	public static class Engine
	{
		public static List<GameObject> objects = new List<GameObject>();
		public static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		public static string scene = string.Empty;
		public static string nextScene;
		public static bool quit;

		/// <summary>
		/// Runs one frame; returns true when a scene was loaded at its end.
		/// </summary>
		public static bool Frame()
		{
			Time.frameCount++;
			List<Behaviour> all = new List<Behaviour>();
			foreach (GameObject g in objects)
				foreach (Component c in g.components)
					if (c is MonoBehaviour) all.Add((Behaviour)c);
			foreach (Behaviour b in all) {
				if (Live(b) && !b.started) {
					b.started = true;
					Call(b, "Start");
				}
			}
			foreach (Behaviour b in all) if (b.started && Live(b)) Call(b, "Update");
			foreach (Behaviour b in all) if (b.started && Live(b)) Call(b, "LateUpdate");
			GUI.drawn.Clear();
			foreach (Behaviour b in all) if (b.started && Live(b)) Call(b, "OnGUI");
			GUI.clicked = null;
			Input.keys.Clear();
			Input.touches.Clear();
			string next = nextScene;
			nextScene = null;
			if (next == null) return false;
			if (!scenes.ContainsKey(next)) {
				Console.WriteLine("No scene named " + next + " to load");
				return false;
			}
			foreach (GameObject g in objects.ToArray())
				if (!g.kept) Object.Destroy(g);
			scene = next;
			Console.WriteLine("Scene " + next);
			scenes[next]();
			return true;
		}

		static bool Live(Behaviour b)
		{
			return b.enabled && !b.gameObject.destroyed && b.gameObject.activeInHierarchy;
		}

		/// <summary>
		/// Calls a behaviour's message method, private or not; what it throws is logged.
		/// </summary>
		internal static void Call(Behaviour b, string method)
		{
			MethodInfo m = b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			if (m == null) return;
			try {
				m.Invoke(b, null);
			}
			catch (TargetInvocationException e) {
				Console.WriteLine(e.InnerException.GetType().Name + ": " + e.InnerException.Message);
			}
		}
	}

	public class Object
	{
		/// <summary>
		/// Clones the original's object with copies of all its components; returns the copy of the
		/// original.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject from = ((Component)original).gameObject;
			GameObject g = new GameObject(from.name + "(Clone)");
			g.activeSelf = from.activeSelf;
			g.components.Clear();
			foreach (Component c in from.components) {
				Component copy = (Component)c.MemberwiseClone();
				copy.gameObject = g;
				if (copy is Behaviour) ((Behaviour)copy).started = false;
				g.components.Add(copy);
			}
			g.transform.position = position;
			g.transform.rotation = rotation;
			return g.components[from.components.IndexOf((Component)original)];
		}

		public static void Destroy(Object obj)
		{
			GameObject g = (GameObject)obj;
			g.destroyed = true;
			Engine.objects.Remove(g);
		}

		public static void DontDestroyOnLoad(Object target)
		{
			((GameObject)target).kept = true;
		}
	}

	public class GameObject : Object
	{
		public string name;
		public bool activeSelf = true;
		internal bool kept, destroyed;
		internal List<Component> components = new List<Component>();

		/// <summary>
		/// A new object is part of the loaded scene.
		/// </summary>
		public GameObject(string name)
		{
			this.name = name;
			AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public Transform transform { get { return (Transform)components[0]; } }

		public bool activeInHierarchy {
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value) { activeSelf = value; }

		public T AddComponent<T>() where T : Component, new() { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type componentType)
		{
			Component c = (Component)Activator.CreateInstance(componentType);
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T GetComponent<T>()
		{
			foreach (Component c in components)
				if (c is T) return (T)(object)c;
			return default(T);
		}

		public void SendMessage(string methodName)
		{
			foreach (Component c in components.ToArray())
				if (c is MonoBehaviour) Engine.Call((Behaviour)c, methodName);
		}

		/// <summary>
		/// Finds active objects of the loaded scene only.
		/// </summary>
		public static GameObject Find(string name)
		{
			foreach (GameObject g in Engine.objects)
				if (g.name == name && g.activeInHierarchy) return g;
			return null;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
		internal bool started;
	}

	public class MonoBehaviour : Behaviour { }

	public class Transform : Component
	{
		public Vector3 position;
		public Vector3 localScale = new Vector3(1f, 1f, 1f);
		public Quaternion rotation = Quaternion.identity;
		public Transform parent;

		public Quaternion localRotation { get { return rotation; } set { rotation = value; } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }

		/// <summary>
		/// The old form: turns about a world axis through the object's own position, angle in
		/// radians.
		/// </summary>
		public void RotateAround(Vector3 axis, float angle)
		{
			rotation = Quaternion.AngleAxis(angle * Mathf.Rad2Deg, axis) * rotation;
		}

		/// <summary>
		/// Points forward at the target with the world's up kept up: yaw about y, then pitch about x.
		/// </summary>
		public void LookAt(Vector3 target)
		{
			Vector3 f = (target - position).normalized;
			rotation = Quaternion.AngleAxis((float)Math.Atan2(f.x, f.z) * Mathf.Rad2Deg, new Vector3(0f, 1f, 0f))
				* Quaternion.AngleAxis((float)-Math.Asin(f.y) * Mathf.Rad2Deg, new Vector3(1f, 0f, 0f));
		}
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero { get { return new Vector3(0f, 0f, 0f); } }
		public static Vector3 forward { get { return new Vector3(0f, 0f, 1f); } }
		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }
		public Vector3 normalized { get { float m = magnitude; return m > 1E-05f ? this / m : zero; } }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static Vector2 operator -(Vector2 a, Vector2 b) { return new Vector2(a.x - b.x, a.y - b.y); }
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		public static Quaternion identity { get { return new Quaternion(0f, 0f, 0f, 1f); } }

		public static Quaternion AngleAxis(float angle, Vector3 axis)
		{
			Vector3 n = axis.normalized;
			float half = angle * Mathf.Deg2Rad / 2f, s = (float)Math.Sin(half);
			return new Quaternion(n.x * s, n.y * s, n.z * s, (float)Math.Cos(half));
		}

		public static Quaternion operator *(Quaternion a, Quaternion b)
		{
			return new Quaternion(a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
				a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		/// <summary>
		/// Rotates v: with t = 2 (q.xyz x v), the result is v + w t + q.xyz x t.
		/// </summary>
		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			float tx = 2f * (q.y * v.z - q.z * v.y), ty = 2f * (q.z * v.x - q.x * v.z), tz = 2f * (q.x * v.y - q.y * v.x);
			return new Vector3(v.x + q.w * tx + q.y * tz - q.z * ty,
				v.y + q.w * ty + q.z * tx - q.x * tz,
				v.z + q.w * tz + q.x * ty - q.y * tx);
		}
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b) { this.r = r; this.g = g; this.b = b; a = 1f; }
		public override string ToString()
		{
			return string.Format(CultureInfo.InvariantCulture, "RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a);
		}
	}

	public struct Rect
	{
		public Rect(float x, float y, float width, float height) { }
	}

	public static class Mathf
	{
		public const float PI = 3.14159274f;
		public const float Deg2Rad = PI / 180f;
		public const float Rad2Deg = 180f / PI;
		public static float Abs(float f) { return Math.Abs(f); }
	}

	public static class Random
	{
		static System.Random random = new System.Random();
		public static int Range(int min, int max) { return random.Next(min, max); }
		public static float Range(float min, float max) { return min + (float)random.NextDouble() * (max - min); }
	}

	public static class Time
	{
		public static int frameCount;
		public static float timeScale = 1f;
		public static float deltaTime { get { return timeScale / 60f; } }
	}

	public enum KeyCode { Space }
	public enum TouchPhase { Began, Ended }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	/// <summary>
	/// Keys (by name) and touches that the host gives last one frame.
	/// </summary>
	public static class Input
	{
		public static List<string> keys = new List<string>();
		public static List<Touch> touches = new List<Touch>();
		public static int touchCount { get { return touches.Count; } }
		public static Touch GetTouch(int index) { return touches[index]; }
		public static bool GetKeyDown(string name) { return keys.Contains(name); }
		public static bool GetKeyDown(KeyCode key) { return keys.Contains(key.ToString().ToLower()); }
	}

	public static class Screen
	{
		public static int width = 1280, height = 720;
	}

	public class GUISkin : Object { }
	public class Texture : Object { }

	/// <summary>
	/// Records what OnGUI draws this frame; a button is pressed in the frame in which the host
	/// clicks its text.
	/// </summary>
	public static class GUI
	{
		public static GUISkin skin;
		public static List<string> drawn = new List<string>();
		public static string clicked;
		public static void Label(Rect position, string text) { drawn.Add("label: " + text); }
		public static bool Button(Rect position, string text)
		{
			drawn.Add("button: " + text);
			return text == clicked;
		}
	}

	/// <summary>
	/// Kept in the text file named by file, one "key TAB value" a line, written by Save.
	/// </summary>
	public static class PlayerPrefs
	{
		public static string file = "playerprefs.txt";
		static Dictionary<string, string> values;

		static Dictionary<string, string> Values()
		{
			if (values == null) {
				values = new Dictionary<string, string>();
				if (File.Exists(file))
					foreach (string line in File.ReadAllLines(file))
						values[line.Substring(0, line.IndexOf('\t'))] = line.Substring(line.IndexOf('\t') + 1);
			}
			return values;
		}

		static string Get(string key)
		{
			string value;
			Values().TryGetValue(key, out value);
			return value;
		}

		public static int GetInt(string key)
		{
			int value;
			int.TryParse(Get(key), out value);
			return value;
		}

		public static float GetFloat(string key)
		{
			float value;
			float.TryParse(Get(key), NumberStyles.Float, CultureInfo.InvariantCulture, out value);
			return value;
		}

		public static string GetString(string key) { return Get(key) ?? string.Empty; }
		public static void SetInt(string key, int value) { Values()[key] = value.ToString(); }
		public static void SetFloat(string key, float value) { Values()[key] = value.ToString("R", CultureInfo.InvariantCulture); }
		public static void SetString(string key, string value) { Values()[key] = value; }

		public static void Save()
		{
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, string> v in Values()) lines.Add(v.Key + "\t" + v.Value);
			File.WriteAllLines(file, lines);
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	/// <summary>
	/// A load takes effect at the end of the frame; Quit saves PlayerPrefs and ends the run.
	/// </summary>
	public static class Application
	{
		public static void LoadLevel(string name) { Engine.nextScene = name; }
		public static void LoadLevel(int index) { LoadLevel(index.ToString()); }
		public static void Quit()
		{
			PlayerPrefs.Save();
			Engine.quit = true;
		}
	}

	public class Light : Behaviour
	{
		public Color color;
	}

	public class AudioSource : Behaviour
	{
		public bool isPlaying { get { return enabled; } }
	}

	public class GUITexture : Behaviour { }
	public class GUIText : Behaviour { }

	/// <summary>
	/// A real HTTP GET of its url, running while frames go on.
	/// </summary>
	public class WWW
	{
		static HttpClient client = new HttpClient();
		Task<string> reply;
		public WWW(string url) { reply = client.GetStringAsync(url); }
		public bool isDone { get { return reply.IsCompleted; } }
		public string text { get { return reply.Status == TaskStatus.RanToCompletion ? reply.Result : string.Empty; } }
	}
}
