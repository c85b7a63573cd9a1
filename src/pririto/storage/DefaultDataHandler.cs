namespace pririto.storage
{
	/// <summary>
	/// Base of a game's typed accessors over the StorageManager.
	/// </summary>
	public class DefaultDataHandler
	{
	}
}
