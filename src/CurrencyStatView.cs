/*
 * Shows one currency as an icon and a ticking number inside a trough sized by width and height,
 * with an optional more button. Awake sizes the trough, sets the sprite, subscribes to two
 * notifications in play mode and draws the value instantly. Later notifications tick the label up
 * to the player's amount unless holdDisplayValue is set. Update swaps the sprite whenever the
 * currency field changes, in the editor too. There the label shows placeholder digits, because
 * RefreshLabel does nothing outside play mode.
 */
using System;
using System.Linq;
using UnityEngine;

[ExecuteInEditMode]
public class CurrencyStatView : MonoBehaviour
{
	[Serializable]
	public class UISetup
	{
		public ButtonOpenStore moreButton;
		public UISprite trough;
		public TickUpLabel tickLabel;
		public UILabel label;
		public VariableGameBasedSprite currencySprite;
	}

	/// <summary>
	/// Width set aside for the more button: 45 for the plus style, otherwise 108.
	/// </summary>
	private float MORE_BUTTON_WIDTH
	{
		get
		{
			if (moreIsPlus)
			{
				return 45f;
			}
			return 108f;
		}
	}

	private void Awake()
	{
		UI.trough.transform.localScale = new Vector3(width, height, 1f);
		UpdateCurrency();

        if (Application.isPlaying)
        {
            // The observers are registered only while playing, so edit-mode instances never react
            // to stat updates.
            NotificationCenter.DefaultCenter.AddObserver(this, "UpdatePlayerStats");
            NotificationCenter.DefaultCenter.AddObserver(this, "OnServerDataReceived");
        }
		RefreshLabel(TickUpLabel.TickOptions.Instant);
		UpdateMoreButton();
		UpdateTrough();
	}

	private void OnEnable()
	{
		// While the value is held, the label keeps its old number. Otherwise it snaps to the
		// current amount with no animation.
		if (holdDisplayValue == false)
		{
			RefreshLabel(TickUpLabel.TickOptions.Instant);
		}
	}

	private void Update()
	{
		// The sprite is swapped only when the currency actually changes, which also covers edits
		// in the inspector.
		if (currency != lastCurrency)
		{
			UpdateCurrency();
		}
	}

	private void UpdateCurrency()
	{
		UI.currencySprite.ChangeSprite(currency);
		lastCurrency = currency;
		UI.tickLabel.useMetricDisplay = false;

		if (Application.isEditor && (Application.isPlaying == false))
		{
			UpdateLabelPreview();
		}
	}

	public void SetHoldDisplayValue(bool held)
	{
		holdDisplayValue = held;
	}

	/// <summary>
	/// Unlike SetHoldDisplayValue, releasing the hold here refreshes at once with a tick-up, so
	/// changes that arrived while held appear.
	/// </summary>
	public void HoldDisplayValue(bool held)
	{
		holdDisplayValue = held;
		if (held == false)
		{
			UpdatePlayerStats(null);
		}
	}

    void OnServerDataReceived(Notification notification)
    {
        UpdatePlayerStats(notification);
    }

	void UpdatePlayerStats(Notification notification)
	{
		if (holdDisplayValue == false)
		{
			RefreshLabel(TickUpLabel.TickOptions.TickUpOnly);
		}
	}

