/*
 * Builds the whole game in code from Awake: the singletons, the UI panels, four monster species
 * with their eggs, a starting keeper, and the Monster Army, name and team menus. Node, Add, Label
 * and Item make each object at a local position; an object with no parent starts inactive, so its
 * fields can be set before its own Awake runs, and each menu root is activated only once it is
 * fully wired. The steps in Awake keep a fixed order because later ones read what earlier ones
 * made: BuildWorld makes the items that Species hands out as rewards, and BuildNewGame looks
 * species up by ID and fills ProgressManager.Instance.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The program's start: created first, its Awake builds what the scene holds, every part wired.
/// </summary>
public class GameController : MonoBehaviour
{
	public static GameController Instance;

	/// <summary>
	/// Holds the species templates; each species' ID is the count of Referenceables just before it
	/// is added.
	/// </summary>
	public WorldData WorldData = new WorldData();
	public MonsterArmyMenu MonsterArmyMenu;
	public NameMenu NameMenu;
	public PlayerSummary PlayerSummary;
	public MonsterSummary MonsterSummary;
	public MonsterButton MonsterButton;
	/// <summary>
	/// The army NPC, whose object name is shown in dialogue.
	/// </summary>
	public NPC MonsterArmyNPC;

	protected BaseItem herb;
	protected BaseItem manaDrop;
	protected BaseItem ironShard;

	void Awake()
	{
		Instance = this;
		// Keep this first: every menu, popup and dialogue made below reads its keys through it.
		new GameObject("InputController").AddComponent<InputController>();
		new GameObject("ProgressManager").AddComponent<ProgressManager>();
		new GameObject("GameStateManager").AddComponent<GameStateManager>();
		SFXController sfx = new GameObject("SFXController").AddComponent<SFXController>();
		// PlaySFX plays through this AudioSource, so it is set here, right after the controller is
		// made.
		sfx.AudioSource = sfx.gameObject.AddComponent<AudioSource>();
		BuildUI();
		BuildWorld();
		BuildNewGame();
		BuildMonsterArmyMenu();
		BuildNameMenu();
		BuildTeamEntries();
	}

	void BuildUI()
	{
		UIController ui = new GameObject("UIController").AddComponent<UIController>();
		ui.Minimap = Add<Minimap>(ui.gameObject, "Minimap", 200, 130);
		Label(ui.Minimap.gameObject, "Minimap", 0, 0);
		ui.ShadeLayer = Add<ShadeLayer>(ui.gameObject, "ShadeLayer", 0, 0);
		ui.ShadeLayer.gameObject.SetActive(false);
		PopupController popup = new GameObject("PopupController").AddComponent<PopupController>();
		// Node leaves an object with a parent active, so the popup panel is hidden explicitly once
		// wired; the dialogue panel below is handled the same way.
		popup.Panel = Node("Popup", popup.gameObject, -40, -70);
		popup.Header = Label(popup.Panel, "", 0, 0);
		popup.Text = Label(popup.Panel, "", 0, -12);
		popup.Panel.SetActive(false);
		DialogueView dialogue = new GameObject("DialogueView").AddComponent<DialogueView>();
		dialogue.Panel = Node("Dialogue", dialogue.gameObject, -200, -100);
		dialogue.Name = Label(dialogue.Panel, "", 0, 0);
		dialogue.Text = Label(dialogue.Panel, "", 0, -12);
		dialogue.Panel.SetActive(false);
	}

	void BuildWorld()
	{
		tk2dBaseSprite.SpriteSizes = new List<Vector2> { new Vector2(32, 32), new Vector2(24, 28), new Vector2(48, 40), new Vector2(30, 36), new Vector2(40, 30) };
		// The three items exist before any Species call, which adds them to every species'
		// rewards.
		herb = Node("Herb", null, 0, 0).AddComponent<BaseItem>();
		manaDrop = Node("Mana Drop", null, 0, 0).AddComponent<BaseItem>();
		ironShard = Node("Iron Shard", null, 0, 0).AddComponent<BaseItem>();
		// Arguments after the name: sprite 1, army rating 1.0, start level 3, egg price 75, then
		// attack 8, magic 6, defense 10, health 60, mana 30. Call order gives the IDs: Mossling 0,
		// Emberfox 1, Tidecrab 2, Stoneowl 3.
		Species("Mossling", 1, 1.0f, 3, 75, 8, 6, 10, 60, 30);
		Species("Emberfox", 2, 1.5f, 5, 120, 14, 10, 7, 50, 40);
		Species("Tidecrab", 3, 1.2f, 4, 90, 10, 4, 14, 70, 20);
		Species("Stoneowl", 4, 1.1f, 4, 100, 9, 12, 8, 55, 45);
		MonsterArmyNPC = Node("Commander Brann", null, 0, 0).AddComponent<NPC>();
	}

	// A monster template and its egg.
	void Species(string name, int spriteId, float armyRating, int startLevel, int eggPrice, int attack, int magic, int defense, int health, int mana)
	{
		Monster monster = Node(name, null, 0, 0).AddComponent<Monster>();
		monster.gameObject.AddComponent<tk2dSprite>().SetSprite(spriteId);
		monster.gameObject.AddComponent<tk2dSpriteAnimator>().Library = new tk2dSpriteAnimation();
		// The template is only appended at the end of this method, so its ID equals its position
		// in Referenceables.
		monster.ID = WorldData.Referenceables.Count;
		monster.Name = name;
		monster.ArmyRating = armyRating;
		monster.StartLevel = startLevel;
		// Sprite 1 gives a portrait offset of (1, 2); sprite 2 gives (0, 2).
		monster.PortraitOffset = new Vector2(spriteId % 2, 2);
		monster.BaseStats.attack = attack;
		monster.BaseStats.magic = magic;
		monster.BaseStats.defense = defense;
		monster.BaseStats.health = health;
		monster.BaseStats.mana = mana;
		Egg egg = Node(name + " Egg", null, 0, 0).AddComponent<Egg>();
		egg.Monster = monster.gameObject;
		egg.Price = eggPrice;
		monster.RewardsCommon.Add(herb.gameObject);
		// BuildNewGame finds each egg at RewardsRare[2], so this order must hold.
		monster.RewardsRare.AddRange(new[] { manaDrop.gameObject, ironShard.gameObject, egg.gameObject });
		WorldData.Referenceables.Add(monster.gameObject);
	}

	Monster Species(int id)
	{
		return WorldData.GetReferenceable<Monster>(id);
	}

	void BuildNewGame()
	{
		// The object is active, so its Awake sets PlayerController.Instance at once; the object's
		// name is the keeper's name.
		PlayerController player = new GameObject("Robin").AddComponent<PlayerController>();
		player.Gold = 500;
		player.Rank.RankNames.AddRange(new[] { "Novice", "Apprentice", "Keeper", "Veteran" });
		// Tame(1, 9, 1) is an Emberfox at level 9 with one skill point. Seven monsters in all give
		// rank 7 / 3 = 2, the third rank name.
		player.Monsters.Active.AddRange(new[] { Tame(1, 9, 1), Tame(0, 6, 0), Tame(2, 7, 0), Tame(3, 5, 2), Tame(0, 4, 0) });
		player.Monsters.Inactive.AddRange(new[] { Tame(3, 8, 0), Tame(1, 6, 0) });
		// The familiar is the level 6 Mossling, one of the active five.
		player.Monsters.Familiar = player.Monsters.Active[1];
		// One Mossling egg and one Tidecrab egg, taken from species 0 and 2.
		player.Inventory.AddItem(Species(0).RewardsRare[2].GetComponent<Egg>(), 1);
		player.Inventory.AddItem(Species(2).RewardsRare[2].GetComponent<Egg>(), 1);
		ProgressManager progress = ProgressManager.Instance;
		progress.MonsterArmy.AddRange(new[] { ArmyEntry(0, 5), ArmyEntry(1, 12), ArmyEntry(2, 8) });
		// Starts below 110, the lowest reward goal set in BuildMonsterArmyMenu.
		progress.DisplayedMonsterArmyStrength = 100;
	}

	Monster Tame(int id, int level, int skillPoints)
	{
		// Copies the species template; level 9 gives CurrentExp 360, and each tamed monster gets
		// its own SkillManager.
		Monster monster = Instantiate(Species(id));
		monster.Level = level;
		monster.CurrentExp = level * 40;
		monster.SkillManager = new SkillManager();
		monster.SkillManager.SkillPoints = skillPoints;
		return monster;
	}

	MonsterArmyEntry ArmyEntry(int id, int level)
	{
		MonsterArmyEntry entry = new MonsterArmyEntry();
		entry.MonsterId = id;
		entry.Level = level;
		return entry;
	}

	RewardData Reward(int pointsRequired, int quantity, params BaseItem[] items)
	{
		RewardData reward = new RewardData();
		reward.PointsRequired = pointsRequired;
		reward.Quantity = quantity;
		foreach (BaseItem item in items)
		{
			reward.Rewards.Add(item.gameObject);
		}
		return reward;
	}

	void BuildMonsterArmyMenu()
	{
		// Left inactive until every field below is set.
		GameObject root = Node("MonsterArmyMenu", null, 0, 0);
		MonsterArmyMenu menu = root.AddComponent<MonsterArmyMenu>();
		// The buttons sit 12 apart, the same as MenuList's default ItemSpacing.
		menu.MenuList = Add<MenuList>(root, "Menu", -230, 90);
		menu.DonateEggButton = Item(menu.MenuList.gameObject, "Donate Egg", 0, 0);
		menu.DonateMonsterButton = Item(menu.MenuList.gameObject, "Donate Monster", 0, -12);
		menu.QuitButton = Item(menu.MenuList.gameObject, "Quit", 0, -24);
		menu.MonsterRoot = Node("Monsters", root, -30, 20);
		menu.InfoBackground = Add<tk2dTiledSprite>(root, "Info", 130, 90);
		menu.InfoBackground.dimensions = new Vector2(120, 160);
		menu.InfoText = Label(menu.InfoBackground.gameObject, "", 0, 0);
		menu.OpeningAnim = root.AddComponent<UIOpeningAnim>();
		menu.DonateEggMenu = DonateMenu(root, "Eggs", out menu.DonateEggBackground, out menu.DonateEggHeader);
		menu.DonateMonsterMenu = DonateMenu(root, "Monsters", out menu.DonateMonsterBackground, out menu.DonateMonsterHeader);
		// Only the monster donate menu's template gets an info text and a portrait, so every entry
		// AddDisplayable copies from it carries both.
		MenuListItem template = menu.DonateMonsterMenu.ItemTemplate;
		template.InfoText = Label(template.gameObject, "", 80, 0);
		template.InfoText.gameObject.SetActive(false);
		template.IconGO = Add<MonsterPortrait>(template.gameObject, "Portrait", -20, 0).gameObject;
		template.IconGO.AddComponent<tk2dSprite>();
		// A template: with no parent it stays inactive, and only copies of it are shown.
		GameObject view = Node("MonsterArmyView", null, 0, 0);
		MonsterArmyView armyView = view.AddComponent<MonsterArmyView>();
		armyView.Monster = Add<tk2dSprite>(view, "Sprite", 0, 0);
		armyView.Animator = armyView.Monster.gameObject.AddComponent<tk2dSpriteAnimator>();
		armyView.Level = Label(view, "", -10, -12);
		menu.MonsterArmyViewPrefab = view;
		menu.SFXAddStrength = new AudioClip();
		menu.SFXGoalReached = new AudioClip();
		// Goals at 110, 125, 160 and 200 points; reaching 160, for example, gives 2 iron shards
		// and 2 mana drops.
		menu.Rewards = new List<RewardData> { Reward(110, 2, herb), Reward(125, 1, manaDrop), Reward(160, 2, ironShard, manaDrop), Reward(200, 3, herb) };
		MonsterArmyMenu = menu;
		// Activated last, so the menu's Awake runs with all its fields wired.
		root.SetActive(true);
	}

	MenuList DonateMenu(GameObject parent, string header, out tk2dSlicedSprite background, out tk2dTiledSprite headerSprite)
	{
		MenuList menu = Add<MenuList>(parent, header, -110, 90);
		background = Add<tk2dSlicedSprite>(menu.gameObject, "Background", 0, 0);
		// The height starts at 0; Utils.AdjustSizeToMenu sets it from the entry count, for example
		// 3 entries give 3 * 12 + 8 = 44.
		background.dimensions = new Vector2(140, 0);
		headerSprite = Add<tk2dTiledSprite>(menu.gameObject, "Header", 0, 12);
		Label(headerSprite.gameObject, header, 0, 0);
		menu.ItemTemplate = Item(menu.gameObject, "", 0, 0);
		// Hidden as a template; AddDisplayable activates each copy it makes.
		menu.ItemTemplate.gameObject.SetActive(false);
		return menu;
	}

	void BuildNameMenu()
	{
		GameObject root = Node("NameMenu", null, 0, 0);
		NameMenu menu = root.AddComponent<NameMenu>();
		menu.Header = Label(root, "", -60, 60);
		menu.Name = Label(root, "", 0, 40);
		menu.MenuList = Add<MenuList>(root, "Keys", -100, 10);
		GameObject keys = menu.MenuList.gameObject;
		menu.CharacterKeys = new List<MenuListItem>();
		// 30 keys laid out in rows of ten, with the four special keys on a fourth row at -48.
		string characters = "ABCDEFGHIJKLMNOPQRSTUVWXYZ.-_^";
		for (int i = 0; i < characters.Length; i++)
		{
			// x is i % 10 * 20 and y is i / 10 * -16, so K (i = 10) sits at (0, -16) and ^ (i =
			// 29) at (180, -32).
			menu.CharacterKeys.Add(Item(keys, characters[i].ToString(), i % 10 * 20, i / 10 * -16));
		}
		menu.ShiftKey = Item(keys, "Shift", 0, -48);
		menu.SpaceKey = Item(keys, "Space", 40, -48);
		menu.BackspaceKey = Item(keys, "Back", 120, -48);
		menu.ConfirmKey = Item(keys, "Confirm", 150, -48);
		NameMenu = menu;
		root.SetActive(true);
	}

	void BuildTeamEntries()
	{
		GameObject root = Node("PlayerSummary", null, -230, 130);
		PlayerSummary = root.AddComponent<PlayerSummary>();
		PlayerSummary.Gold = Label(root, "", 0, 0);
		PlayerSummary.Name = Label(root, "", 60, 0);
		PlayerSummary.Rank = Label(root, "", 120, 0);
		root.SetActive(true);

		root = Node("MonsterSummary", null, -200, -40);
		MonsterSummary summary = root.AddComponent<MonsterSummary>();
		summary.Root = Node("Root", root, 0, 0);
		summary.Name = Label(summary.Root, "", 0, 0);
		summary.Level = Label(summary.Root, "", 70, 0);
		summary.AttackValue = Label(summary.Root, "", 0, -12);
		summary.MagicValue = Label(summary.Root, "", 30, -12);
		summary.DefenseValue = Label(summary.Root, "", 60, -12);
		summary.HealthValue = Label(summary.Root, "", 90, -12);
		summary.ManaValue = Label(summary.Root, "", 120, -12);
		summary.SkillPoints = Label(summary.Root, "", 0, -24);
		summary.MonsterSprite = Add<tk2dSprite>(summary.Root, "Sprite", -30, 0);
		summary.MonsterAnimator = summary.MonsterSprite.gameObject.AddComponent<tk2dSpriteAnimator>();
		summary.Background = Add<tk2dSlicedSprite>(root, "Background", 0, 0);
		summary.SwitchSign = Add<tk2dSprite>(root, "SwitchSign", 130, 0);
		summary.DisabledLayer = Add<tk2dSlicedSprite>(root, "DisabledLayer", 0, 0);
		// The menu item uses the Name label as its text, so selection and disabling recolour the
		// monster's name.
		summary.MenuItem = root.AddComponent<MenuListItem>();
		summary.MenuItem.Text = summary.Name;
		MonsterSummary = summary;
		root.SetActive(true);

		root = Node("MonsterButton", null, -40, -40);
		MonsterButton button = root.AddComponent<MonsterButton>();
		button.Sprite = Add<tk2dClippedSprite>(root, "Sprite", 0, 0);
		button.animator = button.Sprite.gameObject.AddComponent<tk2dSpriteAnimator>();
		button.Background = Add<tk2dSlicedSprite>(root, "Background", 0, 0);
		button.Background.dimensions = new Vector2(34, 34);
		button.SwitchSign = Add<tk2dSprite>(root, "SwitchSign", 20, 0);
		button.MenuListItem = root.AddComponent<MenuListItem>();
		MonsterButton = button;
		root.SetActive(true);
	}

	// One without a parent starts inactive, to be wired before its Awake.
	static GameObject Node(string name, GameObject parent, float x, float y)
	{
		GameObject go = new GameObject(name);
		if (parent == null)
		{
			go.SetActive(false);
		}
		else
		{
			// With false, the position set next is local to the parent.
			go.transform.SetParent(parent.transform, false);
		}
		go.transform.localPosition = new Vector3(x, y, 0);
		return go;
	}

	static T Add<T>(GameObject parent, string name, float x, float y) where T : Component, new()
	{
		return Node(name, parent, x, y).AddComponent<T>();
	}

	static tk2dTextMesh Label(GameObject parent, string text, float x, float y)
	{
		// The label object is named after its text, so an empty label has an empty name.
		tk2dTextMesh mesh = Add<tk2dTextMesh>(parent, text, x, y);
		mesh.text = text;
		return mesh;
	}

	static MenuListItem Item(GameObject parent, string text, float x, float y)
	{
		MenuListItem item = Add<MenuListItem>(parent, text, x, y);
		// Unlike Label, the text mesh sits on the item's own object, not on a child.
		item.Text = item.gameObject.AddComponent<tk2dTextMesh>();
		item.Text.text = text;
		return item;
	}
}
