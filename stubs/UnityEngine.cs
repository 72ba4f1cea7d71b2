// A stand-in for the Unity engine (4.x API), not Unity itself: only what the scripts in src/, the
// start in example/ and the tests call, and the engine's part of running a level. Engine is the
// host's side of it: the start registers its levels there and runs the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public enum KeyCode { E }

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static float Distance(Vector3 a, Vector3 b)
		{
			return (float)Math.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y) + (a.z - b.z) * (a.z - b.z));
		}
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	public class Object
	{
		string assetName;
		public virtual string name { get { return assetName; } set { assetName = value; } }

		// A component leaves its object, and is missing to whoever still holds it; a game object
		// leaves the scene.
		public static void Destroy(Object obj)
		{
			Component component = obj as Component;
			if (component != null)
			{
				component.gameObject.components.Remove(component);
				component.gameObject = null;
			}
			else
				Engine.objects.Remove((GameObject)obj);
		}

		public static T[] FindObjectsOfType<T>() where T : Component
		{
			return Engine.Live().SelectMany(o => o.components.OfType<T>()).ToArray();
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		public string tag = "Untagged";
		public bool activeSelf { get; private set; }
		public Transform transform { get; private set; }
		public Animation animation { get { return GetComponent<Animation>(); } }

		public GameObject(string name)
		{
			this.name = name;
			activeSelf = true;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		internal bool activeInHierarchy
		{
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value) { activeSelf = value; }

		public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public static GameObject Find(string name) { return Engine.Live().FirstOrDefault(o => o.name == name); }

		public static GameObject FindWithTag(string tag) { return Engine.Live().FirstOrDefault(o => o.tag == tag); }
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
	}

	public class Transform : Component
	{
		readonly List<Transform> children = new List<Transform>();
		Transform parentTransform;
		public Vector3 position;

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				if (parentTransform != null)
					parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null)
					value.children.Add(this);
			}
		}

		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public void Invoke(string methodName, float time)
		{
			Engine.invokes.Add(new Engine.Pending { owner = this, method = methodName, due = Engine.time + time });
		}

		// Runs the routine at once up to its first yield, as Unity does.
		public void StartCoroutine(IEnumerator routine)
		{
			Engine.Step(new Engine.Pending { owner = this, routine = routine });
		}
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	// Each collider is a unit box at its object's position.
	public class Collider : Component
	{
		public bool isTrigger;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
	}

	public class Rigidbody : Component
	{
		public bool isKinematic;
	}

	public class Animation : Behaviour
	{
		string last;

		public void Play(string animation)
		{
			last = animation;
			Console.WriteLine(name + " plays " + animation);
		}

		public bool IsPlaying(string animation) { return last == animation; }
	}

	public class AudioSource : Behaviour
	{
		public void PlayOneShot(AudioClip clip) { Console.WriteLine("sound " + clip.name); }
	}

	public class AudioClip : Object { }
	public class AnimationClip : Object { }
	public class Texture : Object { }

	public static class Input
	{
		public static bool GetKeyDown(KeyCode key) { return Engine.keysDown.Contains(key); }
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();
		public static int Range(int min, int max) { return random.Next(min, max); }
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
	}

	public static class Screen
	{
		public static bool showCursor { get; set; }
		public static int width { get { return 1024; } }
		public static int height { get { return 768; } }
	}

	public static class GUI
	{
		public static void Box(Rect position, string text) { Engine.drawing.Add(text); }
		public static void DrawTexture(Rect position, Texture image) { Engine.drawing.Add("[" + image.name + "]"); }
	}

	public static class Application
	{
		public static string loadedLevelName { get; private set; }

		// The level changes at the end of the frame.
		public static void LoadLevel(string name) { Engine.levelToLoad = name; }

		internal static void Load(string name)
		{
			Engine.objects.Clear();
			Engine.invokes.Clear();
			Engine.routines.Clear();
			Engine.touching.Clear();
			loadedLevelName = name;
			Console.WriteLine("level " + name + " loaded");
			Action build;
			if (Engine.levels.TryGetValue(name, out build))
				build();
		}
	}

	/// <summary>
	/// The host's side of the stand-in: the levels it can load, the keys it presses and the frames it
	/// runs, and what the GUI drew in the last frame.
	/// </summary>
	public static class Engine
	{
		internal class Pending
		{
			public MonoBehaviour owner;
			public string method;
			public IEnumerator routine;
			public double due;
		}

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Pending> invokes = new List<Pending>();
		internal static readonly List<Pending> routines = new List<Pending>();
		internal static HashSet<Tuple<Collider, Collider>> touching = new HashSet<Tuple<Collider, Collider>>();
		internal static readonly Dictionary<string, Action> levels = new Dictionary<string, Action>();
		internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		internal static List<string> drawing = new List<string>();
		internal static string levelToLoad;
		internal static double time;

		public static IList<string> Drawn { get; private set; } = new List<string>();

		public static void RegisterLevel(string name, Action build) { levels[name] = build; }

		// The key is down in the next frame only.
		public static void Press(KeyCode key) { keysDown.Add(key); }

		internal static IEnumerable<GameObject> Live() { return objects.Where(o => o.activeInHierarchy).ToList(); }

		// Calls each enabled behaviour of an active object, as it stands when its turn comes.
		static void Each(Action<MonoBehaviour> call)
		{
			foreach (MonoBehaviour behaviour in Live().SelectMany(o => o.components.OfType<MonoBehaviour>().ToList()).ToList())
				if (behaviour.enabled && behaviour.gameObject.activeInHierarchy)
				{
					if (!behaviour.started)
					{
						behaviour.started = true;
						Send(behaviour, "Start", null);
					}
					call(behaviour);
				}
		}

		public static void Frame(float seconds)
		{
			time += seconds;
			Time.deltaTime = seconds;
			Each(behaviour => { }); // Start, for each behaviour that has not had it
			Triggers();
			Each(behaviour => Send(behaviour, "Update", null));
			Pending due;
			while ((due = invokes.Where(i => i.due <= time + 1e-6).OrderBy(i => i.due).FirstOrDefault()) != null)
			{
				invokes.Remove(due);
				Send(due.owner, due.method, null);
			}
			foreach (Pending routine in routines.Where(r => r.due <= time + 1e-6).ToList())
				Step(routine);
			drawing = new List<string>();
			Each(behaviour => Send(behaviour, "OnGUI", null));
			Drawn = drawing;
			keysDown.Clear();
			if (levelToLoad != null)
			{
				string name = levelToLoad;
				levelToLoad = null;
				Application.Load(name);
			}
		}

		// Trigger messages go to every behaviour of both objects, disabled ones included, as in Unity.
		static void Triggers()
		{
			List<Collider> colliders = Object.FindObjectsOfType<Collider>().ToList();
			var now = new HashSet<Tuple<Collider, Collider>>();
			foreach (Collider a in colliders)
				foreach (Collider b in colliders)
					if (a.gameObject != b.gameObject && (a.isTrigger || b.isTrigger) && Overlap(a.transform.position, b.transform.position))
						now.Add(Tuple.Create(a, b));
			foreach (var pair in now.Except(touching).ToList())
				foreach (MonoBehaviour behaviour in pair.Item1.gameObject.components.OfType<MonoBehaviour>().ToList())
					Send(behaviour, "OnTriggerEnter", pair.Item2);
			foreach (var pair in touching.Except(now).Where(p => p.Item1.gameObject.activeInHierarchy && p.Item2.gameObject.activeInHierarchy).ToList())
				foreach (MonoBehaviour behaviour in pair.Item1.gameObject.components.OfType<MonoBehaviour>().ToList())
					Send(behaviour, "OnTriggerExit", pair.Item2);
			touching = now;
		}

		static bool Overlap(Vector3 a, Vector3 b)
		{
			return Math.Abs(a.x - b.x) < 1 && Math.Abs(a.y - b.y) < 1 && Math.Abs(a.z - b.z) < 1;
		}

		// Runs a coroutine to its next yield and keeps it while it has more.
		internal static void Step(Pending routine)
		{
			routines.Remove(routine);
			try
			{
				if (!routine.routine.MoveNext())
					return;
			}
			catch (Exception e)
			{
				Console.WriteLine("exception in " + routine.owner.GetType().Name + ": " + e.Message);
				return;
			}
			WaitForSeconds wait = routine.routine.Current as WaitForSeconds;
			routine.due = time + (wait != null ? wait.seconds : 0);
			routines.Add(routine);
		}

		// Finds a message by name, private or not, with or without its argument; an exception in it is
		// printed and the frame goes on, as Unity's console does.
		static void Send(MonoBehaviour behaviour, string message, object argument)
		{
			MethodInfo method = behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null)
				return;
			try
			{
				method.Invoke(behaviour, method.GetParameters().Length == 0 ? null : new[] { argument });
			}
			catch (TargetInvocationException e)
			{
				Console.WriteLine("exception in " + behaviour.GetType().Name + "." + message + ": " + e.InnerException.Message);
			}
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
