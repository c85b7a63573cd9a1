/// <summary>
/// Sound triggers for win sizes, card thumps, and the scrapbook chest.
/// </summary>
public enum SoundCondition 
{
    WIN_SMALL,
    WIN_MEDIUM,
    WIN_BIG,
    CARD_THUMP,
    SCRAPBOOK_CHEST
}
