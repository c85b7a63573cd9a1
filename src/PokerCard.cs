/*
 * Represents one card from an index 0 to 51, deriving the suit from index / 13 and the rank from
 * index % 13 + 1, and drives the card's NGUI objects. The first render call shows the back and
 * asks the game controller to call cardFlipCallback after a delay; later calls draw the front
 * labels and sprites, hide the back and may schedule keyCardCallback. markHeld and markWinner tint
 * the front for hold and losing states. The GameObject fields must be assigned before rendering
 * and are cleared by discard.
 */
using UnityEngine;

public class PokerCard
{
  private const float FlipDelay = 0.2f;
  private const float KeyDelay = 0.3f;

  /// <summary>
  /// Order matches the Suit enum and SuitSprites, so one index picks both.
  /// </summary>
  private static Suit[] Suits = new Suit[] { Suit.Diamond, Suit.Club, Suit.Heart, Suit.Spade };
  private static string[] SuitSprites = new string[] { "diamond", "club", "heart", "spade" };
  /// <summary>
  /// Grouped by suit in Suits order, three faces each: jack, queen, king.
  /// </summary>
  private static string[] FaceSprites = new string[] {  
    "jackdiamonds",
    "queendiamonds",
    "kingdiamonds",
    "jackclubs",
    "queenclubs",
    "kingclubs",
    "jackhearts",
    "queenhearts",
    "kinghearts",
    "jackspades",
    "queenspades",
    "kingspades"};

  public enum Suit
  {
    Diamond,
    Club,
    Heart,
    Spade
  }

  int cardValue;
  public bool flipped;
  public bool isHeld;
  public bool winning;
  public bool isKeyCard;
  public bool isWildCard;
  public bool isWildUsed;
  public GameObject cardBack;
  public GameObject cardFront;
  public GameObject cardBackground;

  public PokerCard (int cardVal)
  {
    cardValue = cardVal;
    flipped = false;
    isHeld = false;
    // Cards start marked winning, so markWinner leaves them untinted until this is set false.
    winning = true;
    isKeyCard = false;
    isWildUsed = false;

    // In deuces wild every 2 is wild; in other modes no card is.
    if (GameController.gameMode == GameController.GameMode.DEUCES_WILD && this.faceValue == 2)
    {
      isWildCard = true;
    }
    else
    {
      isWildCard = false;
    }
  }
  
  public void discard() {
    cardBack = null;
    cardFront = null;
    cardBackground = null;
  }

  public void render( GameController gameController, int delayMultiplier = 0)
  {
    if (!flipped)
    {
      flipped = true;
      NGUITools.SetActive(cardBack, true);
      // The delay grows with delayMultiplier, e.g. 3 gives 0.6 seconds, which staggers flips
      // across cards.
      gameController.Invoke("cardFlipCallback", FlipDelay * delayMultiplier);
    }
    else
    {
      renderLabels();
      if (isKeyCard)
      {
        // Key cards also schedule the key callback 1.3 seconds after the front is drawn.
        gameController.Invoke("keyCardCallback", 1.3f);
      }
      NGUITools.SetActive(cardBack, false);
    }
    // Runs on both branches, so the losing tint applies even while the back is showing.
    markWinner();
  }

  private void renderLabels()
  {
    // change back
    UILabel[] labels = cardFront.GetComponentsInChildren<UILabel>();
    foreach (UILabel label in labels)
    {
      if (label.gameObject.name == "LabelValue")
      {
        label.text = face;
        label.color = color;
        
        // Key cards hide rank and suit and show the key background instead.
        if (isKeyCard)
        {
          label.enabled = false;
        }
        else
        {
          label.enabled = true;
        }
      }
    }

    UISprite[] sprites = cardFront.GetComponentsInChildren<UISprite>();
    foreach (UISprite sprite in sprites)
    {
      if (sprite.gameObject.name == "SpriteSuit")
      {
        sprite.spriteName = SuitSprites[(int)suit];

        if (isKeyCard)
        {
          sprite.enabled = false;
        }
        else
        {
          sprite.enabled = true;
        }
      }
      else if (sprite.gameObject.name == "SpriteFace")
      {
        // Face art is shown only for ranks 11 to 13 on non-key cards.
        if (faceValue >= 11 && !isKeyCard)
        {
          sprite.enabled = true;
          // Rank offset plus three per suit; a queen of hearts, rank 12 and suit 2, gives 1 + 6 =
          // 7, queenhearts.
          int index = faceValue - 11 + ((int)suit) * 3;
          sprite.spriteName = FaceSprites[index];
        }
        else
        {
          sprite.enabled = false;
        }
      }
      else if (sprite.gameObject.name == "Background")
      {
        if (isKeyCard)
        {
          sprite.spriteName = "Free-Key";
        }
        else
        {
          sprite.spriteName = "card-vp_blank";
        }
      }
    }
    
    markHeld();
  }

