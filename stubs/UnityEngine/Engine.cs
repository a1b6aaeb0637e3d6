// Stand-in for Unity's engine services (Input, Time, Random, Screen, PlayerPrefs, Application,
// WaitForSeconds, Collision, KeyCode) and its Android bridge (AndroidJavaObject). The device's part is
// printed; the input comes from the host (Host.cs). Not Unity.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum KeyCode { Escape = 27 }

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input
	{
		public static Vector3 acceleration { get { return Host.acceleration; } }
		public static int touchCount { get { return Host.touches.Length; } }
		public static Touch[] touches { get { return Host.touches; } }

		public static bool GetKeyDown(KeyCode key)
		{
			return Host.keys.Contains(key);
		}
	}

	public static class Time
	{
		/// <summary>The frame step times timeScale as it was when the frame began.</summary>
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1;
	}

	public static class Random
	{
		internal static System.Random generator;

		/// <summary>max is excluded.</summary>
		public static int Range(int min, int max)
		{
			return generator.Next(min, max);
		}

		/// <summary>max is included.</summary>
		public static float Range(float min, float max)
		{
			return min + (float)generator.NextDouble() * (max - min);
		}
	}

	/// <summary>A landscape phone.</summary>
	public static class Screen
	{
		public static int width { get { return 800; } }
		public static int height { get { return 480; } }
	}

	/// <summary>Kept in memory for the run.</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> saved = new Dictionary<string, object>();

		public static int GetInt(string key, int defaultValue)
		{
			object value;
			return saved.TryGetValue(key, out value) && value is int ? (int)value : defaultValue;
		}

		public static float GetFloat(string key, float defaultValue)
		{
			object value;
			return saved.TryGetValue(key, out value) && value is float ? (float)value : defaultValue;
		}

		public static void SetInt(string key, int value) { saved[key] = value; }
		public static void SetFloat(string key, float value) { saved[key] = value; }
		public static void DeleteKey(string key) { saved.Remove(key); }
		public static void DeleteAll() { saved.Clear(); }
		public static void Save() { }
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; }
		public static string loadedLevelName { get { return Host.levels[loadedLevel]; } }
		public static int levelCount { get { return Host.levels.Length; } }

		/// <summary>The scene goes at the end of the frame and the host builds the level.</summary>
		public static void LoadLevel(int index)
		{
			Host.loading = index;
		}

		public static void LoadLevel(string name)
		{
			LoadLevel(Array.IndexOf(Host.levels, name));
		}

		public static void OpenURL(string url)
		{
			Host.Print("[device] open " + url);
		}

		public static void Quit()
		{
			Host.Print("[device] quit");
			Host.quit = true;
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class Collision
	{
	}

	/// <summary>The Android side: prints the Java class it would create and what it is given.</summary>
	public class AndroidJavaObject : System.IDisposable
	{
		public AndroidJavaObject(string className, params object[] args)
		{
			Host.Print("[android] " + className + "(" + string.Join(", ", args) + ")");
		}

		/// <summary>Releases the Java side's reference; nothing is held here.</summary>
		public void Dispose()
		{
		}
	}
}
