using UnityEngine;
using System;
using System.Collections.Generic;
using pririto.storage;

public static class ProgressiveJackpot {

	/// <summary>
	/// Fixed epoch plus fixed seed let every client rebuild the same jackpot sequence from the
	/// clock alone.
	/// </summary>
	static DateTime DAWN_OF_TIME = DateTime.Parse("06/01/2013 12:00:00");
	static DateTime _currentJackpotStart;
	private static int _jackpotInterval;
	
	[HideInInspector]
  	public static decimal jackpotMultiplier = 1.0M;
	
	static double _lastCalculationSeconds;
	
	/// <summary>
	/// When true, the next read replays the whole history from the epoch.
	/// </summary>
	private static bool _firstCalculation = true;
	
	private static System.Random _random;
	
	private static DateTime _lastUpdate;

	private static int _jackpotTotal;
	
	private static int _jackpotIndex;
	
	private static UILabel _jackpotLabel;

	private static UISprite _jackspotTimedSalesSprite;
	
	private static int INITIAL;
	private static List<int> RATE;
	private static List<int> RESET;
	
	//This will always hold the current value of the jackpot, but we should only set it when we finish adding together all the sub jackpots
	public static int JackpotTotal
	{
		set
		{
			_jackpotTotal = value;
		}
		get
		{
			return _jackpotTotal;
		}			
	}
	
	public static void OnDataReady(UILabel jackpotLabel, UISprite jackspotTimedSalesSprite) {
		if (null == jackpotLabel || !App.Storage.storageHasInitialized()) {
			return;
		}

        KnobsModel knobModel = (KnobsModel)App.Storage.getData("knobs");
        JsonDictionary jsonJackpotInfo = knobModel.getProgressiveJackpotConfiguration();

        if (!jsonJackpotInfo.getBool("enabled")) {
            return;
        }

		_lastUpdate = DateTime.UtcNow;

		_jackpotLabel = jackpotLabel;
		_jackspotTimedSalesSprite = jackspotTimedSalesSprite;
		//Load the sub jackpot information from the fetch to data manager
		
		INITIAL = jsonJackpotInfo.getInt("initial", 0);
		// rate and reset are each read as a [min, max] pair, both inclusive.
		RATE = jsonJackpotInfo.getList("rate").ConvertAll<int>((object obj) => {
			return int.Parse(obj.ToString());
		});
		RESET = jsonJackpotInfo.getList("reset").ConvertAll<int>((object obj) => {
			return int.Parse(obj.ToString());
		});
		
		_jackpotLabel.text = (CurrentJackpot * jackpotMultiplier).ToString(Game.numberFormat);
		updateTimedSalesDec();
	}
	
	private static int CurrentJackpot {
		get {
			if (_firstCalculation) {
				// The seed must stay fixed, or the replayed intervals and totals would differ
				// between clients.
				_random = new System.Random(1234567);
				
				TimeSpan timeSinceStart = DateTime.UtcNow - DAWN_OF_TIME;
				_lastCalculationSeconds = Math.Floor(timeSinceStart.TotalSeconds);
				
				_jackpotIndex			= 0;
				_jackpotInterval		= _random.Next( RESET[0], RESET[1] + 1);
                // Walks the reset intervals since the epoch to find the current jackpot and how
                // far into it we are.
                while (_lastCalculationSeconds >= _jackpotInterval) {
					_lastCalculationSeconds -= _jackpotInterval;
					_jackpotInterval = _random.Next( RESET[0], RESET[1] + 1);
					_jackpotIndex = _jackpotIndex + 1;
				}
				//The most recent jackpot started the correct number of seconds ago
				_currentJackpotStart	= (DateTime.UtcNow).AddSeconds(_lastCalculationSeconds * -1);
				
				_jackpotTotal			= 0;
				// The total is rebuilt by summing one random rate per elapsed second of the
				// current jackpot.
				for (int counter = 0; counter < _lastCalculationSeconds; ++counter) {
					_jackpotTotal		+= _random.Next( RATE[0], RATE[1] + 1);
				}
				
				_firstCalculation = false;
			} else {
				TimeSpan timeSinceStart = DateTime.UtcNow - _currentJackpotStart;
				
				if (timeSinceStart.TotalSeconds >= _jackpotInterval) {
					// The interval ended, so the jackpot resets and a full replay picks up the
					// next one.
					_firstCalculation = true;
					return CurrentJackpot;
				} else {
					
					// Only whole new seconds add to the total; the fractional remainder carries
					// over.
					double numNewSecondsFull    = Math.Floor(timeSinceStart.TotalSeconds - _lastCalculationSeconds);
					_lastCalculationSeconds  = timeSinceStart.TotalSeconds;
					for (int i = 0; i < numNewSecondsFull; ++i) {
						_jackpotTotal    += _random.Next( RATE[0], RATE[1] + 1);;
					}

				}
			}
			return _jackpotTotal;
		}
	}
	
	public static void updateTimedSalesDec() {
		if (null == _jackspotTimedSalesSprite || !MonoSingletonSelfGenerating<TimedSalesHandler>.Instance.IsTimedSaleActive()) {
			return;
		}
		
		NGUITools.SetActive(_jackspotTimedSalesSprite.gameObject, MonoSingletonSelfGenerating<TimedSalesHandler>.Instance.IsTimedSaleActive());
	}
	
	//Add code in LateUpdate that will call this update function, the return value is whether or not it was actually updated.
	//This function will read the current time and compare it to the _lastUpdate time, and refreshes the label if the difference is >= 1 second
	public static bool Update()
	{
		// Stays inert until OnDataReady has bound a label.
		if (null == _jackpotLabel) return false;
		
		double diff = ((DateTime.UtcNow - _lastUpdate).TotalSeconds);
		
		//only update the view if it has been more than a second
		if (diff < 1) {
			return false;
		}
				
		updateTimedSalesDec();
		
		_jackpotLabel.text = (CurrentJackpot * jackpotMultiplier).ToString(SlotsLiteGame.numberFormat);
		
		_lastUpdate = DateTime.UtcNow;
		
		return true;
	}
	
	public static void forceJackpotUIUpdate() {
		if (_jackpotLabel) {
			_jackpotLabel.text = (CurrentJackpot * jackpotMultiplier).ToString(SlotsLiteGame.numberFormat);
		}
		updateTimedSalesDec();
	}
	
	//Called when user wins the jackpot, returns the amount and resets UI label to 0
	public static int ClaimJackpot()
	{
		if (null == _jackpotLabel) return 0;
		Player player = App.Player;
		// The total is reset only locally; the next interval rollover replays from the shared
		// timeline.
		int returnVal = (int)(CurrentJackpot * jackpotMultiplier);
		
        player.Properties.SyncJackpot = returnVal;
		_jackpotTotal = 0;
		_jackpotLabel.text = _jackpotTotal.ToString(SlotsLiteGame.numberFormat);
		
		return returnVal;
	}
	
	// Used when another player wins the jackpot, resets UI label to 0
	// Created as order cannot be guaranteed for when the other player win notification will arrive.
	public static void SomeoneElseClaimJackpot()
	{
		if (null == _jackpotLabel) return;

		_jackpotTotal = 0;
		_jackpotLabel.text = _jackpotTotal.ToString(SlotsLiteGame.numberFormat);
	}
}
