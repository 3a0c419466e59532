/*
 * Turns a click on a table bet spot into a request to place or remove a bet through the
 * TW_GameLogic object found by name in Awake. The spot's GameObject name becomes the bet position,
 * and its enum value becomes the bet type. Holding Shift while clicking removes the bet instead of
 * adding one. Both actions first show an alert and stop if chips are awaiting refresh or no chip
 * amount is selected.
 */
using UnityEngine;
using UnityEngine.UI;

public class TW_AllBetsButton:MonoBehaviour
{
    public TW_AllBetsButton.BetType betType;
    public int maxBetLimit;
    private TW_GameLogic gameLogic;
     string betPos;
   private Collider thisCollider;
    private Button thisButton;
    public bool bIsRed = true;

    /// <summary>
    /// Sent as an int, so the declared order of members fixes the number each bet type carries.
    /// </summary>
    public enum BetType
    {
        OTHER,STRAIGHT,SPLIT,STREET,CORNER,ZERO,LINE,DOZEN,COLUMN,COLORUP
    }

    void Awake()
    {
        gameLogic = GameObject.Find("GameLogic").GetComponent<TW_GameLogic>();

    }

    void Start()
    {
        betPos = gameObject.name;
        thisCollider = this.GetComponent<Collider>();
        thisButton = GetComponent<Button>();
        thisButton.onClick.AddListener(() =>
        {
            OnClick();
        });
    }
    public void OnClick()
    {
        if (gameLogic.isRefreshChips)
        {
            AlertManager.Instance.ShowAlert(AlertManager.AlertTypeEnum.Normal, Constraints.AlertTitle, Constraints.Accept_Refresh_Amount_ALERT);
            return;
        }
        if (gameLogic.BetAmt() == 0)
        {
            AlertManager.Instance.ShowAlert(AlertManager.AlertTypeEnum.Normal, Constraints.AlertTitle, Constraints.Please_Select_A_Chip_ALERT);
            return;
        }
        // Shift is checked before the wheel and table-limit checks, so those two checks never
        // block a removal here; RemoveBet checks wheel rotation itself.
        if (Input.GetKey(KeyCode.LeftShift) || Input.GetKey(KeyCode.RightShift))
        {
            Debug.Log("remove");
            RemoveBet();
            return;
        }
        if (gameLogic.BIsWheelRotating() || gameLogic.BIsTableMaxBetLimit())
        {
            return;
        }
        // The per-spot limit is passed multiplied by three, so a maxBetLimit of 100 sends 300. The
        // collider goes by ref, so the game logic may reassign it.
        gameLogic.AddSFSBetObject((int)betType, betPos, this.transform.position, ref thisCollider,maxBetLimit*3);
    }

    public void RemoveBet()
    {
        if (gameLogic.BIsWheelRotating())
        {
            AlertManager.Instance.ShowAlert(AlertManager.AlertTypeEnum.Normal, Constraints.AlertTitle, Constraints.PLEASE_WAIT_ALERT);
            return;
        }
        if (gameLogic.isRefreshChips)
        {
            AlertManager.Instance.ShowAlert(AlertManager.AlertTypeEnum.Normal, Constraints.AlertTitle, Constraints.Accept_Refresh_Amount_ALERT);
            return;
        }
        if (gameLogic.BetAmt() == 0)
        {
            AlertManager.Instance.ShowAlert(AlertManager.AlertTypeEnum.Normal, Constraints.AlertTitle, Constraints.Please_Select_A_Chip_ALERT);
            return;
        }
        gameLogic.RemoveBet((int)betType, betPos);
    }
    /// <summary>
    /// An editor context-menu helper that copies the object name into the child label, so the label
    /// shows the bet position.
    /// </summary>
    [ContextMenu("ChangeLabel")]
    private void ChangeLabel()
    {
        transform.GetComponentInChildren<Text>().text = gameObject.name;
    }
}