  public void markHeld()
  {
    UISprite spriteBlack = null;
    // Passing true includes inactive children, since the hold sprite and label are off while the
    // card is not held.
    UISprite[] spritesBlack = cardFront.GetComponentsInChildren<UISprite>(true);
    foreach (UISprite sprite in spritesBlack)
    {
      if (sprite.gameObject.name == "SpriteHold")
      {
        spriteBlack = sprite;
      }
    }
    
    UILabel labelHeld = null;
    UILabel[] labels = cardFront.GetComponentsInChildren<UILabel>(true);
    foreach (UILabel label in labels)
    {
      if (label.gameObject.name == "Label_hold")
      {
        labelHeld = label;
      }
    }
    
    if (isHeld)
    {
      // Requires children named SpriteHold and Label_hold on the front; if either is missing, its
      // gameObject access here throws.
      NGUITools.SetActive(spriteBlack.gameObject, true);
      NGUITools.SetActive(labelHeld.gameObject, true);
      cardBackground.transform.GetChild(0).GetComponent<UISprite>().color = new Color(1f, 1f, 1f, 1f);
    }
    else
    {
      NGUITools.SetActive(spriteBlack.gameObject, false);
      NGUITools.SetActive(labelHeld.gameObject, false);
      cardBackground.transform.GetChild(0).GetComponent<UISprite>().color = new Color(1f, 1f, 1f, 1f);
      UISprite[] sprites = cardFront.GetComponentsInChildren<UISprite>();
      foreach (UISprite sprite in sprites)
      {
        if (sprite.gameObject.name == "SpriteFace")
        {
          // Releasing a hold restores full brightness on the face art, undoing a losing tint.
          sprite.color = new Color(1f, 1f, 1f);
        }
      }
    }
  }
  
  public void markWinner()
  {
    if (winning)
    {
      // Winning cards only reset the color tween; losing ones dim the background and face art to
      // 70%.
      cardFront.GetComponent<TweenColor>().Reset();
    }
    else
    {
      cardBackground.transform.GetChild(0).GetComponent<UISprite>().color = new Color(0.7f, 0.7f, 0.7f, 0.7f);
      UISprite[] sprites = cardFront.GetComponentsInChildren<UISprite>();
      foreach (UISprite sprite in sprites)
      {
        if (sprite.gameObject.name == "SpriteFace")
        {
          sprite.color = new Color(0.7f, 0.7f, 0.7f);
        }
      }
    }
  }

  public Suit suit
  {
    // Each block of 13 values is one suit: 0-12 diamonds, 13-25 clubs, 26-38 hearts, 39-51 spades.
    get { return Suits[Mathf.FloorToInt(cardValue / 13f)]; }
  }
  public int faceValue
  {
    // Rank 1 to 13, ace low; e.g. value 25 gives 25 % 13 + 1 = 13, a king.
    get { return (cardValue % 13) + 1; }
  }

  public string face
  {
    get
    {
      switch (faceValue)
      {
      case 1:
        return "A";
      case 11:
        return "J";
      case 12:
        return "Q";
      case 13:
        return "K";
      default:
        // Ranks 2 to 10 show their number.
        return faceValue.ToString();
      }
    }
  }
  
  public Color color
  {
    get
    {
      // Diamonds and hearts are red; clubs and spades are black.
      if (suit == Suit.Diamond || suit == Suit.Heart)
      {
        return Color.red;
      }
      else
      {
        return Color.black;
      }
    }
  }
}
