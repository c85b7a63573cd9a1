using System;
using System.Collections;

namespace pririto.storage
{
	/// <summary>
	/// The server's scrapbooks, by id, each with the time it becomes available. Every scrapbook
	/// the player does not hold yet is added to the player.
	/// </summary>
	public class ScrapbooksModel : JsonDataModel
	{
		public override void update(IDictionary newData, int version)
		{
			base.update(newData, version);
			if (App.Player != null)
			{
				PostPlayerCreation(App.Player);
			}
		}

		public override void PostPlayerCreation(Player player)
		{
			foreach (DictionaryEntry entry in data.Data)
			{
				string id = entry.Key.ToString();
				IDictionary scrapbook = entry.Value as IDictionary;
				if (scrapbook != null && !player.Properties.Scrapbooks.ContainsKey(id))
				{
					DateTime available = DateTime.Parse(scrapbook["available"].ToString()).ToUniversalTime();
					player.Properties.AddScrapbook(id, available);
				}
			}
		}
	}
}
