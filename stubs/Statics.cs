// Stand-in for Unity's static services (Camera, Physics, Input, Time, Random, Debug, PlayerPrefs,
// Application, Cursor, SceneManager) and the small types around them. The camera looks along +z
// and a screen point is the world point, so the example passes world points as the pointer.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public struct Ray
	{
		/// <summary>In front of the scene; every ray looks along +z.</summary>
		public Vector3 origin;
	}

	public struct RaycastHit
	{
		public Transform transform;
	}

	public class Camera
	{
		public static readonly Camera main = new Camera();

		public Ray ScreenPointToRay(Vector3 point)
		{
			return new Ray { origin = new Vector3(point.x, point.y, -10) };
		}

		public Vector3 ScreenToWorldPoint(Vector3 point)
		{
			return new Vector3(point.x, point.y, 0);
		}
	}

	public static class Physics
	{
		/// <summary>The nearest enabled BoxCollider of an active object that the ray meets.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance)
		{
			hit = new RaycastHit();
			float nearest = maxDistance;
			foreach (GameObject g in Engine.objects)
			{
				BoxCollider box = g.GetComponent<BoxCollider>();
				if (box == null || !box.enabled || !g.activeInHierarchy) continue;
				Vector3 c = g.transform.position + box.center;
				float distance = c.z - box.size.z / 2 - ray.origin.z;
				if (Math.Abs(ray.origin.x - c.x) > box.size.x / 2 || Math.Abs(ray.origin.y - c.y) > box.size.y / 2 || distance > nearest) continue;
				nearest = distance;
				hit.transform = g.transform;
			}
			return hit.transform != null;
		}
	}

	public enum KeyCode { None, Escape }

	/// <summary>The example sets the pointer, the button and the key held; the engine sees the press begin.</summary>
	public static class Input
	{
		public static Vector3 mousePosition;
		public static bool mouseHeld;
		public static KeyCode keyHeld;
		internal static bool mouseDown;

		public static bool GetKey(KeyCode key) { return key == keyHeld; }
		public static bool GetMouseButton(int button) { return button == 0 && mouseHeld; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }
	}

	public static class Time
	{
		/// <summary>Fixed 60 frames a second.</summary>
		public static float deltaTime { get { return 1f / 60; } }
		/// <summary>Game time, advanced by Engine.Frame.</summary>
		public static float time { get; internal set; }
	}

	public static class Random
	{
		static readonly System.Random source = new System.Random();

		public static float Range(float min, float max)
		{
			return min + (float)source.NextDouble() * (max - min);
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	/// <summary>Kept in memory for the run.</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

		public static int GetInt(string key)
		{
			return ints.TryGetValue(key, out int value) ? value : 0;
		}

		public static void SetInt(string key, int value)
		{
			ints[key] = value;
		}
	}

	public static class Application
	{
		public static int loadedLevel { get { return Engine.loadedLevel; } }

		public static void LoadLevel(int index)
		{
			SceneManagement.SceneManager.LoadScene(index);
		}

		/// <summary>Prints the address; opens nothing.</summary>
		public static void OpenURL(string url)
		{
			Console.WriteLine("open " + url);
		}
	}

	public static class Cursor
	{
		public static bool visible = true;
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		public readonly Type type;

		public RequireComponent(Type type) { this.type = type; }
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		/// <summary>Takes effect at the end of the frame.</summary>
		public static void LoadScene(int index)
		{
			Engine.pending = index;
		}
	}
}
