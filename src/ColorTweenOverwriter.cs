using UnityEngine;

/// <summary>
/// Marks an object whose colours were just set, so that colour tweens take them as their base,
/// on its children too when IncludeChildren is set.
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
