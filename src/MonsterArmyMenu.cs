/*
 * Runs the monster army screen: it lays out the army's stored entries as a grid of views, totals
 * their strength, animates the shown strength up to that total, and pays out the next reward tier
 * when a goal is reached. Open activates the object, starts a cinematic and either begins a
 * count-up or checks rewards at once. Donating an egg or a monster goes through a request popup,
 * an NPC dialogue and a rewards popup, then a one-second count-up. When that count-up ends, Update
 * calls CheckReward, which unlocks the main menu again unless another goal is due.
 */
using UnityEngine;
using System.Collections.Generic;

public class MonsterArmyMenu : MonoBehaviour
{
	public MenuList MenuList;
	public MenuListItem DonateEggButton;
	public MenuListItem DonateMonsterButton;
	public MenuListItem QuitButton;
	public GameObject MonsterArmyViewPrefab;
	public tk2dTextMesh InfoText;
	public GameObject MonsterRoot;
	public tk2dTiledSprite InfoBackground;
	public UIOpeningAnim OpeningAnim;
	public List<RewardData> Rewards;
	
	public MenuList DonateEggMenu;
	public tk2dSlicedSprite DonateEggBackground;
	public tk2dTiledSprite DonateEggHeader;
	
	public MenuList DonateMonsterMenu;
	public tk2dSlicedSprite DonateMonsterBackground;
	public tk2dTiledSprite DonateMonsterHeader;

	public AudioClip SFXAddStrength;
	public AudioClip SFXGoalReached;
	
	public Vector2 MonsterDistance = new Vector2(30, 32);
	public int MonstersPerRow = 10;

	protected List<MonsterArmyView> Monsters;
	/// <summary>
	/// Reused list for the reward popup; it is cleared before each fill.
	/// </summary>
	protected List<InventoryItem> donateRewards = new List<InventoryItem>();
	protected Vector3 InfoOriginPos;
	protected int previousStrength;
	protected int armyStrength;
	protected NPC monsterArmyNPC;
	
	protected InventoryItem donatedEgg;
	protected Monster donatedMonster;
	
	/// <summary>
	/// Seconds left in the strength count-up; Update runs it down while it is above zero.
	/// </summary>
	protected float increasingMonsterStrengthTime;
	/// <summary>
	/// Length of the current count-up and the divisor in UpdateInfo; starting at 1 keeps that ratio
	/// defined before any count-up has run.
	/// </summary>
	protected float increasingTotalTime = 1.0f;
	
	void Awake()
	{
		MenuList.AddMenuItem(DonateEggButton, -1);
		MenuList.AddMenuItem(DonateMonsterButton, -1);
		MenuList.AddMenuItem(QuitButton, -1);
		MenuList.OnItemSelected = OnMenuItemSelected;
		MenuList.OnSelectionCancelled = OnSelectionCancelled;
		DonateEggMenu.OnItemSelected = OnDonateEggSelected;
		DonateEggMenu.OnSelectionCancelled = OnDonateEggCancelled;
		DonateMonsterMenu.OnItemSelected = OnDonateMonsterSelected;
		DonateMonsterMenu.OnSelectionCancelled = OnDonateMonsterCancelled;

		// Resting position of the info panel; Open and Close tween it between here and one panel
		// width to the right.
		InfoOriginPos = InfoBackground.transform.localPosition;
		
		Monsters = new List<MonsterArmyView>();
	}
	
	void Start()
	{
		// Hidden until Open reactivates it; Awake has already wired the menu callbacks by then.
		gameObject.SetActive(false);
	}
	
	public void Open(NPC npc)
	{
		gameObject.SetActive(true);
		monsterArmyNPC = npc;
		MenuList.Open();
		
		UpdateMonsters();
		PositionTween.StartTween(InfoBackground.gameObject, InfoOriginPos + Vector3.right * InfoBackground.dimensions.x, InfoOriginPos, 0.2f, PositionTween.Type.Decelerated);
		OpeningAnim.Open();
		
		// Strength is recomputed before it is compared with the last strength the player saw. If
		// it grew, a three-second count-up runs and the menu stays locked until Update reaches
		// zero and calls CheckReward.
		CalculateMonsterStrength();

		DonateEggMenu.gameObject.SetActive(false);
		DonateMonsterMenu.gameObject.SetActive(false);

		UIController.Instance.Minimap.Hide(true);
		GameStateManager.Instance.StartCinematic(this);

		if (armyStrength > ProgressManager.Instance.DisplayedMonsterArmyStrength)
		{
			increasingMonsterStrengthTime = 3.0f;
			increasingTotalTime = 3.0f;
			MenuList.SetLocked(true);
		}
		else
		{
			CheckReward();
		}
	}
	
