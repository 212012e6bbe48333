// A stand-in for the Unity engine: the value types the scripts use.
using System;
using System.Globalization;

namespace UnityEngine {

	public struct Vector2 {
		public float x, y;

		public Vector2 (float x, float y) {
			this.x = x;
			this.y = y;
		}

		public static implicit operator Vector3 (Vector2 v) {
			return new Vector3 (v.x, v.y, 0);
		}
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 up { get { return new Vector3 (0, 1, 0); } }

		public static Vector3 operator + (Vector3 a, Vector3 b) {
			return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator * (Vector3 a, float d) {
			return new Vector3 (a.x * d, a.y * d, a.z * d);
		}

		public static implicit operator Vector2 (Vector3 v) {
			return new Vector2 (v.x, v.y);
		}

		/// <summary>
		/// Prints up to two decimals and drops trailing zeros, so (1, 2.5, 0) prints as shown.
		/// Unity prints a fixed number of decimals.
		/// </summary>
		public override string ToString () {
			return string.Format (CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##}, {2:0.##})", x, y, z);
		}
	}

	public struct Color {
		public float r, g, b, a;

		public Color (float r, float g, float b, float a = 1) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color white { get { return new Color (1, 1, 1); } }
		public static Color yellow { get { return new Color (1, 0.92f, 0.016f); } }

		public override string ToString () {
			return string.Format (CultureInfo.InvariantCulture, "RGBA({0:0.##}, {1:0.##}, {2:0.##}, {3:0.##})", r, g, b, a);
		}
	}

	public struct Rect {
		public float x, y, width, height;

		public Rect (float x, float y, float width, float height) {
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		/// <summary>
		/// Unity names each part, as in "(x:0.00, y:0.00, width:…)".
		/// </summary>
		public override string ToString () {
			return string.Format (CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##}, {2:0.##}, {3:0.##})", x, y, width, height);
		}
	}

	public struct Ray {
		public Vector3 origin;
		public Vector3 direction;

		public Ray (Vector3 origin, Vector3 direction) {
			this.origin = origin;
			this.direction = direction;
		}
	}

	public struct Bounds {
		public Vector3 center;
		public Vector3 size;

		public Bounds (Vector3 center, Vector3 size) {
			this.center = center;
			this.size = size;
		}

		// Whether the ray meets the box: its stretches between each pair of faces overlap ahead of it.
		public bool IntersectRay (Ray ray) {
			float near = 0, far = float.PositiveInfinity;
			return Slab (ray.origin.x, ray.direction.x, center.x, size.x, ref near, ref far)
				&& Slab (ray.origin.y, ray.direction.y, center.y, size.y, ref near, ref far)
				&& Slab (ray.origin.z, ray.direction.z, center.z, size.z, ref near, ref far);
		}

		static bool Slab (float origin, float direction, float center, float size, ref float near, ref float far) {
			if (direction == 0) {
				return Math.Abs (origin - center) <= size / 2;
			}
			float enter = (center - size / 2 - origin) / direction, leave = (center + size / 2 - origin) / direction;
			near = Math.Max (near, Math.Min (enter, leave));
			far = Math.Min (far, Math.Max (enter, leave));
			return near <= far;
		}
	}
}
