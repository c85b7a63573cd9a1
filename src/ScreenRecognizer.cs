/*
 * Classifies the device as tablet or phone by physical screen diagonal when the component wakes.
 * On its first Update it switches the screen to auto-rotation with all four orientations allowed
 * and the landscape saved layout, and the next Update disables the component. The tablet result
 * lives in a static field read through isTablet, so it reflects the last instance to wake.
 */
using UnityEngine;

public class ScreenRecognizer : MonoBehaviour {

	public enum Orientation {PORTRAIT, LANDSCAPE, BOTH, IPHONE, IPAD}
	public Orientation phoneOrientation;
	public Orientation tabletOrientation = Orientation.LANDSCAPE;

	/// <summary>
	/// Diagonal in inches at or above which the device counts as a tablet.
	/// </summary>
	public float screenSizeMargin = 6f;
	
    static private bool mIsTablet = false;

	
	private bool initialized = false;
	private bool isGameScene = false;


	// Use this for initialization
	void Awake () {
        mIsTablet = IsTablet(Screen.dpi);
		Debug.Log("screen orientation = " + Screen.orientation);
	}
	
	void Start () {
	
	}

	void Update()
	{
		// Initialization runs once; the following frame turns the component off.
		if(!initialized) YieldForceOrientation();
		else enabled = false;
	}
	
	private void YieldForceOrientation()
	{
        Screen.orientation = ScreenOrientation.AutoRotation;
		ControlAutoRotation(Orientation.BOTH);
		initialized = true;
	}


	public static float DeviceScreenSize() 
	{
		return CalculateScreenSize(Screen.dpi);
	}

    public static bool isTablet
    {
        get{ return mIsTablet; }
    }

	/// <summary>
	/// Calculate the length from one corner of phone to the opposite.
	/// </summary>
	private static float CalculateScreenSize(float DPI)
	{
		float screenSize = 0;
		if (DPI > 0) {
			// For example, 1080 by 1920 pixels gives a diagonal of about 2203 pixels; at 440 dpi
			// that is about 5.0 inches, below the 6-inch margin. A dpi of 0 gives size 0, so the
			// device counts as a phone.
			float screenpixels = Mathf.Sqrt((Screen.width*Screen.width) + (Screen.height*Screen.height));
			screenSize = screenpixels / DPI;
		}
		Debug.Log("Screen size calculated to be " + screenSize);
		return screenSize;
	}

    /// <summary>
	/// Calculate if device is a tablet based on screen size.
	/// </summary>
	private bool IsTablet(float DPI)
	{
		mIsTablet = ( CalculateScreenSize(DPI) >= screenSizeMargin ? true:false );	
        Debug.Log("isTablet = " + mIsTablet);
		return mIsTablet;
	}

	private void ControlAutoRotation(Orientation O)
	{
		switch(O)
		{
		case Orientation.PORTRAIT:
			Screen.autorotateToLandscapeLeft = false;
			Screen.autorotateToLandscapeRight = false;
			Screen.autorotateToPortrait = true;
			Screen.autorotateToPortraitUpsideDown = true;
			UISavedLayoutsManager.Instance.SetLayout(UISavedLayoutType.Portrait);
			break;
		case Orientation.LANDSCAPE:
			Screen.autorotateToLandscapeLeft = true;
			Screen.autorotateToLandscapeRight = true;
			Screen.autorotateToPortrait = false;
			Screen.autorotateToPortraitUpsideDown = false;
			UISavedLayoutsManager.Instance.SetLayout(UISavedLayoutType.Landscape);
			break;
		case Orientation.BOTH:
			Screen.autorotateToLandscapeLeft = true;
			Screen.autorotateToLandscapeRight = true;
			Screen.autorotateToPortrait = true;
			Screen.autorotateToPortraitUpsideDown = true;
			// BOTH still selects the landscape layout.
			UISavedLayoutsManager.Instance.SetLayout(UISavedLayoutType.Landscape);
			break;
		// IPHONE only enables portrait rotation and leaves the landscape flags as they were.
		case Orientation.IPHONE:
			Screen.autorotateToPortrait = true;
			Screen.autorotateToPortraitUpsideDown = true;
			UISavedLayoutsManager.Instance.SetLayout(UISavedLayoutType.Landscape);
			break;
		}
	}
}
