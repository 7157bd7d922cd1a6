/// <summary>
/// Anything that a MenuList can show as an entry.
/// </summary>
public interface IMenuListDisplayable
{
	string GetName();
}
