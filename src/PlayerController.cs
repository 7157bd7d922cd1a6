using UnityEngine;

/// <summary>
/// The keeper: its object's name is the keeper's name.
/// </summary>
public class PlayerController : MonoBehaviour
{
	public static PlayerController Instance;

	public int Gold;
	public Inventory Inventory = new Inventory();
	public MonsterManager Monsters = new MonsterManager();
	public KeeperRank Rank = new KeeperRank();

	void Awake()
	{
		Instance = this;
	}
}
