/*
 * Shows a spending-tier card, with labels for the spend thresholds and their bonus percents and
 * one or two progress bars animated by iTween. Awake reads the player's total purchase and fills
 * both label rows from totalAmounts and bonusPercents. TweenSlider animates a value from 0 to a
 * fraction of the top threshold. On each step, UpdateTotalSpent sets the bars, the spent label,
 * the current bonus and the background scale. Disabling stops any tween and resets the bars to
 * 0.01.
 */
using UnityEngine;
using System.Collections;
using System;

public class UIPlayerCard : MonoBehaviour {
	public float 					sliderTime = 3.0f;
	public iTween.EaseType			easeType = iTween.EaseType.easeInExpo;
	public bool 					ignoreTimeScale = false;
	
	
	public UISlider 				progressBar;
	public UISlider 				progressBar2;
	public UILabel					totalSpentLabel;
	public UILabel					currentBonus;
	public UILabel					xAwayLabel;
	public UISprite					barForegroundSprite;
	public Transform 				background;
	public Color[]					tierColors;
	public UILabel[]				amountLabels;	//0 to 1000
	public UILabel[]				percentLabels;	//0 to 200
	
	/// <summary>
	/// Default eleven tiers. bonusPercents[i] is labelled next to totalAmounts[i], and
	/// GetIndexFromSliderValue picks one entry per tenth of slider value.
	/// </summary>
	public int[] 					bonusPercents = new int[]{0,10,20,30,40,75,100,125,150,175,200};
	public int[] 					totalAmounts = new int[]{0,100,200,300,400,500,600,700,800,900,1000};
	
	private int 					dollarsSpent = 0;
	private bool					isReady = false;
    public bool                     isSmall = false;
	
	
	void Awake () 
	{
		Init();
	}
	
	void OnEnable()
	{
	}
	
	void OnDisable()
	{
        iTween.Stop(this.gameObject);
        ResetSlider();
	}

	private void Init()
	{
        // The total purchase is truncated to an int before it is stored.
        SetTotalSpent = (int)App.Player.TotalPurchase;
		
		// If either label row is empty, the card is marked not ready and no labels are filled.
		if( amountLabels.Length <= 0 || percentLabels.Length <= 0)
		{
			isReady = false;
			return;
		}
		
		UpdateLabels(amountLabels,totalAmounts, false);
		UpdateLabels(percentLabels,bonusPercents, true);
		
		isReady = true;
	}
	
	//Accessors
	public int SetTotalSpent
	{
		get
		{
			return dollarsSpent;
		}
		set
		{

			dollarsSpent = value;
		}
	}
	
	public void SetBonusValues(int[] values)
	{
		bonusPercents = values;		
		UpdateLabels(percentLabels,bonusPercents, true);
	}
	
	public void SetSpendValues(int[] values)
	{
		totalAmounts = values;
		UpdateLabels(amountLabels,totalAmounts, false);
	}

	public void SetMessage(string msg)
	{
		if(xAwayLabel!=null)
			xAwayLabel.text=msg;
	}

	public void ResetSlider()
	{
		if(progressBar2 != null)		
			progressBar2.sliderValue = 0.01f;

		// Uses 0.01 rather than 0, the same floor that UpdateTotalSpent applies.
		progressBar.sliderValue = 0.01f;
    }
	
	private void UpdateLabels(UILabel[] labels,int[] values,bool isPercent)
	{
		for(int i=0; i < labels.Length; i++)
		{
			// A null label stops the loop and leaves the remaining labels as they were.
			if(null==labels[i])
				return;
			
			// Labels beyond the end of the values array are hidden, so passing a shorter array to
			// SetBonusValues or SetSpendValues shows fewer tiers.
			if( i < values.Length)
			{
				labels[i].gameObject.SetActive(true);
				labels[i].text = isPercent?values[i].ToString()+"%":"$"+values[i].ToString();
			}
			else
			{
				labels[i].gameObject.SetActive(false);
			}
				
		}
		
	}
	
