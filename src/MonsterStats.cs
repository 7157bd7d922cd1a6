/// <summary>
/// The five stats of a monster, used for base and current values.
/// </summary>
public class MonsterStats
{
	public int attack;
	public int magic;
	public int defense;
	public int health;
	public int mana;
}
