// Plain stand-in of the Unity engine (not Unity): the value types and small static helpers the scripts call.
using System;
using System.Globalization;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator *(float d, Vector3 a) { return a * d; }

		// Axis 0, 1 or 2, for the stand-in's own box arithmetic.
		internal float this[int axis]
		{
			get { return axis == 0 ? x : axis == 1 ? y : z; }
			set { if (axis == 0) x = value; else if (axis == 1) y = value; else z = value; }
		}

		public override string ToString()
		{
			return string.Format(CultureInfo.InvariantCulture, "({0:0.0}, {1:0.0}, {2:0.0})", x, y, z);
		}
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

		// Degrees, turned about z, then x, then y.
		public static Quaternion Euler(float x, float y, float z)
		{
			double h = Math.PI / 360;
			double cx = Math.Cos(x * h), sx = Math.Sin(x * h), cy = Math.Cos(y * h), sy = Math.Sin(y * h), cz = Math.Cos(z * h), sz = Math.Sin(z * h);
			return new Quaternion((float)(cy * sx * cz + sy * cx * sz), (float)(sy * cx * cz - cy * sx * sz),
				(float)(cy * cx * sz - sy * sx * cz), (float)(cy * cx * cz + sy * sx * sz));
		}
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
	}

	public struct RaycastHit
	{
		public Vector3 point;
		public Collider collider;
	}

	public static class Mathf
	{
		public static float Sin(float f) { return (float)Math.Sin(f); }
	}

	public static class Random
	{
		static System.Random generator = new System.Random();

		public static int seed { set { generator = new System.Random(value); } }

		// From min up to but not including max; the ends may come in either order.
		public static int Range(int min, int max)
		{
			if (min > max) (min, max) = (max, min);
			return min == max ? min : generator.Next(min, max);
		}

		public static float Range(float min, float max)
		{
			if (min > max) (min, max) = (max, min);
			return min + (float)generator.NextDouble() * (max - min);
		}
	}

	public static class Screen
	{
		public static int width = 640;
		public static int height = 960;
	}

	public static class Time
	{
		internal static int frame;
		internal static double now { get { return frame / 60.0; } }
		/// <summary>
		/// Every frame lasts exactly 1/60 s here, unlike Unity, where deltaTime is the measured
		/// time since the last frame.
		/// </summary>
		public static float deltaTime { get { return 1 / 60f; } }
		public static float time { get { return (float)now; } }
	}

	public enum TouchPhase { Began }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input
	{
		internal static Touch? typed;
		public static int touchCount { get { return typed.HasValue ? 1 : 0; } }
		/// <summary>
		/// The index is ignored in this stub, unlike Unity, where it chooses among the current
		/// touches.
		/// </summary>
		public static Touch GetTouch(int index) { return typed.Value; }
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public static class Application
	{
		// The scene is changed at the end of the frame.
		public static void LoadLevel(string name) { Host.nextScene = name; }
	}

	public static class iPhoneUtils
	{
		public static void Vibrate() { Host.Print("vibrate"); }
	}
}
