/// <summary>
/// Different actions that can be taken on the SimpleAudioEvent
/// </summary>
public enum AudioSourceAction 
{
    /// <summary>
    /// Default action of no action
    /// </summary>
    None,

    /// <summary>
    /// Plays the SimpleAudioEvent
    /// </summary>
    Play,

    /// <summary>
    /// Plays the SimpleAudioEvent on Loop
    /// </summary>
    PlayLoop,

    /// <summary>
    /// Plays the SimpleAudioEvent as a capped sound
    /// </summary>
    PlayCapped,

    /// <summary>
    /// Stops the SimpleAudioEvent
    /// </summary>
    Stop
}
