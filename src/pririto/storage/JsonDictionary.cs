using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

namespace pririto.storage
{
	/// <summary>
	/// Typed reads over a dictionary decoded from JSON. A missing key gives the default value.
	/// </summary>
	public class JsonDictionary
	{
		public static readonly DateTime UnixTimeZero = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

		private IDictionary data;

		public JsonDictionary(IDictionary data)
		{
			this.data = data ?? new Dictionary<string, object>();
		}

		public IDictionary Data
		{
			get { return data; }
		}

		public bool getBool(string key)
		{
			object value = data[key];
			if (value is bool)
			{
				return (bool)value;
			}
			return value != null && (value.ToString() == "true" || value.ToString() == "1");
		}

		public int getInt(string key, int defaultValue)
		{
			object value = data[key];
			return value == null ? defaultValue : Convert.ToInt32(value, CultureInfo.InvariantCulture);
		}

		public float getFloat(string key, float defaultValue)
		{
			object value = data[key];
			return value == null ? defaultValue : Convert.ToSingle(value, CultureInfo.InvariantCulture);
		}

		public string getString(string key, string defaultValue)
		{
			object value = data[key];
			return value == null ? defaultValue : value.ToString();
		}

		public List<object> getList(string key)
		{
			IList value = data[key] as IList;
			if (value == null)
			{
				return null;
			}
			List<object> list = new List<object>();
			foreach (object item in value)
			{
				list.Add(item);
			}
			return list;
		}

		public IDictionary getDictionary(string key)
		{
			return data[key] as IDictionary;
		}

		/// <summary>
		/// The nested object under the key; empty when it is missing, so its reads give defaults.
		/// </summary>
		public JsonDictionary getJsonDictionary(string key)
		{
			return new JsonDictionary(getDictionary(key));
		}
	}
}
