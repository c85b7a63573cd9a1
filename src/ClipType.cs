/// <summary>
/// the different types of clips a SimpleAudioEvent can play
/// </summary>
public enum ClipType 
{
    /// <summary>
    /// SimpleAudioEvent will play an AudioClip given to it
    /// </summary>
    AudioClip,

    /// <summary>
    /// SimpleAudioEvent will pull a clip from SoundManager
    /// requires SoundManager
    /// </summary>
    ClipFromSoundManager,

    /// <summary>
    /// SimpleAudioEvent will play a random clip from its own AudioClip list
    /// </summary>
    ClipFromGroup
}
