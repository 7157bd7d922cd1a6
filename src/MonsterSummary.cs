/*
 * Stat card for a monster in the player's Active list: it recalculates the monster's stats, then
 * fills the labels, sprite, animation and skill-point note. The same index-swap scheme as the
 * inactive portrait button puts a new monster into the slot of the one shown before.
 */
using UnityEngine;

public class MonsterSummary : MonsterMenuItem
{
	public tk2dTextMesh AttackValue;
	public tk2dTextMesh MagicValue;
	public tk2dTextMesh DefenseValue;
	public tk2dTextMesh HealthValue;
	public tk2dTextMesh ManaValue;
	public tk2dTextMesh Level;
	public tk2dTextMesh Name;
	public tk2dSprite MonsterSprite;
	public tk2dSpriteAnimator MonsterAnimator;
	public GameObject Root;
	public MenuListItem MenuItem;
	public tk2dSlicedSprite Background;
	public tk2dSprite SwitchSign;
	public tk2dTextMesh SkillPoints;
	public tk2dSlicedSprite DisabledLayer;
	
	public Monster Monster { get; protected set; }
	protected MonsterVisuals monsterVisuals;
	protected int monsterIndex;
	
	public override void SetMonster(Monster monster, bool switchWithPrevious = false)
	{
		if (switchWithPrevious)
		{
			// Replaces the Active entry at the index recorded by the last plain call, which swaps
			// the new monster into that slot.
			PlayerController.Instance.Monsters.Active.RemoveAt(monsterIndex);
			PlayerController.Instance.Monsters.Active.Insert(monsterIndex, monster);
		}
		else
		{
			monsterIndex = PlayerController.Instance.Monsters.Active.IndexOf(monster);
		}
		Root.SetActive(monster != null);
		Monster = monster;
		if (monster != null)
		{
			// Stats are recalculated before they are read, so the card shows current values.
			monster.CalculateCurrentStats();
			AttackValue.text = monster.CurrentStats.attack.ToString();
			MagicValue.text = monster.CurrentStats.magic.ToString();
			DefenseValue.text = monster.CurrentStats.defense.ToString();
			HealthValue.text = monster.CurrentStats.health.ToString();
			ManaValue.text = monster.CurrentStats.mana.ToString();
			Level.text = "Lvl " + monster.Level;
			Name.text = monster.Name;
			// The skill-point label is hidden at zero and uses the singular form only for exactly
			// one point.
			SkillPoints.gameObject.SetActive(monster.SkillManager.SkillPoints > 0);
			SkillPoints.text = monster.SkillManager.SkillPoints + (monster.SkillManager.SkillPoints > 1 ? " Skillpoints" : " Skillpoint");
			MonsterSprite.spriteId = monster.Sprite.spriteId;
			MonsterAnimator.Library = monster.Animator.Library;
			MonsterAnimator.Play("idle");
			Vector3 pos = MonsterSprite.transform.localPosition;
			// Rounds half the sprite height minus 16; a 48-tall sprite is placed at y = 8.
			pos.y = Mathf.RoundToInt(MonsterSprite.GetUntrimmedBounds().size.y / 2f - 16f);
			MonsterSprite.transform.localPosition = pos;
			monsterVisuals.Init(monster);
		}
		SwitchSign.gameObject.SetActive(false);
	}
	
	public void SetDisabled(bool disabled)
	{
		// The grey overlay and the menu item's disabled state are always toggled together.
		DisabledLayer.gameObject.SetActive(disabled);
		MenuItem.SetDisabled(disabled);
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
			color = new Color(0.25f, 0.25f, 0.25f);
		}
		Background.color = color;
		ColorTweenOverwriter.Add(gameObject, false);
		SwitchSign.gameObject.SetActive(preselected);
		SwitchSign.color = GameDefines.Gray;
	}
	
	public void Close()
	{
		Root.SetActive(false);
	}

	void Awake()
	{
		// The visuals component is created here, and the disabled overlay starts hidden.
		monsterVisuals = MonsterSprite.gameObject.AddComponent<MonsterVisuals>();
		DisabledLayer.gameObject.SetActive(false);
	}

	void Update ()
	{
	}
}
