/*
 * One clickable bet cell on the Wheel of Riches table. In Awake it takes its position number from
 * its GameObject name, and in Start it registers with the game logic. Hovering an outside
 * ("OTHER") bet highlights the straight-number cells it covers, by sending them synthetic pointer
 * enter and exit events. A click places a bet, or removes one after a long touch. A right click
 * always removes. Both paths first check the logic's wheel, ready, refresh and rebet states.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class WheelOfRichesBetRegion : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler, IPointerClickHandler
{
    /// <summary>
    /// The numeric value is what goes to the game logic as the bet type, through BetTypeNumber and
    /// RemoveBet. Reordering members changes that value: OTHER is 0 and COLUMN is 8.
    /// </summary>
    public enum BetType
    {
        NONE = -1,
        OTHER,
        STRAIGHT,
        SPLIT,
        STREET,
        CORNER,
        ZERO,
        LINE,
        DOZEN,
        COLUMN
    };

    /// <summary>
    /// Colour of a straight-number cell. OnHover uses it to pick the cells under a colour outside
    /// bet.
    /// </summary>
    public enum NumberColor
    {
        NONE,
        RED,
        CYAN,
        YELLOW,
        PINK
    };

    public enum OtherType
    {
        NONE,
        RED,
        CYAN,
        YELLOW,
        PINK,
        EVEN,
        ODD,
        ONE_TO_EIGHTEEN,
        NINETEEN_TO_THIRTYSIX
    };

    public BetType betType = BetType.NONE;
    public NumberColor betColor;
    public OtherType otherType;

    public int maxBetLimit;
    public int minBetLimit;

    private WheelOfRichesLogic gameLogic;

    /// <summary>
    /// -1 unless the cell is STRAIGHT. Awake sets it to 0 for even numbers and 1 for odd ones, so
    /// IsEven and IsOdd are both false for other cell types.
    /// </summary>
    private int oddOrEven = -1;

    private int nbetpos;
    private string betPos;

    /// <summary>
    /// Long-press state shared by OnClick and Update. m_bRemoveBet turns a tap into a bet removal.
    /// </summary>
    private bool m_bPressed = false;
    private bool m_bRemoveBet = false;
    private float m_fTimer = 0;

    public int BetTypeNumber
    {
        get { return (int)betType; }
    }

    public int BetPosNumber
    {
        get { return nbetpos; }
    }

    public string BetPos
    {
        get { return betPos; }
    }

    public bool IsEven
    {
        get { return oddOrEven == 0; }
    }

    public bool IsOdd
    {
        get { return oddOrEven == 1; }
    }

    /// <summary>
    /// The GameObject name must be an integer string, or int.Parse throws. Example: a STRAIGHT cell
    /// named "17" gets nbetpos 17, betPos "17" and oddOrEven 1.
    /// </summary>
    void Awake()
    {
        gameLogic = GameObject.FindWithTag("GameController").GetComponent<WheelOfRichesLogic>();
        nbetpos = int.Parse(gameObject.name);
        betPos = gameObject.name;
        if (betType == BetType.STRAIGHT)
            oddOrEven = nbetpos % 2; // 0 - even, 1 - odd
    }

    /// <summary>
    /// Registration happens in Start so that every region's Awake has already found gameLogic.
    /// </summary>
    void Start()
    {
        gameLogic.OnBetRegionCreated(this);
    }

    /// <summary>
    /// Only outside bets react. Straight cells receiving the synthetic events from OnMouseHover
    /// skip this branch, so no loop arises.
    /// </summary>
    public void OnPointerEnter(PointerEventData eventData)
    {
        if (betType == BetType.OTHER)
        {
            if (GetComponent<Button>().IsInteractable())
                OnHover(true);
        }
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        if (betType == BetType.OTHER)
        {
            if (GetComponent<Button>().IsInteractable())
                OnHover(false);
        }
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        if (eventData.button == PointerEventData.InputButton.Right)
        {
            OnRightClick();
        }
    }

    /// <summary>
    /// Walks the straight cells registered under BetType.STRAIGHT and highlights those this outside
    /// bet covers. EVEN and 1-18 require a number above 0 so that 0 is excluded. ODD excludes 0
    /// through the remainder test.
    /// </summary>
    void OnHover(bool flag)
    {
        var colorBets = gameLogic.dictBetRegions[BetType.STRAIGHT];

        switch (otherType)
        {
            case OtherType.RED:
                foreach (var b in colorBets)
                    if (b.betColor == NumberColor.RED)
                        b.OnMouseHover(flag);
                break;
            case OtherType.CYAN:
                foreach (var b in colorBets)
                    if (b.betColor == NumberColor.CYAN)
                        b.OnMouseHover(flag);
                break;
            case OtherType.YELLOW:
                foreach (var b in colorBets)
                    if (b.betColor == NumberColor.YELLOW)
                        b.OnMouseHover(flag);
                break;
            case OtherType.PINK:
                foreach (var b in colorBets)
                    if (b.betColor == NumberColor.PINK)
                        b.OnMouseHover(flag);
                break;
            case OtherType.EVEN:
                foreach (var b in colorBets)
                    if (b.BetPosNumber > 0 && b.BetPosNumber % 2 == 0)
                        b.OnMouseHover(flag);
                break;
            case OtherType.ODD:
                foreach (var b in colorBets)
                    if (b.BetPosNumber % 2 == 1)
                        b.OnMouseHover(flag);
                break;
            case OtherType.ONE_TO_EIGHTEEN:
                foreach (var b in colorBets)
                    if (b.BetPosNumber > 0 && b.BetPosNumber <= 18)
                        b.OnMouseHover(flag);
                break;
            case OtherType.NINETEEN_TO_THIRTYSIX:
                foreach (var b in colorBets)
                    if (b.BetPosNumber > 18 && b.BetPosNumber <= 36)
                        b.OnMouseHover(flag);
                break;
        }
    }

    /// <summary>
    /// Sends a fresh pointer enter or exit event to this object, so its UI components react (for
    /// example a Button's highlight) as though the pointer had moved over it.
    /// </summary>
    public void OnMouseHover(bool flag)
    {
        PointerEventData eventDataCurrentPosition = new PointerEventData(EventSystem.current);

        if (flag)
            ExecuteEvents.Execute(gameObject, eventDataCurrentPosition, ExecuteEvents.pointerEnterHandler);
        else
            ExecuteEvents.Execute(gameObject, eventDataCurrentPosition, ExecuteEvents.pointerExitHandler);
    }

    /// <summary>
    /// Checks run in this order: wheel spinning, not ready (no alert), pending chip refresh,
    /// pending rebet, no chip selected. Only after all of them does it remove the bet if a long
    /// press is active, otherwise add it unless the table limit is hit.
    /// </summary>
    public void OnClick()
    {
        if (gameLogic.BIsWheelRotating())
        {
            gameLogic.ShowAlert("Please Wait!", true);
            return;
        }

        if (!gameLogic.IsReady)
            return;

        if (gameLogic.IsRefreshChips)
        {
            gameLogic.ShowAlert("Accept Refresh Amount", true);
            return;
        }

        if (gameLogic.IsRebet)
        {
            gameLogic.ShowAlert("Please click on Rebet button", true);
            return;
        }

        if (gameLogic.BetAmt() == 0)
        {
            gameLogic.ShowAlert("Please select a Chip before placing bets!", true);
            return;
        }

        if (m_bRemoveBet)
        {
            gameLogic.RemoveBet((int)betType, betPos);
        }
        else if (!gameLogic.BIsTableMaxBetLimit())
        {
            gameLogic.AddSFSBetObject(this);
        }
        else
        {
            gameLogic.ShowAlert("Total Max Bet limit reached", true);
        }
    }

    /// <summary>
    /// Same checks as OnClick except the chip check, because removing needs no chip selected.
    /// </summary>
    private void OnRightClick()
    {
        if (gameLogic.BIsWheelRotating())
        {
            gameLogic.ShowAlert("Please Wait!", true);
            return;
        }

        if (!gameLogic.IsReady)
            return;

        if (gameLogic.IsRefreshChips)
        {
            gameLogic.ShowAlert("Accept Refresh Amount", true);
            return;
        }

        if (gameLogic.IsRebet)
        {
            gameLogic.ShowAlert("Please click on Rebet button", true);
            return;
        }

        gameLogic.RemoveBet((int)betType, betPos);
    }

    /// <summary>
    /// Follows only the first touch. Once it has been held 0.5 s, m_bRemoveBet is set so the next
    /// OnClick removes instead of adding. Each region runs this on the same touch, and ending the
    /// touch resets all three fields.
    /// </summary>
    void Update()
    {
        if (Input.touchCount > 0)
        {
            Touch touch = Input.GetTouch(0);

            if (touch.phase == TouchPhase.Began)
            {
                m_bPressed = true;
            }

            if (touch.phase == TouchPhase.Ended)
            {
                m_bPressed = false;
                m_bRemoveBet = false;
                m_fTimer = 0;
            }

            if (m_bPressed)
            {
                m_fTimer += Time.deltaTime;
                if (m_fTimer >= 0.5f)
                {
                    m_bRemoveBet = true;
                }
            }
        }
    }
}
