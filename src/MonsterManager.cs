using System.Collections.Generic;

/// <summary>
/// The keeper's monsters: the active team, the inactive ones, and the familiar among them.
/// </summary>
public class MonsterManager
{
	public List<Monster> Active = new List<Monster>();
	public List<Monster> Inactive = new List<Monster>();
	public Monster Familiar;

	public void Remove(Monster monster)
	{
		if (!Active.Remove(monster))
		{
			Inactive.Remove(monster);
		}
	}
}
