// Stand-in for the Unity engine, not a rebuild: only the members that the scripts in src/ call,
// doing their work in a console host. Scenes, rendering and devices are left to the start (host/).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine {
	public class Component {
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	public class MonoBehaviour : Component {
		internal bool started;
		public static void print(object message) => Debug.Log(message);
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute {
		public readonly Type type;
		public RequireComponent(Type type) => this.type = type;
	}

	public class GameObject {
		public string name;
		public bool activeSelf { get; private set; } = true;
		public readonly Transform transform;
		readonly List<Component> components = new List<Component>();

		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			SceneManager.objects.Add(this);
		}

		public void SetActive(bool value) => activeSelf = value;
		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		internal IEnumerable<MonoBehaviour> behaviours => components.OfType<MonoBehaviour>();

		// As in the engine, the components that a class requires are added first.
		public T AddComponent<T>() where T : Component, new() => (T)AddComponent(typeof(T));
		Component AddComponent(Type type) {
			foreach (var need in type.GetCustomAttributes<RequireComponent>())
				if (!components.Any(need.type.IsInstanceOfType)) AddComponent(need.type);
			var component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			components.Add(component);
			return component;
		}
	}

	public class Transform : Component {
		public Vector3 position;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public System.Numerics.Quaternion rotation = System.Numerics.Quaternion.Identity;

		public Vector3 forward {
			get {
				var f = System.Numerics.Vector3.Transform(System.Numerics.Vector3.UnitZ, rotation);
				return new Vector3(f.X, f.Y, f.Z);
			}
		}

		// Turns about the axis, in the object's own frame, by degrees.
		public void Rotate(Vector3 axis, float angle) =>
			rotation *= System.Numerics.Quaternion.CreateFromAxisAngle(
				System.Numerics.Vector3.Normalize(new System.Numerics.Vector3(axis.x, axis.y, axis.z)), angle * MathF.PI / 180);
	}

	public struct Vector2 {
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static Vector2 zero => new Vector2(0, 0);
		public static bool operator ==(Vector2 a, Vector2 b) => a.x == b.x && a.y == b.y;
		public static bool operator !=(Vector2 a, Vector2 b) => !(a == b);
		public override bool Equals(object other) => other is Vector2 v && this == v;
		public override int GetHashCode() => HashCode.Combine(x, y);
		public static float Distance(Vector2 a, Vector2 b) => Vector3.Distance(a, b);
		public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 back => new Vector3(0, 0, -1);
		public float magnitude => MathF.Sqrt(x * x + y * y + z * z);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;

		// Moves by maxDistanceDelta towards target without passing it; a negative delta moves away.
		public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta) {
			float distance = Distance(current, target);
			if (distance == 0 || (maxDistanceDelta >= 0 && distance <= maxDistanceDelta)) return target;
			return current + (target - current) * (maxDistanceDelta / distance);
		}

		public override string ToString() => $"({x:0.##}, {y:0.##}, {z:0.##})";
	}

	public static class Mathf {
		public static int RoundToInt(float f) => (int)Math.Round(f);
	}

	public static class Random {
		static readonly System.Random generator = new System.Random();
		// Never returns max.
		public static int Range(int min, int max) => generator.Next(min, max);
	}

	public static class Time {
		public static float deltaTime = 0.02f;
	}

	public struct Touch {
		public Vector2 position;
	}

	// The fingers on the screen; the start sets them from typed lines.
	public static class Input {
		public static Touch[] touches = new Touch[0];
		public static int touchCount => touches.Length;
		public static Touch GetTouch(int index) => touches[index];
	}

	public static class Debug {
		public static void Log(object message) => Console.WriteLine(message);
	}

	public static class Application {
		public static bool isPlaying = true;
		// No browser here: the address is printed.
		public static void OpenURL(string url) => Debug.Log("open " + url);
		public static void Quit() => isPlaying = false;
	}

	// Kept as on a phone: a key=value text file in the working folder; a missing key reads 0.
	public static class PlayerPrefs {
		public static string path = "playerprefs.txt";

		static Dictionary<string, int> Read() => !File.Exists(path) ? new Dictionary<string, int>()
			: File.ReadAllLines(path).Select(line => line.Split('=')).Where(pair => pair.Length == 2)
				.ToDictionary(pair => pair[0].Trim(), pair => int.Parse(pair[1]));

		public static bool HasKey(string key) => Read().ContainsKey(key);
		public static int GetInt(string key) => Read().GetValueOrDefault(key);
		public static void SetInt(string key, int value) {
			var prefs = Read();
			prefs[key] = value;
			File.WriteAllLines(path, prefs.Select(pair => pair.Key + "=" + pair.Value));
		}
	}

	public class Sprite {
		public string name;
	}

	public class AudioClip {
		public string name;
	}

	public class AudioSource : Component {
		public AudioClip clip;
		public bool loop;
		public bool isPlaying { get; private set; }
		public void Play() => isPlaying = true;
		public void Pause() => isPlaying = false;
	}
}

namespace UnityEngine.UI {
	public class Image : Component {
		public Sprite sprite;
		public float fillAmount = 1;
	}

	public class Text : Component {
		public string text;
	}
}

namespace UnityEngine.SceneManagement {
	// The open scene's objects, and one frame over them; the start builds the scene asked for.
	public static class SceneManager {
		public static readonly List<GameObject> objects = new List<GameObject>();
		public static string requested;

		public static void LoadScene(string sceneName) => requested = sceneName;

		// Each behaviour on an active object gets Start once before its first Update.
		public static void Frame() {
			var live = objects.Where(o => o.activeSelf).SelectMany(o => o.behaviours).ToList();
			foreach (var b in live.Where(b => !b.started)) {
				b.started = true;
				Call(b, "Start");
			}
			foreach (var b in live) Call(b, "Update");
		}

		static void Call(MonoBehaviour b, string method) =>
			b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(b, null);
	}
}
