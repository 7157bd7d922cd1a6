using UnityEngine;

/// <summary>
/// A monster's face on the portrait sprite of its own object; greyed when not selected.
/// </summary>
public class MonsterPortrait : MonoBehaviour
{
	public void SetMonster(Monster monster)
	{
		GetComponent<tk2dBaseSprite>().SetSprite(monster.Sprite.spriteId);
	}

	public void SetSelected(bool selected)
	{
		GetComponent<tk2dBaseSprite>().color = selected ? Color.white : GameDefines.Gray;
	}
}
