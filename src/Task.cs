/// <summary>
/// Callback delegate that takes no arguments and returns nothing, run as work.
/// </summary>
public delegate void Task();
