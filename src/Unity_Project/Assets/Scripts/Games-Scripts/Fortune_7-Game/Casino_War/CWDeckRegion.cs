/*
 * Holds the chips and running total for one Casino War deck position and draws them. Awake parses
 * the object name into the position, and Start registers the region with the game logic, which
 * then calls OnBetAdded and OnBetRemoved. Each bet amount is pushed on a stack, so the logic can
 * peek the last one before removing it. Every change redraws the chips from the new total.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Linq;
public class CWDeckRegion : MonoBehaviour {


    /// <summary>
    /// This is a class, so the DeckInfo the logic reads is the same instance this region changes.
    /// </summary>
    public class SDeckInfo {
        public int deckPos;
        public double totalBetPlaced;
        public Stack<double> betsStack;
        public List<Transform> chipsPlaced;
        public Stack<double> betsStackDump;
        public List<Transform> chipsPlacedDump;
        public SDeckInfo(int _deckpos)
        {
            deckPos = _deckpos;
            totalBetPlaced = 0;
            betsStack = new Stack<double>();
            betsStackDump = new Stack<double> ();
            chipsPlaced = new List<Transform>();
        }
        /// <summary>
        /// Clears the total, the bet stack and the chip list. The chip objects stay in the scene,
        /// and the dump stack is left as it is.
        /// </summary>
        public void ResetDeck()
        {
            totalBetPlaced = 0;
            betsStack.Clear ();
            chipsPlaced.Clear ();
        }

        /// <summary>
        /// Works like ResetDeck but keeps totalBetPlaced.
        /// </summary>
        public void ResetDeckWitoutTotalBet()
        {
            betsStack.Clear ();
            chipsPlaced.Clear ();
        }


    }

    CasinoWarLogic gameLogic;

    SDeckInfo deckInfo;

    public Transform chipsPlacement;
    public GameObject panelChipsTotal;
    public Transform chipsInitPos;
    private Vector3 chipPos = Vector3.zero;

    /// <summary>
    /// The popped value is not checked, so the caller must pass the amount on top of the stack, as
    /// RemoveLastBet does by peeking first. Popping an empty stack throws.
    /// </summary>
    public void OnBetRemoved(double betamt)
    {
        deckInfo.totalBetPlaced -= betamt;
        deckInfo.betsStack.Pop();
        UpdateChips (deckInfo.totalBetPlaced);
    }

    public SDeckInfo DeckInfo{
        get { return deckInfo; }
    }

    private void Awake()
    {
        gameLogic = GameObject.FindWithTag("GameController").GetComponent<CasinoWarLogic>();
        // The object name must parse as an integer. It becomes the deck position and the index
        // into the logic's deck array.
        deckInfo = new SDeckInfo(int.Parse(gameObject.name));
    }

    // Use this for initialization
    void Start () {
        gameLogic.OnDeckRegionCreated(this);
       
	}

    public void OnBetAdded(double betAmt)
    {
        deckInfo.totalBetPlaced += betAmt;
        deckInfo.betsStack.Push(betAmt);
        UpdateChips (deckInfo.totalBetPlaced);
    }

    // shows till the chip denomination
    void UpdateChips(double betamt)
    {
        // A total of zero or less removes all chips and hides the total panel.
        if (betamt <= 0)
        {
            RemoveChips ();
            ShowTotalChips (false);
            return;
        }

        // Without a chip prefab nothing is drawn, and the total panel keeps its previous state.
        if(!gameLogic.pfChipPlaced)
            return;

        chipPos = chipsPlacement.position;

        // Single-chip mode creates a chip only while none exists, and it uses the sprite named
        // "0". Multi-chip mode rebuilds the whole stack from the total on every change.
        if (!gameLogic.MultipleChipsOnBetRegion)
        {
            if (deckInfo.chipsPlaced.Count == 0)
            {
                Transform chips = InstantiateChip(0, gameLogic.pfChipPlaced);             
            }
        }
        else
        {
            RemoveChips ();
            chipPos = chipsPlacement.position;
            List<double> chips = FindChips(betamt);
            foreach (double chipamt in chips)
            {
                Transform chip = InstantiateChip(chipamt, gameLogic.pfChipPlaced);

            }
        }

        ShowTotalChips (true);
    }

    void ShowTotalChips(bool show )
    {
        if (panelChipsTotal != null)
        {
            panelChipsTotal.gameObject.SetActive(show);
            if (show)
                panelChipsTotal.GetComponentInChildren<Text>().text = deckInfo.totalBetPlaced.ToString();
        }
    }
    void RemoveChips()
    {
        foreach (Transform chip in deckInfo.chipsPlaced)
        {
            Destroy(chip.gameObject);
        }
        deckInfo.chipsPlaced.Clear();
    }

    Transform InstantiateChip(double betamt, Transform pfChip)
    {

        Object instantiatedChip = Instantiate(pfChip);
        Transform transform = (Transform)instantiatedChip;
        // First throws if no sprite's name equals the amount's string form; for example, a chip of
        // 25 needs a sprite named "25".
        transform.GetComponent<Image> ().sprite = gameLogic.SpriteChips.First (x => x.name.Equals(betamt.ToString()));

        transform.parent = chipsPlacement;
        transform.localScale = gameLogic.ChipScale;
        transform.position = chipPos;

        // Each chip is placed 0.1 units above the previous one, so the chips stack upward from
        // chipsPlacement.
        chipPos.Set (chipPos.x, chipPos.y + 0.1f, chipPos.z);
        transform.localEulerAngles = new Vector3(0, 0, 0);
        deckInfo.chipsPlaced.Add(transform);
        return transform;
    }

    /// <summary>
    /// Splits an amount into chip values by taking the largest value that fits, again and again.
    /// GetChipsValue returns the values sorted in ascending order, and this loop reads them from
    /// the end.
    /// </summary>
    List<double> FindChips(double betamt)
    {
        double[] chips = gameLogic.GetChipsValue();
        List<double> chipsList = new List<double>();
        for (int i = chips.Length - 1; i >= 0; i--)
        {
            if (betamt >= chips[i])
            {
                chipsList.Add(chips[i]);
                betamt -= chips[i];
                if (betamt == 0)
                    break;
                // This offsets the loop's decrement so the same value is tried again. Example with
                // values 1, 5, 25 and an amount of 32: the result is 25, 5, 1, 1.
                i++;
            }
            else if (i == 0)
            {
                chipsList.Add(chips[i]);
                break;
            }
        }
        return chipsList;
    }
    // Update is called once per frame
    void Update () {
	}


}
