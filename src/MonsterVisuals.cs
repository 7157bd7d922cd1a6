using UnityEngine;

/// <summary>
/// Ties the sprite on its object to the monster shown there.
/// </summary>
public class MonsterVisuals : MonoBehaviour
{
	public Monster Monster { get; protected set; }

	public void Init(Monster monster)
	{
		Monster = monster;
	}

	public void Disable()
	{
		Monster = null;
	}
}
