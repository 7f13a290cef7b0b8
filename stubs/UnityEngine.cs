// A plain stand-in for the Unity engine, which can't run here: only the members that src/, the
// example and the tests call. It finds objects, sends messages, runs Invokes in scaled time, plays
// clips that end, and runs the engine's loop a frame at a time. No rendering, physics or path finding.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public float sqrMagnitude { get { return x * x + y * y + z * z; } }
		public static float Distance(Vector3 a, Vector3 b) {
			return (float)Math.Sqrt(new Vector3(a.x - b.x, a.y - b.y, a.z - b.z).sqrMagnitude);
		}
	}

	public static class Time {
		public static float timeScale = 1, time;
	}

	public class Object {
		public string name;
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public T[] GetComponents<T>() { return gameObject.components.OfType<T>().ToArray(); }
		public void SendMessage(string methodName) { gameObject.SendMessage(methodName); }

		// Calls the method by name, public or not, if this component has it.
		internal void Call(string methodName, object value) {
			MethodInfo m = GetType().GetMethod(methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
			if (m != null)
				m.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { value });
		}
	}

	public class MonoBehaviour : Component {
		public void Invoke(string methodName, float time) {
			Engine.invokes.Add(Tuple.Create(this, methodName, Time.time + time));
		}
	}

	public class Transform : Component {
		public Vector3 position;
	}

	public class Collider : Component {
	}

	public class Camera : Component {
		public bool enabled = true;
	}

	public class AudioClip : Object {
		public float length;
	}

	public class AudioSource : Component {
		public AudioClip clip;
		public bool loop, playOnAwake;
		public float volume = 1, time;
		public bool isPlaying { get; private set; }
		public void Play() { time = 0; isPlaying = true; }
		public void Stop() { isPlaying = false; }

		internal void Advance(float seconds) {
			time += seconds;
			if (time < clip.length)
				return;
			if (loop)
				time %= clip.length;
			else
				isPlaying = false;
		}
	}

	public class AnimationClip : Object {
		public float length;
	}

	public class AnimationState {
		public float length;
	}

	public class Animation : Component {
		private readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		private string playing;
		public AnimationState this[string name] { get { return states[name]; } }
		public void AddClip(AnimationClip clip, string newName) { states[newName] = new AnimationState { length = clip.length }; }
		public void Play(string animation) { playing = animation; }
		public bool IsPlaying(string name) { return playing == name; }
	}

	/// <summary>
	/// Has a path once a destination is set; remainingDistance runs straight from the agent to it.
	/// </summary>
	public class NavMeshAgent : Component {
		public float stoppingDistance;
		public Vector3 velocity;
		private Vector3 target;
		public bool pathPending { get { return false; } }
		public bool hasPath { get; private set; }
		public Vector3 destination { get { return target; } set { target = value; hasPath = true; } }
		public float remainingDistance { get { return hasPath ? Vector3.Distance(transform.position, target) : 0; } }
	}

	public class GameObject : Object {
		internal readonly List<Component> components = new List<Component>();
		public string tag = "Untagged";
		public bool activeSelf { get; private set; }
		public Transform transform { get; private set; }
		public Animation animation { get { return GetComponent<Animation>(); } }

		public GameObject(string name) {
			this.name = name;
			activeSelf = true;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public static GameObject Find(string name) {
			return Engine.objects.FirstOrDefault(o => o.activeSelf && o.name == name);
		}

		public void SetActive(bool value) { activeSelf = value; }
		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(string className) {
			return AddComponent(AppDomain.CurrentDomain.GetAssemblies()
				.Select(a => a.GetType(className) ?? a.GetType("UnityEngine." + className)).First(t => t != null));
		}

		private Component AddComponent(Type type) {
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public void SendMessage(string methodName, object value = null) {
			foreach (Component c in components.ToArray())
				c.Call(methodName, value);
		}
	}

	/// <summary>
	/// The engine's part: the loaded scene, the Invokes waiting, and the loop.
	/// </summary>
	public static class Engine {
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Tuple<MonoBehaviour, string, float>> invokes = new List<Tuple<MonoBehaviour, string, float>>();

		/// <summary>Empties the scene and the clock before a scene is built.</summary>
		public static void Load() {
			objects.Clear();
			invokes.Clear();
			Time.timeScale = 1;
			Time.time = 0;
		}

		/// <summary>Sends Awake, then Start, to the active objects, as a scene's load does.</summary>
		public static void Start() {
			Send("Awake");
			Send("Start");
		}

		/// <summary>One frame of seconds of real time.</summary>
		public static void Frame(float seconds) {
			Time.time += seconds * Time.timeScale;
			foreach (var due in invokes.Where(i => i.Item3 <= Time.time).ToList()) {
				invokes.Remove(due);
				due.Item1.Call(due.Item2, null);
			}
			foreach (AudioSource source in objects.SelectMany(o => o.components).OfType<AudioSource>().Where(s => s.isPlaying))
				source.Advance(seconds);
			Send("Update");
		}

		private static void Send(string methodName) {
			foreach (GameObject o in objects.Where(o => o.activeSelf).ToList())
				o.SendMessage(methodName);
		}
	}
}
