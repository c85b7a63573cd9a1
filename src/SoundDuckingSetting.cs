/// <summary>
/// Sound ducking setting.
/// </summary>
public enum SoundDuckingSetting
{
    /// <summary>
    /// DoNotDuck is 0, so an unset setting performs no ducking.
    /// </summary>
    DoNotDuck,
    OnlyDuckSFX,
    OnlyDuckMusic,
    DuckAll
}
