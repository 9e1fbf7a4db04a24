// Stand-in for 2D Toolkit (tk2d): a sprite is a component that holds what it would draw; the
// engine stand-in's screen text shows it.
using UnityEngine;

public class tk2dBaseSprite : MonoBehaviour
{
	public Color color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
	public Vector3 scale = new Vector3(1.0f, 1.0f, 1.0f);
}

public class tk2dSprite : tk2dBaseSprite
{
}

/// <summary>
/// Draws only the part of the sprite inside ClipRect, in fractions of its size.
/// </summary>
public class tk2dClippedSprite : tk2dBaseSprite
{
	public Rect ClipRect = new Rect(0.0f, 0.0f, 1.0f, 1.0f);
}
