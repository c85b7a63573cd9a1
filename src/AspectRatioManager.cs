using UnityEngine;

[RequireComponent(typeof(UIRoot))]
public class AspectRatioManager : MonoBehaviour
{
	private int defaultUIRootHeight = 480;
	private UIRoot uiRoot;
	public int landscapeUIRootBaseHeight = 480;
	public float landscapeLetterBoxCutoffRatio = 1.39f;
	public int portraitUIRootBaseHeight = 480;
	public float portraitLetterBoxCutoffRatio = 0.66f;
	public float aspectRatio = 1.333333f;
	public UIPanel portraitLetterBoxPanel;
	public UIPanel landscapeLetterBoxPanel;
	private int lastScreenSizeX;
	private int lastScreenSizeY;

	public GameObject platformManager;

	/// <summary>
	/// Static, so it is shared by all instances and the last SetAspect call wins.
	/// </summary>
	private static bool letterBoxed = false;

	// Use this for initialization
	void Start ()
	{
		uiRoot = gameObject.GetComponent<UIRoot>();

		defaultUIRootHeight = uiRoot.manualHeight;

		SetAspect();
	}

	private void SetAspect()
	{
		// Width over height, e.g. 1024x768 gives 1.333 and 640x1136 gives 0.563.
		aspectRatio = (float) Screen.width / (float) Screen.height;

		lastScreenSizeX = Screen.width;
		lastScreenSizeY = Screen.height;
		// Landscape screens narrower than the cutoff ratio get the landscape letterbox.
		if ((aspectRatio < landscapeLetterBoxCutoffRatio) && (Screen.width > Screen.height))
		{
			letterBoxed = true;
			//STOP OTHER portrait PANEL if exists

			if(portraitLetterBoxPanel)
			{
				NGUITools.SetActive(portraitLetterBoxPanel.gameObject, false);
			}

			//SET LandscapeLetterBox IF EXISTS
			if(landscapeLetterBoxPanel)
			{
				NGUITools.SetActive(landscapeLetterBoxPanel.gameObject, true);
			}

			// For 1024x768: (1.39 - 1.333) * 500 = 28.3, truncated to 28, so manualHeight is 480 +
			// 28 = 508.
			float diff = (landscapeLetterBoxCutoffRatio - (float)aspectRatio) * 500;

			//MODIFY UIRootBase to account for letterbox
			uiRoot.manualHeight = ((int) (landscapeUIRootBaseHeight))+((int)diff);
		}
		else if((aspectRatio < portraitLetterBoxCutoffRatio) && (Screen.height >= Screen.width))
		{	
			letterBoxed = true;
			//STOP OTHER LANDSCAPE PANEL IF EXISTS
			if(landscapeLetterBoxPanel)
			{					
				NGUITools.SetActive(landscapeLetterBoxPanel.gameObject, false);
			}
			//SET PORTRAIT LETTERBOX IF EXISTS
			if(portraitLetterBoxPanel)
			{
				NGUITools.SetActive(portraitLetterBoxPanel.gameObject, true);
			}
			
			// For 640x1136: (0.66 - 0.563) * 1000 = 96.6, truncated to 96, so manualHeight is 480
			// + 96 = 576.
			float diff = (portraitLetterBoxCutoffRatio - (float)aspectRatio) * 1000;
			
			//MODIFY UIRootBase to account for letterbox
			uiRoot.manualHeight = ((int) (portraitUIRootBaseHeight))+((int)diff);			
		}
		else
		{
			letterBoxed = false;
			//STOP BOTH PANELS IF EXIST
			if(portraitLetterBoxPanel)
			{
				NGUITools.SetActive(portraitLetterBoxPanel.gameObject, false);
			}

			if(landscapeLetterBoxPanel)
			{
				NGUITools.SetActive(landscapeLetterBoxPanel.gameObject, false);
			}

			//set uiroot... if non 16:9 AND not extreme case above
			if (Screen.height < Screen.width)
			{
				uiRoot.manualHeight = landscapeUIRootBaseHeight;
			}
			else
			{
				uiRoot.manualHeight = portraitUIRootBaseHeight;
			}
		}

		//KICK checkTweensWhenChangeOrientation
		if(platformManager){
			// SendMessage logs an error if nothing on platformManager handles this method.
			platformManager.SendMessage("CheckIfOrientationChanged");
		}
	}

	// Update is called once per frame
	void Update ()
	{
		// Recomputes only when the size changes, for example after a rotation.
		if ((lastScreenSizeX != Screen.width) || (lastScreenSizeY != Screen.height))
		{
			SetAspect();
		}
	}
}
