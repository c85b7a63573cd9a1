/*
 * Checks the window queue, the windows and popups loaded by type, the store roots and additive
 * scenes. The constructor builds the windows before each test and keeps the queue manager and the
 * popup manager for it. It also adds the finder that the EnableConnectionlessComponent calls rely
 * on. Windows queue while inactive, and the manager turns on one at a time on a later frame.
 */
using System.Collections;
using System.Reflection;
using UnityEngine;
using Xunit;

public class WindowTests : GameTest
{
	WindowsManager manager;
	ConnectionlessPopupManager popups;

	public WindowTests()
	{
		Program.BuildWindows();
		manager = (WindowsManager)AbstractWindowsManager.Instance;
		popups = ConnectionlessPopupManager.Instance;
		new GameObject("ConnectionlessObjectFinder").AddComponent<ConnectionlessObjectFinder>();
	}

	/// <summary>
	/// Windows start inactive, so only the manager decides when they are shown.
	/// </summary>
	static GameObject Window(string name)
	{
		GameObject window = new GameObject(name);
		window.SetActive(false);
		return window;
	}

	[Fact]
	public void QueueShowsOneWindowAtATimeLowestPriorityFirst()
	{
		GameObject later = Window("later");
		GameObject first = Window("first");
		GameObject byDefault = Window("default");
		manager.AddToQueue(later, 200);
		manager.AddToQueue(first, 5);
		manager.AddToQueue(byDefault);
		// Adding first again with priority 1 changes its priority without adding a copy. The queue
		// keeps three entries, in the order first, default, later.
		manager.AddToQueue(first, 1);
		Host.Step(Host.FrameSeconds);

		Assert.True(first.activeSelf);
		Assert.False(byDefault.activeSelf);
		Assert.False(later.activeSelf);
		Assert.Equal("first", manager.DebugGetCurrentWindowName());
		Assert.Equal(3, manager.DebugGetQueuedWindowsCount());
		Assert.Equal(1, manager.DebugGetActiveWindowsCount());
		Assert.Equal("first\ndefault\nlater\n", manager.DebugGetQueuedWindowsList());

		first.SetActive(false);
		// Closing the shown window takes it out of the queue, and the next one is shown within two
		// frames.
		Host.Step(Host.FrameSeconds * 2);
		Assert.True(byDefault.activeSelf);
		Assert.Equal(2, manager.DebugGetQueuedWindowsCount());

		// Removing the shown window hides it, and with the queue empty the current name reads
		// None.
		manager.RemoveFromQueue(later);
		manager.RemoveFromQueue(byDefault);
		Host.Step(Host.FrameSeconds);
		Assert.False(byDefault.activeSelf);
		Assert.False(later.activeSelf);
		Assert.Equal("None", manager.DebugGetCurrentWindowName());
		Assert.Equal(0, manager.DebugGetQueuedWindowsCount());
	}

	[Fact]
	public void DestroyedWindowLeavesTheQueueWhileAnotherIsShown()
	{
		GameObject shown = Window("shown");
		manager.AddToQueue(shown, 1);
		Host.Step(Host.FrameSeconds);
		GameObject doomed = Window("doomed");
		manager.AddToQueue(doomed, 2);
		// DestroyImmediate leaves a destroyed entry that Unity compares equal to null.
		// RemoveFromQueue(null) is expected to drop it while the shown window stays active.
		Object.DestroyImmediate(doomed);

		manager.RemoveFromQueue(null);

		Assert.True(shown.activeSelf);
		Assert.Equal(1, manager.DebugGetQueuedWindowsCount());
	}

	[Fact]
	public void WindowsByTypeLoadOnceUnderTheManagerAndShowQueuedOrAtOnce()
	{
		// The popup is created under the popup manager and queued, so it stays inactive until the
		// next frame.
		ErrorPopup popup = ConnectionlessPopupManager.EnableWindow<ErrorPopup>();
		Assert.Same(popups.transform, popup.transform.parent);
		Assert.False(popup.gameObject.activeSelf);
		Host.Step(Host.FrameSeconds);
		Assert.True(popup.gameObject.activeSelf);
		Assert.Equal("ErrorPopup", manager.DebugGetCurrentWindowName());

		popup.ShowErrorPopup("Title", "Body");
		Assert.Same(popup, ConnectionlessPopupManager.GetWindow<ErrorPopup>());
		// Asking for the same type again returns the existing instance, so only one child is ever
		// loaded.
		Assert.Equal(1, popups.transform.childCount);
		Assert.Equal("Body", popup.messageLabel.text);

		// The finder call resolves to the same popup and does not queue a second entry.
		ConnectionlessObjectFinder.EnableConnectionlessComponent<ErrorPopup>(128, true);
		Assert.Same(popup, ConnectionlessObjectFinder.GetConnectionlessComponent<ErrorPopup>());
		Assert.Equal(1, manager.DebugGetQueuedWindowsCount());

		OnClickEnableWindow button = new GameObject("button").AddComponent<OnClickEnableWindow>();
		// The button names its window by a string type name, set through serialization.
		Program.SetSerialized(button, "windowToEnable", "CreditsOnClosePopup");
		Host.Click(button.gameObject);
		Assert.True(ConnectionlessPopupManager.GetWindow<CreditsOnClosePopup>().gameObject.activeSelf);
	}