	private void CheckReward()
	{
		UpdateInfo();

		// Egg donation needs at least one egg. Monster donation needs more than three active
		// monsters, so with exactly three the button is disabled.
		DonateEggButton.SetDisabled(PlayerController.Instance.Inventory.Eggs.Count == 0);
		DonateMonsterButton.SetDisabled(PlayerController.Instance.Monsters.Active.Count <= 3);

		// Tiers are claimed in list order, indexed by the claimed counter; once the counter
		// reaches Rewards.Count no further goal is checked.
		if (ProgressManager.Instance.MonsterArmyRewardsClaimed < Rewards.Count &&
			armyStrength >= Rewards[ProgressManager.Instance.MonsterArmyRewardsClaimed].PointsRequired)
		{
			int pointsRequired = Rewards[ProgressManager.Instance.MonsterArmyRewardsClaimed].PointsRequired;
			MenuList.SetLocked(true);	
			SFXController.Instance.PlaySFX(SFXGoalReached);
			// GrandReward runs when this dialogue finishes.
			DialogueView.Instance.Open(monsterArmyNPC, "Thanks to your effor the total Monster Army strength reached the strength goal of " + GameDefines.FormatTextAsInfo(pointsRequired.ToString()) + "! Here are some special rewards:", string.Empty, GrandReward);
		}
		else
		{
			MenuList.SetLocked(false);
		}
	}
	
	private void GrandReward()
	{
		// Reads the same tier CheckReward just tested, because the counter has not advanced yet.
		RewardData reward = Rewards[ProgressManager.Instance.MonsterArmyRewardsClaimed];
		donateRewards.Clear();
		foreach (GameObject o in reward.Rewards)
		{
			BaseItem item = o.GetComponent<BaseItem>();
			InventoryItem invItem = new InventoryItem();
			invItem.Item = item;
			// Every item in a tier is granted in the tier's single Quantity.
			invItem.Quantity = reward.Quantity;
			donateRewards.Add(invItem);
			PlayerController.Instance.Inventory.AddItem(item, reward.Quantity);
		}
		// Passing CheckReward as the callback routes back to the reward check, which also
		// refreshes the info text and the button states.
		PopupController.Instance.ShowRewards(donateRewards, null, 0, CheckReward);
		ProgressManager.Instance.MonsterArmyRewardsClaimed++;
	}
	
	private void UpdateMonsters()
	{
		// Views are pooled: new ones are instantiated only when the army outgrows the list, and
		// the second loop hides surplus views instead of destroying them.
		OpeningAnim.Clear();
		for (int i = 0; i < ProgressManager.Instance.MonsterArmy.Count; i++)
		{
			MonsterArmyEntry currentEntry = ProgressManager.Instance.MonsterArmy[i];
			if (i >= Monsters.Count)
			{
				GameObject go = Instantiate(MonsterArmyViewPrefab);
				go.transform.SetParent(MonsterRoot.transform, false);
				Monsters.Add(go.GetComponent<MonsterArmyView>());
			}
			Monsters[i].ShowMonster(GameController.Instance.WorldData.GetReferenceable<Monster>(currentEntry.MonsterId), currentEntry.Level);
			int row = i / MonstersPerRow;
			int column = i % MonstersPerRow;
			// Ceiling division; 23 entries at 10 per row give 3 rows.
			int totalRows = (ProgressManager.Instance.MonsterArmy.Count + MonstersPerRow - 1) / MonstersPerRow;
			// When the count is an exact multiple, such as 20, the last row is full.
			int totalColumns = row == totalRows - 1 ? (ProgressManager.Instance.MonsterArmy.Count - 1) % MonstersPerRow + 1 : MonstersPerRow;
			OpeningAnim.Add(Monsters[i].gameObject, column);
			// Each row is centred on its own column count and the rows on their total. With 23
			// entries, entry 21 is row 2, column 1 of a 3-wide last row, so x = (1 - 1) * 30 = 0
			// and y = (1 - 2) * 32 = -32 at the default spacing.
			Vector3 pos = new Vector3((column - (totalColumns - 1) / 2.0f) * MonsterDistance.x, ((totalRows - 1) / 2.0f - row) * MonsterDistance.y, -0.1f);
			Monsters[i].transform.localPosition = pos;
		}
		for (int i = ProgressManager.Instance.MonsterArmy.Count; i < Monsters.Count; i++)
		{
			Monsters[i].ShowMonster(null, 0);
		}
	}
	
