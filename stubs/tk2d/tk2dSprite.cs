// Stand-in for tk2d (2D Toolkit sprites): the sprite members the game sets, as plain state.
using UnityEngine;

public class tk2dSprite : MonoBehaviour
{
	public Color color = Color.white;
	public Vector3 scale = Vector3.one;
	public int spriteId;
}

public class tk2dSpriteCollectionData : MonoBehaviour
{
}
