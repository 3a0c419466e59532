/*
 * A Casino War bet spot that, on click, either becomes the selected region in the shared logic or,
 * after a long press, removes the last bet on it. Update watches the first screen touch to arm the
 * long press, and a right click always removes. IsEnabled keeps a flag and the Button's
 * interactable state in step, so a Button component must be present.
 */
using UnityEngine;
using UnityEngine.UI;

public class CWBetRegion : MonoBehaviour {
    public struct SBetInfo {

        public int betPos;
        public string betName;
        public SBetInfo(int _betPos, string _betName)
        {
            betPos = _betPos;
            betName = _betName;
        }
    }

    public int BetPos;

    bool m_bPressed = false;
    bool m_bRemoveBet = false;
    SBetInfo betInfo;
    float m_fTimer = 0f;
    CasinoWarLogic gameLogic;


    public SBetInfo BetInfo {
        get { return betInfo; }
    }

    public bool IsEnabled {
        get { return bEnabled; }
        set { bEnabled = value;
            GetComponent<Button>().interactable = value;
        }
    }
    // Use this for initialization
    private void Awake()
    {
        gameLogic = GameObject.FindWithTag("GameController").GetComponent<CasinoWarLogic>();
        // This is captured once in Awake, so later changes to BetPos or the object name do not
        // reach BetInfo.
        betInfo = new SBetInfo(BetPos, transform.name);


    }

    void Start () {
        IsEnabled = true;
	}
	bool bEnabled;
    public void OnClicked()
    {
        // Update sets m_bRemoveBet after a held touch, which turns this click into a removal.
        if (m_bRemoveBet)
        {
            gameLogic.RemoveLastBet(this);
        }
        else
        {
            Debug.Log("pos is : " + BetPos);

            gameLogic.SelectBetRegion(BetPos);
        }
    }

    public void OnClick()
    {
    }

    public void OnRightClicked()
    {
        Debug.Log("On right clicked " + BetPos + "this is " + this);

        gameLogic.RemoveLastBet(this);
    }

    void Update()
    {
        // Every instance reads the same global touch, so a long press anywhere on screen arms
        // removal on all regions. Example: after a 0.3 s hold there is no removal, at 0.5 s the
        // flag sets, and lifting the finger clears it.
        if (Input.touchCount > 0)
        {
            Touch oTouch = Input.GetTouch(0);
            if (oTouch.phase == TouchPhase.Began) m_bPressed = true;
            if (oTouch.phase == TouchPhase.Ended)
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
