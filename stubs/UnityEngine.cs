// Stand-in for the Unity engine: the members that src/ calls, and a frame loop that example/ drives.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public struct Vector2 {
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
	}
	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
	}
	public struct Quaternion {
		public static Quaternion identity;
	}
	public class Object {
		public string name;
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			var o = (GameObject)original;
			var copy = new GameObject(o.name + "(Clone)") { tag = o.tag };
			foreach (var c in o.components) {
				var k = (Component)c.MemberwiseClone();
				k.gameObject = copy;
				copy.components.Add(k);
			}
			copy.transform.position = position;
			return copy;
		}
		/// <summary>
		/// Removes the object from the scene at once and keeps it and its components usable. Unity
		/// instead destroys the object after the current frame's updates.
		/// </summary>
		public static void Destroy(Object obj) => Application.scene.Remove((GameObject)obj);
	}
	public class GameObject : Object {
		public string tag;
		public Transform transform;
		internal List<Component> components = new();
		public GameObject(string name) {
			this.name = name;
			transform = new Transform { gameObject = this };
			Application.scene.Add(this);
		}
		public T AddComponent<T>() where T : Component, new() {
			var c = new T { gameObject = this };
			components.Add(c);
			return c;
		}
		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		/// <summary>
		/// Calls the method on every component that has it and silently skips the rest. Unity by
		/// default logs an error when no component receives the message.
		/// </summary>
		public void SendMessage(string method, object arg = null) {
			foreach (var c in components) Application.Call(c, method, arg);
		}
		public static GameObject Find(string name) => Application.scene.Find(o => o.name == name);
	}
	public class Component : Object {
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}
	public class Transform : Component {
		public Vector3 position;
	}
	public class MonoBehaviour : Component {
		internal bool started;
		public void Invoke(string method, float time) {
			Application.invokes.Add((this, method, Application.frame + (int)System.Math.Round(time / Application.dt)));
		}
	}
	public class Rigidbody2D : Component {
		public Vector2 velocity;
		public void AddForce(Vector2 force) {
			velocity.x += force.x * Application.dt;
			velocity.y += force.y * Application.dt;
		}
	}
	public class Collider2D : Component {
		public Vector2 size = new Vector2(1, 1);
		public bool isTrigger;
	}
	public class Sprite : Object { }
	public class SpriteRenderer : Component {
		public Sprite sprite;
	}
	public class Animator : Component {
		public string trigger;
		public void SetTrigger(string name) => trigger = name;
	}
	public class Camera {
		public static Camera main = new();
		/// <summary>
		/// Returns the point unchanged, whereas Unity converts screen pixels to world coordinates
		/// through the camera.
		/// </summary>
		public Vector3 ScreenToWorldPoint(Vector3 p) => p;
	}
	public static class Input {
		public static Vector3 mousePosition;
		public static bool click;
		public static bool GetMouseButtonDown(int button) => click && button == 0;
	}
	public static class Random {
		static System.Random random = new();
		public static float value => (float)random.NextDouble();
	}
	public static class Debug {
		public static void Log(object message) => System.Console.WriteLine(message);
	}
	public static class Application {
		public const float dt = 1 / 60f;
		public static List<GameObject> scene = new();
		public static Dictionary<string, System.Action> levels = new();
		public static string loadedLevelName;
		public static bool quit;
		internal static int frame;
		internal static List<(MonoBehaviour, string, int)> invokes = new();
		static string next;
		static HashSet<(Collider2D, Collider2D)> touching = new();
		public static void LoadLevel(string name) => next = name;
		public static void Quit() => quit = true;
		internal static void Call(object target, string method, object arg = null) {
			var m = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			m?.Invoke(target, m.GetParameters().Length > 0 ? new[] { arg } : null);
		}
		static bool Live(Component c) => scene.Contains(c.gameObject);
		// One frame: scripts, motion, overlaps, due invokes, then a pending level load.
		public static void Frame() {
			frame++;
			var all = scene.SelectMany(o => o.components).ToList();
			foreach (var b in all.OfType<MonoBehaviour>()) {
				if (!Live(b)) continue;
				if (!b.started) Call(b, "Start");
				b.started = true;
				Call(b, "Update");
			}
			foreach (var r in all.OfType<Rigidbody2D>()) {
				r.velocity.y -= 9.81f * dt;
				r.transform.position.x += r.velocity.x * dt;
				r.transform.position.y += r.velocity.y * dt;
			}
			var cs = all.OfType<Collider2D>().ToList();
			var now = new HashSet<(Collider2D, Collider2D)>();
			for (int i = 0; i < cs.Count; i++)
				for (int j = i + 1; j < cs.Count; j++) {
					Collider2D a = cs[i], b = cs[j];
					Vector3 p = a.transform.position, q = b.transform.position;
					if (System.Math.Abs(p.x - q.x) * 2 >= a.size.x + b.size.x || System.Math.Abs(p.y - q.y) * 2 >= a.size.y + b.size.y || !Live(a) || !Live(b)) continue;
					if (!a.isTrigger && !b.isTrigger) {
						Rest(a, b);
						Rest(b, a);
					} else if (now.Add((a, b)) && !touching.Contains((a, b))) {
						a.gameObject.SendMessage("OnTriggerEnter2D", b);
						b.gameObject.SendMessage("OnTriggerEnter2D", a);
					}
				}
			touching = now;
			foreach (var v in invokes.Where(v => v.Item3 <= frame).ToList()) {
				invokes.Remove(v);
				if (Live(v.Item1)) Call(v.Item1, v.Item2);
			}
			Input.click = false;
			if (next == null) return;
			scene.Clear();
			invokes.Clear();
			levels[next]();
			loadedLevelName = next;
			next = null;
		}
		// A falling body rests on a collider that has none.
		static void Rest(Collider2D a, Collider2D b) {
			var r = a.GetComponent<Rigidbody2D>();
			if (r == null || b.GetComponent<Rigidbody2D>() != null || r.velocity.y > 0) return;
			a.transform.position.y = b.transform.position.y + (a.size.y + b.size.y) / 2;
			r.velocity.y = 0;
		}
	}
}

namespace UnityEngine.UI {
	public class Text : Component {
		public string text;
	}
}
