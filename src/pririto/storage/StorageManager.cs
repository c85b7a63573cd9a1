using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using MiniJSON;

namespace pririto.storage
{
	/// <summary>
	/// Holds a data model for each path: the framework's knobs and specials plus the game's own
	/// paths. Each model is cached in PlayerPrefs and refreshed from the server's answers.
	/// </summary>
	public class StorageManager
	{
		public const string KNOBS = "knobs";
		public const string SPECIALS = "specials";
		private const string CACHE_PREFIX = "storage_";

		private Dictionary<string, DataModel> models = new Dictionary<string, DataModel>();
		private bool initialized;

		public StorageManager(Dictionary<string, Type> dataPaths)
		{
			models.Add(KNOBS, new KnobsModel());
			models.Add(SPECIALS, new SpecialsModel());
			foreach (KeyValuePair<string, Type> path in dataPaths)
			{
				models[path.Key] = (DataModel)Activator.CreateInstance(path.Value);
			}
			foreach (KeyValuePair<string, DataModel> model in models)
			{
				IDictionary cached = Json.Deserialize(PlayerPrefs.GetString(CACHE_PREFIX + model.Key, "{}")) as IDictionary;
				model.Value.forceClean(cached, PlayerPrefs.GetInt(CACHE_PREFIX + model.Key + "_version", 0));
			}
			initialized = true;
		}

		public DataModel getData(string key)
		{
			DataModel model;
			return models.TryGetValue(key, out model) ? model : null;
		}

		public KnobsModel getKnobs()
		{
			return getData(KNOBS) as KnobsModel;
		}

		public bool storageHasInitialized()
		{
			return initialized;
		}

		/// <summary>
		/// Gives each model the part of the server's answer under its path, then caches it.
		/// </summary>
		public void UpdateFromServer(IDictionary answer)
		{
			foreach (KeyValuePair<string, DataModel> model in models)
			{
				IDictionary newData = answer[model.Key] as IDictionary;
				if (newData == null)
				{
					continue;
				}
				model.Value.update(newData, new JsonDictionary(newData).getInt("version", 0));
				PlayerPrefs.SetString(CACHE_PREFIX + model.Key, Json.Serialize(model.Value.getPersistentData()));
				PlayerPrefs.SetInt(CACHE_PREFIX + model.Key + "_version", int.Parse(model.Value.getVersion()));
			}
			PlayerPrefs.Save();
		}

		public void PostPlayerCreation(Player player)
		{
			foreach (DataModel model in models.Values)
			{
				model.PostPlayerCreation(player);
			}
		}
	}
}
