// Stand-in for the Unity engine: the members that src/ calls, a static scene and its frame (Scene.Frame).
// No rendering, sound, real camera or prefab copy: the scene sets Renderer.isVisible, DrawTexture,
// PlayOneShot and LogError print, Camera looks along +z, parent keeps the local position.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public record struct Vector3(float x, float y, float z)
	{
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static float Distance(Vector3 a, Vector3 b) => MathF.Sqrt(Dot(a - b, a - b));
		public static float Angle(Vector3 a, Vector3 b) => MathF.Acos(Math.Clamp(Dot(a, b) / MathF.Sqrt(Dot(a, a) * Dot(b, b)), -1f, 1f)) * 180f / MathF.PI;
		static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
	}

	public record struct Quaternion(Vector3 eulerAngles)
	{
		public static Quaternion Euler(float x, float y, float z) => new Quaternion(new Vector3(x, y, z));
	}

	public record struct Rect(float x, float y, float width, float height);

	public enum ScaleMode { StretchToFill }

	public class Object
	{
		public string name;
		/// <summary>
		/// Only tests for null here; Unity's operator also gives false for an object that has been
		/// destroyed.
		/// </summary>
		public static implicit operator bool(Object o) => o != null;
		public static Object Instantiate(Object original) => new GameObject(original.name + "(Clone)");
		/// <summary>
		/// Removes the object from the scene at once and casts to GameObject, so passing a
		/// component throws; Unity can destroy a component alone and defers destruction until after
		/// the current Update loop.
		/// </summary>
		public static void Destroy(Object obj) => Scene.objects.Remove((GameObject)obj);
	}

	public class GameObject : Object
	{
		public string tag;
		public Transform transform;
		public List<Component> components = new List<Component>();
		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Scene.objects.Add(this);
		}
		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T { gameObject = this };
			components.Add(component);
			return component;
		}
		public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);
		public static GameObject Find(string name) => Scene.objects.FirstOrDefault(o => o.name == name);
		public static GameObject FindGameObjectWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();
		public static GameObject[] FindGameObjectsWithTag(string tag) => Scene.objects.Where(o => o.tag == tag).ToArray();
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
	}

	public class Transform : Component
	{
		public Transform parent;
		public Vector3 localPosition;
		public Quaternion rotation;
		public Vector3 position
		{
			get => parent == null ? localPosition : parent.position + localPosition;
			set => localPosition = parent == null ? value : value - parent.position;
		}
		public Vector3 eulerAngles => rotation.eulerAngles;
		public Vector3 forward
		{
			get
			{
				float x = eulerAngles.x * MathF.PI / 180f, y = eulerAngles.y * MathF.PI / 180f;
				return new Vector3(MathF.Sin(y) * MathF.Cos(x), -MathF.Sin(x), MathF.Cos(y) * MathF.Cos(x));
			}
		}
	}

	public class MonoBehaviour : Component
	{
		public GUIText guiText => (GUIText)gameObject.GetComponent(typeof(GUIText));
		public AudioSource audio => (AudioSource)gameObject.GetComponent(typeof(AudioSource));
		public void StartCoroutine_Auto(IEnumerator routine) => Scene.Resume(routine);
		public void InvokeRepeating(string methodName, float time, float repeatRate) => Scene.Resume(Repeat(methodName, time, repeatRate));
		IEnumerator Repeat(string methodName, float time, float repeatRate)
		{
			yield return new WaitForSeconds(time);
			while (true)
			{
				// GetMethod without binding flags sees only public methods, so a private repeating
				// method fails here, while Unity's InvokeRepeating also calls private ones.
				GetType().GetMethod(methodName).Invoke(this, null);
				yield return new WaitForSeconds(repeatRate);
			}
		}
	}

	public record WaitForSeconds(float seconds);

	public static class Scene
	{
		public static List<GameObject> objects = new List<GameObject>();
		static List<(float due, IEnumerator routine)> waiting = new List<(float, IEnumerator)>();
		static HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();

		public static void Clear()
		{
			objects.Clear();
			waiting.Clear();
			started.Clear();
			Time.time = 0;
			Time.timeScale = 1;
		}

		public static void Resume(IEnumerator routine)
		{
			if (routine.MoveNext())
				waiting.Add((Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0), routine));
		}

		public static void Frame(float seconds)
		{
			foreach (MonoBehaviour b in Behaviours())
				if (started.Add(b))
					Call(b, "Start");
			foreach (MonoBehaviour b in Behaviours())
				Call(b, "Update");
			Time.time += seconds * Time.timeScale;
			foreach ((float due, IEnumerator routine) w in waiting.ToArray())
				if (w.due <= Time.time && waiting.Remove(w))
					Resume(w.routine);
			foreach (MonoBehaviour b in Behaviours())
				Call(b, "OnGUI");
		}

		static List<MonoBehaviour> Behaviours() => objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
		/// <summary>
		/// Likewise only public Start, Update and OnGUI are found; Unity calls these message
		/// methods even when they are private.
		/// </summary>
		static void Call(MonoBehaviour b, string method) => b.GetType().GetMethod(method, Type.EmptyTypes)?.Invoke(b, null);
	}

	public static class Time
	{
		public static float time, timeScale = 1;
	}

	public static class Screen
	{
		public static int width = 800, height = 600;
	}

	public class Renderer : Component
	{
		public bool isVisible;
	}

	public class Camera : Component
	{
		public static Camera main => (Camera)GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent(typeof(Camera));
		public Vector3 WorldToScreenPoint(Vector3 position) => position - transform.position + new Vector3(Screen.width / 2, Screen.height / 2, 0);
	}

	public static class GUI
	{
		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend, float imageAspect) => Console.WriteLine($"DrawTexture {image.name} {position}");
	}

	public static class Debug
	{
		public static void LogError(object message) => Console.WriteLine(message);
	}

	public class Texture : Object { }

	public class AudioClip : Object { }

	public class AudioSource : Component
	{
		public void PlayOneShot(AudioClip clip) => Console.WriteLine("PlayOneShot " + clip.name);
	}

	public class GUIText : Component
	{
		public string text = "";
	}
}
