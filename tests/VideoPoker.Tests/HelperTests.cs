/*
 * Exercises many small scene helper components. Each test builds minimal GameObjects, drives
 * frames, clicks and pauses through Host, and asserts on active state, positions, sizes, labels,
 * colors and camera flags. Most helpers are added through Inactive so their fields can be filled
 * before activation runs their startup code. Receiver keeps an ordered log of the messages it
 * gets, so tests can compare delivery order as well as content.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class HelperTests : GameTest
{
	class Receiver : MonoBehaviour
	{
		/// <summary>
		/// The log holds "OnEnable" strings and Take values in the order they arrive.
		/// </summary>
		public List<object> received = new List<object>();

		void OnEnable()
		{
			received.Add("OnEnable");
		}

		void Take(int value)
		{
			received.Add(value);
		}
	}

	static T Inactive<T>(string name) where T : Component
	{
		// Adding a component to an inactive object defers its Awake and OnEnable until
		// SetActive(true), so callers can assign fields first.
		GameObject go = new GameObject(name);
		go.SetActive(false);
		return go.AddComponent<T>();
	}

	[Fact]
	public void TimedHelpersActOnceTheirTimeIsUp()
	{
		DeactivateAfterDelay banner = Inactive<DeactivateAfterDelay>("banner");
		banner.delay = 1f;
		EnableWhenTold told = new GameObject("told").AddComponent<EnableWhenTold>();
		told.target = new GameObject("target");
		told.target.SetActive(false);
		told.delay = 1f;
		// EnableWhenTold starts its one-second delay here rather than on activation.
		told.EnableTarget();
		DisableButtonUntilTime button = Inactive<DisableButtonUntilTime>("button");
		button.seconds = 1f;
		DisableColliderUntilTime collider = Inactive<DisableColliderUntilTime>("collider");
		collider.time = 1f;
		foreach (MonoBehaviour helper in new MonoBehaviour[] { banner, button, collider })
		{
			helper.gameObject.SetActive(true);
		}
		GameObject popup = new GameObject("popup");
		popup.SetActive(false);
		// The child tween lasts 2 s, so HideSelfAfterTweens keeps the popup visible at 1.1 s and
		// hides it by 2.1 s.
		NGUITools.AddChild(popup).AddComponent<TweenAlpha>().duration = 2f;
		popup.AddComponent<HideSelfAfterTweens>();
		popup.SetActive(true);

		// At 0.5 s none of the one-second timers has fired; after 0.6 s more, every one of them
		// has.
		Host.Step(0.5f);
		Assert.True(banner.gameObject.activeSelf);
		Assert.False(told.target.activeSelf);
		Assert.False(button.GetComponent<UIButton>().isEnabled);
		Assert.False(collider.GetComponent<Collider>().enabled);
		Host.Step(0.6f);
		Assert.False(banner.gameObject.activeSelf);
		Assert.True(told.target.activeSelf);
		Assert.True(button.GetComponent<UIButton>().isEnabled);
		Assert.True(collider.GetComponent<Collider>().enabled);
		Assert.True(popup.activeSelf);
		// A pause and resume puts the button back under its one-second lock, which ends after the
		// next second.
		Host.Pause(true);
		Host.Pause(false);
		Assert.False(button.GetComponent<UIButton>().isEnabled);
		Host.Step(1f);
		Assert.False(popup.activeSelf);
		Assert.True(button.GetComponent<UIButton>().isEnabled);
	}

	[Fact]
	public void EventHelpersPassOnWhatTheyAreGiven()
	{
		ActivateAfterDataIsLoaded loaded = new GameObject("loaded").AddComponent<ActivateAfterDataIsLoaded>();
		loaded.enableGameObject = new GameObject[] { new GameObject("shown after data") };
		loaded.enableGameObject[0].SetActive(false);
		StartApp(VPokerApp.GameNames.VideoPoker);
		// The helper was created before the app started; the app's first frame loads data and
		// turns on its listed object.
		Assert.True(loaded.enableGameObject[0].activeSelf);

		Receiver receiver = new GameObject("receiver").AddComponent<Receiver>();
		SendOnEnable sender = Inactive<SendOnEnable>("sender");
		sender.sendOnEnableTo = new GameObject[] { receiver.gameObject };
		sender.gameObject.SetActive(true);
		GenericMessageScript message = new GameObject("message").AddComponent<GenericMessageScript>();
		// These fields are set by name through Program.SetSerialized rather than assigned
		// directly.
		Program.SetSerialized(message, "eventReceiver", receiver.gameObject);
		Program.SetSerialized(message, "methodName", "Take");
		Program.SetSerialized(message, "argumentValue", "7");
		Program.SetSerialized(message, "argumentIsInt", true);
		message.Fire();
		// The first "OnEnable" comes from Receiver's own activation when it is added. The second
		// is the one SendOnEnable forwards when the sender is turned on. The 7 is Take called with
		// "7" read as an int, because argumentIsInt is true.
		Assert.Equal(new object[] { "OnEnable", "OnEnable", 7 }, receiver.received);

		OnClickDispatchEvent dispatch = new GameObject("dispatch").AddComponent<OnClickDispatchEvent>();
		Program.SetSerialized(dispatch, "eventName", "Opened");
		Program.SetSerialized(dispatch, "local", false);
		List<string> heard = new List<string>();
		// With local set to false the event goes out globally, and its Dispatcher is the clicked
		// GameObject named "dispatch".
		receiver.AddGlobalEventListener("Opened", e => heard.Add(((GameObject)e.Dispatcher).name), 0);
		Host.Click(dispatch.gameObject);
		Assert.Equal(new[] { "dispatch" }, heard);
		OnClickDestroy destroy = new GameObject("destroy").AddComponent<OnClickDestroy>();
		destroy.Target = new GameObject("destroyed");
		Host.Click(destroy.gameObject);
		Host.Step(Host.FrameSeconds);
		// The target is gone after one frame, which Unity's == reports as null, while the
		// OnClickDestroy component itself survives.
		Assert.True(destroy.Target == null);
		Assert.True(destroy != null);
	}

	[Fact]
	public void ObjectsFollowTheStateOfTheirPartners()
	{
		ActivePartners partners = Inactive<ActivePartners>("partners");
		partners.partners = new GameObject[] { new GameObject("partner") };
		// ActivePartners copies its own active state onto its partners in both directions.
		partners.gameObject.SetActive(true);
		Assert.True(partners.partners[0].activeSelf);
		partners.gameObject.SetActive(false);
		Assert.False(partners.partners[0].activeSelf);

		ButtonPosition button = Inactive<ButtonPosition>("button");
		button.partner = partners.gameObject;
		button.partnerDisabledPoint = new Vector3(10, 0, 0);
		// The partner is inactive at this point, so after a frame the button moves to
		// partnerDisabledPoint (10, 0, 0). Likewise the mover goes to (5, 5, 0) while objectHidden
		// is off, and returns to (1, 1, 0) once it is on again.
		button.gameObject.SetActive(true);
		MoveToPosition mover = new GameObject("mover").AddComponent<MoveToPosition>();
		mover.transform.localPosition = new Vector3(1, 1, 0);
		mover.objectHidden = partners.gameObject;
		mover.positionToMove = new Vector3(5, 5, 0);
		ToggleOtherTransformWhenActive toggle = Inactive<ToggleOtherTransformWhenActive>("toggle");
		toggle.transformToEffect = new GameObject("posed").transform;
		toggle.enabled = new ToggleOtherTransformWhenActive.SavedTransformData { position = new Vector3(0, 3, 0) };
		toggle.disabled = new ToggleOtherTransformWhenActive.SavedTransformData { position = new Vector3(0, -3, 0), scale = new Vector3(2, 2, 1) };
		toggle.gameObject.SetActive(true);
		// Activation applies the enabled pose's position, and deactivation applies the disabled
		// pose's scale.
		Assert.Equal(new Vector3(0, 3, 0), toggle.transformToEffect.localPosition);
		toggle.gameObject.SetActive(false);
		Assert.Equal(new Vector3(2, 2, 1), toggle.transformToEffect.localScale);
		GameObject parent = new GameObject("parent");
		GameObject child = NGUITools.AddChild(parent);
		GameObject grandchild = NGUITools.AddChild(child);
		// The helper sits on the middle object: once its only child goes inactive, the top parent
		// is turned off on the next frame.
		child.AddComponent<DeactivateParentWhenAllChildrenAreInactive>();

		Host.Step(Host.FrameSeconds);
		Assert.Equal(new Vector3(10, 0, 0), button.transform.localPosition);
		Assert.Equal(new Vector3(5, 5, 0), mover.transform.localPosition);
		Assert.True(parent.activeSelf);
		partners.gameObject.SetActive(true);
		grandchild.SetActive(false);
		Host.Step(Host.FrameSeconds);
		Assert.Equal(new Vector3(1, 1, 0), mover.transform.localPosition);
		Assert.False(parent.activeSelf);
	}

	[Fact]
	public void SizesAndPlacesKeepToTheirRules()
	{
		GameObject grandparent = new GameObject("grandparent");
		UnparentOnAwake upOne = Inactive<UnparentOnAwake>("up one");
		upOne.transform.parent = NGUITools.AddChild(grandparent).transform;
		upOne.unparentType = UnparentOnAwake.UnparentType.MoveUpOneLevel;
		// MoveUpOneLevel runs on activation and reparents the object from its parent to the
		// grandparent.
		upOne.gameObject.SetActive(true);
		Assert.Equal(grandparent.transform, upOne.transform.parent);
		FreezeLocalPosition frozen = NGUITools.AddChild(grandparent).AddComponent<FreezeLocalPosition>();
		frozen.freezeY = true;
		frozen.transform.localPosition = new Vector3(4, 6, 0);
		// With freezeY set, the y of 6 returns to 0, the y it had when added, while x stays 4.
		// FreezeRotation keeps its world z rotation at 0 despite the parent's 90° turn.
		grandparent.transform.Rotate(0, 0, 90);
		FreezeRotation upright = NGUITools.AddChild(grandparent).AddComponent<FreezeRotation>();
		BoxCollider[] boxes = new BoxCollider[2];
		for (int i = 0; i < boxes.Length; i++)
		{
			BoxColliderSetSizeToTransform sized = Inactive<BoxColliderSetSizeToTransform>("sized");
			boxes[i] = sized.gameObject.AddComponent<BoxCollider>();
			Program.SetSerialized(sized, "transformToMatch", grandparent.transform);
			// The first collider resizes to the grandparent's scale every frame. The second, with
			// runOnce set, keeps the size from its first frame, so it holds (3, 4, 1) after the
			// scale returns to one.
			Program.SetSerialized(sized, "runOnce", i == 1);
			sized.gameObject.SetActive(true);
		}
		grandparent.transform.localScale = new Vector3(3, 4, 1);
		UISlider slider = new GameObject("slider").AddComponent<UISlider>();
		SliderSpriteLimits limits = slider.gameObject.AddComponent<SliderSpriteLimits>();
		limits.sprite = new GameObject("bar").AddComponent<UISprite>();
		limits.limits = new Vector2(20, 220);
		// A slider value of 0.5 within limits 20 to 220 gives a width of 20 + 0.5 × 200 = 120,
		// applied without a frame step.
		slider.sliderValue = 0.5f;
		Assert.Equal(120f, limits.sprite.transform.localScale.x);

		Host.Step(Host.FrameSeconds);
		Assert.Equal(new Vector3(4, 0, 0), frozen.transform.localPosition);
		Assert.Equal(0f, upright.transform.rotation.eulerAngles.z % 360f, 3);
		Assert.Equal(new Vector3(3, 4, 1), boxes[0].size);
		grandparent.transform.localScale = Vector3.one;
		Host.Step(Host.FrameSeconds);
		Assert.Equal(Vector3.one, boxes[0].size);
		Assert.Equal(new Vector3(3, 4, 1), boxes[1].size);
	}

	[Fact]
	public void DropDownListAndTroughFitTheirBackgrounds()
	{
		DropDownButtonList list = Inactive<DropDownButtonList>("list");
		list.table = new GameObject("table").AddComponent<UITable>();
		foreach (string name in new[] { "A", "B", "C" })
		{
			GameObject button = NGUITools.AddChild(list.table.gameObject);
			button.name = name;
			button.AddComponent<UISprite>();
			button.AddComponent<BoxCollider>().size = Vector3.one;
			button.transform.localScale = new Vector3(100, 40, 1);
			// Button C starts inactive, so the list holds two active buttons and one hidden one.
			button.SetActive(name != "C");
		}
		list.background = new GameObject("background");
		list.scaleNode = new GameObject("scale node");
		list.gameObject.SetActive(true);
		NiceTrough trough = Inactive<NiceTrough>("trough");
		trough.overlay = NGUITools.AddChild(trough.gameObject).AddComponent<UISprite>();
		trough.gameObject.SetActive(true);

		Host.Step(0.2f);
		// The scale node sits at minus half the background height: a height of 120 gives -60.
		Assert.Equal(-60f, list.scaleNode.transform.localPosition.y);
		Assert.Equal(120f, list.background.transform.localScale.y);
		// NiceTrough creates its own sprite named "Background" and styles it and the overlay from
		// the current color theme.
		Assert.Equal("Background", trough.background.name);
		Assert.Equal(GameColorTheme.currentGameColorTheme.GetColor(GameColorTheme.GameColorThemeSettings.Trough), trough.background.color);
		Assert.Equal(GameColorTheme.currentGameColorTheme.troughSpriteName, trough.overlay.spriteName);
		Assert.False(trough.overlay.fillCenter);
		Assert.Equal(new Vector3(454, 204, 1), trough.overlay.transform.localScale);
	}

	[Fact]
	public void PopupCameraTurnsTheOtherCamerasOffWhileItIsUp()
	{
		new GameObject("CameraManager").AddComponent<CameraManager>();
		Camera main = new GameObject("main camera").AddComponent<Camera>();
		DragRigidbody drag = main.gameObject.AddComponent<DragRigidbody>();
		CameraOperator popup = Inactive<CameraOperator>("popup");
		Camera popupCamera = NGUITools.AddChild(popup.gameObject).AddComponent<Camera>();
		CameraButtonActivate open = Inactive<CameraButtonActivate>("open");
		open.cameraOperator = popup;
		open.state = true;
		open.gameObject.SetActive(true);
		CameraButtonActivate close = Inactive<CameraButtonActivate>("close");
		close.cameraOperator = popup;
		close.gameObject.SetActive(true);

		// Clicking open activates the popup; 0.8 s later the main camera and its DragRigidbody are
		// off and the popup camera is on.
		Host.Click(open.gameObject);
		Assert.True(popup.gameObject.activeSelf);
		Host.Step(0.8f);
		Assert.False(main.enabled);
		Assert.False(drag.enabled);
		Assert.True(popupCamera.enabled);
		Host.Click(close.gameObject);
		// Closing turns the main camera back on within a frame, but the popup object stays active
		// for a further 0.2 s.
		Host.Step(Host.FrameSeconds);
		Assert.True(main.enabled);
		Assert.True(drag.enabled);
		Host.Step(0.2f);
		Assert.False(popup.gameObject.activeSelf);
	}

	[Fact]
	public void SlotsLeftoversFollowTheSpinOfTheStandInEngine()
	{
		WerewolfSlotMachine machine = new WerewolfSlotMachine();
		machine.creditWinningsMult = 3;
		SlotsEngine.Instance.machine = machine;
		SlotsEngine.Instance.betSelectionLocked = true;
		new GameObject("reels").AddComponent<ReelsManager>().isTumbler = true;
		SpinButton spin = Inactive<SpinButton>("spin");
		spin.spinLabel = NGUITools.AddChild(spin.gameObject).AddComponent<UILabel>();
		spin.gameObject.AddComponent<UIButton>();
		spin.gameObject.SetActive(true);
		HideOrShowBasedOnSpinState hidden = new GameObject("hidden while spinning").AddComponent<HideOrShowBasedOnSpinState>();
		hidden.whenSpinning = HideOrShowBasedOnSpinState.ShowOrHide.Hide;
		hidden.hideType = HideOrShowBasedOnSpinState.HideType.HideByActive;
		HideOrShowBasedOnSpinState faded = new GameObject("faded while spinning").AddComponent<UISprite>().gameObject.AddComponent<HideOrShowBasedOnSpinState>();
		faded.whenSpinning = HideOrShowBasedOnSpinState.ShowOrHide.Hide;
		SetLabelToMachineVariable multiplier = Inactive<SetLabelToMachineVariable>("multiplier");
		multiplier.gameObject.AddComponent<UILabel>();
		multiplier.machineVariable = SetLabelToMachineVariable.MachineVariables.CreditWinningsMult;
		multiplier.gameObject.SetActive(true);
		ShowBasedOnCreditsMult shown = Inactive<ShowBasedOnCreditsMult>("shown");
		GameObject root = NGUITools.AddChild(shown.gameObject);
		Program.SetSerialized(shown, "root", root.transform);
		shown.gameObject.SetActive(true);
		WereWolfHotStreakEffect streak = new GameObject("streak").AddComponent<WereWolfHotStreakEffect>();
		streak.warmingRoot = new GameObject("warming").transform;
		streak.hotStreakRoot = new GameObject("hot").transform;
		// Before any spin, the label shows the machine's multiplier 3 as "X3", and the multiplier
		// root is shown.
		Host.Step(Host.FrameSeconds);
		Assert.Equal("X3", multiplier.GetComponent<UILabel>().text);
		Assert.True(root.activeSelf);

		machine.creditWinningsMult = 5;
		// The first click starts the spin. During the spin the button is disabled, one object is
		// hidden by deactivation and the other is faded to alpha 0, and the label picks up the new
		// multiplier, "X5".
		Host.Click(spin.gameObject);
		Host.Step(Host.FrameSeconds);
		Assert.Equal(ReelsManager.SpinState.Spin, MonoSingleton<ReelsManager>.Instance.GetSpinState());
		Assert.False(spin.GetComponent<UIButton>().isEnabled);
		Assert.False(hidden.gameObject.activeSelf);
		Assert.Equal(0f, faded.GetComponent<UISprite>().alpha);
		Assert.Equal("X5", multiplier.GetComponent<UILabel>().text);
		// The second click stops the spin and re-enables the button, and the streak effect moves
		// to Warming with its warming root shown. 2.6 s later the multiplier root is hidden.
		Host.Click(spin.gameObject);
		Assert.True(spin.GetComponent<UIButton>().isEnabled);
		Assert.Equal(WereWolfHotStreakEffect.HotStreakState.Warming, streak.state);
		Assert.True(streak.warmingRoot.gameObject.activeSelf);
		Host.Step(2.6f);
		Assert.False(root.activeSelf);

		// With hotStreak set, one more spin and stop switches from the warming root to the
		// hot-streak root.
		machine.hotStreak = true;
		Host.Click(spin.gameObject);
		Host.Click(spin.gameObject);
		Assert.True(streak.hotStreakRoot.gameObject.activeSelf);
		Assert.False(streak.warmingRoot.gameObject.activeSelf);
	}
}
