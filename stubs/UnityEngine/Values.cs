// A plain stand-in for the Unity engine (the engine can't be had here): the value types and static
// helpers that the game's scripts call.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z = 0)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 left => new Vector3(-1, 0);
		public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

		public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
	}

	/// <summary>
	/// A turn about z, in degrees: the only turns the scripts make.
	/// </summary>
	public struct Quaternion
	{
		readonly float angle;

		internal Quaternion(float angle)
		{
			this.angle = angle;
		}

		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			var radians = q.angle * Math.PI / 180;
			float cos = (float)Math.Cos(radians), sin = (float)Math.Sin(radians);
			return new Vector3(cos * v.x - sin * v.y, sin * v.x + cos * v.y, v.z);
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a)
		{
			(this.r, this.g, this.b, this.a) = (r, g, b, a);
		}
	}

	public struct Bounds
	{
		internal Vector3 center;
		public Vector3 size;

		public bool Intersects(Bounds other)
		{
			var gap = center - other.center;
			return Math.Abs(gap.x) * 2 <= size.x + other.size.x && Math.Abs(gap.y) * 2 <= size.y + other.size.y
				&& Math.Abs(gap.z) * 2 <= size.z + other.size.z;
		}
	}

	public static class Mathf
	{
		public const float Rad2Deg = (float)(180 / Math.PI);

		public static float Atan2(float y, float x) => (float)Math.Atan2(y, x);

		public static float Repeat(float t, float length) => t - (float)Math.Floor(t / length) * length;
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();

		// The upper bound is left out.
		public static int Range(int min, int max) => random.Next(min, max);

		/// <summary>
		/// NextDouble never reaches 1, so max is never returned here, unlike Unity, whose float
		/// Range can return max.
		/// </summary>
		public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);

		public static float value => (float)random.NextDouble();
	}

	public static class Time
	{
		/// <summary>
		/// Fixed at one sixtieth of a second, unlike Unity, where it is the measured length of the
		/// last frame.
		/// </summary>
		public static float deltaTime => 1f / 60;
		public static float time { get; internal set; }
	}

	public static class Input
	{
		/// <summary>
		/// Gives the set value at once, with no smoothing, and 0 for an axis never set, unlike
		/// Unity, which throws for an axis that is not set up.
		/// </summary>
		public static float GetAxis(string axisName) => Engine.axes.TryGetValue(axisName, out var value) ? value : 0;
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}

	public struct Keyframe
	{
		public float time, value;

		public Keyframe(float time, float value)
		{
			this.time = time;
			this.value = value;
		}
	}

	/// <summary>
	/// Straight lines between the keys, held flat before the first and after the last.
	/// </summary>
	public class AnimationCurve
	{
		readonly Keyframe[] keys;

		public AnimationCurve(params Keyframe[] keys)
		{
			this.keys = keys;
		}

		/// <summary>
		/// Interpolates in straight lines, unlike Unity, which follows the keys' tangents.
		/// </summary>
		public float Evaluate(float time)
		{
			for (var i = 1; i < keys.Length; i++)
			{
				var (from, to) = (keys[i - 1], keys[i]);
				if (time < to.time)
				{
					return time <= from.time ? from.value : from.value + (to.value - from.value) * (time - from.time) / (to.time - from.time);
				}
			}
			return keys[keys.Length - 1].value;
		}
	}
}
