// Stand-in for the Unity engine: values, maths, time, input and the pointer's raycast.
using System;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public Vector3 (float x, float y) : this (x, y, 0f) { }

		public static Vector3 up => new Vector3 (0f, 1f, 0f);

		public float magnitude => (float)Math.Sqrt (x * x + y * y + z * z);

		public static Vector3 operator + (Vector3 a, Vector3 b) => new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);

		public static Vector3 operator - (Vector3 a, Vector3 b) => new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);

		public static Vector3 operator * (Vector3 a, float d) => new Vector3 (a.x * d, a.y * d, a.z * d);

		public override string ToString () => "(" + x.ToString ("0.00") + ", " + y.ToString ("0.00") + ", " + z.ToString ("0.00") + ")";
	}

	public struct Quaternion
	{
		/// <summary>
		/// Yields an all-zero value, because the stub has no fields; Unity's identity is (0, 0, 0,
		/// 1).
		/// </summary>
		public static Quaternion identity => new Quaternion ();
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color (float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color white => new Color (1f, 1f, 1f, 1f);

		public static Color gray => new Color (0.5f, 0.5f, 0.5f, 1f);

		public override string ToString () => "RGBA(" + r + ", " + g + ", " + b + ", " + a + ")";
	}

	public static class Mathf
	{
		public static float Abs (float f) => Math.Abs (f);

		public static float Sin (float f) => (float)Math.Sin (f);

		public static float Clamp (float value, float min, float max) => Math.Clamp (value, min, max);

		public static float Lerp (float a, float b, float t) => a + (b - a) * Math.Clamp (t, 0f, 1f);
	}

	/// <summary>Game time runs in fixed steps of Engine.step.</summary>
	public static class Time
	{
		public static float time => Engine.frame * Engine.step;

		public static float deltaTime => Engine.step;

		public static float timeSinceLevelLoad => (Engine.frame - Engine.levelFrame) * Engine.step;
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}

	public enum KeyCode { Escape = 27 }

	/// <summary>Button 0 is the pointer; Fire1 is held while it is.</summary>
	public static class Input
	{
		public static Vector3 mousePosition => Engine.mousePosition;

		public static Vector3 acceleration => Engine.acceleration;

		public static bool GetMouseButtonDown (int button) => button == 0 && Engine.down;

		public static bool GetMouseButtonUp (int button) => button == 0 && Engine.up;

		public static bool GetButton (string buttonName) => buttonName == "Fire1" && Engine.held;

		public static bool GetKeyDown (KeyCode key) => key == KeyCode.Escape && Engine.escape;
	}

	public struct Ray { }

	public struct RaycastHit
	{
		public Collider collider;
	}

	public static class Physics
	{
		/// <summary>Hits the object under the pointer, when it is active and has an enabled collider.</summary>
		public static bool Raycast (Ray ray, out RaycastHit hitInfo)
		{
			// The ray is ignored and the hit is whatever Engine.pointer names, unlike Unity, which
			// casts the ray against colliders.
			GameObject over = Engine.Hit ();
			hitInfo = new RaycastHit { collider = over?.GetComponent<Collider> () };
			return over != null;
		}
	}
}
