/*
 * Pop-up announcing a newly unlocked feature. SetUp fills the title, icon, info and button text
 * from the feature name. The launch handlers either launch through FeatureLocker and destroy the
 * pop-up, or first swap in a warning message when showWarning is set.
 */
using UnityEngine;

public class FeaturePopUp : MonoBehaviour {
	
	public UILabel titleLabel;
	public UILabel buttonLabel;
	public UILabel infoLabel;
	public UISprite featureIcon;
	public GameObject optionGroup;
	public TweenAlpha alphaTween;
	public GameObject mainMessage, warningMessage;

	string m_featureName = string.Empty;
	bool showGroup, showWarning;

	string fiveStarWarnring = "[ffc800]Warning:[-] This action will interrupt any hand you've been dealt. You may lose your bet!";
	
	/// <summary>
	/// Localization keys drop the spaces from the name, so "Happy Hour" reads "HappyHour" and
	/// "go_to_HappyHour". Each call resets the view to the main message with options and warning
	/// hidden.
	/// </summary>
	public void SetUp(string featureName, string spriteName, UIAtlas atlas, bool launchOptions, string infoText, bool showWarning)
	{
		NGUITools.SetActive(optionGroup, false);
		NGUITools.SetActive(warningMessage, false);
		NGUITools.SetActive(mainMessage, true);

		showGroup = launchOptions;
		m_featureName = featureName;
		titleLabel.text = Localization.Localize(featureName.Replace(" ", string.Empty));
		if(atlas != null) featureIcon.atlas = atlas;
		featureIcon.spriteName = spriteName;
		featureIcon.MakePixelPerfect();
		alphaTween.enabled = !launchOptions; //disable tween when theres launch options
		
		buttonLabel.text = Localization.Localize("go_to_" + featureName.Replace(" ", string.Empty));
		infoLabel.text = infoText;
		
		this.showWarning = showWarning;
		gameObject.transform.localScale = Vector3.one; //happens after windows mgr. fails anyway
	}

	public void DestroyPopUp()
	{
		NGUITools.SetActive(gameObject, false);
		NGUITools.Destroy(gameObject);
	}

	public void ShowOptions()
	{
		NGUITools.SetActive(optionGroup, showGroup);
	}
			
	//from launch buttons inside popup  
	public void ContinueLaunchFeature()
	{
		Debug.Log("[LAUNCHING FEATURE, " + m_featureName + "]");
		FeatureLocker.Instance.LaunchingFeature(m_featureName);
		
		DestroyPopUp();
	}
	
	/// <summary>
	/// With showWarning, the first press only swaps to the warning message; ContinueLaunchFeature
	/// launches without checking the flag.
	/// </summary>
	public void LaunchFeature ()
	{
		if(!showWarning) {

			FeatureLocker.Instance.LaunchingFeature(m_featureName);
			DestroyPopUp();
		}
		else {

			NGUITools.SetActive(mainMessage, false);
			NGUITools.SetActive(warningMessage, true);
		}
	}
}
