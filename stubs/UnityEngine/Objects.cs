// A stand-in for the Unity engine: objects, components and behaviours.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public class Object {
		string objectName;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		/// <summary>
		/// Only a null reference is false here. Unity also counts a destroyed object as false.
		/// </summary>
		public static implicit operator bool (Object o) {
			return !ReferenceEquals (o, null);
		}

		public static bool operator == (Object a, Object b) {
			return ReferenceEquals (a, b);
		}

		public static bool operator != (Object a, Object b) {
			return !ReferenceEquals (a, b);
		}

		public override bool Equals (object o) {
			return ReferenceEquals (this, o);
		}

		public override int GetHashCode () {
			return base.GetHashCode ();
		}

		// Copies a GameObject with copies of its components, keeping the original's active state.
		public static Object Instantiate (Object original) {
			// The cast means only a GameObject can be copied. Unity also takes components. Unity
			// runs a clone's Awake during Instantiate; here it waits for the next Host.Frame.
			GameObject source = (GameObject)original;
			GameObject copy = new GameObject (source.name + "(Clone)");
			copy.tag = source.tag;
			copy.components = source.components.Select (c => c.CopyFor (copy)).ToList ();
			copy.active = source.active;
			return copy;
		}
	}

	public class GameObject : Object {
		internal List<Component> components = new List<Component> ();
		internal bool active = true;
		public string tag = "Untagged";

		public GameObject (string name) {
			this.name = name;
			AddComponent<Transform> ();
			Host.scene.Add (this);
		}

		public Transform transform { get { return GetComponent<Transform> (); } }
		public Camera camera { get { return GetComponent<Camera> (); } }
		public Light light { get { return GetComponent<Light> (); } }
		public bool activeSelf { get { return active; } }

		public T GetComponent<T> () where T : Component {
			return components.OfType<T> ().FirstOrDefault ();
		}

		/// <summary>
		/// The new behaviour's Awake waits for the next frame or SetActive. Unity calls it inside
		/// AddComponent on an active object.
		/// </summary>
		public T AddComponent<T> () where T : Component, new () {
			T component = new T ();
			component.gameObject = this;
			components.Add (component);
			return component;
		}

		public void SetActive (bool value) {
			if (value == active) {
				return;
			}
			active = value;
			foreach (MonoBehaviour b in Behaviours ()) {
				if (value) {
					Host.Wake (b);
				} else if (b.awake) {
					Host.Send (b, "OnDisable");
				}
			}
		}

		/// <summary>
		/// Only this object's behaviours are reached. Unity also sends the message to children.
		/// </summary>
		public void BroadcastMessage (string methodName) {
			foreach (MonoBehaviour b in Behaviours ()) {
				Host.Send (b, methodName);
			}
		}

		internal List<MonoBehaviour> Behaviours () {
			return components.OfType<MonoBehaviour> ().ToList ();
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }

		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public Transform transform { get { return gameObject.transform; } }
		public AudioSource audio { get { return GetComponent<AudioSource> (); } }
		public GUIText guiText { get { return GetComponent<GUIText> (); } }
		public Renderer renderer { get { return GetComponent<Renderer> (); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody> (); } }
		public Collider collider { get { return GetComponent<Collider> (); } }

		public T GetComponent<T> () where T : Component {
			return gameObject.GetComponent<T> ();
		}

		// What the host's text screen shows of this component, or null.
		internal virtual string Describe () {
			return null;
		}

		internal Component CopyFor (GameObject owner) {
			Component copy = (Component)MemberwiseClone ();
			copy.gameObject = owner;
			MonoBehaviour behaviour = copy as MonoBehaviour;
			if (behaviour != null) {
				behaviour.awake = behaviour.started = false;
				behaviour.invokes = new List<Invocation> ();
			}
			return copy;
		}
	}

	public class Transform : Component {
		public Vector3 position;
	}

	public class MonoBehaviour : Component {
		internal bool awake, started;
		internal List<Invocation> invokes = new List<Invocation> ();

		public void InvokeRepeating (string methodName, float time, float repeatRate) {
			invokes.Add (new Invocation { method = methodName, due = Host.time + time, rate = repeatRate });
		}

		public void CancelInvoke () {
			invokes.Clear ();
		}
	}

	internal class Invocation {
		public string method;
		public double due;
		public float rate;
	}

	public class ExecuteInEditMode : Attribute {
	}
}
