using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// A monster; its sprite and animator sit on its own object.
/// </summary>
public class Monster : MonoBehaviour, IMenuListDisplayable
{
	public enum Facing
	{
		Left = -1,
		Right = 1
	}

	public int ID;
	public string Name;
	public int Level = 1;
	public int StartLevel = 1;
	public int CurrentExp;
	public float ArmyRating = 1;
	public Vector2 PortraitOffset;
	public Facing Direction = Facing.Right;
	public List<GameObject> RewardsCommon = new List<GameObject>();
	/// <summary>
	/// The entry at index 2 is the monster's egg.
	/// </summary>
	public List<GameObject> RewardsRare = new List<GameObject>();
	public MonsterStats BaseStats = new MonsterStats();
	public MonsterStats CurrentStats = new MonsterStats();
	public SkillManager SkillManager = new SkillManager();

	public tk2dBaseSprite Sprite { get { return GetComponent<tk2dBaseSprite>(); } }
	public tk2dSpriteAnimator Animator { get { return GetComponent<tk2dSpriteAnimator>(); } }

	public string GetName()
	{
		return Name;
	}

	/// <summary>
	/// Each stat grows by a tenth of its base value per level.
	/// </summary>
	public void CalculateCurrentStats()
	{
		CurrentStats = new MonsterStats();
		CurrentStats.attack = BaseStats.attack + BaseStats.attack * Level / 10;
		CurrentStats.magic = BaseStats.magic + BaseStats.magic * Level / 10;
		CurrentStats.defense = BaseStats.defense + BaseStats.defense * Level / 10;
		CurrentStats.health = BaseStats.health + BaseStats.health * Level / 10;
		CurrentStats.mana = BaseStats.mana + BaseStats.mana * Level / 10;
	}
}
