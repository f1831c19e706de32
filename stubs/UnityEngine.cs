// Stand-in for the Unity engine's values and services (math handed on to System.Numerics), with the
// engine's frame loop for the host to drive: Engine.Frame, Input.SetKey and the settable Time.
using System;
using System.Collections.Generic;
using System.Linq;
using Numerics = System.Numerics;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 up => new Vector3(0, 1, 0);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => a + b * -1;
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * Math.Clamp(t, 0, 1);
		internal Numerics.Vector3 N => new Numerics.Vector3(x, y, z);
		internal static Vector3 From(Numerics.Vector3 v) => new Vector3(v.X, v.Y, v.Z);
	}

	public struct Quaternion
	{
		internal Numerics.Quaternion value;
		internal static Quaternion identity => new Quaternion { value = Numerics.Quaternion.Identity };
		// Unity's order: z, then x, then y, in degrees; EulerAngles (Unity 4) takes radians.
		public static Quaternion Euler(float x, float y, float z) => EulerAngles(x * MathF.PI / 180, y * MathF.PI / 180, z * MathF.PI / 180);
		public static Quaternion EulerAngles(float x, float y, float z) => new Quaternion { value = Numerics.Quaternion.CreateFromYawPitchRoll(y, x, z) };
		public static Quaternion Slerp(Quaternion a, Quaternion b, float t) => new Quaternion { value = Numerics.Quaternion.Slerp(a.value, b.value, Math.Clamp(t, 0, 1)) };
		public static Vector3 operator *(Quaternion rotation, Vector3 point) => Vector3.From(Numerics.Vector3.Transform(point.N, rotation.value));

		public static Quaternion LookRotation(Vector3 forward, Vector3 up)
		{
			var z = Numerics.Vector3.Normalize(forward.N);
			var x = Numerics.Vector3.Normalize(Numerics.Vector3.Cross(up.N, z));
			var y = Numerics.Vector3.Cross(z, x);
			return new Quaternion { value = Numerics.Quaternion.CreateFromRotationMatrix(new Numerics.Matrix4x4(x.X, x.Y, x.Z, 0, y.X, y.Y, y.Z, 0, z.X, z.Y, z.Z, 0, 0, 0, 0, 1)) };
		}

		public Vector3 eulerAngles
		{
			get
			{
				var q = value;
				float Degrees(double radians) => (float)((radians * 180 / Math.PI + 360) % 360);
				return new Vector3(
					Degrees(Math.Asin(Math.Clamp(2 * (q.W * q.X - q.Y * q.Z), -1, 1))),
					Degrees(Math.Atan2(2 * (q.X * q.Z + q.W * q.Y), 1 - 2 * (q.X * q.X + q.Y * q.Y))),
					Degrees(Math.Atan2(2 * (q.X * q.Y + q.W * q.Z), 1 - 2 * (q.X * q.X + q.Z * q.Z))));
			}
		}
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color white => new Color(1, 1, 1, 1);
		public static Color green => new Color(0, 1, 0, 1);
		public static Color red => new Color(1, 0, 0, 1);
	}

	public struct Rect
	{
		public float width, height;
	}

	public static class Mathf
	{
		public static float Lerp(float a, float b, float t) => a + (b - a) * Math.Clamp(t, 0, 1);
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();
		public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
	}

	public static class Time
	{
		public static float time, deltaTime;
	}

	public enum KeyCode { E }

	public static class Input
	{
		static readonly HashSet<string> held = new HashSet<string>(), down = new HashSet<string>();
		public static bool GetKey(string name) => held.Contains(name);
		public static bool GetKeyDown(KeyCode key) => down.Contains(key.ToString().ToLower());

		public static void SetKey(string name, bool isHeld)
		{
			if (!isHeld) held.Remove(name);
			else if (held.Add(name)) down.Add(name);
		}

		internal static void EndFrame() => down.Clear();
	}

	// The scene loader: a level loaded empties the scene, for the host to build the new one.
	public static class Application
	{
		public static string loadedLevelName;

		public static void LoadLevel(string name)
		{
			Console.WriteLine("loads level " + name);
			loadedLevelName = name;
			GameObject.scene.Clear();
		}

		/// <summary>
		/// Only prints; Unity's Quit closes the running player.
		/// </summary>
		public static void Quit() => Console.WriteLine("quits");
	}

	public static class Engine
	{
		// One frame: Time moves on, then each active object's scripts get Start once, then Update, then FixedUpdate.
		public static void Frame(float seconds)
		{
			Time.deltaTime = seconds;
			Time.time += seconds;
			// FixedUpdate runs once per frame, after every Update and with the frame's deltaTime;
			// Unity runs FixedUpdate on its own fixed step, before Update, and there
			// Time.deltaTime reads the fixed step.
			foreach (var message in new[] { "Start", "Update", "FixedUpdate" })
				foreach (var gameObject in GameObject.scene.ToArray())
					foreach (var behaviour in gameObject.components.OfType<MonoBehaviour>().ToArray())
						if (gameObject.activeInHierarchy && behaviour.started == (message != "Start"))
						{
							behaviour.started = true;
							behaviour.Call(message, null);
						}
			Input.EndFrame();
		}
	}
}
