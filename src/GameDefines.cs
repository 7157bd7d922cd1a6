using UnityEngine;

public static class GameDefines
{
	public static Color Gray = new Color(0.5f, 0.5f, 0.5f);

	/// <summary>
	/// Colours the text with the text mesh's inline style code ^C followed by RRGGBBAA, then
	/// returns to white; a ^ in the text must already be doubled.
	/// </summary>
	public static string FormatTextAsInfo(string text)
	{
		return "^C80C0FFFF" + text + "^CFFFFFFFF";
	}

	public static string FormatTextAsGold(string text)
	{
		return "^CFFD700FF" + text + "^CFFFFFFFF";
	}
}
