// Stand-in for the Unity engine (UnityEngine), which can't be had here. It is not the engine:
// it holds only the members that the game's scripts call, with positions and scales but no
// rotation, physics, sound or rendering. The host's part that Unity plays (making objects, the
// frame step, scene loads, input) is in Host.cs beside this file.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	/// <summary>
	/// Every GameObject joins the static scene list as it is made, with its Transform as its first
	/// component, and Host steps, finds and removes objects through that list.
	/// </summary>
	public class Object
	{
		private string objectName = string.Empty;
		
		public virtual string name
		{
			get { return objectName; }
			set { objectName = value; }
		}
		
		/// <summary>
		/// Here the object goes at once, with its children, and a component passed in throws an
		/// InvalidCastException; Unity waits until after the current Update loop and can also
		/// destroy a single component.
		/// </summary>
		public static void Destroy(Object o)
		{
			((GameObject) o).Remove();
		}
		
		/// <summary>
		/// A component passed in throws an InvalidCastException here, where Unity keeps that
		/// component's object.
		/// </summary>
		public static void DontDestroyOnLoad(Object o)
		{
			((GameObject) o).transform.root.gameObject.kept = true;
		}
	}
	
	public class GameObject : Object
	{
		internal static List<GameObject> scene = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		internal bool kept;
		internal bool destroyed;
		private bool active = true;
		
		public string tag = "Untagged";
		public Transform transform;
		
		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
			components.Add(transform);
			scene.Add(this);
		}
		
		public bool activeSelf
		{
			get { return active; }
		}
		
		public bool activeInHierarchy
		{
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}
		
		public void SetActive(bool value)
		{
			active = value;
		}
		
		public static GameObject Find(string name)
		{
			return scene.FirstOrDefault(go => go.name == name && go.activeInHierarchy);
		}
		
		/// <summary>
		/// Makes the component and, for a script, runs its Awake at once, as the engine does.
		/// </summary>
		public Component AddComponent(Type type)
		{
			Component c = (Component) Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			Host.Call(c, "Awake");
			return c;
		}
		
		public Component GetComponent(string type)
		{
			return components.FirstOrDefault(c => c.GetType().Name == type);
		}
		
		public T GetComponent<T>() where T : Component
		{
			return components.OfType<T>().FirstOrDefault();
		}
		
		/// <summary>
		/// Calls the named method on every script of this object that has it, as the engine sends
		/// OnTriggerEnter, OnTriggerStay and OnCollisionEnter.
		/// </summary>
		public void SendMessage(string methodName, object value)
		{
			foreach (Component c in components.ToArray())
			{
				Host.Call(c, methodName, value);
			}
		}
		
		internal void Remove()
		{
			destroyed = true;
			scene.Remove(this);
			foreach (Transform child in transform.children.ToArray())
			{
				child.gameObject.Remove();
			}
			if (transform.parent != null)
			{
				transform.parent.children.Remove(transform);
			}
		}
	}
	
	public class Component : Object
	{
		public GameObject gameObject;
		
		public override string name
		{
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}
		
		public Transform transform
		{
			get { return gameObject.transform; }
		}
		
		public string tag
		{
			get { return gameObject.tag; }
			set { gameObject.tag = value; }
		}
		
		public Component GetComponent(string type)
		{
			return gameObject.GetComponent(type);
		}
		
		public AudioSource audio
		{
			get { return gameObject.GetComponent<AudioSource>(); }
		}
		
		public Collider collider
		{
			get { return gameObject.GetComponent<Collider>(); }
		}
		
		public Renderer renderer
		{
			get { return gameObject.GetComponent<Renderer>(); }
		}
		
		public GUIText guiText
		{
			get { return gameObject.GetComponent<GUIText>(); }
		}
		
		public GUITexture guiTexture
		{
			get { return gameObject.GetComponent<GUITexture>(); }
		}
		
		public ParticleEmitter particleEmitter
		{
			get { return gameObject.GetComponent<ParticleEmitter>(); }
		}
	}
	
	public class MonoBehaviour : Component
	{
		internal bool started;
	}
	
	/// <summary>
	/// Position and scale only; a world position is the parent's position plus the local position
	/// scaled by the parent's scale.
	/// </summary>
	public class Transform : Component
	{
		internal List<Transform> children = new List<Transform>();
		private Transform parentTransform;
		
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				if (parentTransform != null)
				{
					parentTransform.children.Remove(this);
				}
				parentTransform = value;
				if (value != null)
				{
					value.children.Add(this);
				}
			}
		}
		
		public Transform root
		{
			get { return parentTransform == null ? this : parentTransform.root; }
		}
		
		public Vector3 lossyScale
		{
			get { return parentTransform == null ? localScale : Vector3.Scale(parentTransform.lossyScale, localScale); }
		}
		
		public Vector3 position
		{
			get { return parentTransform == null ? localPosition : parentTransform.position + Vector3.Scale(parentTransform.lossyScale, localPosition); }
			set { localPosition = parentTransform == null ? value : parentTransform.InverseTransformPoint(value); }
		}
		
		public Vector3 up
		{
			get { return Vector3.up; }
		}
		
		public Vector3 InverseTransformPoint(Vector3 point)
		{
			Vector3 scale = lossyScale;
			Vector3 d = point - position;
			return new Vector3(d.x / scale.x, d.y / scale.y, d.z / scale.z);
		}
		
		/// <summary>
		/// There is no rotation here, so turning to face a point changes nothing.
		/// </summary>
		public void LookAt(Vector3 worldPosition)
		{
		}
		
		/// <summary>
		/// Only a direct child of exactly that name matches here, where Unity also takes a path of
		/// names separated by slashes.
		/// </summary>
		public Transform Find(string name)
		{
			return children.FirstOrDefault(t => t.name == name);
		}
	}
	
	public class Collider : Component
	{
		public bool enabled = true;
	}
	
	public class Collision
	{
		public Collider collider;
	}
	
	public class AudioClip : Object
	{
	}
	
	/// <summary>
	/// There is no sound device: the source records what it played.
	/// </summary>
	public class AudioSource : Component
	{
		public AudioClip clip;
		public bool mute;
		public float pitch = 1;
		public float volume = 1;
		public float panLevel = 1;
		public List<AudioClip> played = new List<AudioClip>();
		
		public void PlayOneShot(AudioClip clip)
		{
			played.Add(clip);
		}
		
		public void Play()
		{
			played.Add(clip);
		}
	}
	
	public class ParticleEmitter : Component
	{
		public int emitted;
		
		public void Emit()
		{
			emitted += 1;
		}
	}
	
	public class Camera : Component
	{
		public static Camera main
		{
			get
			{
				GameObject go = GameObject.scene.FirstOrDefault(o => o.tag == "MainCamera" && o.activeInHierarchy && o.GetComponent<Camera>() != null);
				return go == null ? null : go.GetComponent<Camera>();
			}
		}
	}
	
	public class Material : Object
	{
		public Color color = Color.white;
	}
	
	public class Renderer : Component
	{
		public Material material = new Material();
	}
	
	public class GUIText : Component
	{
		public Color color = Color.white;
	}
	
	public class GUITexture : Component
	{
		public Color color = Color.white;
		public Rect pixelInset;
	}
	
	public class TextMesh : Component
	{
		public string text = string.Empty;
	}
	
	public static class Time
	{
		public static float time;
		public static float deltaTime;
	}
	
	public static class Random
	{
		internal static System.Random generator = new System.Random();
		
		public static int seed
		{
			set { generator = new System.Random(value); }
		}
		
		public static float value
		{
			get { return (float) generator.NextDouble(); }
		}
		
		public static int Range(int min, int max)
		{
			return min >= max ? min : generator.Next(min, max);
		}
	}
	
	public static class Mathf
	{
		public static float Min(float a, float b)
		{
			return Math.Min(a, b);
		}
		
		public static float Clamp(float value, float min, float max)
		{
			return value < min ? min : (value > max ? max : value);
		}
		
		public static float Clamp01(float value)
		{
			return Clamp(value, 0, 1);
		}
		
		public static float MoveTowards(float current, float target, float maxDelta)
		{
			return Math.Abs(target - current) <= maxDelta ? target : current + Math.Sign(target - current) * maxDelta;
		}
		
		public static int FloorToInt(float f)
		{
			return (int) Math.Floor(f);
		}
		
		public static float Floor(float f)
		{
			return (float) Math.Floor(f);
		}
		
		public static float Abs(float f)
		{
			return Math.Abs(f);
		}
		
		public static float Cos(float f)
		{
			return (float) Math.Cos(f);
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
		
		public static Vector3 zero
		{
			get { return new Vector3(0, 0, 0); }
		}
		
		public static Vector3 one
		{
			get { return new Vector3(1, 1, 1); }
		}
		
		public static Vector3 up
		{
			get { return new Vector3(0, 1, 0); }
		}
		
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
		{
			t = Mathf.Clamp01(t);
			return a + (b - a) * t;
		}
		
		public static Vector3 Scale(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z);
		}
		
		public static Vector3 operator +(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}
		
		public static Vector3 operator -(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}
		
		public static Vector3 operator -(Vector3 a)
		{
			return new Vector3(-a.x, -a.y, -a.z);
		}
		
		public static Vector3 operator *(Vector3 a, float f)
		{
			return new Vector3(a.x * f, a.y * f, a.z * f);
		}
		
		public static Vector3 operator *(float f, Vector3 a)
		{
			return a * f;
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
		
		public Vector2 center
		{
			get { return new Vector2(x + width / 2, y + height / 2); }
			set
			{
				x = value.x - width / 2;
				y = value.y - height / 2;
			}
		}
	}
	
	public struct Color
	{
		public float r;
		public float g;
		public float b;
		public float a;
		
		public Color(float r, float g, float b) : this(r, g, b, 1)
		{
		}
		
		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
		
		public static Color white
		{
			get { return new Color(1, 1, 1); }
		}
	}
	
	public struct Resolution
	{
		public int width;
		public int height;
	}
	
	/// <summary>
	/// A display with a short list of resolutions; it starts full screen at the largest.
	/// </summary>
	public static class Screen
	{
		public static Resolution[] resolutions = new[]{new Resolution{width = 1280, height = 720}, new Resolution{width = 1600, height = 900}, new Resolution{width = 1920, height = 1080}};
		public static int width = 1920;
		public static int height = 1080;
		public static bool fullScreen = true;
		
		public static Resolution currentResolution
		{
			get { return new Resolution{width = width, height = height}; }
		}
		
		/// <summary>
		/// The new size shows at once here, where Unity applies it when the current frame ends.
		/// </summary>
		public static void SetResolution(int w, int h, bool full)
		{
			width = w;
			height = h;
			fullScreen = full;
		}
	}
	
	public static class QualitySettings
	{
		public static int vSyncCount = 1;
		public static int antiAliasing;
	}
	
	public static class Application
	{
		public static string loadedLevelName = string.Empty;
		public static int targetFrameRate = -1;
		/// <summary>Set by Quit, so that the host sees the game asked to end.</summary>
		public static bool quit;
		public static string persistentDataPath = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "game-data");
		
		/// <summary>
		/// Inside a frame the scene changes when the frame ends, as in the engine; outside one, at
		/// once.
		/// </summary>
		public static void LoadLevel(string name)
		{
			if (Host.inFrame)
			{
				Host.pendingLevel = name;
			}
			else
			{
				Host.LoadScene(name);
			}
		}
		
		public static void Quit()
		{
			quit = true;
		}
	}
	
	/// <summary>
	/// Saved settings, held in memory for the run.
	/// </summary>
	public static class PlayerPrefs
	{
		internal static Dictionary<string, object> values = new Dictionary<string, object>();
		
		public static int GetInt(string key, int defaultValue)
		{
			object v;
			return values.TryGetValue(key, out v) && v is int ? (int) v : defaultValue;
		}
		
		public static float GetFloat(string key, float defaultValue)
		{
			object v;
			return values.TryGetValue(key, out v) && v is float ? (float) v : defaultValue;
		}
		
		public static string GetString(string key, string defaultValue)
		{
			object v;
			return values.TryGetValue(key, out v) && v is string ? (string) v : defaultValue;
		}
		
		public static void SetInt(string key, int value)
		{
			values[key] = value;
		}
		
		public static void SetFloat(string key, float value)
		{
			values[key] = value;
		}
		
		public static void SetString(string key, string value)
		{
			values[key] = value;
		}
		
		public static void DeleteAll()
		{
			values.Clear();
		}
	}
	
	/// <summary>
	/// The game's art and sounds are missing: each load gives a blank placeholder named after
	/// its path.
	/// </summary>
	public static class Resources
	{
		/// <summary>
		/// This never gives null here, where Unity gives null when no asset is at the path.
		/// </summary>
		public static Object Load(string path, Type type)
		{
			Object o = (Object) Activator.CreateInstance(type);
			o.name = path;
			return o;
		}
	}
	
	public static class Debug
	{
		public static List<string> logged = new List<string>();
		
		public static void Log(object message)
		{
			logged.Add(string.Empty + message);
			Console.WriteLine(message);
		}
	}
	
	/// <summary>
	/// Keys and named buttons held in this frame and the last one, as the host gave them; a key is
	/// down in the frame it becomes held and up in the frame it stops being held.
	/// </summary>
	public static class Input
	{
		internal static HashSet<object> held = new HashSet<object>();
		internal static HashSet<object> before = new HashSet<object>();
		public static Dictionary<string, float> axes = new Dictionary<string, float>();
		
		public static bool GetKey(KeyCode key)
		{
			return held.Contains(key);
		}
		
		public static bool GetKeyDown(KeyCode key)
		{
			return Down(key);
		}
		
		public static bool GetKeyUp(KeyCode key)
		{
			return Up(key);
		}
		
		public static bool GetButton(string button)
		{
			return held.Contains(button);
		}
		
		public static bool GetButtonDown(string button)
		{
			return Down(button);
		}
		
		public static bool GetButtonUp(string button)
		{
			return Up(button);
		}
		
		private static bool Down(object input)
		{
			return held.Contains(input) && !before.Contains(input);
		}
		
		private static bool Up(object input)
		{
			return !held.Contains(input) && before.Contains(input);
		}
		
		public static float GetAxis(string axis)
		{
			float v;
			return axes.TryGetValue(axis, out v) ? v : 0;
		}
	}
	
	public enum KeyCode
	{
		None = 0,
		Return = 13,
		Escape = 27,
		Space = 32,
		Quote = 39,
		Plus = 43,
		Minus = 45,
		Semicolon = 59,
		LeftBracket = 91,
		RightBracket = 93,
		A = 97,
		C = 99,
		D = 100,
		F = 102,
		I = 105,
		Q = 113,
		R = 114,
		S = 115,
		W = 119,
		Z = 122,
		Keypad0 = 256,
		Keypad4 = 260,
		Keypad5 = 261,
		Keypad6 = 262,
		Keypad7 = 263,
		Keypad8 = 264,
		Keypad9 = 265,
		KeypadMinus = 269,
		KeypadPlus = 270,
		UpArrow = 273,
		DownArrow = 274,
		RightArrow = 275,
		LeftArrow = 276,
		F1 = 282,
		RightShift = 303,
		RightControl = 305,
		Mouse0 = 323,
		Mouse1 = 324
	}
}
