// A plain stand-in for the Unity engine, which is not rebuilt here: input, saved settings,
// random numbers, the application, sound and animation, as the game's scripts call them.
using System;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	/// <summary>The host presses keys, taps and holds the pointer; presses and taps last one frame.</summary>
	public static class Input
	{
		static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();
		static readonly List<Touch> began = new List<Touch>();
		public static bool pointerHeld;

		public static void PressKey(KeyCode key) => pressed.Add(key);
		public static void Tap(Vector2 position) => began.Add(new Touch { phase = TouchPhase.Began, position = position });
		public static bool GetKeyDown(KeyCode key) => pressed.Contains(key);
		public static bool GetMouseButton(int button) => pointerHeld;
		public static int touchCount => began.Count;
		public static Touch[] touches => began.ToArray();

		internal static void Clear()
		{
			pressed.Clear();
			began.Clear();
		}
	}

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;
	}

	public enum TouchPhase { Began }

	public enum KeyCode { A = 'a', B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z }

	/// <summary>Kept in memory for the run.</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> values = new Dictionary<string, int>();

		public static int GetInt(string key) => values.GetValueOrDefault(key);
		public static void SetInt(string key, int value) => values[key] = value;
		public static bool HasKey(string key) => values.ContainsKey(key);
		public static void DeleteAll() => values.Clear();
	}

	public static class Random
	{
		static System.Random generator = new System.Random();

		public static void InitState(int seed) => generator = new System.Random(seed);
		/// <summary>The max is left out.</summary>
		public static int Range(int min, int max) => generator.Next(min, max);
		/// <summary>The max is taken in.</summary>
		public static float Range(float min, float max) => min + (max - min) * generator.Next((1 << 24) + 1) / (1 << 24);
	}

	public static class Mathf
	{
		public static float Abs(float f) => Math.Abs(f);
	}

	public static class Application
	{
		public static bool quitRequested { get; private set; }
		public static int loadedLevel => SceneManager.loadedIndex;

		public static void Quit() => quitRequested = true;
		/// <summary>Nothing is opened: the address is written out.</summary>
		public static void OpenURL(string url) => Console.WriteLine("OpenURL " + url);
		public static void LoadLevel(int index) => SceneManager.LoadScene(index);
	}

	/// <summary>The stand-in speaker writes a line naming the object that plays.</summary>
	public class AudioSource : Behaviour
	{
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
			Console.WriteLine("♪ " + gameObject.name);
		}

		public void Stop() => isPlaying = false;
	}

	public class Animator : Behaviour
	{
		readonly Dictionary<string, int> integers = new Dictionary<string, int>();
		public float speed = 1f;

		public void SetInteger(string name, int value) => integers[name] = value;
		public int GetInteger(string name) => integers.GetValueOrDefault(name);
	}
}
