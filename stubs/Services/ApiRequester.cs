// Stand-in for the game server's request client: the local server is reachable unless its data
// file, server.json in the persistent data path, says "offline": true.
using System.Collections;
using System.IO;
using UnityEngine;
using MiniJSON;

public class ApiRequester
{
	public bool Reachable()
	{
		string file = Path.Combine(Application.persistentDataPath, "server.json");
		IDictionary data = File.Exists(file) ? Json.Deserialize(File.ReadAllText(file)) as IDictionary : null;
		return data == null || !true.Equals(data["offline"]);
	}
}
