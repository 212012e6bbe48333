// A stand-in for the Unity engine: the components and assets the scripts use.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace UnityEngine {

	public class AudioClip : Object {
	}

	public class AudioSource : Component {
		public AudioClip clip;
		public float pitch = 1;
		public float volume = 1;

		public bool isPlaying { get; private set; }

		// Each call starts the clip from its beginning.
		public void Play () {
			Debug.Log (name + " plays " + clip.name);
			isPlaying = true;
		}

		public void Stop () {
			isPlaying = false;
		}

		public void PlayOneShot (AudioClip clip) {
			Debug.Log (name + " plays " + clip.name + " once");
		}
	}

	public static class AudioListener {
		public static bool pause;
	}

	public class Texture : Object {
	}

	public class Texture2D : Texture {
	}

	public class Material : Object {
		public Color color = Color.white;
		public Vector2 mainTextureOffset;

		/// <summary>
		/// The property name is ignored: any call changes the main texture offset. Unity sets the
		/// offset of the named texture.
		/// </summary>
		public void SetTextureOffset (string propertyName, Vector2 offset) {
			mainTextureOffset = offset;
		}
	}

	public class Font : Object {
		public Material material = new Material ();
	}

	public class GUIText : Component {
		public string text = "";
		public int fontSize;
		public Font font = new Font ();

		internal override string Describe () {
			if (text == "") {
				return null;
			}
			Color color = font.material.color;
			return color.Equals (Color.white) ? text : text + " [" + color + "]";
		}
	}

	public class Renderer : Component {
		public bool enabled = true;
		public Material material = new Material ();

		internal override string Describe () {
			if (!enabled) {
				return null;
			}
			Vector2 offset = material.mainTextureOffset;
			return "at " + transform.position + (offset.x == 0 && offset.y == 0 ? "" : " offset " + (Vector3)offset);
		}
	}

	public class SpriteRenderer : Renderer {
	}

	public class Rigidbody : Component {
		public Vector3 angularVelocity;

		/// <summary>
		/// The torque is added straight to angularVelocity, with no mass, inertia or time step.
		/// Unity applies it as a force during physics steps.
		/// </summary>
		public void AddTorque (Vector3 torque) {
			angularVelocity += torque;
		}

		internal override string Describe () {
			return "spin " + angularVelocity;
		}
	}

	public class Rigidbody2D : Component {
		public Vector2 velocity;

		internal override string Describe () {
			return velocity.x == 0 && velocity.y == 0 ? null : "velocity " + (Vector3)velocity;
		}
	}

	public class Collider : Component {
		public Vector3 size;

		/// <summary>
		/// The box is the size field centred on the position, with no scale or rotation. Unity
		/// derives world bounds from the collider's shape and transform.
		/// </summary>
		public Bounds bounds { get { return new Bounds (transform.position, size); } }
	}

	public class Collider2D : Component {
	}

	public class Collision2D {
		public Collider2D collider;
		public GameObject gameObject;
	}

	public class RuntimeAnimatorController : Object {
	}

	public class Animator : Component {
		public RuntimeAnimatorController runtimeAnimatorController;
		Dictionary<string, bool> bools = new Dictionary<string, bool> ();

		public void SetBool (string name, bool value) {
			bools[name] = value;
		}

		internal override string Describe () {
			List<string> shown = bools.Where (b => b.Value).Select (b => b.Key).ToList ();
			if (runtimeAnimatorController) {
				shown.Insert (0, runtimeAnimatorController.name);
			}
			return shown.Count == 0 ? null : "animator " + string.Join (" ", shown);
		}
	}

	// An orthographic camera looking along z.
	public class Camera : Component {
		public float aspect = (float) Screen.width / Screen.height;
		public float orthographicSize = 5;
		public Color backgroundColor;

		// The first active camera tagged MainCamera.
		public static Camera main {
			get { return Host.scene.Where (go => go.active && go.tag == "MainCamera").Select (go => go.GetComponent<Camera> ()).FirstOrDefault (); }
		}

		public Ray ScreenPointToRay (Vector3 position) {
			Vector3 at = transform.position;
			return new Ray (new Vector3 (at.x + (position.x / Screen.width * 2 - 1) * orthographicSize * aspect,
				at.y + (position.y / Screen.height * 2 - 1) * orthographicSize, at.z), new Vector3 (0, 0, 1));
		}

		internal Vector3 WorldToScreenPoint (Vector3 position) {
			Vector3 at = transform.position;
			return new Vector3 (((position.x - at.x) / (orthographicSize * aspect) + 1) / 2 * Screen.width,
				((position.y - at.y) / orthographicSize + 1) / 2 * Screen.height, position.z - at.z);
		}

		internal override string Describe () {
			return "background " + backgroundColor;
		}
	}

	public class Light : Component {
		public float intensity;
		public Color color;

		internal override string Describe () {
			return string.Format (CultureInfo.InvariantCulture, "light {0:0.##} {1}", intensity, color);
		}
	}
}
