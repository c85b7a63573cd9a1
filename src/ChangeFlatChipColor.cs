/*
 * Maps a colour index to a flat coin sprite name and applies it through the inherited SetSprite.
 */
using UnityEngine;

public class ChangeFlatChipColor : SpriteChange {

    public string GetColor(int colorIndex)
    {

        string spriteToset = string.Empty;

        // Indices 0 to 5 map to the base, blue, red, purple, black and yellow sprites. Any other
        // index returns an empty name, which ChangeColor then passes to SetSprite as is.
        switch (colorIndex)
        {
            case 0:
                spriteToset = "Sprite_CoinLayingFlat";
                break;
            case 1:
                spriteToset = "Sprite_CoinLayingFlat_blue";
                break;
            case 2:
                spriteToset = "Sprite_CoinLayingFlat_red";
                break;
            case 3:
                spriteToset = "Sprite_CoinLayingFlat_purple";
                break;
            case 4:
                spriteToset = "Sprite_CoinLayingFlat_black";
                break;
            case 5:
                spriteToset = "Sprite_CoinLayingFlat_yellow";
                break;

        }
        return spriteToset;
    }


	public void ChangeColor(int colorIndex)
	{
        SetSprite(GetColor(colorIndex));
	}


    
    
}
