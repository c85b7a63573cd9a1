using System.Collections;
using System.Collections.Generic;

namespace pririto.storage
{
	/// <summary>
	/// A data model that keeps the server's JSON object for its path as it came, with its version.
	/// </summary>
	public abstract class JsonDataModel : DataModel
	{
		protected JsonDictionary data = new JsonDictionary(null);
		private int version;

		public string getVersion()
		{
			return version.ToString();
		}

		public virtual void update(IDictionary newData, int version)
		{
			this.data = new JsonDictionary(newData);
			this.version = version;
		}

		public void forceClean(IDictionary newData, int version)
		{
			update(newData ?? new Dictionary<string, object>(), version);
		}

		public IDictionary getPersistentData()
		{
			return data.Data;
		}

		public virtual void PostPlayerCreation(Player player)
		{
		}
	}
}
