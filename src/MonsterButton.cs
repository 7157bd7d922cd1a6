/*
 * Portrait button for a monster in the player's Inactive list. It crops the monster's sprite to
 * fit inside the button background and marks itself unselectable and hidden when given no monster.
 */
using UnityEngine;

public class MonsterButton : MonsterMenuItem
{
	public tk2dClippedSprite Sprite;
	public tk2dSpriteAnimator animator;
	public tk2dSlicedSprite Background;
	public MenuListItem MenuListItem;
	public tk2dSprite SwitchSign;

	protected int monsterIndex;

	public Monster Monster { get; protected set; }
	
	void Start ()
	{
	}
	
	public override void SetMonster(Monster monster, bool switchWithPrevious = false)
	{
		if (switchWithPrevious)
		{
			// With switchWithPrevious, the new monster replaces the Inactive entry at the index
			// recorded by the last plain call, which swaps it into that slot.
			PlayerController.Instance.Monsters.Inactive.RemoveAt(monsterIndex);
			PlayerController.Instance.Monsters.Inactive.Insert(monsterIndex, monster);
		}
		else
		{
			monsterIndex = PlayerController.Instance.Monsters.Inactive.IndexOf(monster);
		}
		Monster = monster;
		gameObject.SetActive(monster != null);
		MenuListItem.IsSelectable = monster != null;
		if (monster == null)
		{
			return;
		}
		Sprite.SetSprite(monster.Sprite.spriteId);
		animator.Library = monster.Animator.Library;
		animator.Play("idle");
		SwitchSign.gameObject.SetActive(false);
		Bounds bounds = Sprite.GetUntrimmedBounds();
		float spriteOffsetY = Background.dimensions.y - 2;
		float spriteOffsetX = Background.dimensions.x - 2;
		Rect clipRect = new Rect();
		// Clip values are fractions of the sprite bounds. With a 64-tall sprite and a 34-tall
		// background, the window is 32 high, so y = (32 / 2 + PortraitOffset.y) / 64 and height =
		// 0.5.
		clipRect.y = ((int) (bounds.size.y - spriteOffsetY) / 2 + monster.PortraitOffset.y) / bounds.size.y;
		clipRect.height = spriteOffsetY / bounds.size.y;
		// The sprite is cropped sideways only when it is wider than the frame; otherwise it keeps
		// its full width.
		if (bounds.size.x > spriteOffsetX)
		{
			clipRect.x = ((int)(bounds.size.x - spriteOffsetX) / 2 + monster.PortraitOffset.x) / bounds.size.x;
			clipRect.width = spriteOffsetX / bounds.size.x;
		}
		else
		{
			clipRect.x = 0;
			clipRect.width = 1;
		}
		Sprite.ClipRect = clipRect;
		// The portrait offset is mirrored by the monster's Direction, and odd sprite heights add
		// one unit vertically.
		Sprite.transform.localPosition = new Vector3(-monster.PortraitOffset.x * (float)monster.Direction, -monster.PortraitOffset.y + bounds.size.y % 2, -0.2f);
	}

	public override Monster GetMonster()
	{
		return Monster;
	}

	public override void SetPreselected(bool preselected)
	{
		Color color = Color.gray;
		if (preselected)
		{
			// A preselected slot is drawn darker than the default gray and shows the switch sign.
			color = new Color(0.25f, 0.25f, 0.25f);
		}
		Background.color = color;
		Sprite.color = color;
		SwitchSign.color = GameDefines.Gray;
		SwitchSign.gameObject.SetActive(preselected);
		ColorTweenOverwriter.Add(gameObject, true);
	}
}
