// A plain stand-in for the Unity engine, which does not run here: only the members that src/ and
// example/ use. Application.Step runs one frame: Awake (all new), then Start, once per component;
// Update; timed Destroy; physics; OnGUI; then the level asked for with LoadLevel replaces the
// scene. Physics is plain: gravity and velocity, a falling body rests on top of a solid box, and
// boxes that begin to touch get OnTriggerEnter or OnCollisionEnter. A prefab is an inactive
// object; Instantiate puts an active copy of it into the scene.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public struct Quaternion {}

	public enum ForceMode { Force, Impulse }

	public struct Vector3 {
		public float x, y, z;
		public static readonly Vector3 up = new Vector3(0, 1, 0), down = new Vector3(0, -1, 0), right = new Vector3(1, 0, 0),
			forward = new Vector3(0, 0, 1), back = new Vector3(0, 0, -1), one = new Vector3(1, 1, 1), zero = new Vector3();
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public float this[int i] => i == 0 ? x : i == 1 ? y : z;
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public override string ToString() => FormattableString.Invariant($"({x:F1}, {y:F1}, {z:F1})");
	}

	public class Object {
		public string name;

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			GameObject root = (GameObject)original;
			Dictionary<Object, Object> copies = new Dictionary<Object, Object>();
			foreach (GameObject g in GameObject.scene.Where(g => g.IsUnder(root)).ToList()) {
				GameObject copy = (GameObject)g.MemberwiseClone();
				copies[g] = copy;
				copy.components = g.components.Select(c => (Component)(copies[c] = (Object)c.MemberwiseClone())).ToList();
				GameObject.scene.Add(copy);
			}
			// References inside the copied hierarchy point at the copies, as in Unity.
			foreach (Object c in copies.Values.OfType<Component>())
				for (Type t = c.GetType(); t != typeof(Object); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (f.GetValue(c) is Object o && copies.ContainsKey(o))
							f.SetValue(c, copies[o]);
			GameObject clone = (GameObject)copies[root];
			clone.name += "(Clone)";
			// The clone is always made active here, unlike Unity, where a copy of an inactive
			// object stays inactive.
			clone.activeSelf = true;
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			return clone;
		}

		/// <summary>
		/// Only GameObjects can be destroyed here: a component throws on the cast, while Unity
		/// removes just that component.
		/// </summary>
		public static void Destroy(Object obj, float t = 0) => Application.doomed.Add(((GameObject)obj, Time.time + t));
	}

	public class GameObject : Object {
		public static List<GameObject> scene = new List<GameObject>();
		public string tag = "Untagged";
		public int layer;
		public bool activeSelf = true;
		internal List<Component> components = new List<Component>();

		public GameObject(string name) {
			this.name = name;
			AddComponent<Transform>();
			scene.Add(this);
		}

		public Transform transform => GetComponent<Transform>();
		public AudioSource audio => GetComponent<AudioSource>();
		public Rigidbody rigidbody => GetComponent<Rigidbody>();
		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value) => activeSelf = value;

		public T AddComponent<T>() where T : Component, new() {
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

		/// <summary>
		/// A message that no component handles is silently ignored, whereas Unity's default
		/// SendMessage logs an error.
		/// </summary>
		public void SendMessage(string methodName, object value = null) {
			foreach (Component c in components.ToList())
				c.Call(methodName, value);
		}

		public static GameObject Find(string name) => scene.FirstOrDefault(g => g.activeInHierarchy && g.name == name);

		public static GameObject FindGameObjectWithTag(string tag) => scene.FirstOrDefault(g => g.activeInHierarchy && g.tag == tag);

		internal bool IsUnder(GameObject root) => this == root || (transform.parent != null && transform.parent.gameObject.IsUnder(root));
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public AudioSource audio => gameObject.audio;
		public Rigidbody rigidbody => gameObject.rigidbody;

		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

		internal void Call(string methodName, object value = null) {
			MethodInfo m = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null) m.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { value });
		}
	}

	public class MonoBehaviour : Component {
		internal bool started;
	}

	public class Transform : Component {
		/// <summary>
		/// A plain field with no rotation or scale: setting it keeps localPosition, so the world
		/// position shifts. Unity keeps the world position instead.
		/// </summary>
		public Transform parent;
		public Quaternion rotation;
		private Vector3 localPosition;

		public Vector3 position {
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value + parent.position * -1; }
		}

		public void Translate(float x, float y, float z) => position += new Vector3(x, y, z);
	}

	public class AudioSource : Component {
		public bool isPlaying;
		public void Play() => isPlaying = true;
	}

	public class GUIText : Component {
		public string text;
	}

	public class Animator : Component {
		private Dictionary<string, bool> bools = new Dictionary<string, bool>();
		public void SetBool(string name, bool value) => bools[name] = value;
		public bool GetBool(string name) => bools.TryGetValue(name, out bool value) && value;
	}

	public class Rigidbody : Component {
		public Vector3 velocity;
		public float mass = 1;
		public bool useGravity = true;

		public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force) {
			velocity += force * ((mode == ForceMode.Impulse ? 1 : Time.fixedDeltaTime) / mass);
		}
	}

	public class Collider : Component {
		public bool isTrigger;
		public Vector3 center, size = Vector3.one;
		internal Vector3 min => transform.position + center + size * -0.5f;
		internal Vector3 max => transform.position + center + size * 0.5f;
	}

	public class Collision {
		public GameObject gameObject;
	}

	/// <summary>Stands in for the project's layer settings: each name asked for gets its own layer.</summary>
	public static class LayerMask {
		private static List<string> names = new List<string> { "Default" };

		/// <summary>
		/// Unity returns -1 for a name the project does not define.
		/// </summary>
		public static int NameToLayer(string layerName) {
			if (!names.Contains(layerName)) names.Add(layerName);
			return names.IndexOf(layerName);
		}
	}

	public static class Physics {
		private static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		internal static List<T> Active<T>(int layerMask = -1) where T : Component =>
			GameObject.scene.Where(g => g.activeInHierarchy && (layerMask >> g.layer & 1) != 0).SelectMany(g => g.components.OfType<T>()).ToList();

		/// <summary>Hits a box within distance, the end included; a box that holds the origin is skipped.</summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, float distance, int layerMask = -1) {
			foreach (Collider c in Active<Collider>(layerMask)) {
				Vector3 min = c.min, max = c.max;
				float near = 0, far = distance;
				bool inside = true;
				for (int i = 0; i < 3; i++) {
					inside &= min[i] <= origin[i] && origin[i] <= max[i];
					if (direction[i] == 0) {
						if (origin[i] < min[i] || origin[i] > max[i]) far = -1;
					} else {
						float t1 = (min[i] - origin[i]) / direction[i], t2 = (max[i] - origin[i]) / direction[i];
						near = Math.Max(near, Math.Min(t1, t2));
						far = Math.Min(far, Math.Max(t1, t2));
					}
				}
				if (!inside && near <= far) return true;
			}
			return false;
		}

		private static bool Overlap(Collider a, Collider b) {
			Vector3 aMin = a.min, aMax = a.max, bMin = b.min, bMax = b.max;
			for (int i = 0; i < 3; i++)
				if (aMax[i] < bMin[i] - 0.001f || bMax[i] < aMin[i] - 0.001f) return false;
			return true;
		}

		internal static void Step() {
			List<Collider> all = Active<Collider>();
			foreach (Rigidbody r in Active<Rigidbody>()) {
				Collider c = r.GetComponent<Collider>();
				float bottom = c.min.y;
				if (r.useGravity) r.velocity.y -= 9.81f * Time.deltaTime;
				r.transform.position += r.velocity * Time.deltaTime;
				foreach (Collider o in all)
					if (o != c && !o.isTrigger && r.velocity.y <= 0 && bottom >= o.max.y - 0.01f && Overlap(c, o)) {
						Vector3 p = r.transform.position;
						r.transform.position = new Vector3(p.x, o.max.y - c.center.y + c.size.y * 0.5f, p.z);
						r.velocity.y = 0;
					}
			}
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++) {
					Collider a = all[i], b = all[j];
					if (!Overlap(a, b) || !now.Add((a, b)) || touching.Contains((a, b))) continue;
					// Any two overlapping boxes get messages here, even with no Rigidbody, while
					// Unity needs a Rigidbody on one of the pair. There is no Stay or Exit
					// message.
					if (a.isTrigger || b.isTrigger) {
						a.gameObject.SendMessage("OnTriggerEnter", b);
						b.gameObject.SendMessage("OnTriggerEnter", a);
					} else {
						a.gameObject.SendMessage("OnCollisionEnter", new Collision { gameObject = b.gameObject });
						b.gameObject.SendMessage("OnCollisionEnter", new Collision { gameObject = a.gameObject });
					}
				}
			touching = now;
		}
	}

	public static class Input {
		internal static Dictionary<string, float> axes = new Dictionary<string, float>(), last = axes;

		/// <summary>
		/// Returns the held value as given, with no smoothing, and 0 for an unknown name, where
		/// Unity throws for an axis it does not define.
		/// </summary>
		public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float value) ? value : 0;
		public static float GetAxisRaw(string axisName) => GetAxis(axisName);

		public static bool GetButtonDown(string buttonName) => GetAxis(buttonName) != 0 && !(last.TryGetValue(buttonName, out float before) && before != 0);
	}

	public static class Time {
		public static float deltaTime = 0.02f, fixedDeltaTime = 0.02f, time;
	}

	public static class Debug {
		public static void Log(object message) => Console.WriteLine(message);
	}

	public static class Application {
		/// <summary>The scenes by name; the host registers a builder for each.</summary>
		public static Dictionary<string, Action> levels = new Dictionary<string, Action>();
		public static string loadedLevelName;
		public static bool quit;
		internal static List<(GameObject obj, float at)> doomed = new List<(GameObject, float)>();
		private static string nextLevel;

		public static void LoadLevel(string name) => nextLevel = name;
		public static void Quit() => quit = true;

		/// <summary>Replaces the scene with the named one at once.</summary>
		public static void Load(string name) {
			GameObject.scene.Clear();
			doomed.Clear();
			loadedLevelName = name;
			levels[name]();
		}

		/// <summary>Runs one frame with these input axes held.</summary>
		public static void Step(Dictionary<string, float> input) {
			Input.last = Input.axes;
			Input.axes = input;
			Time.time += Time.deltaTime;
			// What a Start instantiates is started in the same frame.
			for (List<MonoBehaviour> fresh; (fresh = Physics.Active<MonoBehaviour>().Where(b => !b.started).ToList()).Count > 0; ) {
				// Awake runs only at the next Step, whereas Unity calls it as soon as an active
				// object is created.
				foreach (MonoBehaviour b in fresh) b.Call("Awake");
				foreach (MonoBehaviour b in fresh) { b.started = true; b.Call("Start"); }
			}
			foreach (MonoBehaviour b in Physics.Active<MonoBehaviour>()) b.Call("Update");
			foreach (var d in doomed.Where(d => d.at <= Time.time).ToList()) {
				doomed.Remove(d);
				GameObject.scene.RemoveAll(g => g.IsUnder(d.obj));
			}
			Physics.Step();
			foreach (MonoBehaviour b in Physics.Active<MonoBehaviour>()) b.Call("OnGUI");
			if (nextLevel != null) Load(nextLevel);
			nextLevel = null;
		}
	}
}
