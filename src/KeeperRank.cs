using System.Collections.Generic;

public class KeeperRank
{
	/// <summary>
	/// Rank names from the lowest up.
	/// </summary>
	public List<string> RankNames = new List<string>();
	public int MonstersPerRank = 3;

	/// <summary>
	/// One rank up for every MonstersPerRank monsters the keeper holds, up to the last name.
	/// </summary>
	public int GetKeeperRank()
	{
		MonsterManager monsters = PlayerController.Instance.Monsters;
		return System.Math.Min((monsters.Active.Count + monsters.Inactive.Count) / MonstersPerRank, RankNames.Count - 1);
	}

	public string GetKeeperRankName(int rank)
	{
		return RankNames[rank];
	}
}
