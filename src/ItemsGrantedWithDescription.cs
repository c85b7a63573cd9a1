/*
 * Shows a reward popup listing granted credits, keys, eggs, powerups and clubs, then applies some
 * of them to the player on collect. The static Show finds the window once through the popup
 * manager and caches it. DoShow then writes each amount through a setter. A setter hides its group
 * when the amount is zero or less; otherwise it fills the label and moves the group into the next
 * free slot of GroupPositions, so visible groups pack together. CollectButtonPressed credits the
 * player and posts a stats-update notification.
 */
using UnityEngine;

public class ItemsGrantedWithDescription : MonoBehaviour
{
    /// <summary>
    /// Slot positions in display order. Visible groups take slots from index 0 upward, so this
    /// needs as many entries as groups that can be visible at once.
    /// </summary>
    [SerializeField]
    private Vector3[] GroupPositions;

    [SerializeField]
    private UILabel _TitleLabel;

    [SerializeField]
    private UILabel _DetailsLabel;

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

    private decimal _CreditsAmount = 0;
    private int _KeysAmount = 0;
    private int _EggsAmount = 0;
    private int _PowerupsAmount = 0;
    private decimal _ClubsAmount = 0;

    /// <summary>
    /// Cached by Instance after the first lookup; being static, it makes every Show call reuse that
    /// one window.
    /// </summary>
    private static ItemsGrantedWithDescription _Instance = null;

    private static ItemsGrantedWithDescription Instance
    {
        get
        {
            if (null == _Instance)
            {
                _Instance = ConnectionlessPopupManager.GetWindow<ItemsGrantedWithDescription>();
            }

            return _Instance;
        }
    }

    private GameObject Window
    {
        get { return this.gameObject; }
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

            if (_CreditsAmount <= 0)
            {
                NGUITools.SetActive(_CreditsLabel.transform.parent.gameObject, false);
            }
            else
            {
                NGUITools.SetActive(_CreditsLabel.transform.parent.gameObject, true);
                _CreditsLabel.text = "+" + _CreditsAmount.ToString();
                // Credits come first in the order, so when shown they always take slot 0.
                _CreditsLabel.transform.parent.localPosition = GroupPositions[0];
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

            if (_KeysAmount <= 0)
            {
                NGUITools.SetActive(_KeysLabel.transform.parent.gameObject, false);
            }
            else
            {
                NGUITools.SetActive(_KeysLabel.transform.parent.gameObject, true);
                _KeysLabel.text = "+" + _KeysAmount.ToString();
                // Keys move to slot 0 when no credits are shown, and take slot 1 otherwise.
                _KeysLabel.transform.parent.localPosition = GroupPositions[GetFirstUnoccupiedIndex(1)];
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

            if (_EggsAmount <= 0)
            {
                NGUITools.SetActive(_EggsLabel.transform.parent.gameObject, false);
            }
            else
            {
                NGUITools.SetActive(_EggsLabel.transform.parent.gameObject, true);
                _EggsLabel.text = "+" + _EggsAmount.ToString();
                _EggsLabel.transform.parent.localPosition = GroupPositions[GetFirstUnoccupiedIndex(2)];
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

            if (_PowerupsAmount <= 0)
            {
                NGUITools.SetActive(_PowerupsLabel.transform.parent.gameObject, false);
            }
            else
            {
                NGUITools.SetActive(_PowerupsLabel.transform.parent.gameObject, true);
                _PowerupsLabel.text = "+" + _PowerupsAmount.ToString();
                _PowerupsLabel.transform.parent.localPosition = GroupPositions[GetFirstUnoccupiedIndex(3)];
            }
        }
    }

    private decimal ClubsAmount
    {
        get
        {
            return _ClubsAmount;
        }
        set
        {
            _ClubsAmount = value;

            if (_ClubsAmount <= 0)
            {
                NGUITools.SetActive(_ClubsLabel.transform.parent.gameObject, false);
            }
            else
            {
                NGUITools.SetActive(_ClubsLabel.transform.parent.gameObject, true);
                _ClubsLabel.text = "+" + _ClubsAmount.ToString();
                // Clubs pass 3, the same argument as powerups, so their slot counts only visible
                // credits, keys and eggs.
                _ClubsLabel.transform.parent.localPosition = GroupPositions[GetFirstUnoccupiedIndex(3)];
            }
        }
    }

    public static void Show(string title = "YOU HAVE EARNED", int creditsAmt = 0, int keysAmt = 0, int eggsAmt = 0, int powerupsAmt = 0, int clubsAmt = 0, bool vipApplied = false, bool freeEgg = false, string details = "")
    {
        // The public entry takes int amounts and forwards them to DoShow, which widens credits and
        // clubs to decimal.
        Instance.DoShow(title, creditsAmt, keysAmt, eggsAmt, powerupsAmt, clubsAmt, vipApplied, freeEgg, details);
    }

    private void DoShow(string title = "YOU HAVE EARNED", decimal creditsAmt = 0, int keysAmt = 0, int eggsAmt = 0, int powerupsAmt = 0, decimal clubsAmt = 0, bool vipApplied = false, bool freeEgg = false, string details = "")
    {
        _TitleLabel.text = title;
        _DetailsLabel.text = details;
        // The setters must run in this order. Each one places its group by asking
        // GetFirstUnoccupiedIndex which earlier amounts are positive, so those amounts must
        // already hold the new values.
        CreditsAmount = creditsAmt;
        KeysAmount = keysAmt;
        EggsAmount = eggsAmt;
        PowerupsAmount = powerupsAmt;
        ClubsAmount = clubsAmt;
        // The VIP and free-egg notes appear only alongside a visible credits or eggs group.
        NGUITools.SetActive(_VipNotification, vipApplied && CreditsAmount > 0);
        NGUITools.SetActive(_FreeEggNotification, freeEgg && EggsAmount > 0);

        DisplayWindow();
    }

    /// <summary>
    /// Counts the positive amounts among the groups ordered before defaultIndex (credits 0, keys 1,
    /// eggs 2, powerups 3); that count is the caller's slot. Example: with credits 0, keys 5 and
    /// eggs 2, keys get GetFirstUnoccupiedIndex(1) = 0 and eggs get GetFirstUnoccupiedIndex(2) = 1.
    /// </summary>
    private int GetFirstUnoccupiedIndex(int defaultIndex)
    {
        int index = 0;

        if (CreditsAmount > 0 && 0 < defaultIndex)
        {
            index++;
        }

        if (KeysAmount > 0 && 1 < defaultIndex)
        {
            index++;
        }

        if (EggsAmount > 0 && 2 < defaultIndex)
        {
            index++;
        }

        if (PowerupsAmount > 0 && 3 < defaultIndex)
        {
            index++;
        }

        return index;
    }

    public void CollectButtonPressed()
    {
        // Only credits and keys are added to the player here; eggs, powerups and clubs are
        // displayed but not applied by this method. State is saved before the stats notification
        // goes out.
        App.Player.AddCredits(CreditsAmount);
        App.Player.Properties.keys += KeysAmount;
        App.Player.SaveState();
        NotificationCenter.DefaultCenter.PostNotification (this, "UpdatePlayerStats");
    }

    public void DisplayWindow()
    {
        NGUITools.SetActive (Window, true);
    }
}
