namespace pririto.storage
{
	/// <summary>
	/// The server's knobs: feature switches and tuning values for the live game.
	/// </summary>
	public class KnobsModel : JsonDataModel
	{
		public JsonDictionary getProgressiveJackpotConfiguration()
		{
			return data.getJsonDictionary("progressive_jackpot");
		}
	}
}
