using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The game's saved progress.
/// </summary>
public class ProgressManager : MonoBehaviour
{
	public static ProgressManager Instance;

	public List<MonsterArmyEntry> MonsterArmy = new List<MonsterArmyEntry>();
	/// <summary>
	/// The army strength last shown in the Monster Army menu.
	/// </summary>
	public int DisplayedMonsterArmyStrength;
	public int MonsterArmyRewardsClaimed;

	void Awake()
	{
		Instance = this;
	}
}
