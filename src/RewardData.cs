using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// A strength goal of the Monster Army: Quantity of each item in Rewards.
/// </summary>
public class RewardData
{
	public int PointsRequired;
	public List<GameObject> Rewards = new List<GameObject>();
	public int Quantity = 1;
}