	private void UpdateInfo()
	{
		// Interpolates from the last displayed strength to the new total by the elapsed fraction
		// of the count-up. For example, going from 100 to 160 with 1.5 of 3 seconds left shows
		// 130. With no count-up running the fraction is 1 and the full total shows.
		int displayedStrength = Mathf.RoundToInt(Mathf.Lerp(ProgressManager.Instance.DisplayedMonsterArmyStrength, armyStrength, 1 - Mathf.Clamp01(increasingMonsterStrengthTime / increasingTotalTime)));
		string info = "Army Strength:\n    " + GameDefines.FormatTextAsInfo(displayedStrength.ToString()) + "\n\nNext Reward:\n    ";
		if (ProgressManager.Instance.MonsterArmyRewardsClaimed < Rewards.Count)
		{
			RewardData reward = Rewards[ProgressManager.Instance.MonsterArmyRewardsClaimed];
			info += GameDefines.FormatTextAsInfo(reward.PointsRequired.ToString());
			foreach (GameObject o in reward.Rewards)
			{
				info += "\n    - " + reward.Quantity + "x " + o.GetComponent<BaseItem>().GetName();
			}
		}
		else
		{
			// Past the last tier the reward slot shows dashes.
			info += "----";
		}

		InfoText.text = info;
	}

	private void CalculateMonsterStrength()
	{
		// Totals every army entry from scratch, so it has to run again after each donation.
		armyStrength = 0;
		for (int i = 0; i < ProgressManager.Instance.MonsterArmy.Count; i++)
		{
			MonsterArmyEntry currentEntry = ProgressManager.Instance.MonsterArmy[i];
			// Level / 10 is integer division, so the second factor steps up every ten levels. A
			// level 15 entry with an ArmyRating of 1.5 adds round(20 * 3 * 1.5) = 90.
			armyStrength += Mathf.RoundToInt((5 + currentEntry.Level) * (2 + currentEntry.Level / 10) * 
				GameController.Instance.WorldData.GetReferenceable<Monster>(currentEntry.MonsterId).ArmyRating);
		}
	}
	
	private void Close()
	{
		// Slides the panel back out to the right, faster and linearly, mirroring Open; the object
		// itself stays active.
		PositionTween.StartTween(InfoBackground.gameObject, InfoOriginPos, InfoOriginPos + Vector3.right * InfoBackground.dimensions.x, 0.1f, PositionTween.Type.Linear);
		MenuList.Close();
		OpeningAnim.Close();

		// Ends the cinematic Open started and shows the minimap Open hid.
		GameStateManager.Instance.EndCinematic(this);
		UIController.Instance.Minimap.Show();
	}

	private void OnMenuItemSelected(MenuListItem menuItem)
	{
		if (menuItem == DonateEggButton)
		{
			OpenDonateEggMenu();
		}
		else if (menuItem == DonateMonsterButton)
		{
			OpenDonateMonsterMenu();
		}
		else
		{
			// Any item other than the two donate buttons, which is QuitButton, closes the screen.
			Close();
		}
	}
	
