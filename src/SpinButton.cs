/*
 * Runs the spin button: a click starts a spin unless the next machine token is a free spin, and
 * spin state notifications set its label and whether it can be clicked.
 */
using UnityEngine;

[RequireComponent(typeof(UIButton))]
public class SpinButton : MonoBehaviour
{
	public UILabel spinLabel;

	private UIButton button;

	private void Awake()
	{
		this.button = (base.gameObject.GetComponent(typeof(UIButton)) as UIButton);
		this.spinLabel.text = Localization.Localize("spin!", string.Empty);
		NotificationCenter.DefaultCenter.AddObserver(this, "OnSpinStateChanged");
	}

	private void OnClick()
	{
		// Presses are refused while the next token is a free spin, with a louder log in the
		// editor.
		if (MonoSingletonSelfGenerating<SlotsEngine>.Instance.machine.NextToken() != SlotMachine.SpinType.FREESPIN)
		{
			MonoSingleton<ReelsManager>.Instance.SpinButtonPressed();
		}
		else if (Application.isEditor)
		{
			Debug.LogError("Not allowing Spin (PRESSED WHEN NEXT TOKEN IS FREESPIN).. " + MonoSingletonSelfGenerating<SlotsEngine>.Instance.machine.NextToken());
		}
		else
		{
			Debug.Log("Not allowing Spin (PRESSED WHEN NEXT TOKEN IS FREESPIN).. " + MonoSingletonSelfGenerating<SlotsEngine>.Instance.machine.NextToken());
		}
	}

	private void OnSpinStateChanged(Notification notification = null)
	{
		ReelsManager.SpinState spinState = MonoSingleton<ReelsManager>.Instance.GetSpinState();
		// Starts from the current label, so states that do not set text, such as Windup, keep
		// whatever the label showed before.
		string text = this.spinLabel.text;
		switch (spinState)
		{
		case ReelsManager.SpinState.Windup:
			this.button.isEnabled = false;
			break;
		// While spinning, a non-tumbler machine offers a stop button, and a tumbler machine
		// disables the button.
		case ReelsManager.SpinState.Spin:
			if (!MonoSingleton<ReelsManager>.Instance.isTumbler)
			{
				text = Localization.Localize("stop", string.Empty);
				this.button.isEnabled = true;
			}
			else
			{
				this.button.isEnabled = false;
			}
			break;
		case ReelsManager.SpinState.EndOfSpin:
			if (!MonoSingleton<ReelsManager>.Instance.isTumbler)
			{
				text = Localization.Localize("stop", string.Empty);
				this.button.isEnabled = true;
			}
			else
			{
				this.button.isEnabled = false;
			}
			break;
		// Any other state shows the spin label, and the button is enabled unless the next token is
		// a respin.
		default:
			text = Localization.Localize("spin!", string.Empty);
			this.button.isEnabled = (MonoSingletonSelfGenerating<SlotsEngine>.Instance.machine.NextToken() != SlotMachine.SpinType.RESPIN);
			break;
		}
		this.spinLabel.text = text;
	}
}
