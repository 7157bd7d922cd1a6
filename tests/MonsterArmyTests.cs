/*
 * Drives the monster army menu through key presses and checks its screen text, the player's gold
 * and inventory, and the entries that ProgressManager keeps for the army. Each test opens the menu
 * on the army NPC. The tests expect opening to count the shown strength up over a few seconds and
 * then to give the rewards of each goal passed, one confirm per message. OpenAndTakeRewards clears
 * those messages before the donation tests start. Donation tests check the gold paid and the
 * monster id and level of the last army entry.
 */
using System.Linq;
using Xunit;

public class MonsterArmyTests : GameTest
{
	// Takes the rewards of the two goals that the first count-up passes.
	string OpenAndTakeRewards()
	{
		Game.MonsterArmyMenu.Open(Game.MonsterArmyNPC);
		// The five confirms step through the same messages that GoalsPassedAtOnceAreRewardedInTurn
		// checks one at a time: goal 110, its herbs, goal 125, its mana drop and the iron shard
		// line.
		return Play("confirm confirm confirm confirm confirm");
	}

	[Fact]
	public void OpenCountsUpToTheArmyStrength()
	{
		Game.MonsterArmyMenu.Open(Game.MonsterArmyNPC);
		string screen = Play("wait");
		Assert.Contains("Lvl 12", screen);
		// Half a second in, the count has not yet reached 127, and the missing Minimap shows that
		// the menu has replaced the normal screen.
		Assert.DoesNotContain("127", screen);
		Assert.DoesNotContain("Minimap", screen);
		// 20 + 76.5 rounded to even + 31.2 rounded
		Assert.Contains("    127", Play("wait wait wait wait wait wait"));
		Assert.Equal(127, ProgressManager.Instance.DisplayedMonsterArmyStrength);
	}

	[Fact]
	public void GoalsPassedAtOnceAreRewardedInTurn()
	{
		Game.MonsterArmyMenu.Open(Game.MonsterArmyNPC);
		Assert.Contains("strength goal of 110!", Play("confirm"));
		Assert.Contains("2x Herb", Play("confirm"));
		Assert.Contains("strength goal of 125!", Play("confirm"));
		Assert.Contains("1x Mana Drop", Play("confirm"));
		Assert.Contains("- 2x Iron Shard", Play("confirm"));
		// Eggs are left out so that only reward items are compared, in inventory order: 2 and then
		// 1.
		Assert.Equal(new[] { 2, 1 }, Player.Inventory.Items.Where(i => i.Egg == null).Select(i => i.Quantity));
		Play("down");
		// After the rewards, one down press moves the selection from the first entry to the
		// donate-monster button.
		Assert.Same(Game.MonsterArmyMenu.DonateMonsterButton, Game.MonsterArmyMenu.MenuList.CurrentSelected);
	}

	[Fact]
	public void DonatedEggsJoinTheArmyAndPayHalfTheirPrice()
	{
		OpenAndTakeRewards();
		// Cancel leaves the egg list, so its egg names no longer show.
		Assert.DoesNotContain("Tidecrab Egg", Play("confirm cancel"));
		Assert.Contains("Donate Mossling Egg?", Play("confirm confirm"));
		string screen = Play("cancel");
		Assert.DoesNotContain("Donate Mossling Egg?", screen);
		Assert.Contains("Tidecrab Egg", screen);
		Assert.Contains("We will hatch", Play("confirm confirm"));
		Assert.Contains("37G", Play("confirm"));
		// The hatched egg raises the strength from 127 to 143.
		Assert.Contains("    143", Play("confirm wait wait"));
		// Gold starts at 500: the egg pays 37, giving 537, and in the next test the monster pays
		// 260, giving 760.
		Assert.Equal(537, Player.Gold);
		MonsterArmyEntry hatched = ProgressManager.Instance.MonsterArmy.Last();
		Assert.Equal((0, 3), (hatched.MonsterId, hatched.Level));
		Assert.Contains("strength goal of 160!", Play("confirm confirm confirm confirm confirm wait wait"));
		Assert.Contains("- 3x Herb", Play("confirm confirm"));
		Assert.Empty(Player.Inventory.Eggs);
		// With no eggs left, the Eggs entry is no longer shown.
		Assert.DoesNotContain("Eggs", Play("up confirm"));
	}

	[Fact]
	public void DonatedMonsterLeavesTheTeamForTheArmy()
	{
		OpenAndTakeRewards();
		Assert.Contains("Lvl 9", Play("down confirm"));
		// Seven monsters less the familiar
		Assert.Equal(6, Game.MonsterArmyMenu.DonateMonsterMenu.ItemCount);
		Assert.Contains("Donate Emberfox?", Play("confirm"));
		Assert.Contains("260G", Play("confirm confirm"));
		Assert.Equal(760, Player.Gold);
		Assert.Equal(4, Player.Monsters.Active.Count);
		MonsterArmyEntry donated = ProgressManager.Instance.MonsterArmy.Last();
		Assert.Equal((1, 9, 360), (donated.MonsterId, donated.Level, donated.Experience));
		Player.Monsters.Remove(Player.Monsters.Active[0]);
		Assert.Contains("strength goal of 160!", Play("confirm wait wait"));
		Assert.DoesNotContain("Monsters", Play("confirm confirm confirm"));
	}

	[Fact]
	public void QuitAndCancelLeaveTheMenu()
	{
		OpenAndTakeRewards();
		// From the first entry, two downs pass the donate-monster button and reach Quit.
		AssertLeft(Play("down down confirm"));
		Game.MonsterArmyMenu.Open(Game.MonsterArmyNPC);
		AssertLeft(Play("cancel"));
	}

	void AssertLeft(string screen)
	{
		Assert.Contains("Minimap", screen);
		Assert.DoesNotContain("Lvl", screen);
		Assert.DoesNotContain("Quit", screen);
		Assert.Empty(GameStateManager.Instance.CinematicSources);
		// Leaving the menu must also clear every cinematic source and return the info panel to x
		// 250.
		Assert.Equal(250, Game.MonsterArmyMenu.InfoBackground.transform.localPosition.x);
	}
}
