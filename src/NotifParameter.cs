/// <summary>
/// Notifications message parameters.
/// </summary>
public enum NotifParameter
{
    /// <summary>
    /// None is 0, so an unset parameter reads as None.
    /// </summary>
    None,
    GameName,
    MachineName
}