	void RefreshLabel(TickUpLabel.TickOptions tickOptions)
	{
		if (Application.isPlaying == false)
		{
			return;
		}

		bool displayThisView = false;
		// Every entry is checked, and the view shows if any available purchase maps to this
		// currency. An empty purchase list hides it.
		foreach (Consumable consumableType in App.StoreConfig.availablePurchases)
		{
			if (currency == VariableGameBasedSprite.ConvertConsumableToSpriteType(consumableType))
			{
				displayThisView = true;
			}
		}

		NGUITools.SetActive(gameObject, displayThisView);

		Player player = App.Player;

		// Credits use Game.intFormat, eggs show the count of the egg list, and keys show the key
		// total. Any other currency, such as powerups, logs an error and leaves the label
		// unchanged.
		switch (currency)
		{
		case VariableGameBasedSprite.VariableSpriteType.credits:
			UI.tickLabel.TickTo(player.credits, Game.intFormat, tickOptions);
			break;
		case VariableGameBasedSprite.VariableSpriteType.eggs:
			UI.tickLabel.TickTo(player.Properties.Eggs.Count, "n0", tickOptions);
			break;
		case VariableGameBasedSprite.VariableSpriteType.keys:
			UI.tickLabel.TickTo(player.Properties.keys, "n0", tickOptions);
			break;
		default:
			Debug.LogError("currency not implmented for display: " + currency.ToString());
			break;
		}
	}

	private void UpdateTrough()
	{
		UI.trough.transform.localScale = new Vector3(width, height, 1f);
	}

	private void UpdateMoreButton()
	{
		// The method returns early only when there is no button and none is wanted.
		if ((UI.moreButton == null) && (showMoreButton == false))
		{
			return; //no more button to move anyway
		}

		float moveByLeft = 8;
        
		if (UI.moreButton == null)
		{
			Debug.LogError("UI.moreButton is null");
		}
		if (UI.moreButton.button == null)
		{
			Debug.LogError("UI.moreButton.button is null");
		}

        // Stretches the button's tween target to the view height and keeps its width.
        UI.moreButton.button.tweenTarget.transform.localScale = new Vector3(UI.moreButton.button.tweenTarget.transform.localScale.x, height, 1f);

        // The label moves only when the button's active state changes. Both branches put it at x =
        // -8 and refresh its panel.
        if (showMoreButton == false && UI.moreButton.gameObject.activeSelf == true)
        {
            NGUITools.SetActive(UI.moreButton.gameObject, false);
            UI.label.transform.localPosition = new Vector3(-moveByLeft, UI.label.transform.localPosition.y, 1f);
            UI.label.panel.Refresh();
        }
        else if (showMoreButton == true && UI.moreButton.gameObject.activeSelf == false)
        {
            NGUITools.SetActive(UI.moreButton.gameObject, true);
            UI.label.transform.localPosition = new Vector3(-moveByLeft, UI.label.transform.localPosition.y, 1f);
            UI.label.panel.Refresh();
        }

	}

	private void UpdateLabelPreview()
	{
		// Fixed-width placeholders show roughly how wide the label will be for each currency in
		// the editor. Other currencies show "0".
		string previewDigits = "0";

		switch (currency)
		{
		case VariableGameBasedSprite.VariableSpriteType.credits:
			previewDigits = "0,000,000.00";
			break;
		case VariableGameBasedSprite.VariableSpriteType.keys:
			previewDigits = "00";
			break;
			
		case VariableGameBasedSprite.VariableSpriteType.eggs:
			previewDigits = "00";
			break;
		
		case VariableGameBasedSprite.VariableSpriteType.powerups:
			previewDigits = "00";
			break;
		}

		UI.label.text = previewDigits;
	}

	public float GetTickTimeLeft()
	{
		return UI.tickLabel.GetCountUpTimeLeft ();
	}
	public bool showMoreButton = true;
	public VariableGameBasedSprite.VariableSpriteType currency;
	private VariableGameBasedSprite.VariableSpriteType lastCurrency;
	/// <summary>
	/// While true, notifications and OnEnable leave the label unchanged.
	/// </summary>
	private bool holdDisplayValue;
	[SerializeField]
	private bool moreIsPlus;
	/// <summary>
	/// Every field of UI except moreButton is dereferenced in Awake, so all of them must be
	/// assigned.
	/// </summary>
	[SerializeField]
	private UISetup UI;
	[SerializeField]
	private float width = 100f;
	[SerializeField]
	private float height = 49f;
}
