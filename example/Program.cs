// The host's part: plays the engine's player loop on the console, one input word a line.
using System;
using System.Collections.Generic;
using UnityEngine;

static class Program
{
	static readonly Dictionary<string, KeyCode> Keys = new Dictionary<string, KeyCode>
	{
		{ "up", KeyCode.UpArrow }, { "down", KeyCode.DownArrow }, { "left", KeyCode.LeftArrow },
		{ "right", KeyCode.RightArrow }, { "confirm", KeyCode.Return }, { "cancel", KeyCode.Escape }
	};

	static void Main()
	{
		new GameObject("GameController").AddComponent<GameController>();
		EngineHost.RunFrame(1 / 60f);
		GameController game = GameController.Instance;
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			line = line.Trim();
			KeyCode[] pressed = Keys.ContainsKey(line) ? new[] { Keys[line] } : new KeyCode[0];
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
				game.MonsterSummary.SetMonster(PlayerController.Instance.Monsters.Active[0]);
				game.MonsterButton.SetMonster(PlayerController.Instance.Monsters.Inactive[0]);
			}
			else if (line == "swap")
			{
				MonsterMenuItem first = game.MonsterSummary;
				MonsterMenuItem second = game.MonsterButton;
				Monster firstMonster = first.GetMonster();
				first.SetPreselected(true);
				first.SetMonster(second.GetMonster(), true);
				second.SetMonster(firstMonster, true);
				first.SetPreselected(false);
			}
			else if (line != "wait" && pressed.Length == 0)
			{
				Console.WriteLine("unknown word: " + line);
				continue;
			}
			for (int frame = 0; frame < 30; frame++)
			{
				EngineHost.RunFrame(1 / 60f, frame == 0 ? pressed : new KeyCode[0]);
			}
			Console.WriteLine("--- " + line);
			tk2dTextRenderer.Render(Console.Out);
		}
	}
}
