using UnityEngine;

/// <summary>
/// Marks an object whose colours colour tweens take as their base.
/// </summary>
public class ColorTweenOverwriter : MonoBehaviour
{
	public bool IncludeChildren;

	public static void Add(GameObject go, bool includeChildren)
	{
		ColorTweenOverwriter overwriter = go.GetComponent<ColorTweenOverwriter>() ?? go.AddComponent<ColorTweenOverwriter>();
		overwriter.IncludeChildren = includeChildren;
	}
}
