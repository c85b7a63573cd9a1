/*
 * Debug overlay showing reported errors in a scrollable IMGUI panel, turned off on devices
 * AllowedDevices rejects. OnGUI draws the panel and refreshes the text from ErrorReporter every
 * updateTickFrames calls.
 */
using UnityEngine;
using System.Collections.Generic;




public class ErrorUI : MonoBehaviour  
{
    public Vector2 scrollPosition;
    public bool activate;
    public GUISkin guiSkin;
    private static GUIStyle labelStyle = new GUIStyle();
    private static GUIStyle backgroundStyle = new GUIStyle();

    private int currentFrame;
    [SerializeField] private int updateTickFrames = 30;

    private Vector2 windowSize = new Vector2(Screen.width, Screen.height);
    string s = string.Empty;


    void Awake()
    {
        if (!AllowedDevices.CompanyDevice())
        {
            NGUITools.SetActive(gameObject, false);
        }
		
        labelStyle.normal.textColor = Color.green;
        backgroundStyle.normal.background = new Texture2D((int)(Screen.width * 0.5), (int)(Screen.height * 0.8));
    }

    void OnGUI()
    {
        GUI.color = Color.black;
        GUILayout.BeginArea(new Rect(Screen.width * 0.2f, Screen.height * 0.1f, windowSize.x * 0.6f, windowSize.y * 0.8f));
		GUILayout.BeginHorizontal(backgroundStyle);
        GUI.color = Color.green;
        if (GUILayout.Button("X", GUILayout.Width(44), GUILayout.Height(33)))
        {
            // Toggles the active state; the button only draws while the object is active, so
            // pressing it hides the overlay.
            NGUITools.SetActive(gameObject, !gameObject.activeSelf);
        }
		scrollPosition = GUILayout.BeginScrollView(scrollPosition);
        GUILayout.Label(s);
        GUILayout.EndScrollView();
        GUILayout.EndHorizontal();
        GUILayout.EndArea();

		// Counts OnGUI calls, which can run several times per frame, so the refresh interval is
		// measured in GUI events.
		currentFrame++;
		
		if (currentFrame % updateTickFrames == 0)
		    PullStrings();
    }

	/// <summary>
	/// Rebuilds the displayed text from scratch by appending every reported error in list order.
	/// </summary>
	void PullStrings()
	{
		s = string.Empty;
		List<string> errors = ErrorReporter.GetErrors();
		for (int i = 0; i < errors.Count; i++)
		{
			s += errors[i];
		}
	}
}
