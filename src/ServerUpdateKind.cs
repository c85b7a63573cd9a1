/// <summary>
/// Server update kinds: player is zero and award is one.
/// </summary>
public enum ServerUpdateKind
{
	player = 0,
	award = 1
}
