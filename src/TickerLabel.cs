/*
 * Counts a UILabel's number up toward a new value over about 50 frames, and jumps at once when the
 * new value is lower. Setting text fixes the start from the label's current number and the
 * per-frame step; Update advances and shows it, and skip jumps to the end.
 */
using UnityEngine;

public class TickerLabel : MonoBehaviour
{
	private const float NUM_FRAMES = 50;
	
	private UILabel _uiLabel			= null;
	
	private int _realValue				= 0;
	private float _tickerValue			= 0f;
	
	private float _perFrame				= 0f;
	
	private bool hasInitialized;
	
	// Use this for initialization
	void Start ()
	{
		Initialize();
	}
	
	void Initialize()
	{
		if (hasInitialized) return;
		
		
		// Adds a UILabel when the object has none.
		_uiLabel = gameObject.GetComponent<UILabel>();
		if (null == _uiLabel)
		{
			_uiLabel = gameObject.AddComponent<UILabel>();
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (_realValue > _tickerValue)
		{
			_tickerValue += _perFrame;
			
			if (_tickerValue > _realValue)
			{
				_tickerValue = _realValue;
			}
			
			// The shown value is rounded up, so it reaches the target on the last step.
			_uiLabel.text = Mathf.CeilToInt(_tickerValue).ToString();
		}
		else if (_realValue != _tickerValue)
		{
			_tickerValue = _realValue;
			_uiLabel.text = Mathf.CeilToInt(_tickerValue).ToString();
		}
	}
	
	public string text
	{
		set
		{
			// The label text and the new value must be plain integers for int.Parse; before the
			// label is found, the count starts from 0.
			_tickerValue = (null == _uiLabel) || string.IsNullOrEmpty(_uiLabel.text) ? 0 : int.Parse(_uiLabel.text) ;
			
			_realValue = int.Parse(value);
			
			if (_realValue > _tickerValue)
			{
				// For example, label 100 set to "600" gives a step of 10 per frame, finishing
				// after 50 frames.
				_perFrame = (_realValue - _tickerValue) / NUM_FRAMES;
			}
		}
	}
	
	public void skip()
	{
		Initialize();
		
		_tickerValue = _realValue;
		_uiLabel.text = Mathf.CeilToInt(_tickerValue).ToString();
	}
}
