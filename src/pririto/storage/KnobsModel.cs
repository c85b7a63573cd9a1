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

		public JsonDictionary getNewsFlashConfiguration()
		{
			return data.getJsonDictionary("news_flash");
		}

		/// <summary>
		/// Features are switched on in the knobs' "features" object; a missing one is off.
		/// </summary>
		public bool isFeatureEnabled(string feature)
		{
			return data.getJsonDictionary("features").getBool(feature);
		}
	}
}
