/*
 * A popup that lists granted credits, keys, eggs, powerups and clubs. The static Show overloads
 * fetch the single window and forward to the matching DoShow. Each DoShow sets every amount
 * property, toggles the VIP and free-egg notices and activates the window. Each amount setter
 * hides its group when the amount is zero or less. Otherwise it writes "+amount" and moves the
 * group to the next free slot in GroupPositions, so the visible groups pack together in a fixed
 * order. CollectButtonPressed adds credits and keys to the player, saves, and posts
 * UpdatePlayerStats.
 */
using UnityEngine;


	public class ItemsGrantedWindow : MonoBehaviour
	{
		/// <summary>
		/// Fixed display order of the item groups. GetFirstUnoccupiedIndex counts only the shown
		/// groups with a lower order value.
		/// </summary>
		const byte CREDITS = 0;
		const byte KEYS = 1;
		const byte EGGS = 2;
		const byte POWERUPS = 3;
		
		[SerializeField]
		private GameObject Window;
		/// <summary>
		/// Slot positions for the item groups. Indexes 0 to 3 can be read, so the array needs at
		/// least four entries.
		/// </summary>
		[SerializeField]
		private Vector3[] GroupPositions;
		[SerializeField]
		private UILabel _MessageLabel;
		[SerializeField]
		private UILabel _CreditsLabel;
		[SerializeField]
		private UILabel _KeysLabel;
		[SerializeField]
		private UILabel _EggsLabel;
		[SerializeField]
		private UILabel _PowerupsLabel;
		[SerializeField]
		private UILabel _ClubsLabel;
		[SerializeField]
		private GameObject _VipNotification;
		[SerializeField]
		private GameObject _FreeEggNotification;
	
		private decimal _CreditsAmount 	= 0;
		private int _KeysAmount 		= 0;
		private int _EggsAmount 		= 0;
		private int _PowerupsAmount 	= 0;
		private int _ClubsAmount 		= 0;
		
		/// <summary>
		/// Filled on first access through ConnectionlessPopupManager.GetWindow. In Unity a
		/// destroyed window also compares equal to null, so the getter then looks it up again.
		/// </summary>
		static private ItemsGrantedWindow _Instance = null;
		static private ItemsGrantedWindow Instance
		{
			get
			{
				if(null == _Instance)
				{
					_Instance = ConnectionlessPopupManager.GetWindow<ItemsGrantedWindow>();
				}
				return _Instance;
			}
		}
		
		private decimal CreditsAmount
		{
			get
			{
				return _CreditsAmount;
			}
			set
			{
				_CreditsAmount = value;
				// An amount of zero or less hides the whole parent group, not just the label.
				if(_CreditsAmount <= 0)
				{
					NGUITools.SetActive(_CreditsLabel.transform.parent.gameObject, false);
				}
				else
				{
					NGUITools.SetActive(_CreditsLabel.transform.parent.gameObject, true);
					
					_CreditsLabel.text = "+" + _CreditsAmount.ToString();
					// The slot depends on which earlier groups are already shown, so amounts must
					// be set in the order credits, keys, eggs, powerups, as every DoShow does.
					// Credits always lands on slot 0.
					_CreditsLabel.transform.parent.localPosition = GroupPositions[GetFirstUnoccupiedIndex(CREDITS)];
				}
			}
		}

		private int KeysAmount
		{
			get
			{
				return _KeysAmount;
			}
			set
			{
				_KeysAmount = value;
				if(_KeysAmount <= 0)
				{
					NGUITools.SetActive(_KeysLabel.transform.parent.gameObject, false);
				}
				else
				{
					NGUITools.SetActive(_KeysLabel.transform.parent.gameObject, true);
					
					_KeysLabel.text = "+" + _KeysAmount.ToString();
					_KeysLabel.transform.parent.localPosition = GroupPositions[GetFirstUnoccupiedIndex(KEYS)];
				}
			}
		}
		
		private int EggsAmount
		{
			get
			{
				return _EggsAmount;
			}
			set
			{
				_EggsAmount = value;
				
				if(_EggsAmount <= 0)
				{
					NGUITools.SetActive(_EggsLabel.transform.parent.gameObject, false);
				}
				else
				{
					NGUITools.SetActive(_EggsLabel.transform.parent.gameObject, true);
					
					_EggsLabel.text = "+" + _EggsAmount.ToString();
					_EggsLabel.transform.parent.localPosition = GroupPositions[GetFirstUnoccupiedIndex(EGGS)];
				}
			}
		}
		
		private int PowerupsAmount
		{
			get
			{
				return _PowerupsAmount;
			}
			set
			{
				_PowerupsAmount = value;
				
				if(_PowerupsAmount <= 0)
				{
					NGUITools.SetActive(_PowerupsLabel.transform.parent.gameObject, false);
				}
				else
				{
					NGUITools.SetActive(_PowerupsLabel.transform.parent.gameObject, true);
					
					_PowerupsLabel.text = "+" + _PowerupsAmount.ToString();
					_PowerupsLabel.transform.parent.localPosition = GroupPositions[GetFirstUnoccupiedIndex(POWERUPS)];
				}
			}
		}

		private int ClubsAmount
		{
			get
			{
				return _ClubsAmount;
			}
			set
			{
				_ClubsAmount = value;
				
				if(_ClubsAmount <= 0)
				{
					NGUITools.SetActive(_ClubsLabel.transform.parent.gameObject, false);
				}
				else
				{
					NGUITools.SetActive(_ClubsLabel.transform.parent.gameObject, true);
					
					_ClubsLabel.text = "+" + _ClubsAmount.ToString();
					// Clubs takes its slot using the POWERUPS order value, so it counts shown
					// credits, keys and eggs but not powerups.
					_ClubsLabel.transform.parent.localPosition = GroupPositions[GetFirstUnoccupiedIndex(POWERUPS)];
				}
			}
		}
		
		
		/// <summary>
		/// Every overload sets all five amounts and zeroes the ones it does not take. Overloads
		/// without a message leave _MessageLabel as it was.
		/// </summary>
		static public void Show(decimal creditsAmt)
		{
			Instance.DoShow(creditsAmt);
		}

		static public void Show(string message, decimal creditsAmt)
		{
			Instance.DoShow(message, creditsAmt, 0,0,0);
		}
		
		static public void Show(int creditsAmt, int keysAmt, int eggsAmt, int powerupsAmt)
		{
			Instance.DoShow(creditsAmt, keysAmt, eggsAmt, powerupsAmt);
		}
		
		static public void Show(int creditsAmt, int keysAmt, int eggsAmt, int powerupsAmt, bool vipApplied, bool freeEgg)
		{
			Instance.DoShow(creditsAmt, keysAmt, eggsAmt, powerupsAmt, vipApplied, freeEgg);
		}
		
		static public void Show(string message, int creditsAmt, int keysAmt, int eggsAmt, int powerupsAmt, bool vipApplied, bool freeEgg)
		{
			Instance.DoShow(message, creditsAmt, keysAmt, eggsAmt, powerupsAmt, vipApplied, freeEgg);
		}
		
		static public void Show(string message, int creditsAmt, int keysAmt, int eggsAmt, int powerupsAmt)
		{
			Instance.DoShow(message, (decimal)creditsAmt, keysAmt, eggsAmt, powerupsAmt);
		}
		
		static public void Show(string message, int creditsAmt, int keysAmt, int eggsAmt, int powerupsAmt, int clubsAmt)
		{
			Instance.DoShow(message, creditsAmt, keysAmt, eggsAmt, powerupsAmt, clubsAmt);
		}
		
		/// <summary>
		/// Zero amounts still go through the setters, so groups left over from an earlier showing
		/// get hidden.
		/// </summary>
		private void DoShow(decimal creditsAmt)
		{
			CreditsAmount = creditsAmt;
			KeysAmount = 0;
			EggsAmount = 0;
			PowerupsAmount = 0;
			ClubsAmount = 0;
			NGUITools.SetActive(_VipNotification, false);
			NGUITools.SetActive(_FreeEggNotification, false);
			
			DisplayWindow();
		}
		
		private void DoShow(string message, decimal creditsAmt, int keysAmt, int eggsAmt, int powerupsAmt)
		{
			_MessageLabel.text = message;
			CreditsAmount = creditsAmt;
			KeysAmount = keysAmt;
			EggsAmount = eggsAmt;
			PowerupsAmount = powerupsAmt;
			ClubsAmount = 0;
			NGUITools.SetActive(_VipNotification, false);
			NGUITools.SetActive(_FreeEggNotification, false);
			
			DisplayWindow();
		}

		private void DoShow(string message, int creditsAmt, int keysAmt, int eggsAmt, int powerupsAmt, int clubsAmt)
		{
			_MessageLabel.text = message;
			CreditsAmount = (decimal)creditsAmt;
			KeysAmount = keysAmt;
			EggsAmount = eggsAmt;
			PowerupsAmount = powerupsAmt;
			ClubsAmount = clubsAmt;
			NGUITools.SetActive(_VipNotification, false);
			NGUITools.SetActive(_FreeEggNotification, false);
			
			DisplayWindow();
		}
		
		private void DoShow(int creditsAmt, int keysAmt, int eggsAmt, int powerupsAmt)
		{
			CreditsAmount = creditsAmt;
			KeysAmount = keysAmt;
			EggsAmount = eggsAmt;
			PowerupsAmount = powerupsAmt;
			ClubsAmount = 0;
			NGUITools.SetActive(_VipNotification, false);
			NGUITools.SetActive(_FreeEggNotification, false);
			
			DisplayWindow();
		}
		
		private void DoShow(int creditsAmt, int keysAmt, int eggsAmt, int powerupsAmt, bool vipApplied, bool freeEgg)
		{
			CreditsAmount = creditsAmt;
			KeysAmount = keysAmt;
			EggsAmount = eggsAmt;
			PowerupsAmount = powerupsAmt;
			ClubsAmount = 0;
			// These read the properties just set, so the VIP notice needs positive credits and the
			// free-egg notice needs positive eggs.
			NGUITools.SetActive(_VipNotification, vipApplied && CreditsAmount > 0);
			NGUITools.SetActive(_FreeEggNotification, freeEgg && EggsAmount > 0);
			
			DisplayWindow();
		}

		private void DoShow(string message, int creditsAmt, int keysAmt, int eggsAmt, int powerupsAmt, bool vipApplied, bool freeEgg)
		{
			_MessageLabel.text = message;
			CreditsAmount = creditsAmt;
			KeysAmount = keysAmt;
			EggsAmount = eggsAmt;
			PowerupsAmount = powerupsAmt;
			ClubsAmount = 0;
			NGUITools.SetActive(_VipNotification, vipApplied && CreditsAmount > 0);
			NGUITools.SetActive(_FreeEggNotification, freeEgg && EggsAmount > 0);
			
			DisplayWindow();
		}
		
		
		/// <summary>
		/// Example: credits 100, keys 0, eggs 3, powerups 2. For EGGS, only credits is both earlier
		/// and shown, so eggs gets slot 1. For POWERUPS, credits and eggs count, so powerups gets
		/// slot 2.
		/// </summary>
		private int GetFirstUnoccupiedIndex(int defaultIndex)
		{
			int result = 0;
			
			if(CreditsAmount > 0 && CREDITS < defaultIndex)	
			{
				result++;
			}

			if(KeysAmount > 0 && KEYS < defaultIndex)	
			{
				result++;
			}
			
			if(EggsAmount > 0 && EGGS < defaultIndex)	
			{
				result++;
			}
						
			if(PowerupsAmount > 0 && POWERUPS < defaultIndex)	
			{
				result++;
			}
			
			return result;
		}

		/// <summary>
		/// Adds only credits and keys to the player. The eggs, powerups and clubs amounts are
		/// displayed but not granted here, and this method does not close the window.
		/// </summary>
		public void CollectButtonPressed()
		{
			App.Player.AddCredits(CreditsAmount);
			
			App.Player.Properties.keys += KeysAmount;
			App.Player.SaveState();

			NotificationCenter.DefaultCenter.PostNotification(this, "UpdatePlayerStats");
		}
		
		public void DisplayWindow()
		{
			NGUITools.SetActive(Window, true);
		}
}
