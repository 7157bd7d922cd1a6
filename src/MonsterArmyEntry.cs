/// <summary>
/// One monster in the army: a species ID, its level and experience.
/// </summary>
public class MonsterArmyEntry
{
	public int MonsterId;
	public int Level;
	public int Experience;
}
