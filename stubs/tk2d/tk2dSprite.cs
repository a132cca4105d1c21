// Stand-in for 2D Toolkit's sprite. Every sprite of the missing collection is a blank 64 x 64 placeholder.
using UnityEngine;

public class tk2dSprite : MonoBehaviour
{
	public int spriteId;
	public Color color = new Color( 1, 1, 1, 1 );
	public Vector3 scale = new Vector3( 1, 1, 1 );

	/// <summary>The sprite's local bounds: 64 x 64 pixels times its scale.</summary>
	public Bounds GetBounds() { return new Bounds( new Vector3( 64 * scale.x, 64 * scale.y, 0 ) ); }
}