	void OpenDonateMonsterMenu()
	{
		// The main menu stays locked through the whole donation; only the submenu cancel handlers
		// or CheckReward after the count-up unlock it.
		MenuList.SetLocked(true);
		DonateMonsterMenu.Clear();
		foreach (Monster m in PlayerController.Instance.Monsters.Active)
		{
			// The familiar is left out of both lists, so it is never offered for donation.
			if (m != PlayerController.Instance.Monsters.Familiar)
			{
				AddDonateMonsterMenuItem(m);
			}
		}
		foreach (Monster m in PlayerController.Instance.Monsters.Inactive)
		{
			if (m != PlayerController.Instance.Monsters.Familiar)
			{
				AddDonateMonsterMenuItem(m);
			}
		}
		Utils.AdjustSizeToMenu(DonateMonsterMenu, DonateMonsterBackground, DonateMonsterHeader);
		DonateMonsterMenu.Open();
	}
	
	void AddDonateMonsterMenuItem(Monster monster)
	{
		MenuListItem menuItem = DonateMonsterMenu.AddDisplayable(monster);
		menuItem.IconGO.GetComponent<MonsterPortrait>().SetMonster(monster);
		menuItem.IconGO.GetComponent<MonsterPortrait>().SetSelected(true);
		menuItem.Text.text = monster.GetName();
		menuItem.InfoText.text = "Lvl " + monster.Level;
		menuItem.InfoText.gameObject.SetActive(true);
	}
	
	void OpenDonateEggMenu()
	{
		MenuList.SetLocked(true);
		DonateEggMenu.Clear();
		foreach (InventoryItem e in PlayerController.Instance.Inventory.Eggs)
		{
			DonateEggMenu.AddDisplayable(e);
		}
		Utils.AdjustSizeToMenu(DonateEggMenu, DonateEggBackground, DonateEggHeader);
		DonateEggMenu.Open();
	}
	
	void OnSelectionCancelled()
	{
		Close();
	}
	
	void OnDonateEggSelected(MenuListItem menuItem)
	{
		// Locked while the confirm popup is up; ConfirmDonateEgg or DeclineDonateEgg unlocks it.
		DonateEggMenu.SetLocked(true);
		InventoryItem invItem = (InventoryItem)menuItem.Displayable;

		PopupController.Instance.ShowRequest("Donate Egg", "Donate " + GameDefines.FormatTextAsInfo(invItem.Egg.GetName()) + "?", ConfirmDonateEgg, DeclineDonateEgg);
	}
	
	void ConfirmDonateEgg()
	{
		// The egg is kept in a field because its removal waits until the dialogue ends.
		donatedEgg = (InventoryItem)DonateEggMenu.CurrentSelected.Displayable;
		DonateEggMenu.SetLocked(false);
		DonateEggMenu.Close();
		DialogueView.Instance.Open(monsterArmyNPC, "Thank you! We will hatch and train the monster.", string.Empty, ConfirmDonateEggDialogue);
	}
	
	void ConfirmDonateEggDialogue()
	{
		// Only one egg of the stack is removed.
		PlayerController.Instance.Inventory.RemoveItem(donatedEgg.Item, 1);
		MonsterArmyEntry spawnedMonster = new MonsterArmyEntry();
		Monster monster = donatedEgg.Egg.Monster.GetComponent<Monster>();
		spawnedMonster.MonsterId = monster.ID;
		// A hatched entry starts at the species' StartLevel with no experience.
		spawnedMonster.Level = monster.StartLevel;
		spawnedMonster.Experience = 0;
		ProgressManager.Instance.MonsterArmy.Add(spawnedMonster);
		donateRewards.Clear();
		foreach (GameObject reward in monster.RewardsCommon)
		{
			InventoryItem item = new InventoryItem();
			item.Item = reward.GetComponent<BaseItem>();
			item.Quantity = 1;
			donateRewards.Add(item);
			PlayerController.Instance.Inventory.AddItem(item.Item, 1);
		}
		// The gold is half the egg's price, and the same amount is passed to the popup for
		// display.
		PlayerController.Instance.Gold += donatedEgg.Egg.Price / 2;
		PopupController.Instance.ShowRewards(donateRewards, null, donatedEgg.Egg.Price / 2, ConfirmDonateEggReward);
		// Cleared so the field holds an egg only between confirmation and the end of the dialogue.
		donatedEgg = null;
	}
	
