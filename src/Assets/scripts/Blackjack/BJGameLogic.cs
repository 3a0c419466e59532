/*
 * Runs the table side of blackjack betting. It sorts the bet regions and chip buttons, tracks the
 * selected region, and validates each chip click before charging the balance and passing the
 * amount to the matching BJDeckRegion. Removal reverses this by refunding a region's newest bet.
 * It also owns the shared audio source, a single alert line and the history and rules panels.
 * Subclasses fill in card sprites, the deal button and region registration through empty virtual
 * methods. Init must run before betting because it fills betRegions and chips.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using Sfs2X.Entities.Data;
using System.Linq;

public class BJGameLogic : MonoBehaviour 
{
	//Scene Objects
	public Text txtName;
	public Text txtBalance;
	
	public GameObject pfCard;

	public Transform pfChipPlaced;

	public Text txtHandId;	

	//Audio source
	
	public AudioClip cardflip;
	public AudioClip clipSound;
	public AudioClip trySound;
	public AudioClip winSound;	
	public AudioClip takeSound;			
	public AudioClip splitSound;			
	public AudioClip hitSound;			
	public AudioClip doubleSound;			
	public AudioClip standSound;
	public AudioClip bjSound;

	public List<Sprite> SpriteChips;

	public Transform dealPos;
	public Transform cardFinalPos;

	public Transform dealerChipsPos;
	public Transform playerChipsPos;

	//Panels
	public BJHistory historyPanel;
	public BJGameRules rulesPanel;
	
	//Variables
	public GameEnums.BJAction LastAction { get; set; }

	protected double totalBetPlaced;
	
	//Overlay objects
	public GameObject panelWinning;
	public Text txtWinAmount;

	public Transform highlight;

	protected NetworkManager networkManager;
	
	//BetRegion	
	protected double refreshAmt;
	/// <summary>
	/// A region is added once by AddBet and dropped by RemoveBet when its deck total reaches 0.
	/// </summary>
	protected List<BlackjackBetRegion> betsPlaced;
	
	public bool MultipleChipsOnBetRegion = true;
	public Vector3 ChipScale = Vector3.one;
	
	private BJChipScript[] chips;		
	
	public Sprite[] resultSprites;
	
	//Overlay Windows
	protected bool IsWindowOpend { get; set; }
	protected bool IsRefreshChips { get; set; }
	protected double minBetLimit = 2;
	private double maxBetLimit = 25000;
	
	//Deck
	protected BJDeckRegion[] DeckRegions;
	protected Dictionary<int, BJDeckRegion> dictDeckPositions;
	
	protected Dictionary<string, Sprite> dictCards;
	public float cardOffset { get; set; }
	
	//Alert Messages
	public GameObject AlertBox;
	
	//Rebet
	protected bool IsRebet { get; set; }
	protected bool IsGameInProgress { get; set; }
	protected bool IsRebetDone { get; set; }

	/// <summary>
	/// Index into the sorted betRegions; -1 makes BetRegionSelected null.
	/// </summary>
	private int iBetRegionSelected;
	protected BlackjackBetRegion[] betRegions;
	public BlackjackBetRegion BetRegionSelected 
	{ 
			get 
			{ return iBetRegionSelected != -1 ? betRegions[iBetRegionSelected] : null; } }

	
	#region Unity Methods
	void Awake()
	{	
		betsPlaced = new List<BlackjackBetRegion>();
	}
	
	#endregion
	#region Public Methods
	public void Init()
	{		
		betRegions = GameObject.FindWithTag("BetRegion").GetComponentsInChildren<BlackjackBetRegion>();
		// Sorting by BetPos makes indexes follow table order, and region 3 starts selected.
		System.Array.Sort<BlackjackBetRegion>(betRegions, (script1, script2) => script1.BetPos.CompareTo(script2.BetPos));
		SelectBetRegion(3);

		chips = GameObject.FindWithTag("Chips").GetComponentsInChildren<BJChipScript>();
		// Ascending order matters because BJDeckRegion.FindChips walks these values from the end.
		System.Array.Sort<BJChipScript>(chips, (script1, script2) => script1.ChipValue.CompareTo(script2.ChipValue));
		
		IsGameInProgress = false;
	
		AlertBox.SetActive(false);		
		panelWinning.SetActive(false);
		EnableHistoryWindow(false);
		EnableRulesWindow(false);
	}
	
	public virtual void OnDeckRegionCreated(BJDeckRegion deck)
	{}

	public virtual Texture GetCardTexture(string card)
	{
		return null;
	}
	
	/// <summary>
	/// The base version returns null.
	/// </summary>
	public virtual Sprite GetCardSprite(string card)
	{
		return null;
	}

	protected BlackjackBetRegion GetBetRegion(int pos)
	{
		return betRegions.First(i=>i.BetPos.Equals(pos));
	}
	
	#endregion
	
	#region Unity Methods
	void Update()
	{
		
	}	
	#endregion
	#region History
	public void ShowHistory()
	{
		Debug.Log("Show History");
		if(IsRefreshChips)
		{
			ShowAlert("Accept Refresh Amount");
			return;
		}
		
		EnableHistoryWindow(true);
	}
	
	public void HideHistory()
	{
		EnableHistoryWindow(false);
		IsWindowOpend = false;
	}
	
	private void EnableHistoryWindow(bool enable)
	{
		historyPanel.gameObject.SetActive(enable);
		IsWindowOpend = enable;
	}
	
	protected virtual void UpdateHistory()
	{
	}
	#endregion
	
	#region Game Rules
	public void ShowGameRules()
	{
		Debug.Log("Show Game Rules");
		
		EnableRulesWindow(true);
	}
	
	public void HideGameRules()
	{
		EnableRulesWindow(false);
		IsWindowOpend = false;
	}
	
	private void EnableRulesWindow(bool enable)
	{
		rulesPanel.gameObject.SetActive(enable);
		IsWindowOpend = enable;
	}
	#endregion
	
	#region Chips
	public double[] GetChipsValue()
	{
		return chips.Select(x => x.ChipValue).ToArray();
	}

	/// <summary>
	/// The field starts at 0, so the first call hides the highlight of index 0.
	/// </summary>
	public virtual void SelectBetRegion(int betPos)
	{
		if(iBetRegionSelected != -1)
		{
			BetRegionSelected.GetComponentInChildren<SpriteRenderer>().enabled = false;
		}

		iBetRegionSelected = System.Array.FindIndex(betRegions, x=> x.BetPos.Equals(betPos));
		BetRegionSelected.GetComponentInChildren<SpriteRenderer>().enabled = true;
	}
	
	public void OnChipClicked(double chipValue)
	{
		PlaceBet(BetRegionSelected, chipValue);
	}
	
	/// <summary>
	/// The first failing check shows its alert and stops. With the 25000 limit, a deck at 24900
	/// refuses a 500 chip (25400) but accepts 100. While IsRebetDone is set, the sound and deal
	/// button are skipped.
	/// </summary>
	public void PlaceBet(BlackjackBetRegion bet, double betAmt)
	{
		if(IsGameInProgress)
		{
			ShowAlert("Please wait!");
			return;
		}
		
		if(IsRefreshChips)
		{
			ShowAlert("Accept Refresh Amount");
			return;
		}
		
		if(IsRebet)
		{
			ShowAlert("Please Click On Rebet");
			return;
		}

		if(betAmt > networkManager.Player.GetBalance())
		{
			ShowAlert("Not enough balance");
			return;
		}
		
		if(DeckRegions[bet.BetPos].DeckInfo.totalBetPlaced >= maxBetLimit)
		{
			ShowAlert("Max bet limit reached");
			return;
		}
		
		if(DeckRegions[bet.BetPos].DeckInfo.totalBetPlaced + betAmt > maxBetLimit)
		{
			ShowAlert("With this chip it wil reach max bet try with another chip");
			return;
		}
		
		AddBet(bet, betAmt);

		if(!IsRebetDone)
		{			
			PlayAudio(clipSound, false);
			ShowDealButton(true);
		}
	}

	protected virtual void ShowDealButton(bool show)
	{}

	/// <summary>
	/// Regions with no bet are ignored; otherwise the amount is the betsStack top.
	/// </summary>
	public void RemoveLastBet(BlackjackBetRegion bet)
	{
		if(IsGameInProgress)
		{
			ShowAlert("Please wait");
			return;
		}
		
		if(IsRefreshChips)
		{
			ShowAlert("Accept Refresh Amount");
			return;
		}

		if(betsPlaced.Contains(bet))
		{
			RemoveBet(bet, DeckRegions[bet.BetPos].DeckInfo.betsStack.Peek());
		}
	}
	
	protected void AddBet(BlackjackBetRegion bet, double betAmt)
	{
		if(!betsPlaced.Contains(bet))
		{
			betsPlaced.Add(bet);
		}
		
		AddBetOnDeck(bet.BetPos, betAmt);	
	}
	
	/// <summary>
	/// SetBalance with bAdd false takes the amount from the balance.
	/// </summary>
	protected void AddBetOnDeck(int betPos, double betAmt)
	{		
		totalBetPlaced += betAmt;

		SetBalance(betAmt, false);
		
		BJDeckRegion deck = DeckRegions[betPos];		
		deck.OnBetAdded(betAmt);
	}
	
	/// <summary>
	/// The deal button hides once the table total is 0 or less.
	/// </summary>
	private void RemoveBet(BlackjackBetRegion bet, double betAmt)
	{
		totalBetPlaced -= betAmt;

		if(totalBetPlaced <= 0)
		{
			ShowDealButton(false);
		}
		
		SetBalance(betAmt, true);
		
		BJDeckRegion deck = DeckRegions[bet.BetPos];		
		deck.OnBetRemoved(betAmt);
		
		if(deck.DeckInfo.totalBetPlaced <= 0)
		{
			betsPlaced.Remove(bet);
		}
	}
	#endregion
	
	#region Audio
	/// <summary>
	/// One AudioSource is shared, so a new clip cuts off the current one.
	/// </summary>
	public void PlayAudio(AudioClip clip, bool loop)
	{
		GetComponent<AudioSource>().clip = clip;
		GetComponent<AudioSource>().Play();
		GetComponent<AudioSource>().loop = loop;
	}

	protected void StopAudio()
	{
		GetComponent<AudioSource>().loop = false;
		GetComponent<AudioSource>().Stop();
	}
	
	#endregion
	#region Alert Methods
	/// <summary>
	/// While true, further alerts during the 1.5 s display are dropped, not queued.
	/// </summary>
	private bool bMsgDirty;
	public void ShowAlert(string msg)
	{
		if(!bMsgDirty)
		{
			bMsgDirty = true;
			AlertBox.SetActive(true);
			AlertBox.GetComponentInChildren<Text>().text = msg;
			StartCoroutine(HideAlert());
		}
	}
	
	IEnumerator HideAlert()
	{
		yield return new WaitForSeconds(1.5f);
		AlertBox.SetActive(false);
		bMsgDirty = false;
	}
	#endregion

	#region Chip and balance Methods
	/// <summary>
	/// Shows the balance with two decimals, e.g. 12.5 as 12.50.
	/// </summary>
	public void SetBalance(double amt, bool bAdd)
	{
		networkManager.Player.SetBalance(amt, bAdd);
		txtBalance.text = string.Empty + string.Format("{0:0.00}", networkManager.Player.GetBalance());
	}
	#endregion
}
