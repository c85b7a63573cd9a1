/*
 * A store button that opens the buy window for its configured category when clicked, and is greyed
 * out while a slot spin runs. It listens for spin start and spin end notifications from the shared
 * notification center. It disables itself on start and re-enables on end only when the slots
 * engine's next token is a normal or no-special spin. Static helpers enable or disable every
 * instance in the scene at once.
 */
using UnityEngine;

[RequireComponent(typeof(UIButton))]
[ExecuteInEditMode]
public class ButtonOpenStore : MonoBehaviour {

	public Consumable category;
	public UISavedLayoutType layout;
	
	private UIButton _button;
	
	public UIButton button {
		get {
			// The UIButton is looked up once and then cached, and it is looked up again only if
			// the cached reference reads as false.
			if (!_button) {
				_button = gameObject.GetComponent<UIButton>();
			}
			return _button;
		}
	}
	
	void Awake() {
		// ExecuteInEditMode makes Awake run in the editor too, and returning here keeps observers
		// from being registered outside play mode.
		if(!Application.isPlaying) {
			return;
		}
		NotificationCenter.DefaultCenter.AddObserver(this, "OnSpinStarted");
		NotificationCenter.DefaultCenter.AddObserver(this, "OnSpinEnded");
	}
		
	void OnClick() {
		StoreController.GetInstance().ShowBuyWindow(category, "none");
		App.Tracker.track(Events.BUY_BUTTON);
	}
		
	void OnSpinStarted() {
		button.isEnabled = false;
	}
		
	void OnSpinEnded() {
		// The button stays disabled when the next queued spin is any other type.
		if (MonoSingletonSelfGenerating<SlotsEngine>.Instance.machine.NextToken() == SlotMachine.SpinType.NORMAL ||
		    MonoSingletonSelfGenerating<SlotsEngine>.Instance.machine.NextToken() == SlotMachine.SpinType.NONE) {
			button.isEnabled = true;
		}
	}
	
    public static void DisableAll()
    {
        SetActiveAll(false);
    }
    
    public static void EnableAll()
    {
        SetActiveAll(true);
    }

    private static void SetActiveAll(bool state)
    {
        var buttons = FindObjectsOfType(typeof(ButtonOpenStore)) as ButtonOpenStore[];
        foreach (var button in buttons) 
        {
			if(button.button != null) {
	            button.button.isEnabled = state;
			}
			else {
				Debug.LogError("No UIButton found on object " + button.gameObject.name);
			}
        }
    }
}
