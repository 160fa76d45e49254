// A plain stand-in for the Unity engine, with no rendering and no physics.
#pragma warning disable CS0660, CS0661
using System.Collections.Generic;
using System.Linq;
using static System.Reflection.BindingFlags;

namespace UnityEngine {
	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);
		public static Vector3 up = new(0, 1, 0);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator *(Vector3 a, float f) => new(a.x * f, a.y * f, a.z * f);
	}

	public struct Quaternion { public static Quaternion identity; }

	public static class Mathf {
		public static float Clamp(float v, float min, float max) => System.Math.Clamp(v, min, max);
	}

	public static class Random {
		static System.Random r = new();
		public static int Range(int min, int max) => r.Next(min, max);
	}

	public static class Debug { public static void Log(object o) => System.Console.WriteLine(o); }

	public static class Time { public static float timeScale = 1f, time; }

	// Set by the host for one frame.
	public static class Input {
		public static Dictionary<string, float> axes = new();
		public static HashSet<string> down = new();
		public static float GetAxis(string name) => axes.GetValueOrDefault(name);
		public static bool GetButtonDown(string name) => down.Contains(name);
	}

	public static class Application {
		public static int loadedLevel;
		public static System.Action<int> build;
		public static void LoadLevel(int level) {
			foreach (var g in Object.scene) Object.Destroy(g);
			loadedLevel = level;
			build(level);
		}
	}

	public class Object {
		internal static List<GameObject> scene = new();
		internal bool dead;
		static bool Gone(Object o) => o is null || (o is Component c ? c.gameObject : o).dead;
		public static bool operator ==(Object a, Object b) => Gone(a) ? Gone(b) : (object)a == b;
		public static bool operator !=(Object a, Object b) => !(a == b);

		/// <summary>
		/// The copy lands at position as in Unity, but rotation is ignored here, where Unity
		/// applies it.
		/// </summary>
		public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation) => Copy(original, position + original.transform.position * -1f);

		static GameObject Copy(GameObject g, Vector3 shift) {
			var c = new GameObject { tag = g.tag };
			c.transform.position = g.transform.position + shift;
			c.transform.localScale = g.transform.localScale;
			foreach (var m in g.comps) {
				var n = (Component)m.MemberwiseClone();
				n.gameObject = c;
				n.started = false;
				c.comps.Add(n);
			}
			scene.Add(c);
			foreach (var k in g.transform.kids) Copy(k.gameObject, shift).transform.parent = c.transform;
			c.SendMessage("Awake", null);
			return c;
		}

		/// <summary>
		/// Unity destroys at the end of the frame, while this stub marks the object dead at once,
		/// so it equals null and drops out of FindObjectsOfType immediately.
		/// </summary>
		public static void Destroy(GameObject g) => g.dead = true;

		public static T[] FindObjectsOfType<T>() => scene.Where(g => !g.dead).SelectMany(g => g.comps).OfType<T>().ToArray();
		public static T FindObjectOfType<T>() => FindObjectsOfType<T>().FirstOrDefault();

		// One frame of the host's loop.
		public static void Frame(float seconds) {
			Time.time += seconds * Time.timeScale;
			for (int i = 0; i < scene.Count; i++) {
				foreach (var b in scene[i].comps.OfType<MonoBehaviour>().Where(b => !b.started).ToArray()) {
					b.started = true;
					b.Call("Start", null);
				}
			}
			foreach (var g in scene.ToArray()) if (!g.dead) g.SendMessage("Update", null);
			foreach (var c in MonoBehaviour.calls.ToArray()) {
				if (c.time > Time.time) continue;
				MonoBehaviour.calls.Remove(c);
				if (c.script != null) c.script.Call(c.name, null);
			}
			scene.RemoveAll(g => g.dead);
			Input.axes.Clear();
			Input.down.Clear();
		}
	}

	// Made with new: a prefab, outside the scene.
	public class GameObject : Object {
		public string tag = "";
		/// <summary>
		/// Only a flag here: unlike in Unity, an inactive object still gets Update and is still
		/// found by FindObjectsOfType.
		/// </summary>
		public bool active = true;
		public Transform transform;
		internal List<Component> comps = new();
		public GameObject() { transform = new Transform { gameObject = this }; }
		public bool CompareTag(string t) => tag == t;
		public void SetActive(bool value) => active = value;
		public T AddComponent<T>() where T : Component, new() {
			var c = new T { gameObject = this };
			comps.Add(c);
			return c;
		}
		public T GetComponent<T>() => comps.OfType<T>().FirstOrDefault();
		public void SendMessage(string name, object value) {
			foreach (var b in comps.OfType<MonoBehaviour>().ToArray()) b.Call(name, value);
		}
	}

	public class Transform {
		public GameObject gameObject;
		public Vector3 position, localScale = new(1, 1, 1);
		internal List<Transform> kids = new();
		public Transform parent { set => value?.kids.Add(this); }
		public void Translate(float x, float y, float z) => position += new Vector3(x, y, z);
	}

	public class Component : Object {
		public GameObject gameObject;
		internal bool started;
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	public class MonoBehaviour : Component {
		internal static List<(float time, MonoBehaviour script, string name)> calls = new();
		public void Invoke(string name, float delay) => calls.Add((Time.time + delay, this, name));
		internal void Call(string name, object value) {
			var m = GetType().GetMethod(name, Instance | Public | NonPublic);
			m?.Invoke(this, m.GetParameters().Length > 0 ? new[] { value } : null);
		}
	}

	public class Rigidbody : Component {
		public bool isKinematic;
		public Vector3 force;
		/// <summary>
		/// Only sums the force; unlike in Unity, no physics ever moves the body.
		/// </summary>
		public void AddForce(Vector3 f) => force += f;
	}

	public class Collider : Component { }
	public class Collision { }
	public class Material { }

	public class Renderer : Component { public Material material; }
}

namespace UnityEngine.UI {
	public class Text : Component { public string text; }
}
