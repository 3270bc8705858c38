// Stand-in for the Unity 4 engine, not the engine: only the members that src/ and the start call, doing the plain thing.
// No physics and no renderer; Engine runs the script loop, and the start plays the rest.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public static class Engine {
		public static List<GameObject> objects = new List<GameObject>();
		public static Dictionary<string, float> axes = new Dictionary<string, float>();
		internal static List<(MonoBehaviour owner, IEnumerator routine, float at)> coroutines = new List<(MonoBehaviour, IEnumerator, float)>();
		internal static Dictionary<Object, float> destroys = new Dictionary<Object, float>();
		static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static bool running;

		public static void Reset() {
			objects.Clear(); coroutines.Clear(); destroys.Clear(); axes.Clear(); PlayerPrefs.prefs.Clear();
			Time.timeScale = 1; Time.time = 0; Time.deltaTime = 0; running = false;
		}
		internal static void Call(Component c, string name, object arg = null) {
			var key = (c.GetType(), name);
			if (!methods.TryGetValue(key, out var m))
				methods[key] = m = c.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null)
				m.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { arg });
		}
		static List<Component> Live() {
			return objects.ToList().Where(g => g.activeInHierarchy).SelectMany(g => g.components.ToList()).ToList();
		}
		static List<MonoBehaviour> Scripts() {
			return Live().OfType<MonoBehaviour>().Where(b => b.on).ToList();
		}
		public static void Wake() {
			if (!running) return;
			foreach (var c in Live().Where(c => !c.awake)) { c.awake = true; Call(c, "Awake"); }
			foreach (var c in objects.ToList().SelectMany(g => g.components.ToList())) {
				// Setting enabled takes effect only at the next Wake, and turning off stops
				// coroutines and calls no OnDisable; Unity calls OnEnable and OnDisable at once
				// and keeps coroutines running on a disabled script.
				bool on = c.gameObject.activeInHierarchy && (!(c is Behaviour b) || b.enabled);
				if (on == c.on) continue;
				c.on = on;
				if (on) Call(c, "OnEnable");
				else coroutines.RemoveAll(k => k.owner == c);
			}
		}
		public static void Frame() {
			running = true;
			Wake();
			Time.deltaTime = 0.02f * Time.timeScale;
			foreach (var b in Scripts().Where(b => !b.started)) { b.started = true; Call(b, "Start"); }
			if (Time.timeScale > 0)
				foreach (var b in Scripts()) Call(b, "FixedUpdate");
			foreach (var b in Scripts()) Call(b, "Update");
			foreach (var b in Scripts()) Call(b, "LateUpdate");
			Time.time += Time.deltaTime;
			// Coroutines resume here after LateUpdate, where Unity resumes null and WaitForSeconds
			// yields after Update and before LateUpdate.
			foreach (var k in coroutines.ToList())
				if (Time.time >= k.at && coroutines.Remove(k) && k.owner) Step(k.owner, k.routine);
			foreach (var d in destroys.ToList())
				if (Time.time >= d.Value) {
					destroys.Remove(d.Key);
					d.Key.destroyed = true;
					if (d.Key is GameObject g) { objects.Remove(g); g.components.ForEach(c => c.destroyed = true); }
				}
		}
		internal static void Step(MonoBehaviour owner, IEnumerator routine) {
			if (routine.MoveNext())
				coroutines.Add((owner, routine, Time.time + (routine.Current is WaitForSeconds w ? w.seconds : 0)));
		}
		public static void Click(GameObject g) {
			var col = g.GetComponent<Collider>();
			if (g.activeInHierarchy && col != null && col.enabled) g.SendMessage("OnMouseUpAsButton");
		}
	}

	public class Object {
		internal bool destroyed;
		public virtual string name { get; set; }
		public static implicit operator bool(Object o) { return o != null && !o.destroyed; }
		public static T FindObjectOfType<T>() where T : Object { return FindObjectsOfType<T>().FirstOrDefault(); }
		public static T[] FindObjectsOfType<T>() where T : Object {
			return Engine.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().ToArray();
		}
		/// <summary>
		/// The rotation is ignored, children are not copied and the clone is always active; Unity
		/// applies the rotation, copies the whole hierarchy and keeps the original's active state.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			var o = (GameObject)original;
			var clone = new GameObject(o.name + "(Clone)");
			clone.transform.position = position;
			foreach (var c in o.components) {
				var k = (Component)c.MemberwiseClone();
				k.gameObject = clone;
				clone.components.Add(k);
			}
			clone.SetActive(true);
			return clone;
		}
		public static void Destroy(Object obj, float t = 0) { Engine.destroys[obj] = Time.time + t; }
	}

	public class GameObject : Object {
		public List<Component> components = new List<Component>();
		public Transform transform;
		bool active = true;
		public GameObject(string name) {
			this.name = name;
			transform = new Transform { gameObject = this };
			Engine.objects.Add(this);
		}
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public T AddComponent<T>() where T : Component, new() {
			var c = new T { gameObject = this };
			components.Add(c);
			return c;
		}
		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
		public void SetActive(bool value) { active = value; Engine.Wake(); }
		public void SendMessage(string method, object value = null) {
			// A message that no component handles is dropped silently here; Unity's default logs
			// an error.
			foreach (var c in components.ToList()) Engine.Call(c, method, value);
		}
		public static GameObject Find(string name) { return Engine.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy); }
	}

	public class Component : Object {
		public GameObject gameObject;
		internal bool awake, on;
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
	}
	public class Behaviour : Component { public bool enabled = true; }
	public class MonoBehaviour : Behaviour {
		internal bool started;
		public void StartCoroutine(IEnumerator routine) { Engine.Step(this, routine); }
		public void StartCoroutine(string method) {
			StartCoroutine((IEnumerator)GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(this, null));
		}
	}

	public enum Space { World, Self }
	public class Transform : Component {
		public Vector3 position;
		public Vector3 eulerAngles;
		public Transform parent;
		public Vector3 localEulerAngles {
			get { return parent ? eulerAngles - parent.eulerAngles : eulerAngles; }
			set { eulerAngles = parent ? parent.eulerAngles + value : value; }
		}
		/// <summary>
		/// Adds the angles and ignores relativeTo; Unity composes the rotation in the chosen space.
		/// </summary>
		public void Rotate(float x, float y, float z, Space relativeTo = Space.Self) { eulerAngles = eulerAngles + new Vector3(x, y, z); }
		public Vector3 TransformDirection(Vector3 v) {
			float r = MathF.PI / 180, x = eulerAngles.x * r, y = eulerAngles.y * r, z = eulerAngles.z * r;
			v = new Vector3(v.x * MathF.Cos(z) - v.y * MathF.Sin(z), v.x * MathF.Sin(z) + v.y * MathF.Cos(z), v.z);
			v = new Vector3(v.x, v.y * MathF.Cos(x) - v.z * MathF.Sin(x), v.y * MathF.Sin(x) + v.z * MathF.Cos(x));
			return new Vector3(v.x * MathF.Cos(y) + v.z * MathF.Sin(y), v.y, v.z * MathF.Cos(y) - v.x * MathF.Sin(y));
		}
	}

	public struct Vector2 {
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
	}
	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
		public float magnitude { get { return MathF.Sqrt(x * x + y * y + z * z); } }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float k) { return new Vector3(a.x * k, a.y * k, a.z * k); }
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) { return a + (b - a) * Math.Clamp(t, 0, 1); }
		public override string ToString() { return FormattableString.Invariant($"({x:0.#}, {y:0.#}, {z:0.#})"); }
	}
	public struct Quaternion { public static Quaternion identity; }
	public static class Mathf {
		public static float Lerp(float a, float b, float t) { return a + (b - a) * Math.Clamp(t, 0, 1); }
	}
	/// <summary>
	/// Plain fields set by Engine.Frame; Unity's time and deltaTime are read-only and deltaTime
	/// follows real frame time.
	/// </summary>
	public static class Time { public static float timeScale = 1, deltaTime, time; }
	public static class PlayerPrefs {
		/// <summary>
		/// Kept in memory only and cleared by Engine.Reset; Unity saves them across runs.
		/// </summary>
		internal static Dictionary<string, int> prefs = new Dictionary<string, int>();
		public static int GetInt(string key, int defaultValue = 0) { return prefs.TryGetValue(key, out var v) ? v : defaultValue; }
		public static void SetInt(string key, int value) { prefs[key] = value; }
	}
	public static class Input {
		public static float GetAxis(string axis) { return Engine.axes.TryGetValue(axis, out var v) ? v : 0; }
	}
	public static class Debug {
		public static void Log(object message) { Console.WriteLine(message); }
	}
	public class WaitForSeconds {
		public float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class Rigidbody : Component {
		public Vector3 centerOfMass, velocity, angularVelocity;
		public bool isKinematic;
		public void AddForce(Vector3 force) { velocity = velocity + force * 0.02f; }
	}
	public class Collider : Behaviour { }
	public class BoxCollider : Collider { }
	public class WheelCollider : Collider { public float motorTorque, rpm; }
	public class Renderer : Behaviour { }
	public class SpriteRenderer : Renderer { }
	public class TextMesh : Component { public string text; }
	public class Light : Behaviour { public float intensity; }
	public class AudioClip : Object { }
	public class AudioSource : Behaviour {
		public float volume, pitch;
		/// <summary>
		/// Does nothing here; Unity plays the clip.
		/// </summary>
		public void PlayOneShot(AudioClip clip) { }
	}
	public class Material : Object {
		public void SetTextureOffset(string property, Vector2 offset) { }
	}
}
