// Stand-in for the Unity engine (UnityEngine, UnityEngine.UI, UnityEngine.SceneManagement): objects, components,
// the MonoBehaviour life cycle, Invoke and a frame loop (Time.Run); no renderer, physics or sound.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// There is no overloaded == here, so a destroyed object stays non-null; in Unity it compares
	/// equal to null.
	/// </summary>
	public class Object
	{
		public string name;
		internal bool destroyed;

		/// <summary>
		/// Destruction happens at once here, children and OnDestroy included; Unity delays Destroy
		/// until the end of the frame.
		/// </summary>
		public static void Destroy (Object obj)
		{
			obj.destroyed = true;
			if (obj is Component component) {
				component.gameObject.components.Remove (component);
				return;
			}
			var gameObject = (GameObject) obj;
			GameObject.all.Remove (gameObject);
			foreach (var child in GameObject.all.Where (o => o.transform.parent == gameObject.transform).ToList ())
				Destroy (child);
			foreach (var behaviour in gameObject.components.OfType<MonoBehaviour> ()) {
				behaviour.destroyed = true;
				behaviour.call ("OnDestroy");
			}
		}

		/// <summary>
		/// A component argument throws InvalidCastException here; Unity keeps that component's
		/// GameObject instead.
		/// </summary>
		public static void DontDestroyOnLoad (Object target)
		{
			((GameObject) target).kept = true;
		}

		public static Object[] FindObjectsOfType (Type type)
		{
			return GameObject.all.Where (o => o.activeInHierarchy).SelectMany (o => o.components.Prepend<Object> (o)).Where (type.IsInstanceOfType).ToArray ();
		}

		public static Object FindObjectOfType (Type type)
		{
			return FindObjectsOfType (type).FirstOrDefault ();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Transform parent;
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}
	}

	public static class Mathf
	{
		public static int Clamp (int value, int min, int max)
		{
			return value < min ? min : value > max ? max : value;
		}
	}

	public class GameObject : Object
	{
		internal static List<GameObject> all = new List<GameObject> ();
		internal List<Component> components = new List<Component> ();
		internal bool kept;
		bool active = true;
		public string tag = "Untagged";
		public Transform transform;

		public GameObject (string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			all.Add (this);
		}

		public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		/// <summary>
		/// No OnEnable or OnDisable is sent here, unlike Unity.
		/// </summary>
		public void SetActive (bool value)
		{
			active = value;
		}

		/// <summary>
		/// Awake runs here even on an inactive object; Unity runs it only once the object is
		/// active.
		/// </summary>
		public T AddComponent<T> () where T : Component, new ()
		{
			var component = new T { gameObject = this, name = name };
			components.Add (component);
			(component as MonoBehaviour)?.call ("Awake");
			return component;
		}

		public T GetComponent<T> () where T : Component
		{
			return components.OfType<T> ().FirstOrDefault ();
		}

		public T GetComponentInParent<T> () where T : Component
		{
			return GetComponent<T> () ?? transform.parent?.gameObject.GetComponentInParent<T> ();
		}

		public void SendMessage (string methodName, object value = null)
		{
			if (components.OfType<MonoBehaviour> ().ToList ().Count (b => b.call (methodName, value)) == 0)
				Debug.LogError ("SendMessage " + methodName + " has no receiver!");
		}

		public static GameObject Find (string name)
		{
			return all.FirstOrDefault (o => o.name == name && o.activeInHierarchy);
		}
	}

	public class MonoBehaviour : Component
	{
		internal static List<(MonoBehaviour behaviour, string method, float time)> invokes = new List<(MonoBehaviour, string, float)> ();
		internal bool started;

		public void Invoke (string methodName, float time)
		{
			if (method (methodName) == null)
				Debug.LogError ("Trying to Invoke method: " + GetType ().Name + "." + methodName + " couldn't be called.");
			else
				invokes.Add ((this, methodName, Time.time + time));
		}

		public static void print (object message)
		{
			Debug.Log (message);
		}

		MethodInfo method (string name)
		{
			return GetType ().GetMethod (name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		}

		internal bool call (string name, object value = null)
		{
			var found = method (name);
			if (found == null)
				return false;
			try {
				found.Invoke (this, found.GetParameters ().Length == 0 ? null : new [] { value });
			} catch (Exception e) {
				Debug.LogError (e.GetBaseException ().Message);
			}
			return true;
		}
	}

	public static class Time
	{
		public static float time;
		public static float timeScale = 1;

		// Runs frames of a tenth of a second for that long, at least one.
		public static void Run (float seconds)
		{
			for (int frame = 0; frame == 0 || frame < seconds * 10; frame++) {
				time += timeScale / 10;
				foreach (MonoBehaviour behaviour in Object.FindObjectsOfType (typeof (MonoBehaviour))) {
					if (behaviour.destroyed)
						continue;
					if (!behaviour.started) {
						behaviour.started = true;
						behaviour.call ("Start");
					}
					behaviour.call ("Update");
				}
				foreach (var invoke in MonoBehaviour.invokes.Where (i => i.time <= time).ToList ()) {
					MonoBehaviour.invokes.Remove (invoke);
					if (!invoke.behaviour.destroyed)
						invoke.behaviour.call (invoke.method);
				}
			}
		}
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			Console.WriteLine (message);
		}

		public static void LogError (object message)
		{
			Console.WriteLine ("Error: " + message);
		}
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, int> ints = new Dictionary<string, int> ();

		public static int GetInt (string key, int defaultValue = 0)
		{
			return ints.GetValueOrDefault (key, defaultValue);
		}

		public static void SetInt (string key, int value)
		{
			ints [key] = value;
		}

		/// <summary>
		/// Prefs live only in memory and are lost at exit; Unity writes them to disk.
		/// </summary>
		public static void Save ()
		{
		}

		public static void DeleteAll ()
		{
			ints.Clear ();
		}
	}

	public static class Application
	{
		public static void OpenURL (string url)
		{
			Debug.Log ("OpenURL: " + url);
		}

		/// <summary>
		/// This only sends OnApplicationQuit to active behaviours and the program goes on, unlike a
		/// Unity player, which ends.
		/// </summary>
		public static void Quit ()
		{
			foreach (MonoBehaviour behaviour in Object.FindObjectsOfType (typeof (MonoBehaviour)))
				behaviour.call ("OnApplicationQuit");
		}
	}

	public class Rigidbody : Component
	{
		public bool isKinematic;
	}

	public class Collider : Component
	{
	}

	public class Collision
	{
		public GameObject gameObject;
	}

	public class Sprite : Object
	{
	}

	public class AudioSource : Component
	{
		public void Play ()
		{
			Debug.Log ("AudioSource " + name + ": Play");
		}
	}

	public class Terrain : Component
	{
		public static Terrain activeTerrain;
		public TerrainData terrainData;
	}

	public class TerrainData : Object
	{
		public Vector3 size;
		// [y, x, texture], as Unity's alphamaps
		public float[,,] alphamaps;
		public int alphamapWidth => alphamaps.GetLength (1);
		public int alphamapHeight => alphamaps.GetLength (0);

		public float[,,] GetAlphamaps (int x, int y, int width, int height)
		{
			var map = new float [height, width, alphamaps.GetLength (2)];
			for (int j = 0; j < height; j++)
				for (int i = 0; i < width; i++)
					for (int n = 0; n < map.GetLength (2); n++)
						map [j, i, n] = alphamaps [y + j, x + i, n];
			return map;
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text = "";
	}

	public class Image : Component
	{
		public Sprite sprite;
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		// The player's builder of each scene, by name.
		public static Dictionary<string, Action> builders = new Dictionary<string, Action> ();

		/// <summary>
		/// The scene changes at once here; Unity's LoadScene completes in the next frame.
		/// </summary>
		public static void LoadScene (string sceneName)
		{
			if (!builders.TryGetValue (sceneName, out var build)) {
				Debug.LogError ("Scene '" + sceneName + "' couldn't be loaded because it has not been added to the build settings");
				return;
			}
			foreach (var root in GameObject.all.Where (o => o.transform.parent == null && !o.kept).ToList ())
				Object.Destroy (root);
			build ();
		}
	}
}
