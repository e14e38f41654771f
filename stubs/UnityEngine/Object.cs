// Stand-in for the Unity engine (not the engine): objects, components and behaviours, with the
// members the game's scripts call and the few a host needs to build a scene.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {

	public class Object {
		public virtual string name { get; set; }
		internal bool destroyed;

		// False when null or destroyed.
		public static implicit operator bool (Object o) {
			return o != null && !o.destroyed;
		}

		public static void Destroy (GameObject obj) {
			obj.destroyed = true;
			foreach (Component c in obj.components) {
				c.destroyed = true;
			}
			Engine.objects.Remove(obj);
		}

		// A copy with copies of its components, in the scene, woken on the next frame.
		public static GameObject Instantiate (GameObject original, Vector3 position, Quaternion rotation) {
			GameObject copy = new GameObject(original.name);
			copy.tag = original.tag;
			copy.layer = original.layer;
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (Component c in original.components) {
				if (!(c is Transform)) {
					copy.components.Add(c.CopyTo(copy));
				}
			}
			return copy;
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public int layer;
		// An inactive object is not found and gets no calls.
		public bool active = true;
		public Transform transform;
		internal List<Component> components = new List<Component>();

		// Joins the loaded scene.
		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public GameObject gameObject {
			get { return this; }
		}

		public T GetComponent<T> () {
			foreach (Component c in components) {
				if (c is T found) {
					return found;
				}
			}
			return default(T);
		}

		public T AddComponent<T> () where T : Component, new() {
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public static GameObject Find (string name) {
			foreach (GameObject o in Engine.objects) {
				if (o.active && o.name == name) {
					return o;
				}
			}
			return null;
		}

		public static GameObject FindGameObjectWithTag (string tag) {
			GameObject[] found = FindGameObjectsWithTag(tag);
			return found.Length > 0 ? found[0] : null;
		}

		public static GameObject FindWithTag (string tag) {
			return FindGameObjectWithTag(tag);
		}

		public static GameObject[] FindGameObjectsWithTag (string tag) {
			List<GameObject> found = new List<GameObject>();
			foreach (GameObject o in Engine.objects) {
				if (o.active && o.tag == tag) {
					found.Add(o);
				}
			}
			return found.ToArray();
		}

		// Calls the method, of any access, on each behaviour of the object that has it, as the
		// engine does for contacts.
		public void SendMessage (string methodName, object value) {
			if (!active || destroyed) {
				return;
			}
			foreach (Component c in components.ToArray()) {
				if (c is MonoBehaviour) {
					Engine.Call((MonoBehaviour)c, methodName, value);
				}
			}
		}
	}

	public class Component : Object {
		public GameObject gameObject;

		public Transform transform {
			get { return gameObject.transform; }
		}

		public string tag {
			get { return gameObject.tag; }
		}

		public override string name {
			get { return gameObject.name; }
		}

		public T GetComponent<T> () {
			return gameObject.GetComponent<T>();
		}

		internal Component CopyTo (GameObject owner) {
			Component c = (Component)MemberwiseClone();
			c.gameObject = owner;
			if (c is MonoBehaviour b) {
				b.woken = false;
				b.started = false;
			}
			return c;
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool woken;
		internal bool started;

		// Runs at once to its first yield; it ends with its object.
		public void StartCoroutine (IEnumerator routine) {
			Engine.StartCoroutine(this, routine);
		}

		public static void print (object message) {
			Debug.Log(message);
		}
	}

	public class WaitForSeconds {
		internal float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}

	public class Transform : Component {
		// No parenting: position and localPosition are the same point.
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);

		public Vector3 localPosition {
			get { return position; }
			set { position = value; }
		}

		// Along the object's own axes.
		public void Translate (Vector3 translation) {
			position += rotation * translation;
		}

		public void Rotate (Vector3 eulerAngles) {
			rotation = rotation * Quaternion.AngleAxis(eulerAngles.y, Vector3.up) * Quaternion.AngleAxis(eulerAngles.x, Vector3.right) * Quaternion.AngleAxis(eulerAngles.z, Vector3.forward);
		}
	}
}