	[Fact]
	public void LimitedSaleClearsTheQueueAndShowsTheLimitedTimeWindow()
	{
		StartApp(VPokerApp.GameNames.VideoPoker);
		ErrorPopup popup = ConnectionlessPopupManager.EnableWindow<ErrorPopup>();
		Host.Step(Host.FrameSeconds);

		SaleWindowManager.Instance.SetSaleAndShow("limited");
		Host.Step(Host.FrameSeconds);

		Assert.False(popup.gameObject.activeSelf);
		Assert.Equal("LimitedTimePackage", manager.DebugGetCurrentWindowName());
		Assert.True(ConnectionlessPopupManager.GetWindow<LimitedTimePackage>().gameObject.activeSelf);
	}

	[Fact]
	public void FeedbackQueuesTheWindowOfItsTypeAndTheAdBonusOnlyWhenAllowed()
	{
		GameObject overlayObject = Window("FeedbackOverlay");
		overlayObject.SetActive(true);
		FeedbackOverlay overlay = overlayObject.AddComponent<FeedbackOverlay>();
		overlay.messageLabel = new GameObject("message").AddComponent<UILabel>();
		overlay.amountLabel = new GameObject("amount").AddComponent<UILabel>();
		overlay.redeemHandGameobject = Window("win");
		overlay.tryAgainGameobject = Window("loss");
		overlay.getKeyGameobject = Window("key");
		overlay.adBonusLabel = Window("adBonus");

		// A win with the ad flag set shows the win object and the ad bonus label. The loss and key
		// messages after it queue behind the shown one.
		overlay.showMessage("Full House", "35", FeedbackType.WIN, 128, true);
		Host.Step(Host.FrameSeconds);
		Assert.True(overlay.redeemHandGameobject.activeSelf);
		Assert.Equal("Full House", overlay.messageLabel.text);
		Assert.Equal("35", overlay.amountLabel.text);
		Assert.True(overlay.adBonusLabel.activeSelf);

		overlay.showMessage("", "", FeedbackType.LOSS);
		overlay.showMessage("", "", FeedbackType.KEY);
		// The later calls pass no ad flag, which switches the ad bonus label off.
		Assert.False(overlay.adBonusLabel.activeSelf);
		overlay.redeemHandGameobject.SetActive(false);
		Host.Step(Host.FrameSeconds * 2);
		Assert.True(overlay.tryAgainGameobject.activeSelf);
		overlay.tryAgainGameobject.SetActive(false);
		Host.Step(Host.FrameSeconds * 2);
		Assert.True(overlay.getKeyGameobject.activeSelf);
	}

	/// <summary>
	/// Resources.FindObjectsOfTypeAll also returns inactive objects, so stores are counted whether
	/// or not they are shown.
	/// </summary>
	static int Stores()
	{
		int stores = 0;
		foreach (Object o in Resources.FindObjectsOfTypeAll(typeof(GameObject)))
		{
			stores += o.name == "Store (instanced)" ? 1 : 0;
		}
		return stores;
	}

	[Fact]
	public void StoreRootLoadsLaterOrAtOnceAndOutlivesASceneChange()
	{
		// StoreRoot creates no store at once; StoreRootOnDemand creates one immediately. Two
		// frames later StoreRoot has loaded its own store and disabled itself.
		StoreRoot loader = StoreRoot.Instance;
		Assert.Equal(0, Stores());
		StoreRootOnDemand onDemand = StoreRootOnDemand.Instance;
		Assert.Equal(1, Stores());
		Host.Step(Host.FrameSeconds * 2);
		Assert.Equal(2, Stores());
		Assert.False(loader.enabled);

		Host.LoadScene("VideoPoker");

		Assert.Equal(2, Stores());
		// Unity objects compare false once destroyed, so these asserts check that both roots
		// survive the scene load and the window manager does not.
		Assert.True(loader);
		Assert.True(onDemand);
		Assert.False(manager);
	}

	/// <summary>
	/// Observer that records the EnableLoadButton post.
	/// </summary>
	class LoadButton : MonoBehaviour
	{
		public bool enabledAgain;

		void EnableLoadButton()
		{
			enabledAgain = true;
		}
	}

	[Fact]
	public void AdditiveSceneIsLoadedWhileItsRootLivesAndItsEndIsPosted()
	{
		LoadButton button = new GameObject("button").AddComponent<LoadButton>();
		NotificationCenter.DefaultCenter.AddObserver(button, "EnableLoadButton");
		AdditiveSceneRoot root = new GameObject("bonus").AddComponent<AdditiveSceneRoot>();
		// Setting SceneName is expected to load the scene at once.
		root.SceneName = "Bonus";

		Assert.True(LevelLoadedManager.Instance.isLevelLoaded("Bonus"));
		Assert.False(LevelLoadedManager.Instance.isLevelLoaded("Other"));

		// Destroying the root unloads its scene on the next frame and posts EnableLoadButton.
		Object.Destroy(root.gameObject);
		Host.Step(Host.FrameSeconds);
		Assert.False(LevelLoadedManager.Instance.isLevelLoaded("Bonus"));
		Assert.True(button.enabledAgain);
	}
}
