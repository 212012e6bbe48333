// A stand-in for the Unity engine: the host's part. It keeps the scene, runs frames as Unity calls
// the scripts, feeds a click, a key or a collision, and prints the text screen.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;

namespace UnityEngine {

	public static class Host {
		internal static List<GameObject> scene = new List<GameObject> ();
		internal static double time;
		public static bool quit;
		static Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo> ();

		// Empties the scene and sets the engine back to how a new start finds it.
		public static void Clear () {
			scene.Clear ();
			GUI.drawn.Clear ();
			time = 0;
			quit = false;
			Time.timeScale = 1;
			AudioListener.pause = false;
			Application.isEditor = true;
			Application.platform = RuntimePlatform.LinuxEditor;
			Social.localUser = new LocalUser ();
			Social.scores.Clear ();
			Social.achievements.Clear ();
			PlayerPrefs.path = PlayerPrefs.path; // read again from the file
		}

		// The object of that name, an active one first.
		public static GameObject Find (string name) {
			return scene.Where (go => go.name == name).OrderBy (go => !go.active).FirstOrDefault ();
		}

		public static void Frame () {
			List<GameObject> objects = scene.ToList ();
			Pass (objects, b => {
				if (!b.awake) {
					Wake (b);
				}
			});
			Pass (objects, Begin);
			if (Time.timeScale > 0) {
				Pass (objects, b => Call (b, "FixedUpdate"));
			}
			Pass (objects, b => Call (b, "Update"));
			time += Time.deltaTime;
			Pass (objects, Due);
			GUI.drawn.Clear ();
			Pass (objects, b => Call (b, "OnGUI"));
			Input.down = false;
			Input.key = KeyCode.None;
		}

		// The mouse held down for one frame at the point, then released for one.
		public static void Click (Vector3 point) {
			Input.mousePosition = point;
			Input.held = Input.down = true;
			Frame ();
			Input.held = false;
			Frame ();
		}

		public static void Key (KeyCode key) {
			Input.key = key;
			Frame ();
		}

		public static void Collide (GameObject body, GameObject other) {
			Collision2D collision = new Collision2D { collider = other.GetComponent<Collider2D> (), gameObject = other };
			foreach (MonoBehaviour b in body.Behaviours ()) {
				Send (b, "OnCollisionEnter2D", collision);
			}
		}

		// The inspector: sets a public field of a component on the object from its text.
		public static bool Set (GameObject go, string field, string value) {
			foreach (Component c in go.components) {
				FieldInfo info = c.GetType ().GetField (field);
				if (info != null) {
					info.SetValue (c, Convert.ChangeType (value, info.FieldType, CultureInfo.InvariantCulture));
					return true;
				}
			}
			return false;
		}

		// The centre, in mouse coordinates, of the named object's collider or of the GUI button so
		// labelled in the last frame.
		public static Vector3? Locate (string name) {
			GameObject go = Find (name);
			if (go != null && go.GetComponent<Collider> () != null) {
				return Camera.main.WorldToScreenPoint (go.GetComponent<Collider> ().bounds.center);
			}
			foreach (var drawn in GUI.drawn.Where (d => d.kind == "button" && d.text == name)) {
				return new Vector3 (drawn.rect.x + drawn.rect.width / 2, Screen.height - drawn.rect.y - drawn.rect.height / 2, 0);
			}
			return null;
		}

		public static string Show () {
			StringBuilder screen = new StringBuilder ();
			foreach (GameObject go in scene.Where (o => o.active)) {
				foreach (Component c in go.components) {
					string shown = c.Describe ();
					if (shown != null) {
						screen.AppendLine (go.name + ": " + shown);
					}
				}
			}
			foreach (var drawn in GUI.drawn) {
				screen.AppendLine ("GUI " + drawn.kind + " \"" + drawn.text + "\" " + drawn.rect);
			}
			return screen.ToString ();
		}

		internal static void Wake (MonoBehaviour b) {
			if (!b.awake) {
				b.awake = true;
				Send (b, "Awake");
			}
			Send (b, "OnEnable");
		}

		static void Pass (List<GameObject> objects, Action<MonoBehaviour> action) {
			foreach (GameObject go in objects) {
				foreach (MonoBehaviour b in go.Behaviours ()) {
					if (go.active) {
						action (b);
					}
				}
			}
		}

		static void Begin (MonoBehaviour b) {
			if (b.awake && !b.started) {
				b.started = true;
				Send (b, "Start");
			}
		}

		static void Call (MonoBehaviour b, string message) {
			Begin (b);
			if (b.started) {
				Send (b, message);
			}
		}

		static void Due (MonoBehaviour b) {
			foreach (Invocation invocation in b.invokes.ToList ()) {
				if (invocation.due <= time && b.invokes.Contains (invocation)) {
					invocation.due += invocation.rate;
					Send (b, invocation.method);
				}
			}
		}

		// Messages are found by name, private ones too, as Unity finds them.
		internal static void Send (MonoBehaviour b, string message, params object[] args) {
			MethodInfo method;
			if (!messages.TryGetValue ((b.GetType (), message), out method)) {
				method = b.GetType ().GetMethod (message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic,
					null, args.Select (a => a.GetType ()).ToArray (), null);
				messages[(b.GetType (), message)] = method;
			}
			if (method != null) {
				method.Invoke (b, BindingFlags.DoNotWrapExceptions, null, args, null);
			}
		}
	}
}
