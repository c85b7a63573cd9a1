using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test gets its own persistent data folder and a fresh frame loop.
/// </summary>
public abstract class GameTest : IDisposable
{
	protected readonly string dataPath;
	readonly TextWriter error = Console.Error;
	protected readonly StringWriter log = new StringWriter();

	protected GameTest()
	{
		dataPath = Path.Combine(Path.GetTempPath(), "vpoker-test-" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(dataPath);
		Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", dataPath);
		Environment.SetEnvironmentVariable("IMAGE_CDN_PATH", Path.Combine(dataPath, "cdn"));
		Host.Reset();
		UnityEngine.Random.InitState(1);
		Economy.initialized = false;
		ProgressiveJackpot.jackpotMultiplier = 1.0M;
		GameController.gameMode = GameController.GameMode.JACKS_OR_BETTER;
		Console.SetError(log);
	}

	/// <summary>
	/// Builds AppMain as the scene holds it and runs its first frame.
	/// </summary>
	protected VPokerApp StartApp(VPokerApp.GameNames game)
	{
		GameObject appMain = new GameObject(VPokerApp.GAME_OBJECT_NAME);
		appMain.SetActive(false);
		VPokerApp app = appMain.AddComponent<VPokerApp>();
		app.game = game;
		appMain.SetActive(true);
		Host.Step(Host.FrameSeconds);
		return app;
	}

	/// <summary>
	/// A restart of the program on the same device.
	/// </summary>
	protected VPokerApp RestartApp(VPokerApp.GameNames game)
	{
		Host.Reset();
		return StartApp(game);
	}

	protected static object GetField(object target, string field)
	{
		return target.GetType().GetField(field, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public).GetValue(target);
	}

	protected void WriteServerData(string json)
	{
		File.WriteAllText(Path.Combine(dataPath, "server.json"), json);
	}

	public virtual void Dispose()
	{
		Console.SetError(error);
		Host.Reset();
		Directory.Delete(dataPath, true);
	}
}
