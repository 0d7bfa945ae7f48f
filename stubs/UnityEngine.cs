// Stand-in for the Unity engine: only the members the scripts call. Messages (Awake, OnEnable, Start, OnDisable,
// SendMessage, Invoke) are sent by name, as the engine does. Time is not simulated: coroutines run to their end at
// once and Invoke's delay waits for nothing. What the engine would do on the device is written to standard output.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		public static Object Instantiate (Object original)
		{
			GameObject copy = new GameObject (original.name + "(Clone)");
			Console.WriteLine ("Instantiate: " + copy.name);
			return copy;
		}

		public static void DontDestroyOnLoad (Object target)
		{
		}
	}

	public class Component : Object
	{
		internal bool awoken, started;

		public GameObject gameObject { get; internal set; }

		internal virtual bool on { get { return true; } }

		public T GetComponent<T> ()
		{
			return gameObject.GetComponent<T> ();
		}

		internal object Send (string message, params object[] args)
		{
			MethodInfo method = GetType ().GetMethod (message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			return method == null ? null : method.Invoke (this, BindingFlags.DoNotWrapExceptions, null, args, null);
		}

		internal void Wake ()
		{
			Send ("Awake");
			awoken = true;
			if (on && gameObject.activeSelf) {
				Send ("OnEnable");
			}
		}

		internal void Begin ()
		{
			if (on && gameObject.activeSelf && !started) {
				started = true;
				Send ("Start");
			}
		}
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;

		internal override bool on { get { return isEnabled; } }

		public bool enabled {
			get { return isEnabled; }
			set {
				if (isEnabled == value) {
					return;
				}
				isEnabled = value;
				if (awoken && gameObject.activeSelf) {
					Send (value ? "OnEnable" : "OnDisable");
					Begin ();
				}
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		public void StartCoroutine (string methodName)
		{
			StartCoroutine ((IEnumerator)Send (methodName));
		}

		public void StartCoroutine (IEnumerator routine)
		{
			while (routine.MoveNext ()) {
			}
		}

		public void Invoke (string methodName, float time)
		{
			Send (methodName);
		}
	}

	/// <summary>
	/// Every GameObject made belongs to the one scene; Find and FindGameObjectWithTag see the active ones.
	/// </summary>
	public sealed class GameObject : Object
	{
		static readonly List<GameObject> scene = new List<GameObject> ();
		readonly List<Component> components = new List<Component> ();

		public string tag = "Untagged";

		public bool activeSelf { get; private set; }

		public GameObject (string name)
		{
			this.name = name;
			activeSelf = true;
			scene.Add (this);
		}

		public void SetActive (bool value)
		{
			if (activeSelf == value) {
				return;
			}
			activeSelf = value;
			Component[] present = components.ToArray ();
			foreach (Component component in present) {
				if (component.awoken && component.on) {
					component.Send (value ? "OnEnable" : "OnDisable");
				} else if (!component.awoken && value) {
					component.Wake ();
				}
			}
			foreach (Component component in present) {
				component.Begin ();
			}
		}

		public T AddComponent<T> () where T : Component
		{
			T component = (T)Activator.CreateInstance (typeof(T));
			component.gameObject = this;
			components.Add (component);
			if (activeSelf) {
				component.Wake ();
				component.Begin ();
			}
			return component;
		}

		public T GetComponent<T> ()
		{
			foreach (Component component in components) {
				if (component is T match) {
					return match;
				}
			}
			return default(T);
		}

		public void SendMessage (string methodName, object value)
		{
			foreach (Component component in components.ToArray ()) {
				component.Send (methodName, value);
			}
		}

		public static GameObject FindGameObjectWithTag (string tag)
		{
			return scene.Find (gameObject => gameObject.activeSelf && gameObject.tag == tag);
		}

		public static GameObject Find (string name)
		{
			return scene.Find (gameObject => gameObject.activeSelf && gameObject.name == name);
		}
	}

	/// <summary>
	/// Keeps its values in memory for the run.
	/// </summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> values = new Dictionary<string, int> ();

		public static int GetInt (string key, int defaultValue)
		{
			int value;
			return values.TryGetValue (key, out value) ? value : defaultValue;
		}

		public static void SetInt (string key, int value)
		{
			values[key] = value;
		}

		public static void Save ()
		{
		}

		public static void DeleteAll ()
		{
			values.Clear ();
		}
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			Console.WriteLine (message);
		}
	}

	public enum NetworkReachability
	{
		NotReachable,
		ReachableViaLocalAreaNetwork
	}

	public static class Application
	{
		/// <summary>
		/// The device reports this in the engine; here it is a setting that the example or a test may change.
		/// </summary>
		public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;

		public static void OpenURL (string url)
		{
			Console.WriteLine ("OpenURL: " + url);
		}
	}

	/// <summary>
	/// Sends no request: the error is set when the device is offline, so no run contacts the address.
	/// </summary>
	public class WWW : IDisposable
	{
		public string error;

		public WWW (string url)
		{
			if (Application.internetReachability == NetworkReachability.NotReachable) {
				error = "Cannot resolve destination host";
			}
		}

		public void Dispose ()
		{
		}
	}

	public class WaitForSeconds
	{
		public WaitForSeconds (float seconds)
		{
		}
	}

	public class TextAsset : Object
	{
		public string text;
	}

	/// <summary>
	/// Loads from the Resources folder beside the program: a .prefab file gives a blank placeholder
	/// GameObject, any other file a TextAsset.
	/// </summary>
	public static class Resources
	{
		public static Object Load (string path)
		{
			string folder = Path.Combine (AppContext.BaseDirectory, "Resources", Path.GetDirectoryName (path));
			string[] files = Directory.GetFiles (folder, Path.GetFileName (path) + ".*");
			if (files.Length == 0) {
				return null;
			}
			if (files[0].EndsWith (".prefab")) {
				return new GameObject (Path.GetFileName (path));
			}
			return new TextAsset { name = path, text = File.ReadAllText (files[0]) };
		}

		public static T Load<T> (string path) where T : Object
		{
			return (T)Load (path);
		}
	}

	public static class JsonUtility
	{
		public static T FromJson<T> (string json)
		{
			return JsonSerializer.Deserialize<T> (json, new JsonSerializerOptions { IncludeFields = true });
		}
	}

	public class AudioSource : Behaviour
	{
		public void Play ()
		{
			Console.WriteLine ("AudioSource.Play: " + gameObject.name);
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text;
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public int buildIndex;
	}

	public static class SceneManager
	{
		static Scene active;

		public static Scene GetActiveScene ()
		{
			return active;
		}

		public static void LoadScene (int sceneBuildIndex)
		{
			Console.WriteLine ("LoadScene: " + sceneBuildIndex);
			active.buildIndex = sceneBuildIndex;
		}
	}
}

namespace UnityEngine.Analytics
{
	public static class Analytics
	{
		public static void CustomEvent (string customEventName)
		{
			Console.WriteLine ("Analytics: " + customEventName);
		}
	}
}
