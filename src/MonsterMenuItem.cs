/*
 * Abstract base letting menus set, read and preselect a monster in either slot type.
 */
using UnityEngine;

public abstract class MonsterMenuItem : MonoBehaviour
{
	public abstract void SetPreselected(bool preselected);
	public abstract Monster GetMonster();
	public abstract void SetMonster(Monster monster, bool switchWithPrevious = false);
}
