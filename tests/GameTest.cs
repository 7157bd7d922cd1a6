using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts the game as the host does and plays it with the example's input words.
public abstract class GameTest
{
	static readonly string[] KeyWords = { "up", "down", "left", "right", "confirm", "cancel" };

	protected GameController Game;
	protected PlayerController Player { get { return PlayerController.Instance; } }

	protected GameTest()
	{
		EngineHost.LoadScene();
		new GameObject("GameController").AddComponent<GameController>();
		EngineHost.RunFrame(1 / 60f);
		Game = GameController.Instance;
	}

	// Each word's key goes down (wait: none), then half a second runs; returns the screen.
	protected string Play(string words)
	{
		foreach (string word in words.Split(' '))
		{
			int key = Array.IndexOf(KeyWords, word);
			for (int frame = 0; frame < 30; frame++)
			{
				EngineHost.RunFrame(1 / 60f, frame == 0 && key >= 0 ? new[] { (KeyCode)key } : new KeyCode[0]);
			}
		}
		StringWriter screen = new StringWriter();
		tk2dTextRenderer.Render(screen);
		return screen.ToString();
	}
}
