/*
 * Writes one chosen slot-machine value into the UILabel on the same object. The label is filled in
 * Start and on later enables. It is also filled on spin start and end notifications when those
 * flags were set at Awake.
 */
using UnityEngine;

public class SetLabelToMachineVariable : MonoBehaviour {
	
	/// <summary>
	/// Variables from slot machine that can display to the label.
	/// </summary>
	public enum MachineVariables {
		LastWin,
		FreeSpinsRemaining,
		FreeSpinsTotalCredits,
		CreditWinningsMult,
		AtlantisTotalFreespinBonusSymbols,
		AtlantisTotalFreespinPayout,
	}
	
	public MachineVariables machineVariable;
	private UILabel label;
	private AtlantisSlotMachine _atlantisMachine;
	
	[Header("When to refresh:")]
	public bool refreshOnSpinStarted = true;
	public bool refreshOnSpinEnded = true;
	public bool refreshOnEnable = true;
	/// <summary>
	/// OnEnable runs before Start, so the first enable is skipped and Start does the first fill.
	/// </summary>
	private bool firstEnable = true;
	
	private AtlantisSlotMachine atlantisMachine {
		get {
			// Caches the cast on first use. When the machine is not an AtlantisSlotMachine, the
			// cast yields null and is retried on the next read.
			if (_atlantisMachine == null)
			{
				_atlantisMachine = SlotsEngine.Instance.machine as AtlantisSlotMachine;
			}
			return _atlantisMachine;
		}
	}

	private void Awake ()
	{
		label = GetComponent<UILabel>();
		
		// The refresh flags are read only here, so changing them after Awake doesn't add or remove
		// subscriptions.
		if (refreshOnSpinStarted)
		{
			NotificationCenter.DefaultCenter.AddObserver(this, "OnSpinStarted");
		}
		
		if (refreshOnSpinEnded)
		{
			NotificationCenter.DefaultCenter.AddObserver(this, "OnSpinEnded");
		}
	}
	
	private void Start () {
		UpdateLabel ();
	}
	
	private void OnEnable ()
	{
		if (!firstEnable && refreshOnEnable)
		{
			UpdateLabel ();
		}
		
		firstEnable = false;
	}
	
	private void UpdateLabel ()
	{
		switch (machineVariable)
		{
			case MachineVariables.LastWin :
				label.text = SlotsEngine.Instance.machine.lastWin.ToString(Game.numberFormat);
				break;
			case MachineVariables.FreeSpinsRemaining:
				label.text = SlotsEngine.Instance.machine.GetTokenCount(SlotMachine.SpinType.FREESPIN).ToString();
				break;
			case MachineVariables.FreeSpinsTotalCredits:
				label.text = SlotsEngine.Instance.machine.totalFreespinPayout.ToString(Game.numberFormat);
				break;
			case MachineVariables.CreditWinningsMult:
				// Prefixes the multiplier with X, so 3 shows as X3.
				label.text = "X" + SlotsEngine.Instance.machine.creditWinningsMult.ToString();
				break;
			case MachineVariables.AtlantisTotalFreespinBonusSymbols:
				label.text = atlantisMachine.totalFreespinBonusSymbols.ToString();
				break;
			case MachineVariables.AtlantisTotalFreespinPayout:
				label.text = atlantisMachine.totalFreespinPayout.ToString();
				break;
		}
	}	
	
	private void OnSpinStarted (Notification notification)
	{
		UpdateLabel ();
	}

	private void OnSpinEnded (Notification notification)
	{
		UpdateLabel ();
	}	
}
