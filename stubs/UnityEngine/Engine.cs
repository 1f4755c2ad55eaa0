// Stand-in for the Unity engine's player loop, clock, log and small components: the host runs the frames; nothing is drawn and
// no physics is simulated (a Rigidbody keeps its velocity and rotation as values).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public static class Engine
	{
		class Job { public Object owner; public float at; public int frame; public Action call; public IEnumerator steps; }
		static List<Job> jobs = new List<Job>();
		static int frame;
		internal const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

		// Messages are found by name, private ones too, as the engine does.
		public static bool Call(object target, string name, object arg = null)
		{
			MethodInfo m = target.GetType().GetMethod(name, Any);
			m?.Invoke(target, m.GetParameters().Length == 0 ? null : new[] { arg });
			return m != null;
		}

		internal static void Later(Object owner, float seconds, Action call) =>
			jobs.Add(new Job { owner = owner, at = Time.time + seconds, frame = frame, call = call });

		internal static void Run(MonoBehaviour owner, IEnumerator steps)
		{
			if (steps.MoveNext())
				jobs.Add(new Job { owner = owner, at = Time.time + (steps.Current is WaitForSeconds w ? w.seconds : 0), frame = frame, steps = steps });
		}

		// One frame: the scene asked for, Start once and then FixedUpdate and Update of each component on an active
		// object, then the Invoke calls and coroutine steps that are due.
		public static void Frame()
		{
			SceneManager.LoadPending();
			frame++;
			// Every frame lasts a fixed 0.02 s before scaling, unlike Unity, where frame length
			// varies.
			Time.deltaTime = 0.02f * Time.timeScale;
			Time.time += Time.deltaTime;
			foreach (GameObject g in GameObject.all.ToArray())
				foreach (Component c in g.components.ToArray())
					if (c && g.activeInHierarchy)
					{
						if (!c.started)
						{
							c.started = true;
							Call(c, "Start");
						}
						// FixedUpdate runs once per frame just before Update, unlike Unity, which
						// runs it on its own fixed timestep, zero or more times a frame.
						Call(c, "FixedUpdate");
						Call(c, "Update");
					}
			foreach (Job j in jobs.ToArray())
				if (j.owner is Object o && (!o || j.steps != null && !((Component)o).gameObject.activeInHierarchy))
					jobs.Remove(j);
				else if (frame > j.frame && Time.time >= j.at)
				{
					jobs.Remove(j);
					if (j.steps != null)
						Run((MonoBehaviour)j.owner, j.steps);
					else
						j.call();
				}
		}
	}

	public static class Time
	{
		public static float time, deltaTime, timeScale = 1;
	}

	public class WaitForSeconds
	{
		public float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public static class Debug
	{
		public static List<string> lines = new List<string>();
		public static void Log(object message)
		{
			lines.Add($"{Time.time:0.00} {message}");
			Console.WriteLine(lines[^1]);
		}
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, int> ints = new Dictionary<string, int>();
		public static int GetInt(string key, int defaultValue = 0) => ints.GetValueOrDefault(key, defaultValue);
		/// <summary>
		/// Values live only in memory for the process, unlike Unity, which saves them to disk.
		/// </summary>
		public static void SetInt(string key, int value) => ints[key] = value;
		public static void DeleteAll() => ints.Clear();
	}

	public static class Application
	{
		public static string identifier = "com.example.game";
		/// <summary>
		/// Only logs the URL, unlike Unity, which opens it.
		/// </summary>
		public static void OpenURL(string url) => Debug.Log("open " + url);
	}

	public class Animator : Component
	{
		public Dictionary<string, float> floats = new Dictionary<string, float>();
		public void SetTrigger(string name) => Debug.Log(gameObject.name + " plays " + name);
		public void SetFloat(string name, float value) => floats[name] = value;
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public Quaternion rotation = Quaternion.identity;
	}

	public class Collider : Component
	{
		public bool isTrigger;
	}

	public struct ContactPoint
	{
		public Vector3 point;
	}

	public class Collision
	{
		public GameObject gameObject;
		public ContactPoint[] contacts;
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static string pending;

		public static void LoadScene(string name)
		{
			pending = null;
			foreach (GameObject g in GameObject.all.ToArray())
				g.Kill();
			// Loads at once, within the call, unlike Unity, where LoadScene takes effect on the
			// next frame.
			scenes[name]();
			Debug.Log("scene " + name + " loaded");
		}

		public static void LoadSceneAsync(string name) => pending = name;

		internal static void LoadPending()
		{
			if (pending != null)
				LoadScene(pending);
		}
	}
}

namespace UnityEngine.UI
{
	public class Image : Component
	{
		public Color color = Color.white;
		public float fillAmount = 1;
	}

	public class Button : Component
	{
		public bool interactable = true;
	}

	public class Text : Component
	{
		public string text;
	}

	public class Slider : Component
	{
		public float value;
	}
}

namespace UnityEngine.AI
{
	public class NavMeshAgent : Component
	{
		public Vector3 destination;
		public float speed = 3.5f, stoppingDistance;
		public bool pathPending => false;
		public float remainingDistance => Vector3.Distance(transform.position, destination);

		void Start() => destination = transform.position;

		// Straight toward the destination: there is no mesh to walk around.
		void Update() => transform.position = Vector3.MoveTowards(transform.position, destination, speed * Time.deltaTime);
	}
}
