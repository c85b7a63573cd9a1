using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Does the Unity player's part: builds the scene's objects, runs the frame loop and turns each
/// input line into a tap on the object it names (an empty line just lets a second pass). After
/// each line it prints the active labels whose text changed. End of input, or the game quitting,
/// ends it.
/// </summary>
public static class Program
{
	static readonly Dictionary<UILabel, string> shown = new Dictionary<UILabel, string>();

	public static void Main()
	{
		BuildScene();
		Host.Step(1f);
		PrintChangedLabels();
		string line;
		while (!Host.QuitRequested && (line = Console.ReadLine()) != null)
		{
			line = line.Trim();
			if (line.Length > 0)
			{
				GameObject target = GameObject.Find(line);
				if (target == null)
				{
					Console.WriteLine("no active object named " + line);
				}
				else
				{
					Host.Click(target);
				}
			}
			Host.Step(1f);
			PrintChangedLabels();
		}
	}

	/// <summary>
	/// The objects the scene would hold, with the values its editor would have set.
	/// </summary>
	static void BuildScene()
	{
		GameObject localization = new GameObject("Localization");
		localization.AddComponent<Localization>().languages = new TextAsset[] { Resources.Load("English") as TextAsset };
		localization.AddComponent<SetLangugeFromOS>();

		GameObject appMain = new GameObject(VPokerApp.GAME_OBJECT_NAME);
		appMain.SetActive(false);
		appMain.AddComponent<VPokerApp>().game = VPokerApp.GameNames.VideoPoker;
		appMain.SetActive(true);

		new GameObject("WindowsManager").AddComponent<WindowsManager>();
		new GameObject("OtherWindowsManager").AddComponent<OtherWindowsManager>();
		GameObject monolith = new GameObject("Monolith");
		ConnectionlessPopupManager popups = new GameObject("ConnectionlessPopupManager").AddComponent<ConnectionlessPopupManager>();
		popups.transform.parent = monolith.transform;
		monolith.AddComponent<Monolith>().popupManager = popups;

		new GameObject("QuitButton").AddComponent<QuitGameButton>();
	}

	static void PrintChangedLabels()
	{
		foreach (UILabel label in UnityEngine.Object.FindObjectsOfType<UILabel>())
		{
			string last;
			if (!shown.TryGetValue(label, out last) || last != label.text)
			{
				shown[label] = label.text;
				Console.WriteLine(label.name + ": " + label.text);
			}
		}
	}
}