	private void TweenSlider(float totalSpent, int previousOne)
	{

        float end;
        if (totalSpent < 1000f)
        {
            // Below 1000, the small card shows progress within one 100-dollar step from
            // previousOne, so 350 from 300 gives 0.5. The full card uses the fraction of the top
            // threshold, so 350 of 1000 gives 0.35.
            end = isSmall ? ( ((float)totalSpent- (float)previousOne) / 100f) : (((float)totalSpent) / ((float)totalAmounts[totalAmounts.Length - 1]));
        }
        else
        {
            // At 1000 or more, dollarsSpent is used; for example, 1500 against a top threshold of
            // 1000 gives 1.5.
            end = ((float)dollarsSpent / (float)(totalAmounts[totalAmounts.Length - 1]));
        }

		float start = 0;
		
		Hashtable ht = new Hashtable();		
		ht.Add("from",start);
		ht.Add("to",end);
		ht.Add("time",sliderTime);
		ht.Add("easetype",easeType);
		ht.Add("ignoretimescale",ignoreTimeScale);
		// iTween calls UpdateTotalSpent by name on this gameObject with each interpolated value,
		// and calls OnComplete when it finishes.
		ht.Add("onupdate","UpdateTotalSpent");
		ht.Add("onupdateparams",start);
		ht.Add("oncomplete","OnComplete");
		
		iTween.ValueTo(gameObject, ht);
	}
	
	private void OnComplete()
	{
		iTween.Stop(this.gameObject);
	}
	
	//Index 0 to 10
	private int GetIndexFromSliderValue(float val)
	{	
		// Gives one index per tenth, capped at the last bonus: 0.35 gives 3, and 1.5 gives 15,
		// which is capped to 10 with eleven entries.
		int index = Mathf.Min(Mathf.FloorToInt(val*10f),(bonusPercents.Length-1));
		return index;
	}
	
	private void UpdateTotalSpent(float val)
	{
		progressBar.sliderValue = Mathf.Max(val,0.01f);


		// The second bar snaps down to whole tenths (0.37 becomes 0.3), so it shows completed
		// tiers while the first bar shows exact progress.
		float temp = val*10;
		float temp2 = Mathf.Floor(temp);
		float forBar2 = temp2/((float)10);

		if(progressBar2!=null)
			progressBar2.sliderValue = Mathf.Max(forBar2, 0.01f);
		
		//updates the current total amount
        float totalSpent;
        if (isSmall)
        {
            if (dollarsSpent < 1000)
            {
                // Small card: a value of 0.5 from totalAmounts[0] = 0 shows $50. At 1000 or more
                // it scales totalAmounts[1] instead.
                totalSpent = (totalAmounts[0] + 100 * val);
            }
            else
            {
                totalSpent = (totalAmounts[1] * val);
            }
            
        }
        else
        {
            // Full card: a value of 0.35 times a top threshold of 1000 shows $350.
            totalSpent = ((float)totalAmounts[totalAmounts.Length - 1] * val);
        }

		int displayValue = Mathf.FloorToInt(totalSpent);
		
		if(null!=totalSpentLabel)
			totalSpentLabel.text = "$"+displayValue.ToString();
		
		//update the current bonus
		if(currentBonus!=null)
			currentBonus.text = bonusPercents[GetIndexFromSliderValue(val)].ToString()+"%";
		
		MatchForegroud();
	}
	
	private void MatchForegroud()
	{
		if(null!=background)
		{
			// Copies the bar's foreground scale so the background grows with it.
			background.localScale = progressBar.foreground.localScale;
		}
	}
	
	private void UpdateBarColor(Color c)
	{
		barForegroundSprite.color = c;
	}
	
	private int ReflectColorFromValue(float val)
	{
		// Maps a value to a tier colour index: 5 at 0.9 or more, then 4, 3, 2 and 1 from 0.7, 0.5,
		// 0.3 and 0.1, and 0 below that, including negative values.
		int result=0;		
		if(val >=0.9f )
		{
			result=5;
			return result;
		}
		
		if(val >=0.7f)
		{
			result=4;
			return result;
		}
		
		if(val >= 0.5f)
		{
			result=3;
			return result;
		}

		if(val >= 0.3f)
		{
			result=2;
			return result;
		}

		if(val >= 0.1f)
		{
			result=1;
			return result;
		}

		if(val >= 0.0f)
		{
			result=0;
			return result;
		}
		
		return result;

	}

}
