/*
 * Checks how the UI adapts to the screen: the aspect-ratio manager's root height, its letterbox
 * panels and orientation callbacks, tablet detection with the monolith's scaling, and per-game
 * transforms. Host.SetScreen sets the width, height and DPI that the components read, and a frame
 * step lets them react.
 */
using UnityEngine;
using Xunit;

public class ScreenFitTests : GameTest
{
	/// <summary>
	/// Receives the orientation-check message sent to the platform manager object and counts the
	/// calls.
	/// </summary>
	class PlatformManager : MonoBehaviour
	{
		public int checks;

		void CheckIfOrientationChanged()
		{
			checks++;
		}
	}

	[Fact]
	public void AspectRatioLetterboxesNarrowScreensAndFollowsRotation()
	{
		Host.SetScreen(1024, 768, 132f);
		GameObject root = new GameObject("UI Root");
		root.SetActive(false);
		root.AddComponent<UIRoot>().manualHeight = 480;
		AspectRatioManager aspect = root.AddComponent<AspectRatioManager>();
		aspect.landscapeLetterBoxPanel = new GameObject("landscape").AddComponent<UIPanel>();
		aspect.portraitLetterBoxPanel = new GameObject("portrait").AddComponent<UIPanel>();
		PlatformManager platform = new GameObject("platform").AddComponent<PlatformManager>();
		aspect.platformManager = platform.gameObject;
		root.SetActive(true);
		Host.Step(Host.FrameSeconds);

		// On a 1024x768 screen the root height rises from 480 to 508 and the landscape letterbox
		// shows.
		Assert.Equal(508, root.GetComponent<UIRoot>().manualHeight);
		Assert.True(aspect.landscapeLetterBoxPanel.gameObject.activeSelf);
		Assert.False(aspect.portraitLetterBoxPanel.gameObject.activeSelf);

		Host.SetScreen(640, 1136, 326f);
		Host.Step(Host.FrameSeconds);
		// Portrait 640x1136 gives height 576 with the portrait letterbox. Then 1280x720 keeps 480
		// with no portrait bar, and the three screens produce three orientation checks.
		Assert.Equal(576, root.GetComponent<UIRoot>().manualHeight);
		Assert.True(aspect.portraitLetterBoxPanel.gameObject.activeSelf);
		Assert.False(aspect.landscapeLetterBoxPanel.gameObject.activeSelf);

		Host.SetScreen(1280, 720, 320f);
		Host.Step(Host.FrameSeconds);
		Assert.Equal(480, root.GetComponent<UIRoot>().manualHeight);
		Assert.False(aspect.portraitLetterBoxPanel.gameObject.activeSelf);
		Assert.Equal(3, platform.checks);
	}

	[Fact]
	public void RecognizerTellsTabletsAndTheLayoutChangeRescalesTheMonolith()
	{
		Host.SetScreen(2560, 1600, 300f);
		GameObject root = new GameObject("UI Root");
		root.AddComponent<UIRoot>().manualHeight = 720;
		GameObject monolith = new GameObject("Monolith");
		monolith.transform.parent = root.transform;
		monolith.AddComponent<MonolithScalar>();
		Host.Step(Host.FrameSeconds);
		// The scale is the root height over 1080: first 720/1080, and after the height changes,
		// 540/1080 = 0.5.
		Assert.Equal(720f / 1080f, monolith.transform.localScale.x, 4);

		root.GetComponent<UIRoot>().manualHeight = 540;
		// A 2560x1600 screen at 300 DPI counts as a tablet and the recognizer turns on
		// auto-rotation; 1280x720 at 320 DPI does not count as a tablet.
		new GameObject("recognizer").AddComponent<ScreenRecognizer>();
		Assert.True(ScreenRecognizer.isTablet);
		Host.Step(Host.FrameSeconds);

		Assert.Equal(0.5f, monolith.transform.localScale.y, 4);
		Assert.Equal(ScreenOrientation.AutoRotation, Screen.orientation);
		Assert.True(Screen.autorotateToPortrait && Screen.autorotateToLandscapeLeft);

		Host.SetScreen(1280, 720, 320f);
		new GameObject("phone").AddComponent<ScreenRecognizer>();
		Assert.False(ScreenRecognizer.isTablet);
	}

	[Fact]
	public void TransformBasedOnGameAppliesTheDefaultOutsideSlotsLite()
	{
		GameObject go = new GameObject("logo");
		go.SetActive(false);
		SetTransformBasedOnGame setter = go.AddComponent<SetTransformBasedOnGame>();
		setter.defaultSettings = new SetTransformBasedOnGame.TransformSetting { position = new Vector3(1f, 2f, 0f), scale = new Vector3(2f, 2f, 1f) };
		SetTransformBasedOnGame.ScaleSetting favorites = new SetTransformBasedOnGame.ScaleSetting { position = new Vector3(9f, 9f, 0f) };
		// The only override lists the Favorites game, which is not running, so the default
		// position and scale are applied.
		favorites.gameNames = new SlotsLiteConstants.GameNames[] { SlotsLiteConstants.GameNames.Favorites };
		setter.scaleSettings = new SetTransformBasedOnGame.ScaleSetting[] { favorites };
		go.SetActive(true);
		Host.Step(Host.FrameSeconds);

		Assert.Equal(new Vector3(1f, 2f, 0f), go.transform.localPosition);
		Assert.Equal(new Vector3(2f, 2f, 1f), go.transform.localScale);
	}
}
