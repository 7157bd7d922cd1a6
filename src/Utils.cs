using UnityEngine;

public static class Utils
{
	/// <summary>
	/// Sizes the background to the menu's entries and the header to the background's width.
	/// </summary>
	public static void AdjustSizeToMenu(MenuList menu, tk2dSlicedSprite background, tk2dTiledSprite header)
	{
		background.dimensions = new Vector2(background.dimensions.x, menu.ItemCount * menu.ItemSpacing + 8);
		header.dimensions = new Vector2(background.dimensions.x, header.dimensions.y);
	}

	public static Vector3 VectorChangeY(Vector3 vector, float y)
	{
		vector.y = y;
		return vector;
	}
}
