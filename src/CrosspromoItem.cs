using UnityEngine;
using System.Collections.Generic;

public class CrosspromoItem : MonoBehaviour {

	/// <summary>
	/// Amount of horizontal items.
	/// </summary>
	public static int ROW_LENGTH = 4;

	string _tag;
	Dictionary<string, string> urls;
	System.Action callback;

	
	public UILabel label;
	public UITexture uiTexture;
	
	Texture2D texture;
	int index;
	
	float positionX;
	float positionY;
	float xPercentage;
	float yPercentage;
	
	/// <summary>
	/// Instantiates the uitexture using a specific texture previously fetched with unity WWW transaction..
	/// </summary>
	/// <param name="index">Index of the item, this is used to calculate thr position of the uitexture.</param>
	/// <param name="texture">Texture fetched from server.</param>
	public void init (string tag, int index, int totalRows, Texture2D texture, Dictionary<string, string> urls, System.Action clickCallback)
	{
		_tag = tag;
		this.index = index;
		this.texture = texture;
		this.urls = urls;
		this.callback = clickCallback;
		
		label.text = _tag;
		
		// Despite the names, row is the horizontal slot and column the vertical slot. UV origin is
		// bottom-left, so slot 5 of 4 per line with 2 rows gives a rect of (0.25, 0, 0.25, 0.5).
		int row = index % ROW_LENGTH;
		int column = index / ROW_LENGTH;
		xPercentage = 1f/ROW_LENGTH;
		yPercentage = 1f/totalRows;
		
		positionX = xPercentage * row;
		
		positionY = 1f - yPercentage * (column + 1);
		
		Rect rectFetched = new Rect(positionX, positionY, xPercentage, yPercentage);
		
		uiTexture.mainTexture = texture;
		uiTexture.uvRect = rectFetched;
	}
	
	public void ClickedPromo()
	{
		if(callback != null)
			callback();
		// Always opens the "android" entry; throws if urls has no such key. The callback runs
		// first.
		string url = urls["android"];
		
		Application.OpenURL(url);
	}
}
