// Stand-in for the Unity engine, which can't run here: objects, components, scenes and the player loop
// (frames, messages, coroutines, level loads), with only what the game's scripts call.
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
		public string name;

		public static void Destroy(Object obj)
		{
			// Takes a GameObject out of the scene at once and ignores a Component, whereas Unity
			// removes either one after the current frame's updates.
			if (obj is GameObject g) Player.scene.Remove(g);
		}

		public static void DontDestroyOnLoad(Object obj)
		{
			Player.kept.Add(obj as GameObject ?? ((Component)obj).gameObject);
		}
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;
		public Transform transform { get; }

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Player.scene.Add(this);
		}

		/// <summary>
		/// Only the flag changes: no OnEnable or OnDisable message is sent here, unlike Unity.
		/// </summary>
		public void SetActive(bool value) { activeSelf = value; }

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T { gameObject = this };
			components.Add(component);
			if (component is MonoBehaviour behaviour) Player.Message(behaviour, "Awake");
			return component;
		}

		public T GetComponent<T>() where T : class { return components.OfType<T>().FirstOrDefault(); }

		public static GameObject Find(string name) { return Player.scene.Find(g => g.name == name && g.activeSelf); }

		public Renderer renderer => GetComponent<Renderer>();
		public Rigidbody rigidbody => GetComponent<Rigidbody>();
		public Animation animation => GetComponent<Animation>();

		/// <summary>
		/// A name that no script answers to passes silently here; Unity's default SendMessage logs
		/// an error when no receiver is found.
		/// </summary>
		public void SendMessage(string methodName, object value = null)
		{
			foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToList())
				Player.Message(behaviour, methodName, value);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag { get => gameObject.tag; set => gameObject.tag = value; }
		public T GetComponent<T>() where T : class { return gameObject.GetComponent<T>(); }
		public Renderer renderer => gameObject.renderer;
		public Rigidbody rigidbody => gameObject.rigidbody;
		public Animation animation => gameObject.animation;
		public AudioSource audio => GetComponent<AudioSource>();
	}

	public class MonoBehaviour : Component
	{
		public void StartCoroutine(IEnumerator routine) { Player.Step(this, routine); }
	}

	public class WaitForEndOfFrame { }

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	/// <summary>The player loop, the stand-in's own: the host calls Frame once per frame.</summary>
	public static class Player
	{
		internal static List<GameObject> scene = new List<GameObject>(), kept = new List<GameObject>();
		static HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
		static List<(MonoBehaviour owner, IEnumerator body, int frame, float until)> routines = new List<(MonoBehaviour, IEnumerator, int, float)>();
		static int frameCount;
		static float clock;

		public static void Frame(float seconds)
		{
			frameCount++;
			Time.deltaTime = seconds * Time.timeScale;
			Time.timeSinceLevelLoad += Time.deltaTime;
			clock += Time.deltaTime;
			foreach (GameObject g in scene.ToList())
				foreach (MonoBehaviour behaviour in g.components.OfType<MonoBehaviour>().ToList())
				{
					if (!g.activeSelf || !scene.Contains(g)) continue;
					if (started.Add(behaviour)) Message(behaviour, "Start");
					if (scene.Contains(g)) Message(behaviour, "Update");
				}
			Resume(r => !(r.body.Current is WaitForEndOfFrame) && r.frame < frameCount && clock >= r.until);
			Resume(r => r.body.Current is WaitForEndOfFrame);
		}

		static void Resume(Func<(MonoBehaviour owner, IEnumerator body, int frame, float until), bool> due)
		{
			foreach (var r in routines.Where(due).ToList())
			{
				routines.Remove(r);
				if (scene.Contains(r.owner.gameObject)) Step(r.owner, r.body);
			}
		}

		internal static void Step(MonoBehaviour owner, IEnumerator body)
		{
			if (body.MoveNext())
				routines.Add((owner, body, frameCount, clock + ((body.Current as WaitForSeconds)?.seconds ?? 0)));
		}

		internal static void Message(MonoBehaviour behaviour, string method, object value = null)
		{
			MethodInfo m = behaviour.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			m?.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : new[] { value }, null);
		}
	}

	public static class Application
	{
		public static string loadedLevelName = "";
		public static string persistentDataPath = Path.GetTempPath();
		public static event Action quitting;

		public static void LoadLevel(string name)
		{
			Player.scene.RemoveAll(g => !Player.kept.Contains(g));
			loadedLevelName = name;
			Time.timeSinceLevelLoad = 0;
		}

		public static void Quit() { quitting?.Invoke(); }
	}

	public static class Time
	{
		public static float deltaTime, timeSinceLevelLoad, timeScale = 1;
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Held in memory only, so values last as long as the process; Unity's PlayerPrefs are
		/// written to disk.
		/// </summary>
		static Dictionary<string, int> ints = new Dictionary<string, int>();
		public static int GetInt(string key) { return ints.GetValueOrDefault(key); }
		public static void SetInt(string key, int value) { ints[key] = value; }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}
}
