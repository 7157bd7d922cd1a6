/// <summary>
/// Holds the skill points a monster has to spend.
/// </summary>
public class SkillManager
{
	public int SkillPoints;
}
