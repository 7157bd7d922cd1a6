/*
 * Opens the name menu with a prompt and a starting name, types on its character keys with arrow
 * and confirm presses, and checks the text shown and the name handed to the callback.
 */
using System.Linq;
using Xunit;

public class NameMenuTests : GameTest
{
	string named;

	void Open(string name)
	{
		Game.NameMenu.Open("Your name?", name, n => named = n);
	}

	[Fact]
	public void TypedNameGoesToTheDelegate()
	{
		Open("");
		Assert.Contains("Your name?", Play("up up up confirm"));
		Assert.Equal("b", Game.NameMenu.CharacterKeys[1].Text.text);
		Play("right confirm confirm cancel down down down left left left confirm up confirm");
		Assert.Contains("Name HiU?", Play("down right right right confirm"));
		Play("confirm");
		Assert.Equal("HiU", named);
		Assert.False(Game.NameMenu.gameObject.activeSelf);
		Assert.False(UIController.Instance.ShadeLayer.gameObject.activeSelf);
	}

	[Fact]
	public void LengthLimitEmptyNameAndNoAnswer()
	{
		Open("ABCDEFGHIJKLMNO");
		Assert.DoesNotContain("O_", Play("up confirm"));
		// Fifteen cancels erase all fifteen starting letters, and confirming the empty name asks
		// no question.
		Assert.DoesNotContain("Name ", Play(string.Join(" ", Enumerable.Repeat("cancel", 15)) + " down confirm"));
		Assert.Equal("A", Game.NameMenu.CharacterKeys[0].Text.text);
		Assert.Contains("Name R?", Play("up up confirm down down confirm"));
		Assert.Contains("Name R?", Play("cancel confirm"));
		// Neither answer passed a name on, so the callback never ran.
		Assert.Null(named);
	}
}
