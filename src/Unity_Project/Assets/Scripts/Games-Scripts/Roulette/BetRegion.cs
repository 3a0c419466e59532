/*
 * A roulette bet region that registers with the bet logic at Start, forwards clicks as place or
 * remove requests, and draws chips for its running total. The logic calls OnBetAdded and
 * OnBetRemoved, which update the total and rebuild the chips. CreateBetInfo is protected, so only
 * subclasses can build the bet info, and until that happens chipsPlaced is null.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Linq;

public class BetRegion : MonoBehaviour {

    public struct SBetInfo
    {
        public int betType;
        public string betPos;
        public string betName;
        public double minRegionLimit;
        public double maxRegionLimit;
        public double payout;
        public double totalBetPlaced;
        public List<Transform> chipsPlaced;
        public SBetInfo(int _bettype, string _betpos, string _betname)
        {
            betType = _bettype;
            betPos = _betpos;
            betName = _betname;
            minRegionLimit = 0;
            maxRegionLimit = 0;
            payout = 0;
            totalBetPlaced = 0;
            chipsPlaced = new List<Transform>();
        }



        /// <summary>
        /// True whenever the total is at or above the maximum. With both still 0 before
        /// SetBetDetail runs, it is already true.
        /// </summary>
        public bool IsBetRegionMaxLimitReached
        {
            get { return totalBetPlaced >= maxRegionLimit; }
        }

    }

    protected SBetInfo betInfo;

    protected BetRegionGameLogic gameLogic;

    protected float timeShiftPressed;
    protected bool bRemoveBet;

    private Vector3 chipPos = Vector3.zero;

    /// <summary>
    /// Returns a copy of the struct, so changing its numbers does not affect this region, though
    /// chipsPlaced is the same list.
    /// </summary>
    public SBetInfo BetInfo
    {
        get { return betInfo; }
    }
    protected virtual void Awake()
    {
        gameLogic = GameObject.FindWithTag("GameController").GetComponent<BetRegionGameLogic>();
    }

    protected void CreateBetInfo(int _bettype, string _betpos, string _bettypename)
    {
        betInfo = new SBetInfo(_bettype, _betpos, _bettypename);
    }
	// Use this for initialization
	void Start () {
      
        // Start runs after Awake, so gameLogic has already been found.
        gameLogic.OnBetRegionCreated(this);
	}

    // Update is called once per frame
    void Update () {
	}

    // This is called on left click on the betregions
    public void OnClick()
    {
        // Nothing in this class sets bRemoveBet; when it is true, a left click removes a bet
        // instead of placing one.
        if (bRemoveBet)
        {
            gameLogic.RemoveBet(this);
        }
        else
        {
            gameLogic.PlaceBet(this);
        }
    }

    //This is for right click on the betregion
    public void OnRightClick()
    {
        gameLogic.RemoveBet(this);
    }

    public void SetBetDetail(double minBetLimit, double maxBetLimit)
    {
        // These write the stored field directly, not a copy.
        betInfo.minRegionLimit = minBetLimit;
        betInfo.maxRegionLimit = maxBetLimit;
    }

    public virtual void SetPayoutDetail(double payout)
    {
        betInfo.payout = payout;
    }
    List<double> FindChips(double betamt)
    {
        double _betamt = betamt;
        // Walks the values from last to first, taking each as often as it fits, and the i++ makes
        // the loop retry the same value. Example with values 1, 5, 25 and an amount of 32: the
        // result is 25, 5, 1, 1. A remainder below every value is dropped; for example, values 5,
        // 25 and an amount of 27 give just 25.
        double[] chips = gameLogic.GetChips().Select(x => x.ChipValue).ToArray();
        List<double> chipsList = new List<double>();
        for (int i = chips.Length - 1; i >= 0; i--)
        {
            if (betamt >= chips[i])
            {
                chipsList.Add(chips[i]);
                betamt -= chips[i];
                if (betamt == 0)
                    break;
                i++;
            }
        }
        return chipsList;
    }
    public void OnBetAdded(double betamt)
    {
        betInfo.totalBetPlaced += betamt;
        UpdateChips(betInfo.totalBetPlaced);
    }
    public void OnBetRemoved(double betamt)
    {
        betInfo.totalBetPlaced -= betamt;
        UpdateChips(betInfo.totalBetPlaced);
    }

    // shows till the chip denomination
    void UpdateChips(double betamt)
    {
        // A total of zero or less removes all chips.
        if (betamt <= 0)
        {
            RemoveChips();
            return;
        }

        // Without a chip prefab nothing is drawn.
        if (!gameLogic.pfChipPlaced)
            return;

        chipPos = transform.position;

        if(!gameLogic.MultipleChipsOnBetRegion)
        {
            if (betInfo.chipsPlaced.Count == 0)
            {
                Transform chips = InstantiateChip(0, gameLogic.pfChipPlaced);
            }
                // Single-chip mode keeps one chip, and its label is refreshed with the full total
                // on every change.
                Text chiptext = betInfo.chipsPlaced[0].GetComponentInChildren<Text>();

            chiptext.enabled = true;
                chiptext.text = betInfo.totalBetPlaced.ToString();
            
        }
        else
        {
            // Multi-chip mode destroys and rebuilds the chips each time. All of them are placed at
            // the region's position, with no stacking offset.
            RemoveChips();
            List<double> chips = FindChips(betamt);
            foreach(double chipamt in chips)
            {
                Transform chip = InstantiateChip(chipamt, gameLogic.pfChipPlaced);
            }
            
        }
        
    }

    Transform InstantiateChip(double betamt, Transform pfChip)
    {
        Transform _transform = (Transform)Instantiate(pfChip);

        // The chip is parented without keeping its world position, then moved to chipPos in world
        // space.
        _transform.SetParent(transform, false);
        _transform.localScale = gameLogic.ChipScale;
        _transform.position = chipPos;
        _transform.localEulerAngles = new Vector3(0, 0, 0);

     
        betInfo.chipsPlaced.Add(_transform);
        return _transform;
    }

    void RemoveChips()
    {
        foreach(Transform chip in betInfo.chipsPlaced)
        {
            Destroy(chip.gameObject);
        }
        // Clearing the list after the destroy calls keeps it from holding destroyed chips.
        betInfo.chipsPlaced.Clear();
    }

    
}
