// Stand-in for the game engine (UnityEngine): the player loop, time and keyboard input.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	/// <summary>
	/// The host's hook: the program that plays the engine's part runs each frame through it.
	/// </summary>
	public static class EngineHost
	{
		internal static List<MonoBehaviour> behaviours = new List<MonoBehaviour>();

		// The old scene's objects stop running.
		public static void LoadScene()
		{
			behaviours.Clear();
			Time.timeSinceLevelLoad = 0;
		}

		// A frame in which the keys went down: Start where new, then Update.
		public static void RunFrame(float deltaTime, params KeyCode[] keys)
		{
			Time.deltaTime = deltaTime;
			Time.timeSinceLevelLoad += deltaTime;
			Input.keysDown = keys;
			foreach (MonoBehaviour behaviour in behaviours.Where(b => !b.started && b.gameObject.activeInHierarchy).ToArray())
			{
				behaviour.started = true;
				behaviour.Call("Start");
			}
			foreach (MonoBehaviour behaviour in behaviours.Where(b => b.started).ToArray())
			{
				if (behaviour.gameObject.activeInHierarchy)
				{
					behaviour.Call("Update");
				}
			}
		}
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float timeSinceLevelLoad { get; internal set; }
	}

	public enum KeyCode
	{
		UpArrow,
		DownArrow,
		LeftArrow,
		RightArrow,
		Return,
		Escape
	}

	public static class Input
	{
		internal static KeyCode[] keysDown = new KeyCode[0];

		public static bool GetKeyDown(KeyCode key)
		{
			return keysDown.Contains(key);
		}
	}
}
