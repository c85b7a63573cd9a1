using UnityEngine;

/// <summary>
/// Swaps the sprite shown by the UISprite on this object.
/// </summary>
public class SpriteChange : MonoBehaviour
{
	public void SetSprite(string spriteName)
	{
		GetComponent<UISprite>().spriteName = spriteName;
	}
}
