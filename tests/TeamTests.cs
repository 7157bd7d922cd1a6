/*
 * Puts monsters straight into the summary and button menu items and checks the team lists, sprite
 * clipping, skill-point text and the player summary. Frames run only when the screen text is read.
 */
using Xunit;

public class TeamTests : GameTest
{
	[Fact]
	public void SwapTradesTheEntriesMonstersInTheTeamLists()
	{
		MonsterMenuItem first = Game.MonsterSummary;
		MonsterMenuItem second = Game.MonsterButton;
		Monster active = Player.Monsters.Active[0];
		Monster inactive = Player.Monsters.Inactive[0];
		first.SetMonster(active);
		second.SetMonster(inactive);
		first.SetPreselected(true);
		Assert.True(Game.MonsterSummary.SwitchSign.gameObject.activeSelf);
		// Both true-flagged SetMonster calls trade the monsters between the items, and the next
		// assertion expects the team lists to be traded as well.
		first.SetMonster(second.GetMonster(), true);
		second.SetMonster(active, true);
		first.SetPreselected(false);
		Assert.Equal((inactive, active), (Player.Monsters.Active[0], Player.Monsters.Inactive[0]));
		Assert.Contains("Stoneowl", Play("wait"));
		Assert.Same(active, second.GetMonster());
		Assert.False(Game.MonsterSummary.SwitchSign.gameObject.activeSelf);
	}

	[Fact]
	public void ClipRectSkillPointsAndEmptyEntries()
	{
		MonsterButton button = Game.MonsterButton;
		// A 40 x 30 sprite, then a 24 x 28 one, in a 32 x 32 window
		button.SetMonster(Player.Monsters.Inactive[0]);
		// The 40-wide sprite shows 32/40 = 0.8 of its width, starting 0.1 in. The 24-wide sprite
		// fits whole, so its x is 0 and its width 1.
		Assert.Equal((0.1f, 1 / 30f, 0.8f), (button.Sprite.ClipRect.x, button.Sprite.ClipRect.y, button.Sprite.ClipRect.width));
		button.SetMonster(Player.Monsters.Familiar);
		Assert.Equal((0f, 1f), (button.Sprite.ClipRect.x, button.Sprite.ClipRect.width));
		button.SetMonster(null);
		// An entry without a monster cannot be selected.
		Assert.False(button.MenuListItem.IsSelectable);
		MonsterSummary summary = Game.MonsterSummary;
		summary.SetMonster(Player.Monsters.Active[0]);
		Assert.Equal("1 Skillpoint", summary.SkillPoints.text);
		summary.SetMonster(Player.Monsters.Active[3]);
		Assert.Equal("2 Skillpoints", summary.SkillPoints.text);
		summary.SetMonster(Player.Monsters.Active[1]);
		// The skill-point text is hidden for this monster rather than showing a count.
		Assert.False(summary.SkillPoints.gameObject.activeSelf);
		summary.SetDisabled(true);
		Assert.True(summary.DisabledLayer.gameObject.activeSelf && summary.MenuItem.IsDisabled);
	}

	[Fact]
	public void PlayerSummaryShowsGoldNameAndRank()
	{
		Player.Gold = 640;
		Player.name = "Kim";
		// Gold and name are set directly, so UpdateData has to run before the summary shows them.
		Game.PlayerSummary.UpdateData();
		string screen = Play("wait");
		Assert.Contains("640G", screen);
		Assert.Contains("Kim", screen);
		Assert.Contains("Rank: Keeper", screen);
	}
}
