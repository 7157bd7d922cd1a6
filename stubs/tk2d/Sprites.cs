// Stand-in for the 2D Toolkit sprite library: sprites, sliced, tiled and clipped sprites, and the animator.
using System.Collections.Generic;
using UnityEngine;

public class tk2dBaseSprite : MonoBehaviour
{
	// The sprite collection: sizes by sprite id.
	public static List<Vector2> SpriteSizes = new List<Vector2>();

	public int spriteId;
	public Color color = Color.white;

	public void SetSprite(int newSpriteId)
	{
		spriteId = newSpriteId;
	}

	public Bounds GetUntrimmedBounds()
	{
		Bounds bounds = new Bounds();
		bounds.size = new Vector3(SpriteSizes[spriteId].x, SpriteSizes[spriteId].y, 0);
		return bounds;
	}
}

public class tk2dSprite : tk2dBaseSprite
{
}

public class tk2dSlicedSprite : tk2dBaseSprite
{
	public Vector2 dimensions;
}

public class tk2dTiledSprite : tk2dBaseSprite
{
	public Vector2 dimensions;
}

public class tk2dClippedSprite : tk2dBaseSprite
{
	public Rect ClipRect;
}

public class tk2dSpriteAnimation : Object
{
}

public class tk2dSpriteAnimator : MonoBehaviour
{
	public tk2dSpriteAnimation Library;
	string playing;

	public void Play(string clip)
	{
		playing = clip;
	}
}
