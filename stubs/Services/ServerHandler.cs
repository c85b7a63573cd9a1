// Stand-in for the game server connection: a local server. It answers the app's data request
// from the JSON file server.json in the persistent data path (knobs, specials, scrapbooks and the
// player's fields and messages, written there by whoever runs the game) and keeps what the app
// sends it in server-received.json beside it. The answer comes on the next frame; a server.json
// that says "offline": true is a server that can't be reached, which answers nothing. No network.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using MiniJSON;

public class ServerHandler : MonoBehaviour
{
	private static ServerHandler instance;

	private Func<Dictionary<string, object>> encodePlayer;
	private Action<IDictionary> answered;
	private bool requested;

	public static ServerHandler Instance
	{
		get
		{
			if (instance == null)
			{
				instance = new GameObject("ServerHandler").AddComponent<ServerHandler>();
			}
			return instance;
		}
	}

	/// <summary>What the app sends with each call, and where the answers go.</summary>
	public void Connect(Func<Dictionary<string, object>> encodePlayer, Action<IDictionary> answered)
	{
		this.encodePlayer = encodePlayer;
		this.answered = answered;
	}

	/// <summary>Sends the app's data with the next call, which is made on the next frame.</summary>
	public void RequestDataFlush(bool force)
	{
		requested = true;
	}

	void Update()
	{
		if (!requested || answered == null)
		{
			return;
		}
		requested = false;
		if (!App.ApiRequester.Reachable())
		{
			return;
		}
		string folder = Application.persistentDataPath;
		File.WriteAllText(Path.Combine(folder, "server-received.json"), Json.Serialize(encodePlayer()));
		string file = Path.Combine(folder, "server.json");
		IDictionary answer = File.Exists(file) ? Json.Deserialize(File.ReadAllText(file)) as IDictionary : null;
		answered(answer ?? new Dictionary<string, object>());
	}
}
