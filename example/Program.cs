// The host's part: plays the engine's player loop on the console, one input word a line.
using System;
using UnityEngine;

static class Program
{
	// In the order of KeyCode.
	static readonly string[] KeyWords = { "up", "down", "left", "right", "confirm", "cancel" };

	static void Main()
	{
		// Its Awake builds and wires every game object, including PlayerController.Instance,
		// before the first frame runs.
		new GameObject("GameController").AddComponent<GameController>();
		EngineHost.RunFrame(1 / 60f);
		GameController game = GameController.Instance;
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			line = line.Trim();
			// The index doubles as the KeyCode sent in the frames below, so it is -1 for any word
			// that is not a key.
			int key = Array.IndexOf(KeyWords, line);
			if (line == "army")
			{
				game.MonsterArmyMenu.Open(game.MonsterArmyNPC);
			}
			else if (line == "name")
			{
				game.NameMenu.Open("Enter your name", PlayerController.Instance.name, name =>
				{
					PlayerController.Instance.name = name;
					game.PlayerSummary.UpdateData();
				});
			}
			else if (line == "team")
			{
				game.PlayerSummary.UpdateData();
				// Indexing [0] throws if the keeper has no active or no inactive monster.
				game.MonsterSummary.SetMonster(PlayerController.Instance.Monsters.Active[0]);
				game.MonsterButton.SetMonster(PlayerController.Instance.Monsters.Inactive[0]);
			}
			else if (line == "swap")
			{
				MonsterMenuItem first = game.MonsterSummary;
				MonsterMenuItem second = game.MonsterButton;
				// Kept before first is overwritten, so the two entries trade monsters.
				Monster firstMonster = first.GetMonster();
				first.SetPreselected(true);
				first.SetMonster(second.GetMonster(), true);
				second.SetMonster(firstMonster, true);
				first.SetPreselected(false);
			}
			else if (line != "wait" && key < 0)
			{
				// Unknown words run no frames; wait runs them with no key pressed.
				Console.WriteLine("unknown word: " + line);
				continue;
			}
			// 30 frames of 1/60 s is half a second per word; the key is pressed only in the first
			// frame, so it acts once.
			for (int frame = 0; frame < 30; frame++)
			{
				EngineHost.RunFrame(1 / 60f, frame == 0 && key >= 0 ? new[] { (KeyCode)key } : new KeyCode[0]);
			}
			Console.WriteLine("--- " + line);
			tk2dTextRenderer.Render(Console.Out);
		}
	}
}
