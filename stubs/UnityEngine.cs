// A stand-in for the Unity engine, holding only what the scene's scripts call and what the host
// needs to run them. There is no physics, rendering or scene loading: the host moves objects and
// sends the messages.
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		// The scripts destroy only components: the component leaves its object.
		public static void Destroy (Object obj) {
			Component c = (Component)obj;
			c.gameObject.components.Remove (c);
		}
	}

	public class GameObject : Object {
		internal List<Component> components = new List<Component> ();
		public string name;
		public string tag = "Untagged";
		public Transform transform;
		public bool activeSelf { get; private set; }

		public GameObject (string name) {
			this.name = name;
			activeSelf = true;
			transform = AddComponent<Transform> ();
		}
		public void SetActive (bool value) {
			activeSelf = value;
		}
		public T AddComponent<T> () where T : Component, new () {
			T c = new T ();
			c.gameObject = this;
			components.Add (c);
			return c;
		}
		public T GetComponent<T> () where T : Component {
			foreach (Component c in components) {
				if (c is T) {
					return (T)c;
				}
			}
			return null;
		}
		// Calls the named method, private or public, on each script of the object, as Unity sends
		// Start, Update and the trigger and collision messages.
		public void SendMessage (string methodName, object value = null) {
			foreach (Component c in new List<Component> (components)) {
				MethodInfo m = c.GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if (c is MonoBehaviour && m != null) {
					m.Invoke (c, m.GetParameters ().Length == 0 ? null : new object[] { value });
				}
			}
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public T GetComponent<T> () where T : Component {
			return gameObject.GetComponent<T> ();
		}
	}
	public class Behaviour : Component {
	}
	public class MonoBehaviour : Behaviour {
	}

	public class Transform : Component {
		public Vector3 position;
		public Vector3 eulerAngles;

		// Turns the position about point (Rodrigues' formula) and adds the angle about axis to
		// eulerAngles, each angle kept in [0, 360).
		public void RotateAround (Vector3 point, Vector3 axis, float angle) {
			Vector3 k = axis.normalized;
			Vector3 v = position - point;
			double rad = angle * System.Math.PI / 180;
			float cos = (float)System.Math.Cos (rad);
			float sin = (float)System.Math.Sin (rad);
			Vector3 cross = new Vector3 (k.y * v.z - k.z * v.y, k.z * v.x - k.x * v.z, k.x * v.y - k.y * v.x);
			float dot = k.x * v.x + k.y * v.y + k.z * v.z;
			position = point + v * cos + cross * sin + k * (dot * (1 - cos));
			Vector3 e = eulerAngles + k * angle;
			eulerAngles = new Vector3 (Wrap (e.x), Wrap (e.y), Wrap (e.z));
		}
		static float Wrap (float a) {
			a = a % 360f;
			return a < 0 ? a + 360f : a;
		}
	}

	public struct Vector3 {
		public float x, y, z;
		public static readonly Vector3 zero = new Vector3 (0, 0, 0);
		public static readonly Vector3 forward = new Vector3 (0, 0, 1);
		public static readonly Vector3 left = new Vector3 (-1, 0, 0);
		public static readonly Vector3 right = new Vector3 (1, 0, 0);

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}
		public Vector3 normalized {
			get {
				float m = (float)System.Math.Sqrt (x * x + y * y + z * z);
				return m > 0 ? this * (1 / m) : zero;
			}
		}
		public static Vector3 operator + (Vector3 a, Vector3 b) {
			return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		}
		public static Vector3 operator - (Vector3 a, Vector3 b) {
			return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		}
		public static Vector3 operator - (Vector3 a) {
			return new Vector3 (-a.x, -a.y, -a.z);
		}
		public static Vector3 operator * (Vector3 a, float d) {
			return new Vector3 (a.x * d, a.y * d, a.z * d);
		}
	}

	public class Rigidbody : Component {
		public Vector3 velocity;
		// One physics step of 0.02 s on a mass of 1.
		public void AddForce (Vector3 force) {
			velocity = velocity + force * 0.02f;
		}
	}
	public class Collider : Component {
		public Rigidbody attachedRigidbody { get { return GetComponent<Rigidbody> (); } }
	}
	public class Collision {
		public GameObject gameObject;
		public Collision (GameObject gameObject) {
			this.gameObject = gameObject;
		}
	}

	public class Animator : Behaviour {
		// The triggers set, so the host can see them.
		public List<string> triggers = new List<string> ();
		public void SetTrigger (string name) {
			triggers.Add (name);
		}
	}
	public class Animation : Behaviour {
		public bool isPlaying;
		public void Play () {
			isPlaying = true;
		}
	}

	public static class Random {
		static System.Random source = new System.Random ();
		// Either bound may be the lower one.
		public static float Range (float min, float max) {
			return min + (float)source.NextDouble () * (max - min);
		}
	}
	public static class Mathf {
		public static float Abs (float f) {
			return System.Math.Abs (f);
		}
	}

	public enum KeyCode { Escape }
	public static class Input {
		// The keys the host presses for the current frame.
		public static List<KeyCode> keysDown = new List<KeyCode> ();
		public static bool GetKeyDown (KeyCode key) {
			return keysDown.Contains (key);
		}
	}
	public static class Application {
		// The level last asked for, so the host can load it.
		public static int loadedLevel;
		public static void LoadLevel (int index) {
			loadedLevel = index;
		}
	}

	public static class PlayerPrefs {
		// Kept in a plain file in the working folder, so values last from one run to the next.
		const string FileName = "PlayerPrefs.txt";
		static Dictionary<string, int> saved;

		public static int GetInt (string key) {
			int value;
			Load ().TryGetValue (key, out value);
			return value;
		}
		public static void SetInt (string key, int value) {
			Load () [key] = value;
			List<string> lines = new List<string> ();
			foreach (KeyValuePair<string, int> kv in saved) {
				lines.Add (kv.Key + "=" + kv.Value);
			}
			File.WriteAllLines (FileName, lines);
		}
		static Dictionary<string, int> Load () {
			if (saved == null) {
				saved = new Dictionary<string, int> ();
				if (File.Exists (FileName)) {
					foreach (string line in File.ReadAllLines (FileName)) {
						string[] kv = line.Split ('=');
						saved [kv [0]] = int.Parse (kv [1]);
					}
				}
			}
			return saved;
		}
	}
}

namespace UnityEngine.UI {
	public class Text : Behaviour {
		public string text;
	}
	public class Slider : Behaviour {
	}
}
