namespace pririto.storage
{
	/// <summary>
	/// The server's specials: happy hours and other timed offers.
	/// </summary>
	public class SpecialsModel : JsonDataModel
	{
		public JsonDictionary getData()
		{
			return data;
		}
	}
}
