// Stand-in for the Unity engine, which no registry serves: only the members that the game's
// scripts call, over the plain world and frame loop of Engine.cs. Nothing is drawn, and physics
// moves nothing.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		public static implicit operator bool(Object o)
		{
			return o != null && !o.destroyed;
		}

		public static void DontDestroyOnLoad(Object o)
		{
			Engine.kept.Add(o as GameObject ?? ((Component)o).gameObject);
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		public readonly Transform transform;
		public string tag = "Untagged";
		public int layer;
		public bool activeSelf { get; private set; } = true;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		/// <summary>
		/// Adds a component and sends it Awake at once.
		/// </summary>
		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			Engine.Send(c, "Awake");
			return c;
		}

		public T GetComponent<T>() where T : Component
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public Renderer renderer => GetComponent<Renderer>();

		/// <summary>
		/// Only the flag is set. Unity would also send OnEnable or OnDisable to the object's
		/// scripts.
		/// </summary>
		public void SetActive(bool value)
		{
			activeSelf = value;
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			return Engine.objects.Find(o => o.activeSelf && o.tag == tag);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public Renderer renderer => gameObject.renderer;
		public Rigidbody2D rigidbody2D => GetComponent<Rigidbody2D>();

		public string tag
		{
			get { return gameObject.tag; }
			set { gameObject.tag = value; }
		}

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class MonoBehaviour : Component
	{
		internal bool started;

		public void Invoke(string methodName, float time)
		{
			Engine.invokes.Add((this, methodName, Time.time + time));
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Vector3 localScale = new Vector3(1, 1, 1);
	}

	public struct Bounds
	{
		public Vector3 size;
	}

	public class Renderer : Component
	{
		public Bounds bounds;
	}

	public class SpriteRenderer : Renderer
	{
		public Color color = new Color(1, 1, 1, 1);
	}

	public class Camera : Component
	{
		public float orthographicSize;
		public float aspect;

		/// <summary>
		/// This takes the first camera on any object. Unity takes an enabled camera tagged
		/// MainCamera.
		/// </summary>
		public static Camera main => Engine.objects.Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null);
	}

	public class TextMesh : Component
	{
		public string text = "";
	}

	public class Animator : Component
	{
		public readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

		public void SetBool(string name, bool value)
		{
			bools[name] = value;
		}

		public bool GetBool(string name)
		{
			return bools.TryGetValue(name, out bool value) && value;
		}
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Component
	{
		public void PlayOneShot(AudioClip clip)
		{
			Console.WriteLine(gameObject.name + " plays " + clip.name);
		}
	}

	public class ParticleSystem : Component
	{
		public void Play()
		{
			Console.WriteLine(gameObject.name + " plays");
		}
	}

	public class Rigidbody2D : Component
	{
		public bool isKinematic;
		public float gravityScale = 1;
		public Vector2 velocity;

		/// <summary>
		/// A mass of 1 for one fixed step.
		/// </summary>
		public void AddForce(Vector2 force)
		{
			velocity = new Vector2(velocity.x + force.x * Time.fixedDeltaTime, velocity.y + force.y * Time.fixedDeltaTime);
		}
	}

	public class Collider2D : Component
	{
	}

	public class Collision2D
	{
	}

	public struct LayerMask
	{
		public int value;
	}

	public static class Physics2D
	{
		/// <summary>
		/// The first active collider on a masked layer whose renderer's box, or point where it has
		/// none, lies within radius of point.
		/// </summary>
		public static Collider2D OverlapCircle(Vector2 point, float radius, LayerMask layerMask)
		{
			foreach(GameObject o in Engine.objects)
			{
				Collider2D c = o.GetComponent<Collider2D>();
				if(!c || !o.activeSelf || (layerMask.value & 1 << o.layer) == 0)
					continue;
				// The renderer's box stands in for the collider's shape, which Unity tests
				// instead.
				Vector3 half = o.renderer ? o.renderer.bounds.size * 0.5f : new Vector3(0, 0, 0);
				float dx = Math.Max(Math.Abs(point.x - o.transform.position.x) - half.x, 0);
				float dy = Math.Max(Math.Abs(point.y - o.transform.position.y) - half.y, 0);
				if(dx * dx + dy * dy <= radius * radius)
					return c;
			}
			return null;
		}
	}

	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 up => new Vector3(0, 1, 0);
		public static Vector3 down => new Vector3(0, -1, 0);

		public static Vector3 operator *(Vector3 v, float d)
		{
			return new Vector3(v.x * d, v.y * d, v.z * d);
		}

		public static implicit operator Vector2(Vector3 v)
		{
			return new Vector2(v.x, v.y);
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	public static class Mathf
	{
		public static float Sign(float f)
		{
			return f >= 0 ? 1 : -1;
		}

		public static float SmoothStep(float from, float to, float t)
		{
			t = Math.Clamp(t, 0, 1);
			t = t * t * (3 - 2 * t);
			return from + (to - from) * t;
		}
	}

	public static class Random
	{
		static System.Random generator = new System.Random();

		public static int seed
		{
			set { generator = new System.Random(value); }
		}

		/// <summary>
		/// Both ends included.
		/// </summary>
		public static float Range(float min, float max)
		{
			return min + generator.Next(0x1000001) / (float)0x1000000 * (max - min);
		}

		/// <summary>
		/// max excluded.
		/// </summary>
		public static int Range(int min, int max)
		{
			return generator.Next(min, max);
		}
	}

	public static class Time
	{
		public const float fixedDeltaTime = 0.02f;
		public static float time { get; internal set; }
	}

	public enum TouchPhase
	{
		Began
	}

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;
	}

	public static class Input
	{
		internal static readonly List<Touch> touches = new List<Touch>();
		internal static readonly HashSet<string> buttons = new HashSet<string>();

		public static int touchCount => touches.Count;

		public static Touch GetTouch(int index)
		{
			return touches[index];
		}

		public static bool GetButtonDown(string buttonName)
		{
			return buttons.Contains(buttonName);
		}
	}

	public static class Screen
	{
		/// <summary>
		/// Always 1280 here. Unity gives the real screen width in pixels.
		/// </summary>
		public static int width => 1280;
	}

	/// <summary>
	/// Ints by key; Save() writes them to path, which the host sets and Engine.Reset reads back.
	/// </summary>
	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, int> values = new Dictionary<string, int>();
		internal static string path;

		public static bool HasKey(string key)
		{
			return values.ContainsKey(key);
		}

		public static int GetInt(string key)
		{
			return values.TryGetValue(key, out int value) ? value : 0;
		}

		public static void SetInt(string key, int value)
		{
			values[key] = value;
		}

		public static void Save()
		{
			if(path != null)
				File.WriteAllLines(path, values.Select(pair => pair.Key + "=" + pair.Value));
		}
	}

	public static class Application
	{
		public static void LoadLevel(string name)
		{
			Engine.pendingLevel = name;
		}

		public static void OpenURL(string url)
		{
			// Only prints the address. Unity opens it in the browser.
			Console.WriteLine("open " + url);
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}
}