	void ConfirmDonateEggReward()
	{
		// Rebuilds the views and the total, then starts a one-second count-up; its end in Update
		// calls CheckReward, which unlocks the main menu.
		UpdateMonsters();
		CalculateMonsterStrength();
		increasingMonsterStrengthTime = 1.0f;
		increasingTotalTime = 1.0f;
	}
	
	void DeclineDonateEgg()
	{
		DonateEggMenu.SetLocked(false);
	}
	
	void OnDonateEggCancelled()
	{
		DonateEggMenu.Close();
		MenuList.SetLocked(false);
	}
	
	void OnDonateMonsterSelected(MenuListItem menuItem)
	{
		DonateMonsterMenu.SetLocked(true);
		Monster monster = (Monster)menuItem.Displayable;
		PopupController.Instance.ShowRequest("Donate Monster", "Donate " + GameDefines.FormatTextAsInfo(monster.GetName()) + "?", ConfirmDonateMonster, DeclineDonateMonster);
	}
	
	void ConfirmDonateMonster()
	{
		donatedMonster = (Monster)DonateMonsterMenu.CurrentSelected.Displayable;
		DonateMonsterMenu.SetLocked(false);
		DonateMonsterMenu.Close();
		DialogueView.Instance.Open(monsterArmyNPC, "Thank you! This is a great addition to the Monster Army!", string.Empty, ConfirmDonateMonsterDialogue);
	}
	
	void ConfirmDonateMonsterDialogue()
	{
		// The monster leaves the player's party, and its level and experience carry over into the
		// new army entry.
		PlayerController.Instance.Monsters.Remove(donatedMonster);
		MonsterArmyEntry spawnedMonster = new MonsterArmyEntry();
		spawnedMonster.MonsterId = donatedMonster.ID;
		spawnedMonster.Level = donatedMonster.Level;
		spawnedMonster.Experience = donatedMonster.CurrentExp;
		ProgressManager.Instance.MonsterArmy.Add(spawnedMonster);
		donateRewards.Clear();
		foreach (GameObject reward in donatedMonster.RewardsCommon)
		{
			InventoryItem item = new InventoryItem();
			item.Item = reward.GetComponent<BaseItem>();
			item.Quantity = 1;
			donateRewards.Add(item);
			PlayerController.Instance.Inventory.AddItem(item.Item, 1);
		}
		// The gold is half the price of the Egg on the third RewardsRare entry plus 50 per level
		// gained since StartLevel; a price of 200 with levels 5 to 12 gives 100 + 7 * 50 = 450.
		Egg commonEgg = donatedMonster.RewardsRare[2].GetComponent<Egg>();
		int extraLevels = donatedMonster.Level - donatedMonster.StartLevel;
		int addedGold = commonEgg.Price / 2 + extraLevels * 50;
		PlayerController.Instance.Gold += addedGold;
		PopupController.Instance.ShowRewards(donateRewards, null, addedGold, ConfirmDonateMonsterReward);
		donatedMonster = null;
	}
	
	void ConfirmDonateMonsterReward()
	{
		UpdateMonsters();
		CalculateMonsterStrength();
		increasingMonsterStrengthTime = 1.0f;
		increasingTotalTime = 1.0f;
	}
	
	void DeclineDonateMonster()
	{
		DonateMonsterMenu.SetLocked(false);
	}
	
	void OnDonateMonsterCancelled()
	{
		DonateMonsterMenu.Close();
		MenuList.SetLocked(false);
	}
	
	void Update()
	{
		// On each frame of a count-up, this plays the add sound, lets the continue input jump to
		// the end and refreshes the text.
		if (increasingMonsterStrengthTime > 0.0f)
		{
			increasingMonsterStrengthTime -= Time.deltaTime;
			SFXController.Instance.PlaySFX(SFXAddStrength);
			if (InputController.Instance.GetContinueDown())
			{
				increasingMonsterStrengthTime = 0.0f;
			}
			UpdateInfo();
			if (increasingMonsterStrengthTime <= 0.0f)
			{
				// Saving the shown strength means the next Open compares against it and does not
				// replay this count-up.
				ProgressManager.Instance.DisplayedMonsterArmyStrength = armyStrength;
				CheckReward();
			}
		}
	}
}
