// Stand-in for the Unity engine: the frame loop the host drives, coroutines, scene loading and
// the static services the game's scripts call (PlayerPrefs, Application, Debug, Input, GUI).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Engine
	{
		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public float wakeAt;
		}

		public static List<GameObject> objects = new List<GameObject>();
		static List<Routine> routines = new List<Routine>();
		static float time;
		internal static string pendingLevel;

		/// <summary>
		/// The host builds the level of this name; Application.LoadLevel hands it on at the end of
		/// the frame.
		/// </summary>
		public static Action<string> loadLevel;

		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
		{
			Resume(new Routine { owner = owner, body = body });
		}

		static void Resume(Routine routine)
		{
			routines.Remove(routine);
			if (routine.owner == null || !routine.body.MoveNext())
				return;
			WaitForSeconds wait = routine.body.Current as WaitForSeconds;
			routine.wakeAt = time + (wait != null ? wait.seconds : 0);
			routines.Add(routine);
		}

		/// <summary>
		/// One frame: Start once, rigidbodies moved by their velocity, Update, coroutines, LateUpdate,
		/// OnGUI, then a level load that was asked for.
		/// </summary>
		public static void Frame(float deltaTime)
		{
			Time.deltaTime = deltaTime;
			time += deltaTime;
			Routine[] waiting = routines.ToArray();
			List<MonoBehaviour> live = new List<MonoBehaviour>();
			foreach (GameObject go in objects)
				if (go.activeInHierarchy)
					foreach (Component component in go.components)
						if (component is MonoBehaviour && ((MonoBehaviour)component).enabled)
							live.Add((MonoBehaviour)component);
			foreach (MonoBehaviour behaviour in live)
				if (!behaviour.started)
				{
					behaviour.started = true;
					behaviour.Call("Start");
				}
			foreach (GameObject go in objects)
			{
				Rigidbody body = go.GetComponent<Rigidbody>();
				if (body != null && go.activeInHierarchy)
					go.transform.position += body.velocity * deltaTime;
			}
			Send(live, "Update");
			foreach (Routine routine in waiting)
				if (time >= routine.wakeAt)
					Resume(routine);
			Send(live, "LateUpdate");
			GUI.labels.Clear();
			Send(live, "OnGUI");
			if (pendingLevel != null)
			{
				string level = pendingLevel;
				Clear();
				loadLevel(level);
			}
		}

		static void Send(List<MonoBehaviour> live, string message)
		{
			foreach (MonoBehaviour behaviour in live)
				if (behaviour != null && behaviour.enabled && behaviour.gameObject.activeInHierarchy)
					behaviour.Call(message);
		}

		/// <summary>
		/// Destroys every object of the scene and stops its coroutines.
		/// </summary>
		public static void Clear()
		{
			foreach (GameObject go in objects.ToArray())
				if (!go.destroyed)
					go.Remove();
			routines.Clear();
			pendingLevel = null;
			Input.touches = new Touch[0];
		}
	}

	public static class Time
	{
		public static float deltaTime;
	}

	public enum LogType { Error, Log }

	public delegate void LogCallback(string condition, string stackTrace, LogType type);

	public static class Application
	{
		public static bool isEditor;
		public static event LogCallback logMessageReceived;

		public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }

		public static void LoadLevel(string name) { Engine.pendingLevel = name; }

		internal static void Log(string message, LogType type)
		{
			Console.WriteLine(message);
			if (logMessageReceived != null)
				logMessageReceived(message, string.Empty, type);
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Application.Log(message.ToString(), LogType.Log); }
		public static void LogError(object message) { Application.Log("Error: " + message, LogType.Error); }
	}

	/// <summary>
	/// Kept in memory for the life of the process.
	/// </summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, object> values = new Dictionary<string, object>();

		public static int GetInt(string key, int defaultValue = 0) { object value; return values.TryGetValue(key, out value) && value is int ? (int)value : defaultValue; }
		public static string GetString(string key) { object value; return values.TryGetValue(key, out value) && value is string ? (string)value : string.Empty; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static void SetString(string key, string value) { values[key] = value; }
		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static void DeleteAll() { values.Clear(); }
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	/// <summary>
	/// The host sets the touches of each frame.
	/// </summary>
	public static class Input
	{
		public static Touch[] touches = new Touch[0];
	}

	public class TouchScreenKeyboard
	{
		/// <summary>
		/// The keyboard opened last; the host types into its text.
		/// </summary>
		public static TouchScreenKeyboard opened;
		public string text;
		public bool active = true;

		public static TouchScreenKeyboard Open(string text)
		{
			opened = new TouchScreenKeyboard { text = text };
			return opened;
		}
	}

	public static class SystemInfo
	{
		/// <summary>
		/// This machine's memory in MB; the host may set it.
		/// </summary>
		public static int systemMemorySize = (int)(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes >> 20);
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	public static class GUI
	{
		/// <summary>
		/// The labels drawn in the last OnGUI pass.
		/// </summary>
		public static List<string> labels = new List<string>();

		public static void Label(Rect position, string text) { labels.Add(text); }
	}

	public static class LayerMask
	{
		static readonly string[] names = { "Default", "TransparentFX", "Ignore Raycast", string.Empty, "Water", "UI" };

		public static int NameToLayer(string layerName) { return Array.IndexOf(names, layerName); }
	}

	public static class Random
	{
		static System.Random random = new System.Random();

		public static int Range(int min, int max) { return random.Next(min, max); }
	}
}
