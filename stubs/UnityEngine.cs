// Stand-in for the Unity engine: not the engine, only the members that the game's scripts call,
// and Engine.Frame, the host's part that runs one frame of the player loop. Nothing is rendered:
// GUI records what each frame draws, so that the start can print it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name;
	}

	public class Texture : Object
	{
	}

	public class AudioClip : Object
	{
	}

	public class GameObject : Object
	{
		internal static readonly List<GameObject> scene = new List<GameObject>();

		internal readonly List<Component> components = new List<Component>();

		public readonly Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			this.transform = this.AddComponent<Transform>();
			GameObject.scene.Add(this);
		}

		public Rigidbody rigidbody { get { return this.GetComponent<Rigidbody>(); } }

		public AudioSource audio { get { return this.GetComponent<AudioSource>(); } }

		/// <summary>
		/// Unity calls Awake at once on a MonoBehaviour added this way. This stub calls nothing
		/// here, and Start waits for Engine.Frame.
		/// </summary>
		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			this.components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			return this.components.OfType<T>().FirstOrDefault();
		}

		public Component GetComponent(string type)
		{
			return this.components.FirstOrDefault(c => c.GetType().Name == type);
		}

		// A name with '/' is a path: "Parent/Child" finds an object Child whose parent is Parent.
		public static GameObject Find(string name)
		{
			string[] path = name.Split('/');
			return GameObject.scene.FirstOrDefault(o => o.IsAt(path, path.Length - 1));
		}

		private bool IsAt(string[] path, int i)
		{
			Transform parent = this.transform.parent;
			return this.name == path[i] && (i == 0 || (parent != null && parent.gameObject.IsAt(path, i - 1)));
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform { get { return this.gameObject.transform; } }

		public Rigidbody rigidbody { get { return this.gameObject.rigidbody; } }

		public Component GetComponent(string type)
		{
			return this.gameObject.GetComponent(type);
		}
	}

	public class Transform : Component
	{
		public Transform parent;

		/// <summary>
		/// A plain field: a child's position does not follow its parent's here, unlike Unity's
		/// world-space position.
		/// </summary>
		public Vector3 position;

		public Vector3 forward { get; private set; }

		/// <summary>
		/// Only forward is kept, whereas Unity turns the transform's rotation, which this stub
		/// lacks.
		/// </summary>
		public void LookAt(Vector3 worldPosition)
		{
			this.forward = (worldPosition - this.position).normalized;
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
	}

	public class AudioSource : Component
	{
		public readonly List<AudioClip> played = new List<AudioClip>();

		/// <summary>
		/// The clip is only recorded, never heard, unlike Unity, which plays it.
		/// </summary>
		public void PlayOneShot(AudioClip clip)
		{
			this.played.Add(clip);
		}
	}

	public static class AudioListener
	{
		public static bool pause;
	}

	public class MonoBehaviour : Component
	{
		internal bool started;

		public void StartCoroutine_Auto(IEnumerator routine)
		{
			Engine.Resume(routine);
		}

		public static void print(object message)
		{
			Console.WriteLine(message);
		}
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	// The host's part: one frame of the player loop, in the engine's order.
	public static class Engine
	{
		private static readonly List<KeyValuePair<float, IEnumerator>> waiting = new List<KeyValuePair<float, IEnumerator>>();

		// Runs a coroutine up to its next yield; it is due again when its wait has passed.
		internal static void Resume(IEnumerator routine)
		{
			if (routine.MoveNext())
			{
				WaitForSeconds wait = routine.Current as WaitForSeconds;
				Engine.waiting.Add(new KeyValuePair<float, IEnumerator>(Time.time + (wait != null ? wait.seconds : 0f), routine));
			}
		}

		public static void Frame(float seconds)
		{
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			GameObject[] objects = GameObject.scene.ToArray();
			foreach (GameObject o in objects.Where(o => o.rigidbody != null))
			{
				// Bodies keep their velocity unchanged, with no gravity, drag or collisions,
				// unlike Unity's Rigidbody, which falls under gravity by default.
				o.transform.position = o.transform.position + o.rigidbody.velocity * Time.deltaTime;
			}
			MonoBehaviour[] scripts = objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToArray();
			foreach (MonoBehaviour script in scripts.Where(s => !s.started))
			{
				script.started = true;
				Engine.Call(script, "Start");
			}
			Engine.Call(scripts, "Update");
			foreach (KeyValuePair<float, IEnumerator> due in Engine.waiting.Where(w => w.Key <= Time.time).ToArray())
			{
				Engine.waiting.Remove(due);
				Engine.Resume(due.Value);
			}
			Engine.Call(scripts, "LateUpdate");
			GUI.drawn.Clear();
			GUI.matrix = Matrix4x4.identity;
			Engine.Call(scripts, "OnGUI");
		}

		private static void Call(MonoBehaviour[] scripts, string method)
		{
			foreach (MonoBehaviour script in scripts)
			{
				Engine.Call(script, method);
			}
		}

		private static void Call(MonoBehaviour script, string method)
		{
			// Only public parameterless methods are found here, unlike Unity, which also calls
			// Start, Update and the rest when they are private.
			System.Reflection.MethodInfo found = script.GetType().GetMethod(method, Type.EmptyTypes);
			if (found != null)
			{
				found.Invoke(script, null);
			}
		}
	}

	public static class Time
	{
		public static float time;

		public static float deltaTime;

		public static float timeScale = 1f;
	}

	public static class Screen
	{
		public static int width;

		public static int height;
	}

	public enum TouchPhase
	{
		Began,
		Moved,
		Stationary,
		Ended,
		Canceled
	}

	public struct Touch
	{
		public TouchPhase phase;

		public Vector2 position;
	}

	public static class Input
	{
		public static Touch[] touches = new Touch[0];
	}

	public static class Resources
	{
		// The art ships as PNG files under Resources/ beside the build output.
		public static Object Load(string path)
		{
			bool found = File.Exists(Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png"));
			return found ? new Texture { name = path } : null;
		}
	}

	// Kept in memory; Save writes them to PlayerPrefs.txt in the working directory, which the
	// next start reads back.
	public static class PlayerPrefs
	{
		private const string FileName = "PlayerPrefs.txt";

		private static readonly Dictionary<string, int> values = File.Exists(PlayerPrefs.FileName)
			? File.ReadAllLines(PlayerPrefs.FileName).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
			: new Dictionary<string, int>();

		public static bool HasKey(string key)
		{
			return PlayerPrefs.values.ContainsKey(key);
		}

		public static int GetInt(string key)
		{
			int value;
			PlayerPrefs.values.TryGetValue(key, out value);
			return value;
		}

		public static void SetInt(string key, int value)
		{
			PlayerPrefs.values[key] = value;
		}

		public static void Save()
		{
			File.WriteAllLines(PlayerPrefs.FileName, PlayerPrefs.values.Select(p => p.Key + "=" + p.Value));
		}
	}

	public struct Vector2
	{
		public float x;

		public float y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}
	}

	public struct Vector3
	{
		public float x;

		public float y;

		public float z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public float magnitude { get { return (float)Math.Sqrt(this.x * this.x + this.y * this.y + this.z * this.z); } }

		/// <summary>
		/// Only an exact zero is returned unchanged here, while Unity returns the zero vector for
		/// any magnitude below about 1e-5.
		/// </summary>
		public Vector3 normalized { get { return this.magnitude > 0f ? this * (1f / this.magnitude) : this; } }

		public static Vector3 operator +(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator -(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator *(Vector3 a, float d)
		{
			return new Vector3(a.x * d, a.y * d, a.z * d);
		}

		public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
		{
			return a + (b - a) * Math.Clamp(t, 0f, 1f);
		}

		public override string ToString()
		{
			return "(" + GUI.Number(this.x) + ", " + GUI.Number(this.y) + ", " + GUI.Number(this.z) + ")";
		}
	}

	public struct Rect
	{
		public float x;

		public float y;

		public float width;

		public float height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public bool Contains(Vector2 point)
		{
			return point.x >= this.x && point.x < this.x + this.width && point.y >= this.y && point.y < this.y + this.height;
		}
	}

	public struct Color
	{
		public float r;

		public float g;

		public float b;

		public float a;

		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color white { get { return new Color(1f, 1f, 1f, 1f); } }

		public static Color yellow { get { return new Color(1f, 0.92f, 0.016f, 1f); } }
	}

	// Only the rotation that GUIUtility.RotateAroundPivot puts on it, about a point on the screen.
	public struct Matrix4x4
	{
		internal float angle;

		internal Vector2 pivot;

		public static Matrix4x4 identity { get { return new Matrix4x4(); } }
	}

	public class GUIStyleState
	{
		public Color textColor;
	}

	public class GUIStyle
	{
		public int fontSize;

		public GUIStyleState normal = new GUIStyleState();
	}

	public static class GUIUtility
	{
		public static void RotateAroundPivot(float angle, Vector2 pivotPoint)
		{
			Vector2 origin = GUI.Origin();
			GUI.matrix = new Matrix4x4 { angle = GUI.matrix.angle + angle, pivot = new Vector2(origin.x + pivotPoint.x, origin.y + pivotPoint.y) };
		}
	}

	// Records each label and texture of the frame, with its rect on the screen, as lines of text.
	public static class GUI
	{
		public static Color color = Color.white;

		public static Matrix4x4 matrix;

		public static readonly List<string> drawn = new List<string>();

		private static readonly Stack<Vector2> groups = new Stack<Vector2>();

		public static void BeginGroup(Rect position)
		{
			Vector2 origin = GUI.Origin();
			GUI.groups.Push(new Vector2(origin.x + position.x, origin.y + position.y));
		}

		public static void EndGroup()
		{
			GUI.groups.Pop();
		}

		/// <summary>
		/// The style is ignored, so no font size or colour reaches the record, unlike Unity, which
		/// draws with it.
		/// </summary>
		public static void Label(Rect position, string text, GUIStyle style)
		{
			GUI.Record("label \"" + text + "\"", position);
		}

		public static void DrawTexture(Rect position, Texture image)
		{
			GUI.Record("texture " + (image != null ? image.name : "none"), position);
		}

		internal static Vector2 Origin()
		{
			return GUI.groups.Count > 0 ? GUI.groups.Peek() : new Vector2(0f, 0f);
		}

		internal static string Number(float value)
		{
			return value.ToString("0.##", CultureInfo.InvariantCulture);
		}

		private static void Record(string what, Rect position)
		{
			Vector2 origin = GUI.Origin();
			string line = what + " at (" + GUI.Number(origin.x + position.x) + ", " + GUI.Number(origin.y + position.y) + ", " + GUI.Number(position.width) + ", " + GUI.Number(position.height) + ")";
			if (GUI.matrix.angle != 0f)
			{
				line += " turned " + GUI.Number(GUI.matrix.angle) + " about (" + GUI.Number(GUI.matrix.pivot.x) + ", " + GUI.Number(GUI.matrix.pivot.y) + ")";
			}
			GUI.drawn.Add(line);
		}
	}
}
