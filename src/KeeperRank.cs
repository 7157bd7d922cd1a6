/*
 * Derives the keeper's rank from the monsters PlayerController.Instance holds, capped at the last
 * rank name.
 */
using System.Collections.Generic;

public class KeeperRank
{
	public List<string> RankNames = new List<string>();
	public int MonstersPerRank = 3;

	// One rank for every MonstersPerRank monsters held.
	public int GetKeeperRank()
	{
		MonsterManager monsters = PlayerController.Instance.Monsters;
		// With 7 monsters and 3 per rank: 7 / 3 = 2, below the cap of 3 for four names.
		return System.Math.Min((monsters.Active.Count + monsters.Inactive.Count) / MonstersPerRank, RankNames.Count - 1);
	}

	public string GetKeeperRankName(int rank)
	{
		return RankNames[rank];
	}
}
