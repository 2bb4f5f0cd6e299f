// Stand-in for the Unity engine, which cannot run here: only the members that the scripts in src/
// call, and Engine, a plain frame loop (not a Unity class) that the host in example/ drives.
// A frame is 0.02 s of real time; see ../shared/GAME.md.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		// Copies a prefab, with its components, into the level.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject prefab = (GameObject)original;
			GameObject copy = new GameObject(prefab.name);
			copy.components = prefab.components.Select(component => component.CopyTo(copy)).ToList();
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			Engine.objects.Add(copy);
			return copy;
		}

		public static void Destroy(Object obj, float t = 0f)
		{
			if (obj != null)
			{
				Engine.Start(Engine.Removal(obj, t));
			}
		}
	}

	public class GameObject : Object
	{
		public string name;

		public List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			this.AddComponent<Transform>();
		}

		public Transform transform { get { return this.GetComponent<Transform>(); } }

		public Renderer renderer { get { return this.GetComponent<Renderer>(); } }

		public T GetComponent<T>() where T : Component
		{
			return this.components.OfType<T>().FirstOrDefault();
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			this.components.Add(component);
			return component;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform { get { return this.gameObject.transform; } }

		public string name { get { return this.gameObject.name; } }

		public AudioSource audio { get { return this.gameObject.GetComponent<AudioSource>(); } }

		public Component CopyTo(GameObject copy)
		{
			Component component = (Component)this.MemberwiseClone();
			component.gameObject = copy;
			return component;
		}
	}

	public class MonoBehaviour : Component
	{
		public bool started;

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			Engine.Start(this.Repeat(methodName, time, repeatRate));
		}

		private IEnumerator Repeat(string methodName, float time, float repeatRate)
		{
			yield return new WaitForSeconds(time);
			while (true)
			{
				Engine.Send(this, methodName);
				yield return new WaitForSeconds(repeatRate);
			}
		}
	}

	public class Transform : Component
	{
		public Vector3 position;

		public Quaternion rotation;

		// Nothing here rotates, so local and world directions are one.
		public void Translate(Vector3 translation)
		{
			this.position = this.position + translation;
		}
	}

	public class BoxCollider : Component
	{
		// Centred on its object's position.
		public Vector3 size;
	}

	public class Renderer : Component
	{
		public Material material = new Material();
	}

	public class Material
	{
		// Null until a script sets a colour.
		public Color? color;
	}

	public class AudioSource : Component
	{
		public float pitch = 1f;

		public bool isPlaying;

		public void Play()
		{
			Console.WriteLine("sound " + this.name);
			this.isPlaying = true;
		}
	}

	public class TextMesh : Component
	{
		public string text;
	}

	public class Collision
	{
	}

	public class WaitForSeconds
	{
		public float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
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

		public static Vector3 down { get { return new Vector3(0f, -1f, 0f); } }

		public float magnitude { get { return (float)Math.Sqrt(this.x * this.x + this.y * this.y + this.z * this.z); } }

		public Vector3 normalized { get { return this.magnitude > 0f ? this * (1f / this.magnitude) : this; } }

		public static Vector3 operator +(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator *(Vector3 a, float d)
		{
			return new Vector3(a.x * d, a.y * d, a.z * d);
		}

		public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
		{
			Vector3 toTarget = target + current * -1f;
			float distance = toTarget.magnitude;
			return distance <= maxDistanceDelta ? target : current + toTarget * (maxDistanceDelta / distance);
		}
	}

	public struct Quaternion
	{
		// Every rotation that the scripts make is zero, so no angle is kept.
		public static Quaternion Euler(float x, float y, float z)
		{
			return new Quaternion();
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

		public static Color green { get { return new Color(0f, 1f, 0f, 1f); } }

		public static Color red { get { return new Color(1f, 0f, 0f, 1f); } }

		public override string ToString()
		{
			return "RGBA(" + this.r + ", " + this.g + ", " + this.b + ", " + this.a + ")";
		}
	}

	public struct Ray
	{
		public Vector3 origin;
	}

	public struct RaycastHit
	{
		public Transform transform;

		public Vector3 point;
	}

	public class Camera
	{
		public static Camera main = new Camera();

		// An orthographic camera looking along +z: a screen point is the world (x, y).
		public Ray ScreenPointToRay(Vector3 position)
		{
			return new Ray { origin = position };
		}
	}

	public static class Physics
	{
		// Hits the nearest (smallest z) object whose box holds the ray's (x, y).
		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			hitInfo = new RaycastHit { point = ray.origin };
			foreach (GameObject thing in Engine.objects)
			{
				BoxCollider box = thing.GetComponent<BoxCollider>();
				Vector3 position = thing.transform.position;
				if (box != null && Math.Abs(position.x - ray.origin.x) * 2 <= box.size.x && Math.Abs(position.y - ray.origin.y) * 2 <= box.size.y && (hitInfo.transform == null || position.z < hitInfo.transform.position.z))
				{
					hitInfo.transform = thing.transform;
				}
			}
			return hitInfo.transform != null;
		}
	}

	public enum KeyCode
	{
		Escape
	}

	public static class Input
	{
		// Set by the host before each frame: the touch held, whether it began this frame, the key pressed.
		public static Vector3? touch;

		public static bool began;

		public static KeyCode? key;

		public static Vector3 mousePosition { get { return touch.GetValueOrDefault(); } }

		public static bool GetKeyDown(KeyCode key)
		{
			return Input.key == key;
		}

		public static bool GetMouseButton(int button)
		{
			return touch != null;
		}

		public static bool GetMouseButtonDown(int button)
		{
			return touch != null && began;
		}
	}

	public static class Application
	{
		// The level changes at the start of the next frame; names are found whatever their case.
		public static void LoadLevel(string name)
		{
			string level = Engine.levels.Keys.FirstOrDefault(key => string.Equals(key, name, StringComparison.OrdinalIgnoreCase));
			if (level == null)
			{
				Console.WriteLine("error: level " + name + " is not in the build");
			}
			else
			{
				Engine.next = level;
			}
		}

		public static void Quit()
		{
			Console.WriteLine("quit");
			Engine.quit = true;
		}

		public static void OpenURL(string url)
		{
			Console.WriteLine("url " + url);
		}
	}

	public static class PlayerPrefs
	{
		private static Dictionary<string, int> values;

		// Read from PlayerPrefs.txt in the working folder at first use.
		private static Dictionary<string, int> Values
		{
			get
			{
				if (values == null)
				{
					values = File.Exists("PlayerPrefs.txt") ? File.ReadAllLines("PlayerPrefs.txt").Select(line => line.Split(' ')).ToDictionary(pair => pair[0], pair => int.Parse(pair[1])) : new Dictionary<string, int>();
				}
				return values;
			}
		}

		public static int GetInt(string key)
		{
			int value;
			Values.TryGetValue(key, out value);
			return value;
		}

		public static void SetInt(string key, int value)
		{
			Values[key] = value;
		}

		// Writes the file and forgets the values, so that the next run reads them anew.
		public static void Save()
		{
			if (values != null)
			{
				File.WriteAllLines("PlayerPrefs.txt", values.Select(pair => pair.Key + " " + pair.Value));
				values = null;
			}
		}
	}

	public static class Time
	{
		public static float timeScale = 1f;

		public static float smoothDeltaTime { get { return 0.02f * timeScale; } }
	}

	public static class Random
	{
		private static System.Random random = new System.Random();

		// The int form excludes max, the float form includes it.
		public static int Range(int min, int max)
		{
			return random.Next(min, max);
		}

		public static float Range(float min, float max)
		{
			return min + (float)random.NextDouble() * (max - min);
		}
	}

	// The player's frame loop. Invokes, coroutines and delayed destroys are routines that wait on
	// scaled time.
	public static class Engine
	{
		public static Dictionary<string, Action> levels = new Dictionary<string, Action>();

		public static List<GameObject> objects = new List<GameObject>();

		public static string level;

		public static string next;

		public static bool quit;

		private static double now;

		private static double physics;

		private static List<Routine> routines = new List<Routine>();

		private static HashSet<(GameObject, GameObject)> touching = new HashSet<(GameObject, GameObject)>();

		private class Routine
		{
			public double at;

			public IEnumerator steps;
		}

		public static void Frame()
		{
			if (next != null)
			{
				level = next;
				next = null;
				objects.Clear();
				routines.Clear();
				touching.Clear();
				Console.WriteLine("level " + level);
				levels[level]();
			}
			now += 0.02 * Time.timeScale;
			physics += 0.02 * Time.timeScale;
			for (Routine due; (due = routines.Find(routine => routine.at <= now + 1e-6)) != null;)
			{
				Step(due);
			}
			for (; physics > 0.02 - 1e-6; physics -= 0.02)
			{
				SendAll("FixedUpdate");
				Collide();
			}
			SendAll("Update");
		}

		// Runs a routine up to its first wait, as a coroutine starts.
		public static void Start(IEnumerator steps)
		{
			Routine routine = new Routine { at = now, steps = steps };
			routines.Add(routine);
			Step(routine);
		}

		private static void Step(Routine routine)
		{
			if (routine.steps.MoveNext())
			{
				routine.at += ((WaitForSeconds)routine.steps.Current).seconds;
			}
			else
			{
				routines.Remove(routine);
			}
		}

		public static IEnumerator Removal(Object obj, float t)
		{
			if (t > 0f)
			{
				yield return new WaitForSeconds(t);
			}
			if (obj is Component component)
			{
				component.gameObject.components.Remove(component);
			}
			else
			{
				objects.Remove((GameObject)obj);
			}
		}

		// Calls a script's method by name; an IEnumerator it returns runs as a coroutine.
		public static void Send(MonoBehaviour script, string message, params object[] args)
		{
			MethodInfo method = script.GetType().GetMethod(message);
			if (method != null && method.Invoke(script, args) is IEnumerator steps)
			{
				Start(steps);
			}
		}

		private static void SendAll(string message)
		{
			foreach (GameObject thing in objects.ToArray())
			{
				foreach (MonoBehaviour script in thing.components.OfType<MonoBehaviour>().ToArray())
				{
					if (objects.Contains(thing) && !script.started)
					{
						script.started = true;
						Send(script, "Start");
					}
					if (objects.Contains(thing))
					{
						Send(script, message);
					}
				}
			}
		}

		// Boxes that overlap in x, y and z touch; a new touch calls OnCollisionEnter on both.
		private static void Collide()
		{
			GameObject[] boxes = objects.Where(thing => thing.GetComponent<BoxCollider>() != null).ToArray();
			HashSet<(GameObject, GameObject)> touches = new HashSet<(GameObject, GameObject)>();
			for (int i = 0; i < boxes.Length; i++)
			{
				for (int j = i + 1; j < boxes.Length; j++)
				{
					if (Overlap(boxes[i], boxes[j]) && touches.Add((boxes[i], boxes[j])) && !touching.Contains((boxes[i], boxes[j])))
					{
						foreach (MonoBehaviour script in boxes[i].components.Concat(boxes[j].components).OfType<MonoBehaviour>().ToArray())
						{
							Send(script, "OnCollisionEnter", new Collision());
						}
					}
				}
			}
			touching = touches;
		}

		private static bool Overlap(GameObject a, GameObject b)
		{
			Vector3 p = a.transform.position;
			Vector3 q = b.transform.position;
			Vector3 s = a.GetComponent<BoxCollider>().size + b.GetComponent<BoxCollider>().size;
			return Math.Abs(p.x - q.x) * 2 < s.x && Math.Abs(p.y - q.y) * 2 < s.y && Math.Abs(p.z - q.z) * 2 < s.z;
		}
	}
}
