/*
 * Lets the player browse finished scrapbooks one image at a time, with back and forward arrows and
 * a current/total counter. Awake registers for the checkForCompletedScrapBook notification,
 * collects every scrapbook with at least 8 scraps and starts loading the first one's image. The
 * arrow handlers move the index, start a new image request and refresh the buttons and labels.
 * Update swaps in the texture once the pending request has completed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CompletedScrapbooks : MonoBehaviour {

	public UITexture scrapbookTexture;
	public UIButton backButton;
	public UIButton forwardButton;
	public UILabel currentLabel;
	public UILabel totalLabel;

	private List<string> completedScrapbooks;
	private int completedScrapbookIndex = 0;
    private pririto.net.ImageRequest _imageRequest;
    private bool initialized = false;
    /// <summary>
    /// Starts at -1 so Update treats the first index as not yet shown. It takes the current index
    /// once that index's image request completes.
    /// </summary>
    private int renderedScrapbookIndex = -1;

    public int getCompletedScrapbooks()
    {
        if (!initialized)
        {
            // Lets callers get the count before Unity has called Awake.
            Awake();
        }
        if (completedScrapbooks == null)
        {
            return 0;
        }
        return completedScrapbooks.Count;
    }
	
	private void Awake () {
        NotificationCenter.DefaultCenter.AddObserver(this, "checkForCompletedScrapBook");
		Player player = App.Player;
		completedScrapbooks = new List<string>();
        checkForCompletedScrapBook();
        if (completedScrapbooks.Count > 0)
		{
			setupCompletedScrapbook(completedScrapbooks[completedScrapbookIndex]);
		}

		bindArrowButtons();
		renderLabels();
	    initialized = true;
    }

    /// <summary>
    /// Checks to see if any scrapbook has been fully completed and adds it to the list (completedScrapbooks) 
    /// </summary>
    public bool checkForCompletedScrapBook()
    {
        bool completedAnyBook = false;
        var scrapbooks = App.Player.Properties.Scrapbooks;
        foreach (var scrapbook in scrapbooks)
        {
            // Each book's scraps entry is cast to IList and counts as complete at 8 or more.
            // Contains keeps repeated checks from adding the same key twice.
            if ((scrapbook.Value["scraps"] as IList).Count >= 8)
            {
                if (!completedScrapbooks.Contains(scrapbook.Key))
                    completedScrapbooks.Add(scrapbook.Key);
                completedAnyBook = true;
            }
        }
        // True whenever any book is complete, including books already in the list.
        return completedAnyBook;
    }

    private void Update()
    {
        if (renderedScrapbookIndex != completedScrapbookIndex)
        {
            // Polls the current request, so after an arrow click the new image appears only once
            // its download has finished.
            if (_imageRequest != null && _imageRequest.completed)
            {
                renderedScrapbookIndex = completedScrapbookIndex;
                scrapbookTexture.mainTexture = _imageRequest.imageTexture;
            }
        }
    }

	private void setupCompletedScrapbook(string current)
	{
		string bundleURL = Scrapbook.URL_ROOT + "scrapbooks/" + current + ".png";
		// The cache key is the scrapbook name plus a fixed suffix; for example, book3 becomes
		// book3v0.png.
		string cacheKey = current + "v0" + ".png";
        _imageRequest = new pririto.net.ImageRequest(bundleURL, cacheKey, onImageLoaded, true, false, true);
    }
    public void onImageLoaded(Texture2D textura)
    {
        if (textura != null)
        {
            Debug.Log("textura no nula");
        }
        scrapbookTexture.mainTexture = textura;
    }
	
	private void bindArrowButtons()
	{
        // Back shows only after the first item and forward only before the last, so with a single
        // book both arrows are hidden.
        NGUITools.SetActive(backButton.gameObject, completedScrapbookIndex > 0);
        NGUITools.SetActive(forwardButton.gameObject, completedScrapbookIndex < completedScrapbooks.Count - 1);
		
		bindButton(backButton, "backButtonClickHandler");
		bindButton(forwardButton, "forwardButtonClickHandler");
	}
	
	private void bindButton(UIButton button, string methodName)
	{
		// Reuses any existing UIButtonMessage, so rebinding on every click does not stack
		// components.
		UIButtonMessage arrowButtonListener = button.gameObject.GetComponent<UIButtonMessage>(); 
		if (arrowButtonListener == null)
		{
			arrowButtonListener = button.gameObject.AddComponent<UIButtonMessage>();	
		}
		arrowButtonListener.target = this.gameObject;
		arrowButtonListener.functionName = methodName;
	}
	
	private void renderLabels()
	{
		// Shown 1-based: index 0 of 3 books displays 1 and 3.
		currentLabel.text = (completedScrapbookIndex + 1).ToString(); 
		totalLabel.text = completedScrapbooks.Count.ToString();
	}
	
	private void backButtonClickHandler()
	{
		completedScrapbookIndex--;
		// Clamping at 0 keeps the list index valid when back is pressed at the start.
		completedScrapbookIndex = Mathf.Max(completedScrapbookIndex, 0);
		setupCompletedScrapbook(completedScrapbooks[completedScrapbookIndex]);
		bindArrowButtons();
		renderLabels();
	}
	
	private void forwardButtonClickHandler()
	{
		completedScrapbookIndex++;
		completedScrapbookIndex = Mathf.Min(completedScrapbookIndex, completedScrapbooks.Count - 1);
		setupCompletedScrapbook(completedScrapbooks[completedScrapbookIndex]);
		bindArrowButtons();
		renderLabels();
	}
}
