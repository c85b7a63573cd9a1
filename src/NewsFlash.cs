/*
 * Reads a message and expiration from the knobs configuration and shows the message in a popup
 * while it has not expired. It remembers what was shown by storing the message's hash code in the
 * player's stats, so each distinct message appears once.
 */
using UnityEngine;
using pririto.storage;

public static class NewsFlash
{
    public const float NEWS_FLASH_DELAY = 4.2f;
    
    private const string NEWS_FLASH_HASH = "new_flash_hash";
    
    private static string Message;
    private static System.DateTime Expiration;
    
    public static void OnDataReady()
    {
        JsonDictionary newsFlash = App.Storage.getKnobs().getNewsFlashConfiguration();
        
        Message = newsFlash.getString("message", string.Empty);
        string expires = newsFlash.getString("expiration", string.Empty);
        
        try
        {
            // An empty or unparseable expiration logs a warning and shows nothing.
            Expiration = System.DateTime.Parse(expires);
        }
        catch (System.Exception exc)
        {
            Debug.LogWarning(exc.Message);
            return; // Bail out now!
        }
        
        // Only show while the expiration date is still ahead...
        if (Expiration.CompareTo(System.DateTime.UtcNow) > 0)
        {
            // Show it once already!
            var player = App.Player;
            
            if (player.level == 1 && player.experience == 0) // Ignore 'em on first launch! :')
            {
                return;
            }
            
            // Shown when no hash is stored or the stored hash differs, so a changed message
            // appears again and an unchanged one does not.
            if (false == player.PLAYER_STATS.ContainsKey(NEWS_FLASH_HASH) || player.PLAYER_STATS[NEWS_FLASH_HASH] != Message.GetHashCode())
            {
                ConnectionlessPopupManager.GetWindow<ErrorPopup>().ShowErrorPopup("News Flash!", Message);
                // Removing first keeps the following Add from meeting an existing key.
                player.PLAYER_STATS.Remove(NEWS_FLASH_HASH);
                
                player.PLAYER_STATS.Add(NEWS_FLASH_HASH, Message.GetHashCode());
                
                // Saves the player state with the new hash.
                player.SaveState();
            }
        }
    }
}
