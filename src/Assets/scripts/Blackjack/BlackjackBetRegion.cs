/*
 * A button for one betting spot. A short tap selects the spot, while a press held 0.5 s or more
 * makes the tap remove the spot's newest bet instead. Update times the press and OnClicked reads
 * the result. Awake stores the position and GameObject name in SBetInfo.
 */
using UnityEngine;

public class BlackjackBetRegion : MonoBehaviour
{
	public struct SBetInfo {
		public int betPos;
		public string betName;
		
		public SBetInfo(int _betPos, string _betName)
		{
			betPos = _betPos;
			betName = _betName;
		}
	}
	
	private SBetInfo betInfo;	
	public SBetInfo BetInfo { get { return betInfo; } }
	
	public int BetPos;
	
	//Private variables
	bool m_bPressed;   
	bool m_bRemoveBet;
	float m_fTimer;
	
	private BJGameLogic gameLogic;

	#region Unity Methods
	void Awake()
	{
		gameLogic = GameObject.FindWithTag("GameController").GetComponent<BJGameLogic>();
		betInfo = new SBetInfo(BetPos, transform.name);
	}
	
	void Start()
	{
		IsEnabled = true;
	}	
	#endregion
	#region Click Events
	public void OnClicked()
	{	
		if(m_bRemoveBet)
		{   
			gameLogic.RemoveLastBet(this);
		}       
		else
		{   // user clicked - select this bet region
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
	#endregion
	#region Press and release
    /// <summary>
    /// Reads only the first touch, wherever it is; release clears the press, timer and removal
    /// flag.
    /// </summary>
    void Update()
    {
		if(Input.touchCount > 0)
		{
			Touch touch = Input.GetTouch(0);
			if(touch.phase == TouchPhase.Began)
			{    
				m_bPressed = true;
			}
			
			if(touch.phase == TouchPhase.Ended)
			{
				m_bPressed = false;
				m_bRemoveBet = false;
				m_fTimer = 0;
			}
			
			if(m_bPressed)
			{
				m_fTimer += Time.deltaTime;
				if(m_fTimer >= 0.5f)
				{
					m_bRemoveBet = true;
				}
			}
		}
    }
	#endregion
	
	private bool bEnabled;
	/// <summary>
	/// Setting it also sets the attached Button's interactable.
	/// </summary>
	public bool IsEnabled 
	{ 
		get { return bEnabled; } 
		set 
		{ 
			bEnabled = value;		
			GetComponent<UnityEngine.UI.Button>().interactable = value;
		} 
	}

}
