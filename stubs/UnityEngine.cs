// A plain stand-in for the Unity engine: only the members the game calls; no physics, rendering or sound.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		// False for null or destroyed, as in Unity.
		public static implicit operator bool(Object o) => o != null && !o.destroyed;

		public static void Destroy(Object o)
		{
			// Destroy takes effect at once here, while Unity waits until the end of the current
			// frame.
			o.destroyed = true;
			if (o is Component c) c.gameObject.components.Remove(c);
			GameObject.scene.Remove(o as GameObject);
		}

		public static GameObject Instantiate(GameObject original)
		{
			// The copy always starts active, unlike Unity, where a clone of an inactive object is
			// inactive.
			GameObject copy = new GameObject(original.name + "(Clone)") { tag = original.tag };
			copy.transform.position = original.transform.position;
			foreach (Component c in original.components.FindAll(c => !(c is Transform))) copy.Add((Component)c.MemberwiseClone());
			foreach (Transform child in original.transform) Instantiate(child.gameObject).transform.SetParent(copy.transform);
			return copy;
		}
	}

	public class GameObject : Object
	{
		internal static List<GameObject> scene = new();
		internal List<Component> components = new();
		public string tag;
		public bool activeSelf = true;
		public Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			scene.Add(this);
		}

		public void SetActive(bool value)
		{
			if (value == activeSelf) return;
			activeSelf = value;
			// Deactivating sends no OnDisable here, unlike Unity.
			if (value) SendMessage("OnEnable");
		}

		public T AddComponent<T>() where T : Component, new() => (T)Add(new T());

		internal Component Add(Component component)
		{
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component => components.Find(c => c is T) as T;

		/// <summary>
		/// This finds inactive objects too, unlike Unity's GameObject.Find, which skips them; the
		/// host's show command relies on this.
		/// </summary>
		public static GameObject Find(string name) => scene.Find(g => g.name == name);

		// Calls the method, private ones too, on each script.
		public void SendMessage(string methodName, object value = null)
		{
			foreach (Component c in components.ToArray())
				(c as MonoBehaviour)?.Call(methodName, value);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
	}

	public class Behaviour : Component { public bool enabled = true; }

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		internal void Call(string methodName, object value = null)
		{
			MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			method?.Invoke(this, method.GetParameters().Length == 0 ? null : new[] { value });
		}

		public static void print(object message) => Console.WriteLine(message);
	}

	public class Transform : Component, IEnumerable
	{
		List<Transform> children = new();
		// Parts are root objects: local and world position are one.
		public Vector2 position;
		public Vector2 localPosition { get => position; set => position = value; }
		public void SetParent(Transform parent) => parent.children.Add(this);
		public IEnumerator GetEnumerator() => children.GetEnumerator();
	}

	public record struct Vector2(float x, float y)
	{
		public static Vector2 MoveTowards(Vector2 current, Vector2 target, float maxDistanceDelta)
		{
			float dx = target.x - current.x, dy = target.y - current.y, step = maxDistanceDelta / MathF.Sqrt(dx * dx + dy * dy);
			return step >= 1 ? target : new Vector2(current.x + dx * step, current.y + dy * step);
		}
	}

	public struct Bounds { public Vector2 size; }
	public class Collider2D : Behaviour { public Bounds bounds; }
	public class Rigidbody2D : Component { public bool isKinematic; }
	public class Renderer : Component { public int sortingOrder; }
	public class AudioSource : Behaviour { public bool mute; }
	public class Sprite : Object { }

	public class Animation : Behaviour { public bool isPlaying; public void Play() => isPlaying = true; }

	public class Animator : Behaviour
	{
		Dictionary<string, bool> bools = new();
		public void SetBool(string name, bool value) => bools[name] = value;
		public bool GetBool(string name) => bools.GetValueOrDefault(name);
	}

	public static class Time { public static float deltaTime; }

	public static class Input
	{
		public static bool tap; // set by the host for one frame
		/// <summary>
		/// The button argument is ignored, so a tap counts for every button, unlike Unity.
		/// </summary>
		public static bool GetMouseButtonUp(int button) => tap;
	}

	public static class Random
	{
		// Seeded, so that each run plays the same.
		static System.Random random = new(1);
		public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
		public static int Range(int min, int max) => random.Next(min, max);
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Values live only in memory and are lost when the process ends, unlike Unity, which saves
		/// them.
		/// </summary>
		static Dictionary<string, int> prefs = new();
		public static int GetInt(string key) => prefs.GetValueOrDefault(key);
		public static void SetInt(string key, int value) => prefs[key] = value;
		public static bool HasKey(string key) => prefs.ContainsKey(key);
		public static void DeleteAll() => prefs.Clear();
	}

	public static class Application
	{
		public static int loadedLevel;
		// The scene builders, registered by the host.
		public static Action[] levels;

		public static void LoadLevel(int level)
		{
			GameObject.scene.Clear();
			loadedLevel = level;
			levels[level]();
		}

		// One frame: Start once, then Update, on the scripts of each active object.
		public static void RunFrame(float deltaTime)
		{
			Time.deltaTime = deltaTime;
			foreach (GameObject g in GameObject.scene.ToArray())
				foreach (Component c in g.components.ToArray())
					if (g.activeSelf && g && c && c is MonoBehaviour script)
					{
						if (!script.started) script.Call("Start");
						script.started = true;
						script.Call("Update");
					}
			Input.tap = false;
		}
	}
}

namespace UnityEngine.UI
{
	public class Image : Component { public Sprite sprite; }
	public class Text : Component { public string text; }
}

namespace UnityEngine.EventSystems
{
	public class EventSystem
	{
		public static EventSystem current = new();
		public bool pointerOverUI; // set by a test
		public bool IsPointerOverGameObject() => pointerOverUI;
	}
}
