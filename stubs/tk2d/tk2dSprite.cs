// A plain stand-in for 2D Toolkit, not the toolkit itself: a sprite's picture number and colour.
// Nothing is drawn.
using UnityEngine;

public class tk2dSprite : MonoBehaviour
{
	public int spriteId;
	public Color color = Color.white;
}
