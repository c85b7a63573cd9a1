/*
 * Builds the game's scene in code, fills each component's fields the way the editor would, then
 * drives frames through Host and prints label changes to the console. Main sets the game mode
 * before any object exists, then calls the Build methods in a fixed order. BuildStore reads
 * OtherWindowsManager.Instance, whose object BuildWindows creates inside BuildScene.
 * BuildDebugTools is handed the GameController that BuildTable returns. Child, Label, Button,
 * Window, Prefab and ItemDisplay are the small builders the Build methods share. The shown
 * dictionary is the only field: it keeps each label's last printed text so that PrintChangedLabels
 * reports only differences.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Does the Unity player's part: builds the scene's objects, runs the frame loop and turns each
/// input line into a tap on the object it names, or a press of the GUI button with that caption
/// when no object has the name (an empty line just lets a second pass). After
/// each line it prints the active labels whose text changed. End of input quits the game, as
/// closing the player would; the game may quit by itself.
/// </summary>
public static class Program
{
	/// <summary>
	/// Keyed by label instance, so labels that share a name are tracked separately.
	/// </summary>
	static readonly Dictionary<UILabel, string> shown = new Dictionary<UILabel, string>();

	/// <summary>
	/// The argument DeucesWild opens the Deuces Wild table; the default is Jacks or Better.
	/// </summary>
	public static void Main(string[] args)
	{
		// The comparison is exact and case-sensitive, so any other first argument keeps the
		// default mode; the mode is set before any scene object is built.
		if (args.Length > 0 && args[0] == "DeucesWild")
		{
			GameController.gameMode = GameController.GameMode.DEUCES_WILD;
		}
		// BuildScene must run before BuildStore, because BuildStore adds its root to
		// OtherWindowsManager.Instance, whose object BuildWindows creates here.
		BuildScene();
		GameController game = BuildTable();
		BuildHud();
		BuildStore();
		BuildDebugTools(game);
		// The first step lets one second pass before anything is printed, so the first print shows
		// the game as it starts.
		Host.Step(1f);
		PrintChangedLabels();
		string line;
		// A quit request is checked before reading, so once the game asks to quit no further line
		// is consumed; a null line means end of input.
		while (!Host.QuitRequested && (line = Console.ReadLine()) != null)
		{
			// Trimming lets "DealButton " match the object DealButton; a line that is empty after
			// trimming skips the action but still steps a frame and prints.
			line = line.Trim();
			if (line.Length > 0)
			{
				// GameObject.Find only returns active objects, so a hidden window or card falls
				// through to PressButton.
				GameObject target = GameObject.Find(line);
				if (target == null)
				{
					Host.PressButton(line);
				}
				else
				{
					Host.Click(target);
				}
			}
			Host.Step(1f);
			PrintChangedLabels();
		}
		// Reached on end of input as well as on a quit request, so running out of lines behaves
		// like closing the player.
		Application.Quit();
	}

	/// <summary>
	/// The objects the scene would hold, with the values its editor would have set.
	/// </summary>
	public static void BuildScene()
	{
		GameObject localization = new GameObject("Localization");
		// Only the English text asset is loaded from Resources; SetLangugeFromOS is added to the
		// same object afterwards.
		localization.AddComponent<Localization>().languages = new TextAsset[] { Resources.Load("English") as TextAsset };
		localization.AddComponent<SetLangugeFromOS>();

		GameObject appMain = new GameObject(VPokerApp.GAME_OBJECT_NAME);
		// While the object is inactive, AddComponent defers Awake, so VPokerApp wakes only on
		// reactivation, after game has been set.
		appMain.SetActive(false);
		appMain.AddComponent<VPokerApp>().game = VPokerApp.GameNames.VideoPoker;
		appMain.SetActive(true);

		BuildWindows();
		new GameObject("QuitButton").AddComponent<QuitGameButton>();
	}

	/// <summary>
	/// The window manager, the Monolith root that windows by type are loaded under, and the
	/// manager that shows them.
	/// </summary>
	public static void BuildWindows()
	{
		new GameObject("WindowsManager").AddComponent<WindowsManager>();
		new GameObject("OtherWindowsManager").AddComponent<OtherWindowsManager>();
		GameObject monolith = new GameObject("Monolith");
		// The popup manager is parented under Monolith before the Monolith component is added and
		// given the reference.
		ConnectionlessPopupManager popups = new GameObject("ConnectionlessPopupManager").AddComponent<ConnectionlessPopupManager>();
		popups.transform.parent = monolith.transform;
		monolith.AddComponent<Monolith>().popupManager = popups;
	}

	/// <summary>
	/// The poker table: the GameController with its five cards, buttons and labels, the pay table,
	/// the jackpot and the feedback windows.
	/// </summary>
	public static GameController BuildTable()
	{
		GameObject table = new GameObject("GameController");
		table.SetActive(false);
		GameController game = table.AddComponent<GameController>();
		// The four arrays are parallel: index i belongs to Card(i+1) and to button Hold(i+1).
		game.cardFronts = new GameObject[5];
		game.cardBacks = new GameObject[5];
		game.cardBackgrounds = new GameObject[5];
		game.holdButtons = new GameObject[5];
		for (int i = 0; i < 5; i++)
		{
			// Each card is its own root rather than a child of the table. Its labels share names
			// with the other cards', so PrintChangedLabels prefixes them with the root name, e.g.
			// "Card3/LabelValue".
			GameObject card = new GameObject("Card" + (i + 1));
			GameObject front = Child("cardFront", card);
			// Disabled so the colour tween does not play when the card is activated.
			front.AddComponent<TweenColor>().enabled = false;
			Child("LabelValue", front).AddComponent<UILabel>();
			Child("SpriteSuit", front).AddComponent<UISprite>();
			Child("SpriteFace", front).AddComponent<UISprite>();
			Child("Background", front).AddComponent<UISprite>();
			// The hold sprite and the HELD label start hidden, as does the whole front, leaving
			// the back and background objects.
			Child("SpriteHold", front).AddComponent<UISprite>().gameObject.SetActive(false);
			Label("Label_hold", front, "HELD").gameObject.SetActive(false);
			front.SetActive(false);
			game.cardFronts[i] = front;
			game.cardBacks[i] = Child("cardBack", card);
			game.cardBacks[i].AddComponent<UISprite>().spriteName = "card-back";
			game.cardBacks[i].SetActive(false);
			game.cardBackgrounds[i] = Child("cardBackground", card);
			Child("Sprite", game.cardBackgrounds[i]).AddComponent<UISprite>();
			// All five hold buttons send OnHoldClicked to the same table object.
			game.holdButtons[i] = Button("Hold" + (i + 1), table, "OnHoldClicked");
		}
		Button("BetButton", table, "OnBetClicked");
		Button("DealButton", table, "OnDealClicked");
		game.creditsLabel = Label("CreditsLabel", table, "");
		game.betLabel = Label("BetLabel", table, "");
		game.winLabel = Label("WinLabel", table, "");
		game.giftIndicator = Child("GiftIndicator", table);
		game.giftIndicator.AddComponent<SecretGiftIndicator>().levelCounterLabel = Label("GiftLevel", game.giftIndicator, "");
		game.secretGiftAnimation = Window("SecretGift", table).AddComponent<SecretGiftAnimation>();
		game.secretGiftAnimation.giftLabel = Label("SecretGiftAmount", game.secretGiftAnimation.gameObject, "");

		GameObject levelUp = Child("LevelUpBanner", table);
		// The banner is inactive before LevelupFrictionless is added, so the component wakes only
		// when the banner is shown.
		levelUp.SetActive(false);
		game.levelupFrictionless = levelUp.AddComponent<LevelupFrictionless>();
		game.levelupFrictionless.amountLabel = Label("LevelUpReward", levelUp, "");
		game.levelupFrictionless.tweenPos = levelUp.AddComponent<TweenPosition>();
		game.levelupFrictionless.glow = levelUp.AddComponent<TweenColor>();
		game.levelupFrictionless.tweenScale = levelUp.AddComponent<TweenScale>();
		// The scale tween starts disabled; when it finishes it calls RewardAndClose on the banner
		// itself.
		game.levelupFrictionless.tweenScale.enabled = false;
		game.levelupFrictionless.tweenScale.eventReceiver = levelUp;
		game.levelupFrictionless.tweenScale.callWhenFinished = "RewardAndClose";

		GameObject outOfCredits = Child("OutOfCreditsPopup", table);
		outOfCredits.SetActive(false);
		game.outOfCreditsPopup = outOfCredits.AddComponent<OutOfCreditsPopup>();
		game.outOfCreditsPopup.displayObject = new GameObject[] { Label("OutOfCreditsMessage", outOfCredits, "Out of credits!").gameObject };
		// Closes the popup two seconds after it is shown, the same delay Window gives the feedback
		// windows.
		outOfCredits.AddComponent<DeactivateAfterDelay>().delay = 2f;

		JackpotMultiplierManager multiplier = Child("JackpotMultiplier", table).AddComponent<JackpotMultiplierManager>();
		multiplier.multiplierLabel = Label("MultiplierLabel", multiplier.gameObject, "");
		multiplier.jackpotAmountLabel = Label("JackpotAmountLabel", multiplier.gameObject, "");
		multiplier.scaleTween = multiplier.gameObject.AddComponent<TweenScale>();
		multiplier.scaleTween.enabled = false;
		game.jackpotMultiplierManager = multiplier;
		Child("JackpotNotificationManager", table).AddComponent<JackpotNotificationManager>();

		PayTableUI payTable = Child("PayTable", table).AddComponent<PayTableUI>();
		// Nine rows. Row i gets PayoutRow(i+1) with PayoutLabel(i+1) and PayoutMultiplier(i+1), so
		// the three arrays stay aligned by index.
		int rows = 9;
		payTable.payoutGroups = new GameObject[rows];
		payTable.payoutLabels = new UILabel[rows];
		payTable.payoutMuliplierLabels = new UILabel[rows];
		for (int i = 0; i < rows; i++)
		{
			payTable.payoutGroups[i] = Child("PayoutRow" + (i + 1), payTable.gameObject);
			payTable.payoutLabels[i] = Label("PayoutLabel" + (i + 1), payTable.payoutGroups[i], "");
			payTable.payoutMuliplierLabels[i] = Label("PayoutMultiplier" + (i + 1), payTable.payoutGroups[i], "");
		}
		// The order is fixed: Jacks or Better's sprite at index 0, Deuces Wild's at index 1.
		payTable.jackpotSprites = new GameObject[] { Child("JacksJackpotSprite", payTable.gameObject), Child("DeucesJackpotSprite", payTable.gameObject) };
		payTable.progressiveJackpotLabel = Label("JackpotLabel", payTable.gameObject, "");

		// The overlay is a separate root, so its windows are not under the table.
		GameObject overlayObject = new GameObject("FeedbackOverlay");
		FeedbackOverlay overlay = overlayObject.AddComponent<FeedbackOverlay>();
		overlay.redeemHandGameobject = Window("WinWindow", overlayObject);
		overlay.messageLabel = Label("WinMessage", overlay.redeemHandGameobject, "");
		overlay.amountLabel = Label("WinAmount", overlay.redeemHandGameobject, "");
		overlay.adBonusLabel = Label("AdBonusLabel", overlay.redeemHandGameobject, "x2 ad bonus!").gameObject;
		overlay.tryAgainGameobject = Window("TryAgainWindow", overlayObject);
		Label("TryAgainMessage", overlay.tryAgainGameobject, "Try again!");
		overlay.getKeyGameobject = Window("KeyWindow", overlayObject);
		overlay.keyAmount = Label("KeyMessage", overlay.getKeyGameobject, "You found a key!");

		// Activation runs the Awake of every table component at once, now that all their fields
		// are filled.
		table.SetActive(true);
		return game;
	}

	/// <summary>
	/// The store root: the store window with its tile, the items-granted window and the special
	/// purchase handlers, and the button that opens the store.
	/// </summary>
	public static void BuildStore()
	{
		GameObject root = new GameObject("StoreRoot");
		// The root is registered straight after creation, before any of its children exist.
		OtherWindowsManager.Instance.additionalRoots.Add(root);

		GameObject window = Child("StoreWindow", root);
		window.SetActive(false);
		StoreViewUI store = window.AddComponent<StoreViewUI>();
		store.itemGrid = Child("StoreItems", window).AddComponent<UIGrid>();
		// The tile is an inactive template under the store root, not under the window; the store
		// receives it as tilePrefab.
		GameObject tile = Child("StoreTile", root);
		tile.SetActive(false);
		StoreItemButton button = tile.AddComponent<StoreItemButton>();
		tile.AddComponent<UIButtonMessage>().functionName = "ClickedItem";
		button.itemDisplay = ItemDisplay("Item", tile);
		button.bundleItemGrid = Child("BundleItems", tile).AddComponent<UICenterableGrid>();
		button.bundleItemRoot = button.bundleItemGrid.transform;
		// Exactly four bundle slots, each an ItemDisplay under the bundle grid.
		button.bundleItemDisplay = new ItemDisplay[4];
		for (int i = 0; i < 4; i++)
		{
			button.bundleItemDisplay[i] = ItemDisplay("BundleItem" + (i + 1), button.bundleItemGrid.gameObject);
		}
		button.costLabel = Label("Cost", tile, "");
		button.regLabel = Label("Regular", tile, "");
		button.regPriceLabel = Label("RegularPrice", tile, "");
		button.saleDisplayRoot = Child("Sale", tile).transform;
		button.saleLabel = Label("SaleText", button.saleDisplayRoot.gameObject, "SALE");
		button.salePriceLabel = Label("SalePrice", tile, "");
		button.selectedBox = Child("Selected", tile).AddComponent<UICheckbox>();
		button.freeDisplay = Child("Free", tile);
		button.priceAndSale = Child("PriceAndSale", tile);
		store.tilePrefab = button;

		GameObject granted = Child("ItemsGranted", root);
		ItemsGrantedWindow grantedWindow = granted.AddComponent<ItemsGrantedWindow>();
		GameObject grantedView = Child("GrantedWindow", granted);
		grantedView.SetActive(false);
		SetSerialized(grantedWindow, "Window", grantedView);
		// Five positions spaced 100 apart and centred on zero, from x = -200 to x = 200.
		SetSerialized(grantedWindow, "GroupPositions", new Vector3[] { new Vector3(-200f, 0f, 0f), new Vector3(-100f, 0f, 0f), new Vector3(0f, 0f, 0f), new Vector3(100f, 0f, 0f), new Vector3(200f, 0f, 0f) });
		SetSerialized(grantedWindow, "_MessageLabel", Label("GrantedMessage", grantedView, ""));
		// For "Keys", this sets the private field _KeysLabel to label GrantedKeys under child
		// KeysGroup; the other four groups follow the same pattern.
		foreach (string group in new string[] { "Credits", "Keys", "Eggs", "Powerups", "Clubs" })
		{
			SetSerialized(grantedWindow, "_" + group + "Label", Label("Granted" + group, Child(group + "Group", grantedView), ""));
		}
		SetSerialized(grantedWindow, "_VipNotification", Label("GrantedVip", grantedView, "VIP bonus included!").gameObject);
		SetSerialized(grantedWindow, "_FreeEggNotification", Label("GrantedFreeEgg", grantedView, "Free egg!").gameObject);
		// The collect button sends CollectButtonPressed to the ItemsGranted object, which holds
		// ItemsGrantedWindow.
		UIButtonMessage collect = Child("CollectButton", grantedView).AddComponent<UIButtonMessage>();
		collect.target = granted;
		collect.functionName = "CollectButtonPressed";

		GameObject purchases = new GameObject("SpecialPurchaseManager");
		// The manager stays inactive until its handlers and the failed window are attached, so
		// they all wake together at the SetActive(true) below.
		purchases.SetActive(false);
		purchases.AddComponent<SpecialPurchaseManager>();
		GameObject failed = Window("PurchaseFailedWindow", purchases);
		Label("PurchaseFailedMessage", failed, "The purchase did not go through.");
		SetSerialized(purchases.AddComponent<GeneralPurchaseFailedHandler>(), "_purchaseFailedWindow", failed);
		purchases.AddComponent<RemoveAdsPurchasedHandler>();
		purchases.SetActive(true);

		// This store button opens the credits category.
		new GameObject("StoreButton").AddComponent<ButtonOpenStore>().category = Consumable.credits;
	}

	/// <summary>
	/// The QA tools, which show only on a company device: the debug GUI behind its trigger, the
	/// error log, the window-queue view, and the scripted panel with the prefabs it builds from.
	/// </summary>
	public static void BuildDebugTools(GameController game)
	{
		GameObject trigger = new GameObject("DebugTrigger");
		trigger.SetActive(false);
		DebugGameTriggerBox box = trigger.AddComponent<DebugGameTriggerBox>();
		box.debugObject = Child("DebugGame", trigger);
		DebugGame debug = box.debugObject.AddComponent<DebugGame>();
		debug.guiSkin = new GUISkin();
		debug.gCon = game;
		// An empty array rather than null, so there is nothing to toggle.
		debug.togglables = new GameObject[0];
		box.FPSPanel = Child("FPSPanel", trigger);
		box.MemoryPanel = Child("MemoryPanel", trigger);
		trigger.SetActive(true);

		new GameObject("ErrorLog").AddComponent<ErrorUI>().guiSkin = new GUISkin();

		BuildScriptedPanelPrefabs();
		new GameObject("ScriptedDebugPanelInstantiator").AddComponent<ScriptedDebugPanelInstantiator>();
	}

	/// <summary>
	/// The prefabs the scripted QA panel loads: the panel and the parts it builds its sections of.
	/// </summary>
	public static void BuildScriptedPanelPrefabs()
	{
		// Every part is registered under this folder plus its own name; the panel itself is
		// registered under its own path further down.
		const string folder = "Prefabs/DebugTweakPanel/scripted/prefabs/";
		GameObject button = Prefab("DebugButton");
		Label("Label", button, "");
		GameObject background = Child("Background", button);
		background.AddComponent<UISprite>();
		background.AddComponent<BoxCollider>();
		// Registered with Host under its path; the object stays inactive in the scene.
		Host.AddPrefab(folder + "DebugButton", button);

		GameObject label = Prefab("ScriptedLabel_Default");
		label.AddComponent<UILabel>();
		label.AddComponent<ScriptedLabel>();
		Host.AddPrefab(folder + "ScriptedLabel_Default", label);

		GameObject checkbox = Prefab("ScriptedCheckbox");
		checkbox.AddComponent<ScriptedCheckbox>();
		Host.AddPrefab(folder + "ScriptedCheckbox", checkbox);

		GameObject sprite = Prefab("ScriptedSprite_Common_UI");
		sprite.AddComponent<ScriptedSprite>();
		Host.AddPrefab(folder + "ScriptedSprite_Common_UI", sprite);

		GameObject section = Prefab("ScriptedCollapsibleSection");
		ScriptedCollapsibleSection collapsible = section.AddComponent<ScriptedCollapsibleSection>();
		collapsible.SectionLabel = Label("SectionLabel", section, "");
		GameObject banner = Child("Banner", section);
		// spritesToColor is private, so it is set by reflection to a one-element array holding the
		// banner's sprite.
		SetSerialized(collapsible, "spritesToColor", new UISprite[] { banner.AddComponent<UISprite>() });
		GameObject contents = Child("Contents", section);
		collapsible.CollapsableSection.contentsTable = contents.AddComponent<UITable>();
		// uiParent and the contents table are the same Contents object.
		SetSerialized(collapsible, "uiParent", contents.transform);
		Host.AddPrefab(folder + "ScriptedCollapsibleSection", section);

		GameObject hud = Prefab("ScriptedFloatingHUD");
		ScriptedFloatingHud floating = hud.AddComponent<ScriptedFloatingHud>();
		floating.windowTitle = Label("Title", hud, "");
		floating.label = Label("Info", hud, "");
		floating.table = hud.AddComponent<UITable>();
		Host.AddPrefab(folder + "ScriptedFloatingHUD", hud);

		GameObject panel = Prefab("ScriptedDebugPanel");
		GameObject content = Child("Content", panel);
		ScriptedDebugPanel root = panel.AddComponent<ScriptedDebugPanel>();
		root.content = content.AddComponent<ScriptedDebugPanelContent>();
		content.AddComponent<DateTimeCheat>();
		// Each of the three private transform fields is set to a child of the same name under
		// Content.
		foreach (string part in new string[] { "levelSelector", "languageSelector", "OtherDebugsParent" })
		{
			SetSerialized(root.content, part, Child(part, content).transform);
		}
		root.content.levelCamera = Child("levelCamera", content).AddComponent<Camera>();
		Host.AddPrefab("Prefabs/DebugTweakPanel/Scripted/ScriptedDebugPanel", panel);
	}

	/// <summary>
	/// Inactive from creation, so the components added to a prefab do not wake in the scene.
	/// </summary>
	static GameObject Prefab(string name)
	{
		GameObject prefab = new GameObject(name);
		prefab.SetActive(false);
		return prefab;
	}

	/// <summary>
	/// An item view: an Icon sprite child and an Amount label, both under a child with the given
	/// name.
	/// </summary>
	static ItemDisplay ItemDisplay(string name, GameObject parent)
	{
		ItemDisplay display = Child(name, parent).AddComponent<ItemDisplay>();
		display.icon = Child("Icon", display.gameObject).AddComponent<UISprite>();
		display.valueLabel = Label("Amount", display.gameObject, "");
		return display;
	}

	/// <summary>
	/// The HUD's credits, keys and eggs views; the credits view is tagged for the popups that
	/// replicate it.
	/// </summary>
	public static void BuildHud()
	{
		GameObject hud = new GameObject("Hud");
		// Each view is named "Hud_" plus the enum name, e.g. Hud_credits, and stays inactive until
		// its UI setup has been stored.
		foreach (VariableGameBasedSprite.VariableSpriteType currency in new VariableGameBasedSprite.VariableSpriteType[] { VariableGameBasedSprite.VariableSpriteType.credits, VariableGameBasedSprite.VariableSpriteType.keys, VariableGameBasedSprite.VariableSpriteType.eggs })
		{
			GameObject view = Child("Hud_" + currency, hud);
			view.SetActive(false);
			if (currency == VariableGameBasedSprite.VariableSpriteType.credits)
			{
				// Only the credits view is tagged.
				view.tag = "PlayerCreditsStatView";
			}
			CurrencyStatView stat = view.AddComponent<CurrencyStatView>();
			stat.currency = currency;
			stat.showMoreButton = false;
			CurrencyStatView.UISetup ui = new CurrencyStatView.UISetup();
			ui.trough = Child("Trough", view).AddComponent<UISprite>();
			ui.label = Label("Hud_" + currency + "Label", view, "");
			// The tick-up component sits on the same object as the label it drives.
			ui.tickLabel = ui.label.gameObject.AddComponent<TickUpLabel>();
			GameObject icon = Child("Icon", view);
			icon.AddComponent<UISprite>();
			ui.currencySprite = icon.AddComponent<VariableGameBasedSprite>();
			// UISetup is filled completely before it is stored, so this works whether it is a
			// class or a value type.
			SetSerialized(stat, "UI", ui);
			view.SetActive(true);
		}
	}

	/// <summary>
	/// Sets a private serialized field, as the scene's editor does.
	/// </summary>
	public static void SetSerialized(object target, string field, object value)
	{
		System.Reflection.FieldInfo found = null;
		// With DeclaredOnly, each type is searched on its own while walking up the base chain,
		// which finds private fields declared on a base class. If no type declares the name, type
		// becomes null after object and the next GetField throws a NullReferenceException.
		for (Type type = target.GetType(); found == null; type = type.BaseType)
		{
			found = type.GetField(field, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.DeclaredOnly);
		}
		// The value must be assignable to the field's type, or SetValue throws.
		found.SetValue(target, value);
	}

	/// <summary>
	/// A child is created as a root and then moved under parent; under an inactive parent it is
	/// inactive in the hierarchy.
	/// </summary>
	static GameObject Child(string name, GameObject parent)
	{
		GameObject child = new GameObject(name);
		child.transform.parent = parent.transform;
		return child;
	}

	static UILabel Label(string name, GameObject parent, string text)
	{
		UILabel label = Child(name, parent).AddComponent<UILabel>();
		label.text = text;
		return label;
	}

	/// <summary>
	/// The button sends functionName to the table object and returns its own object, so callers can
	/// keep it, as the hold buttons are.
	/// </summary>
	static GameObject Button(string name, GameObject table, string functionName)
	{
		UIButtonMessage message = Child(name, table).AddComponent<UIButtonMessage>();
		message.target = table;
		message.functionName = functionName;
		return message.gameObject;
	}

	/// <summary>
	/// A feedback window: shown by the window queue, it closes itself after two seconds.
	/// </summary>
	static GameObject Window(string name, GameObject parent)
	{
		// The window starts inactive, so its delay only starts counting once it is shown.
		GameObject window = Child(name, parent);
		window.SetActive(false);
		window.AddComponent<DeactivateAfterDelay>().delay = 2f;
		return window;
	}

	/// <summary>
	/// Prints each active label whose text changed; a label whose name another label shares (the
	/// cards') is printed with its card's name.
	/// </summary>
	static void PrintChangedLabels()
	{
		// FindObjectsOfTypeAll includes inactive labels, so a name is counted as shared even when
		// only one of its labels is active. For the five LabelValue labels the count is 5; for
		// CreditsLabel it is 1.
		Dictionary<string, int> names = new Dictionary<string, int>();
		foreach (UnityEngine.Object label in Resources.FindObjectsOfTypeAll(typeof(UILabel)))
		{
			int count;
			// TryGetValue leaves count at 0 for a name not yet seen, so the first label gives 1.
			names.TryGetValue(label.name, out count);
			names[label.name] = count + 1;
		}
		// Unlike the count above, this finds only active labels, so hidden labels are neither
		// printed nor recorded.
		foreach (UILabel label in UnityEngine.Object.FindObjectsOfType<UILabel>())
		{
			string last;
			// A label seen for the first time is printed even if its text is empty, e.g.
			// "CreditsLabel: ".
			if (!shown.TryGetValue(label, out last) || last != label.text)
			{
				shown[label] = label.text;
				// A shared name gets its root object's name, e.g. "Card2/LabelValue: K"; a unique
				// name is printed bare.
				string name = names[label.name] > 1 ? label.transform.root.name + "/" + label.name : label.name;
				Console.WriteLine(name + ": " + label.text);
			}
		}
	}
}
