// Stand-in for the Unity engine, which can't run here: only the members that the game's scripts,
// iTween, Ads, GameManager and the example call, each doing its plain job. Positions are world
// positions (a child does not follow its parent); an orientation is its forward and up vectors.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		internal bool destroyed;

		public static implicit operator bool(Object obj) => (object)obj != null && !obj.destroyed;

		/// <summary>
		/// Copies only the object's own components, shallowly, and keeps the name as it is; Unity
		/// also copies the children and names the copy with a "(Clone)" suffix.
		/// </summary>
		public static GameObject Instantiate(GameObject original)
		{
			GameObject copy = new GameObject(original.name) { tag = original.tag };
			copy.components.Clear();
			foreach (Component component in original.components)
			{
				Component clone = (Component)component.MemberwiseClone();
				clone.gameObject = copy;
				clone.state = 0;
				copy.components.Add(clone);
			}
			copy.transform = copy.GetComponent<Transform>();
			return copy;
		}

		/// <summary>
		/// Removes the object and its children at once and casts the argument to GameObject, so
		/// destroying a lone component throws here; Unity defers destruction to the end of the
		/// frame and can remove a single component.
		/// </summary>
		public static void Destroy(Object obj)
		{
			foreach (GameObject o in Engine.objects.ToArray())
			{
				if (o.Under((GameObject)obj))
				{
					o.destroyed = true;
					o.components.ForEach(c => c.destroyed = true);
					Engine.objects.Remove(o);
				}
			}
		}

		public static void DontDestroyOnLoad(Object target) => ((target as Component)?.gameObject ?? (GameObject)target).kept = true;
	}

	public class Component : Object
	{
		public GameObject gameObject;

		internal int state; // 0 new, 1 enabled, 2 started

		public Transform transform => gameObject.transform;

		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
	}

	public class MonoBehaviour : Component
	{
		public void Invoke(string methodName, float time) => Engine.invokes.Add((Time.time + time, this, methodName));
	}

	public class GameObject : Object
	{
		public string tag;

		public Transform transform;

		public bool activeSelf { get; private set; } = true;

		internal bool kept;

		internal readonly List<Component> components = new List<Component>();

		public GameObject(string name = null)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		internal bool Under(GameObject root) => this == root || transform.parent != null && transform.parent.gameObject.Under(root);

		public T GetComponent<T>() where T : Component => (T)components.Find(c => c is T);

		public T[] GetComponents<T>() where T : Component => components.OfType<T>().ToArray();

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T { gameObject = this, name = name };
			components.Add(component);
			return component;
		}

		/// <summary>
		/// Deactivating calls no OnDisable here, unlike Unity.
		/// </summary>
		public void SetActive(bool value)
		{
			bool was = activeSelf;
			activeSelf = value;
			if (value && !was)
			{
				foreach (GameObject o in Engine.objects.ToArray())
				{
					if (o.Under(this) && o.activeInHierarchy)
					{
						Array.ForEach(o.GetComponents<MonoBehaviour>(), Engine.Enable);
					}
				}
			}
		}

		/// <summary>
		/// A tag that is not defined gives null in this stub, unlike Unity, which throws.
		/// </summary>
		public static GameObject FindWithTag(string tag) => Engine.objects.Find(o => o.tag == tag && o.activeInHierarchy);
	}

	public class Transform : Component
	{
		public Vector3 position;

		public Vector3 forward = Vector3.forward;

		public Vector3 up = Vector3.up;

		public Transform parent;

		public Vector3 right => Vector3.Cross(up, forward);

		public void RotateAround(Vector3 point, Vector3 axis, float angle)
		{
			float radians = angle * MathF.PI / 180f;
			position = point + Vector3.Rotate(position - point, axis, radians);
			forward = Vector3.Rotate(forward, axis, radians);
			up = Vector3.Rotate(up, axis, radians);
		}

		public void RotateAround(Vector3 axis, float angle) => RotateAround(position, axis, angle * 180f / MathF.PI);

		public void LookAt(Vector3 worldPosition)
		{
			forward = (worldPosition - position).normalized;
			up = Vector3.Cross(forward, Vector3.Cross(Vector3.up, forward)).normalized;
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

		public static Vector3 zero => default;

		public static Vector3 up => new Vector3(0f, 1f, 0f);

		public static Vector3 forward => new Vector3(0f, 0f, 1f);

		public float magnitude => MathF.Sqrt(Dot(this, this));

		public Vector3 normalized => magnitude > 0f ? this * (1f / magnitude) : zero;

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);

		public static Vector3 operator -(Vector3 a) => new Vector3(-a.x, -a.y, -a.z);

		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

		public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;

		public static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;

		public static Vector3 Cross(Vector3 a, Vector3 b) => new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);

		// Rodrigues' rotation of v about axis by radians.
		internal static Vector3 Rotate(Vector3 v, Vector3 axis, float radians)
		{
			Vector3 k = axis.normalized;
			return v * MathF.Cos(radians) + Cross(k, v) * MathF.Sin(radians) + k * (Dot(k, v) * (1f - MathF.Cos(radians)));
		}

		public override string ToString() => $"({x:0.##}, {y:0.##}, {z:0.##})";
	}

	public static class Time
	{
		public static float timeScale = 1f;

		public static float deltaTime;

		public static float time;
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Kept in memory for the run only; Unity saves PlayerPrefs to disk.
		/// </summary>
		static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();

		static T Get<T>(string key, T defaultValue) => prefs.TryGetValue(key, out object value) && value is T t ? t : defaultValue;

		public static int GetInt(string key, int defaultValue = 0) => Get(key, defaultValue);

		public static float GetFloat(string key, float defaultValue = 0f) => Get(key, defaultValue);

		public static string GetString(string key, string defaultValue = "") => Get(key, defaultValue);

		public static void SetInt(string key, int value) => prefs[key] = value;

		public static void SetFloat(string key, float value) => prefs[key] = value;

		public static void SetString(string key, string value) => prefs[key] = value;

		public static void DeleteAll() => prefs.Clear();
	}

	public static class QualitySettings
	{
		static int level;

		/// <summary>
		/// applyExpensiveChanges is ignored here.
		/// </summary>
		public static void SetQualityLevel(int index, bool applyExpensiveChanges) => level = index;

		public static int GetQualityLevel() => level;
	}

	public static class Application
	{
		public static event Action quitting;

		// There is no browser here: the address is printed.
		public static void OpenURL(string url) => Console.WriteLine("OpenURL " + url);

		/// <summary>
		/// Only raises quitting here and the process keeps running, unlike a built Unity player,
		/// which exits.
		/// </summary>
		public static void Quit() => quitting?.Invoke();
	}

	public enum KeyCode { Escape }

	public static class Input
	{
		public static bool GetKeyUp(KeyCode key) => Engine.keysUp.Contains(key);
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();

		public static int Range(int min, int max) => random.Next(min, max);
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}

	public class HeaderAttribute : Attribute
	{
		public HeaderAttribute(string header) { }
	}

	public class SpaceAttribute : Attribute
	{
		public SpaceAttribute(float height) { }
	}

	// Placeholder art and sound: a name and nothing else.
	public class Sprite : Object { }

	public class AudioClip : Object { }

	// No speakers here: what plays is logged.
	public class AudioSource : Component
	{
		public float pitch = 1f;

		public void Play() => Debug.Log(name + " plays its sound");

		public void PlayOneShot(AudioClip clip) => Debug.Log(name + " plays " + clip.name);
	}

	// The engine's loop, for the example and the tests: scenes by build index, one frame at a time.
	public static class Engine
	{
		public static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();

		public static readonly List<GameObject> objects = new List<GameObject>();

		internal static readonly List<(float at, MonoBehaviour target, string method)> invokes = new List<(float, MonoBehaviour, string)>();

		internal static int pendingScene = -1;

		internal static HashSet<KeyCode> keysUp = new HashSet<KeyCode>();

		static HashSet<KeyCode> released = new HashSet<KeyCode>();

		public static void Reset()
		{
			objects.Clear();
			invokes.Clear();
			released.Clear();
			pendingScene = -1;
			Time.time = 0f;
			Time.timeScale = 1f;
		}

		// Releases the key during the next frame.
		public static void Release(KeyCode key) => released.Add(key);

		public static void Frame(float seconds)
		{
			(keysUp, released) = (released, keysUp);
			released.Clear();
			if (pendingScene >= 0)
			{
				int scene = pendingScene;
				pendingScene = -1;
				objects.FindAll(o => !o.kept).ForEach(Object.Destroy);
				scenes[scene]();
			}
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			foreach (var due in invokes.FindAll(i => i.at <= Time.time))
			{
				invokes.Remove(due);
				if (due.target)
				{
					Call(due.target, due.method);
				}
			}
			Array.ForEach(Live(0), Enable);
			foreach (MonoBehaviour behaviour in Live(1))
			{
				behaviour.state = 2;
				Call(behaviour, "Start");
			}
			Array.ForEach(Live(2), b => Call(b, "Update"));
			Array.ForEach(Live(2), b => Call(b, "LateUpdate"));
		}

		static MonoBehaviour[] Live(int state) => objects.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<MonoBehaviour>()).Where(b => b.state == state).ToArray();

		internal static void Enable(MonoBehaviour behaviour)
		{
			behaviour.state = Math.Max(behaviour.state, 1);
			Call(behaviour, "OnEnable");
		}

		static void Call(MonoBehaviour behaviour, string method) => behaviour.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(behaviour, null);
	}
}

namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text;
	}

	public class Image : Component
	{
		public Sprite sprite;
	}

	public class Button : Component
	{
		public bool interactable = true;
	}

	/// <summary>
	/// value is never clamped here; Unity keeps it between minValue and maxValue, 0 to 1 by
	/// default.
	/// </summary>
	public class Slider : Component
	{
		public float value;
	}
}

namespace UnityEngine.SceneManagement
{
	public enum LoadSceneMode { Single }

	// A load happens at the start of the next frame.
	public static class SceneManager
	{
		public static void LoadScene(int sceneBuildIndex) => Engine.pendingScene = sceneBuildIndex;

		/// <summary>
		/// Returns nothing and ignores the mode here, unlike Unity, which returns an
		/// AsyncOperation.
		/// </summary>
		public static void LoadSceneAsync(int sceneBuildIndex, LoadSceneMode mode) => LoadScene(sceneBuildIndex);
	}
}

namespace UnityEngine.AI
{
	// Drives its object straight toward destination, speeding up by acceleration up to speed, and stops there.
	public class NavMeshAgent : MonoBehaviour
	{
		public float speed;

		public float acceleration;

		public Vector3 velocity;

		bool moving;

		Vector3 target;

		public Vector3 destination
		{
			get => target;
			set
			{
				target = value;
				moving = true;
			}
		}

		void Update()
		{
			if (!moving)
			{
				return;
			}
			Vector3 way = target - transform.position;
			float now = MathF.Min(speed, velocity.magnitude + acceleration * Time.deltaTime);
			if (way.magnitude <= now * Time.deltaTime)
			{
				transform.position = target;
				velocity = Vector3.zero;
				moving = false;
			}
			else
			{
				velocity = way.normalized * now;
				transform.position += velocity * Time.deltaTime;
			}
		}
	}
}
