/*
 * A chip button for the roulette bet logic; clicking passes its ChipValue to SelectChip.
 */
using UnityEngine;

public class BetRegionChipScript : MonoBehaviour {
    public enum CHIP_TYPE
    {
        NONE
    }

    public double ChipValue;
    BetRegionGameLogic gameLogic;

    // Use this for initialization
    void Start () {
        IsEnabled = true;
        gameLogic = GameObject.FindWithTag("GameController").GetComponent<BetRegionGameLogic>();




    }

    public void OnClick()
    {
        gameLogic.SelectChip(ChipValue);
    }

    /// <summary>
    /// This field hides the inherited Behaviour.enabled inside this class. IsEnabled therefore
    /// changes only this flag and the Button's interactable state, not whether the component runs.
    /// </summary>
    bool enabled;
    public bool IsEnabled
    {
        get { return enabled; }
        set
        {
            enabled = value;
            GetComponent<UnityEngine.UI.Button>().interactable = value;
        }
    }
}
