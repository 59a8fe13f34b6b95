// A plain stand-in for the engine that src/ is written for, not the engine: only the members that
// src/ and the player call, written from those calls. No physics, rendering or sound.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		static int count;
		readonly int id = ++count;
		public string name;

		public int GetInstanceID() { return id; }

		public static void Destroy(Object obj)
		{
			// Removal is immediate, and a component takes its whole object with it. Unity destroys
			// at the end of the frame and, for a component, removes only that component.
			GameObject.scene.Remove(obj as GameObject ?? ((Component)obj).gameObject);
		}

		public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
		{
			// The copy keeps the original's name. Unity adds "(Clone)" to it.
			var copy = new GameObject(original.name) { tag = original.tag };
			copy.transform.position = position;
			foreach (var component in original.components)
			{
				var clone = (Component)component.MemberwiseClone();
				clone.gameObject = copy;
				copy.components.Add(clone);
			}
			return copy;
		}

		public static Object[] FindObjectsOfType(Type type)
		{
			var found = GameObject.scene.SelectMany(go => go.components.Prepend<Object>(go)).Where(type.IsInstanceOfType).ToArray();
			var array = (Object[])Array.CreateInstance(type, found.Length);
			found.CopyTo(array, 0);
			return array;
		}

		public static T FindObjectOfType<T>() where T : Object
		{
			return (T)FindObjectsOfType(typeof(T)).FirstOrDefault();
		}
	}

	public class GameObject : Object
	{
		public static readonly List<GameObject> scene = new List<GameObject>();
		internal readonly List<Component> components = new List<Component>();
		public readonly Transform transform = new Transform();
		public string tag = "Untagged";

		/// <summary>
		/// An object made with inScene false is kept aside as a prefab, as the engine keeps assets.
		/// </summary>
		public GameObject(string name, bool inScene = true)
		{
			this.name = name;
			if (inScene) scene.Add(this);
		}

		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

		public T AddComponent<T>() where T : Component, new()
		{
			var component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		/// <summary>
		/// The options are ignored, so no overload complains about a missing receiver. Unity's
		/// SendMessage without DontRequireReceiver logs an error when nothing receives the message.
		/// </summary>
		public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null); }

		public void SendMessage(string methodName, object value)
		{
			foreach (var script in components.OfType<MonoBehaviour>().ToArray())
			{
				var method = script.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				try
				{
					method?.Invoke(script, method.GetParameters().Length == 0 ? null : new[] { value });
				}
				catch (TargetInvocationException e)
				{
					Debug.Log(e.InnerException.GetType().Name + ": " + e.InnerException.Message);
				}
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
	}

	public class MonoBehaviour : Component { }
	public class Transform { public Vector3 position; }
	public class AudioClip : Object { }
	public class Sprite : Object { }
	public class SpriteRenderer : Component { public Sprite sprite; }
	public class Rigidbody2D : Component { public Vector2 velocity; public float gravityScale = 1; }
	public class Collider2D : Component { public bool enabled = true, isTrigger; }
	public class BoxCollider2D : Collider2D { public Vector2 size = new Vector2(1, 1); }
	public class Collision2D { public GameObject gameObject; }
	public struct RaycastHit2D { public Collider2D collider; }
	public struct Quaternion { public static readonly Quaternion identity; }
	public enum SendMessageOptions { DontRequireReceiver }

	public class AudioSource : Component
	{
		public void PlayOneShot(AudioClip clip, float volumeScale) { Debug.Log("sound " + clip.name); }
	}

	public class Camera : Component
	{
		/// <summary>
		/// This returns any camera. Unity returns the first enabled camera tagged MainCamera.
		/// </summary>
		public static Camera main { get { return FindObjectOfType<Camera>(); } }
		/// <summary>The stand-in's screen is measured in world units.</summary>
		public Vector3 ScreenToWorldPoint(Vector3 position) { return position; }
	}

	public static class Physics2D
	{
		/// <summary>Finds the enabled collider under the point; the direction is not used.</summary>
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction)
		{
			return new RaycastHit2D { collider = ((BoxCollider2D[])Object.FindObjectsOfType(typeof(BoxCollider2D))).FirstOrDefault(box => box.enabled
				&& Math.Abs(origin.x - box.transform.position.x) * 2 <= box.size.x && Math.Abs(origin.y - box.transform.position.y) * 2 <= box.size.y) };
		}
	}

	public static class Input
	{
		public static bool tapped;
		public static Vector3 mousePosition;
		public static bool GetMouseButtonDown(int button) { return button == 0 && tapped; }
	}

	public static class Time { public static float deltaTime = 0.02f; }

	public static class Random
	{
		static readonly System.Random random = new System.Random();
		public static float Range(float min, float max) { return min + (float)random.NextDouble() * (max - min); }
		public static int Range(int min, int max) { return random.Next(min, max); }
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> values = new Dictionary<string, int>();
		/// <summary>
		/// Values live only in memory for this run. Unity saves PlayerPrefs between runs.
		/// </summary>
		public static void SetInt(string key, int value) { values[key] = value; }
		public static int GetInt(string key) { values.TryGetValue(key, out int value); return value; }
	}

	public static class Application
	{
		/// <summary>The scene asked for, an index or a name; the player loads it after the frame.</summary>
		public static object levelAsked;
		public static void LoadLevel(int index) { levelAsked = index; }
		public static void LoadLevel(string name) { levelAsked = name; }
	}

	public static class Debug { public static void Log(object message) { Console.WriteLine(message); } }

	public record struct Vector2(float x, float y)
	{
		public static readonly Vector2 zero = new Vector2(0, 0);
		public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
		public override string ToString() { return $"({x:0.##}, {y:0.##})"; }
	}

	public record struct Vector3(float x, float y, float z);
}

namespace UnityEngine.UI
{
	public class Text : Component { public string text; }
}
