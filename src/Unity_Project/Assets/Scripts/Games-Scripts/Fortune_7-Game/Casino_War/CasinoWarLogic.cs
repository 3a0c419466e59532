/*
 * Keeps the central Casino War state: the selected bet region, the regions holding bets, the
 * running total, and the deck regions that draw chips. A chip click adds the chip value to a
 * running amount and places a bet of that value on the selected region. Bets are recorded per deck
 * region so the last one can be removed. Init must run before any chip click because it finds and
 * sorts the bet regions and chips, and deck regions are stored only by a subclass's
 * OnDeckRegionCreated.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.UI;

public class CasinoWarLogic : MonoBehaviour {
    public Transform chipPlacedPrefab;
    public Transform pfChipPlaced;
    /// <summary>
    /// Running sum of every chip clicked; placeBet1 shows and checks this amount.
    /// </summary>
    double chipamt = 0.0f;

    public List<Sprite> SpriteChips;

    public bool MultipleChipsOnBetRegion = true;
    public Vector3 ChipScale = Vector3.one;
    protected List<CWBetRegion> betsPlaced;
    protected double totalBetPlaced;

    protected double minBetLimit = 2;
    double maxBetLimit = 25000;

    CWChip[] chips;
    protected CWDeckRegion[] DeckRegions;

    protected Dictionary<int,CWDeckRegion> dictDeckPositions;
    protected Dictionary<string, Sprite> dictCards;

    /// <summary>
    /// Index into the sorted betRegions array, where -1 means none. It starts at 0, so the first
    /// SelectBetRegion hides the sprite on betRegions[0].
    /// </summary>
    int iBetRegionSelected;

    protected CWBetRegion[] betRegions;

    public CWBetRegion BetRegionSelected {
        get { return iBetRegionSelected != -1 ? betRegions[iBetRegionSelected] : null; }
    }

    Vector3 chipPos = Vector3.zero;

    // Use this for initialization
    void Awake()
    {
        betsPlaced = new List<CWBetRegion>();
    }
    void Start () {
       
	}


    public void Init()
    {
        betRegions = GameObject.FindWithTag("BetRegion").GetComponentsInChildren<CWBetRegion>();
        // Sorting by BetPos gives SelectBetRegion's index a fixed order to point into.
        System.Array.Sort(betRegions, (CWBetRegion script1 ,CWBetRegion script2) => script1.BetPos.CompareTo( script2.BetPos));
       
        SelectBetRegion(9);
        chips = GameObject.FindWithTag("Chips").GetComponentsInChildren<CWChip>();
        // CWDeckRegion.FindChips needs this ascending order, because it reads these values from
        // the end.
        System.Array.Sort(chips, (CWChip script1, CWChip script2) => script1.ChipValue.CompareTo(script2.ChipValue));

    }


    public void OnChipClicked( double chipValue)
    {
        UpdateChips(chipValue);
        PlaceBet (BetRegionSelected, chipValue);
     }

    public void PlaceBet(CWBetRegion bet, double betAmt)
    {
        AddBet(bet, betAmt);
    }

    protected void AddBet(CWBetRegion bet, double betAmt)
    {
        // A region is listed once, however many bets it gets.
        if(!betsPlaced.Contains (bet))
            betsPlaced.Add (bet);
        AddBetOnDeck(bet.BetPos, betAmt);
    }


    protected void AddBetOnDeck(int betPos, double betAmt)
    {
        totalBetPlaced += betAmt;
        // A deck region must be registered at this BetPos; an empty slot throws.
        CWDeckRegion deckrgn = DeckRegions[betPos];
        deckrgn.OnBetAdded(betAmt);
    }

    private void UpdateChips(double betamt)
    {
        chipamt += betamt;
    }

    public void placeBet1(int _betType, string _betPos, Vector3 _betPosition, ref Collider _betCollider, int _minBet, int _maxBet)
    {
        // Only the accumulated chip amount is compared with _maxBet.
        if (CheckForOverrideBet(_betPos, _betType, chipamt, _maxBet))
        {
            Debug.Log("Cannot place bet of amount : " + chipamt);
        }
        else
        {
            // The marker is parented to the object named "BetRegion", placed at the centre of the
            // clicked collider, and labelled with the accumulated amount.
            Transform chipPlaced = (Transform)Instantiate(chipPlacedPrefab);
            chipPlaced.parent = GameObject.Find("BetRegion").transform;
            chipPlaced.localScale = new Vector3(1.5f, 1.5f, 1.5f);
            chipPlaced.position = _betCollider.bounds.center;
            chipPlaced.localEulerAngles = new Vector3(0, 0, 0);

            Debug.Log("betamt is:" + chipamt);
            Text amount = chipPlaced.GetComponentInChildren<Text>();
            amount.text = chipamt.ToString();
        }
    }

    bool CheckForOverrideBet(string _betPos, int _betType, double amt, int _maxBet)
    {

        if (amt > _maxBet)
            return true;

        return false;
    }

    public double[] GetChipsValue()
    {
        return chips.Select(x => x.ChipValue).ToArray();
    }


    // removes the last bet placed on the given bet region
    public void RemoveLastBet(CWBetRegion bet)
    {
        // A region without bets is ignored. Otherwise the amount on top of its deck's stack is
        // removed.
        if (betsPlaced.Contains(bet))
        {
            
            RemoveBet(bet, DeckRegions[bet.BetPos].DeckInfo.betsStack.Peek());
        }
    }

    void RemoveBet(CWBetRegion bet, double betAmt)
    {
        totalBetPlaced -= betAmt;
        CWDeckRegion deckrgn = DeckRegions[bet.BetPos];
        deckrgn.OnBetRemoved(betAmt);
        // Once the deck total reaches zero the region leaves betsPlaced, so a later RemoveLastBet
        // on it does nothing.
        if (deckrgn.DeckInfo.totalBetPlaced <= 0)
        {
            betsPlaced.Remove(bet);
        }
    }
    


    public virtual void SelectBetRegion(int betPos)
    {
        // Hides the marker sprite of the old selection before looking up the new one.
        if(iBetRegionSelected != -1)
        {
            BetRegionSelected.GetComponentInChildren<SpriteRenderer>().enabled = false;
        }
        // If no region has this BetPos, FindIndex returns -1 and BetRegionSelected becomes null.
        iBetRegionSelected = System.Array.FindIndex(betRegions, x => x.BetPos.Equals(betPos));
        BetRegionSelected.GetComponentInChildren<SpriteRenderer>().enabled = true;
    }

    public virtual void OnDeckRegionCreated(CWDeckRegion deck)
    {
    }

    // Update is called once per frame
    void Update () {
	
	}
}
