/*
 * Manages one blackjack hand area on the table. It keeps the hand's state in an SDeckInfo, builds
 * and destroys the chip and card objects that show that state, and toggles its total, chip,
 * insurance and result panels. Bets arrive from BJGameLogic through OnBetAdded and OnBetRemoved,
 * cards through AddCard and InstantiateCard, and OnGameComplete clears the round. chipPos is a
 * shared cursor that InstantiateChip advances, so each batch of chips must set it first.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using System.Linq;

public class BJDeckRegion : MonoBehaviour
{
	private BJGameLogic gameLogic;
	/// <summary>
	/// Per-hand state; its deckPos comes from this GameObject's name.
	/// </summary>
	private SDeckInfo deckInfo;
	public SDeckInfo DeckInfo { get { return deckInfo; } }	

	public Image resultImage;

	public Transform cardsPlacement;
	public GameObject panelCardsTotal;

	public Transform chipsPlacement;
	public GameObject panelChipsTotal;

	public Transform insurancePlacement;
	public GameObject panelInsurance;

	public Transform cardsInitPos;
	public Transform cardsSplitPos;

	public Transform chipsInitPos;
	public Transform chipsSplitPos;

	/// <summary>
	/// Position for the next chip; InstantiateChip raises it 0.1 in y after each chip, so a batch
	/// stacks upward.
	/// </summary>
	private Vector3 chipPos = Vector3.zero;

	#region Unity Methods
	void Awake() 
	{
		gameLogic = GameObject.FindWithTag("GameController").GetComponent<BJGameLogic>();
		// The GameObject name must parse as an int, since int.Parse throws otherwise.
		deckInfo = new SDeckInfo(int.Parse(name));
	}
	
	void Start () 
	{		
		// Missing split targets fall back to the init positions, so PlaySplitAnimation always has
		// a target.
		if(cardsSplitPos == null)
		{
			cardsSplitPos = cardsInitPos;
		}

		if(chipsSplitPos == null)
		{
			chipsSplitPos = chipsInitPos;
		}

		ShowResultImage(false);
		ShowCardsTotal(false);
		ShowTotalChips(false);
		ShowInsurance(false);

		gameLogic.OnDeckRegionCreated(this);
	}
	#endregion

	/// <summary>
	/// Each amount is also pushed on betsStack, so RemoveLastBet can peek it and OnBetRemoved can
	/// undo exactly that bet.
	/// </summary>
	public void OnBetAdded(double betAmt)
	{
		deckInfo.totalBetPlaced += betAmt;
		deckInfo.betsStack.Push(betAmt);

		UpdateChips(deckInfo.totalBetPlaced);
	}

	/// <summary>
	/// Undoes the newest bet, so the caller must pass the betsStack top (RemoveLastBet does this
	/// via Peek). Popping an empty stack throws.
	/// </summary>
	public void OnBetRemoved(double betamt)
	{
		deckInfo.totalBetPlaced -= betamt;
		deckInfo.betsStack.Pop();
		
		UpdateChips(deckInfo.totalBetPlaced);
	}

	/// <summary>
	/// Redraws the chip pile for a total. A total of zero or less just clears it. In single-chip
	/// mode one chip with sprite "0" is added only if none exists; otherwise the pile is rebuilt
	/// from FindChips.
	/// </summary>
	private void UpdateChips(double betamt)
	{
		if(betamt <= 0)
		{
			RemoveChips();
			return;
		}
		
		if(!gameLogic.pfChipPlaced)
		{
			return;
		}

		chipPos = chipsPlacement.position;

		if(!gameLogic.MultipleChipsOnBetRegion)
		{
			if(deckInfo.chipsPlaced.Count == 0)
			{
				Transform tChips = InstantiateChip(0, gameLogic.pfChipPlaced);
			}
		}
		else
		{			
			// RemoveChips also destroys insurance chips, which share chipsPlaced, so after a
			// double-down they are rebuilt from insuranceAmount.
			if(gameLogic.LastAction == GameEnums.BJAction.DOUBLEDOWN)
			{
				if(deckInfo.insuranceAmount > 0)
				{
					RemoveChips();
					OnReinitiateInsuranceChips(deckInfo.insuranceAmount);
				}
				else
				{
					RemoveChips();
				}
			}
			else
			{
				RemoveChips();
			}

			// OnReinitiateInsuranceChips left the cursor at the insurance spot.
			chipPos = chipsPlacement.position;
			
			List<double> chips = FindChips(betamt);
			foreach (double item in chips) 
			{
				Transform tchip = InstantiateChip(item, gameLogic.pfChipPlaced);			
			}
		}

		ShowTotalChips(true);
	}

	/// <summary>
	/// The sprite is the one named value.ToString(), e.g. 25 gives "25"; First throws if none
	/// matches. Recording the chip lets RemoveChips and Reset find it.
	/// </summary>
	private Transform InstantiateChip(double betamt, Transform pfChip)
	{
		Transform tChip = Instantiate(pfChip) as Transform;
		tChip.GetComponent<Image>().sprite = gameLogic.SpriteChips.First(x => x.name.Equals(betamt.ToString()));
		tChip.parent = chipsPlacement;
		tChip.localScale = gameLogic.ChipScale;
		tChip.position = chipPos;
		chipPos.Set(chipPos.x, chipPos.y+0.1f , chipPos.z);
		tChip.localEulerAngles = new Vector3(0,0,0);
		
		deckInfo.chipsPlaced.Add(tChip);
		
		return tChip;
	}

	private void RemoveChips()
	{
		foreach(Transform chip in deckInfo.chipsPlaced)
		{
			Destroy(chip.gameObject);
		}
		
		deckInfo.chipsPlaced.Clear();
		
		ShowTotalChips(false);
	}

	/// <summary>
	/// Greedy split of an amount into chip values, scanning from the largest because GetChipsValue
	/// is ascending. After taking a chip, i++ cancels the loop's i-- so the same value is tried
	/// again. A remainder below the smallest chip adds one smallest chip and stops. Example with
	/// values 1, 5, 25: 12 gives 5, 5, 1, 1, and 0.5 gives 1.
	/// </summary>
	private List<double> FindChips(double betamt)
	{
		double[] chipNos = gameLogic.GetChipsValue();
		List<double> results = new List<double>();  
		for (int i = chipNos.Length -1; i >=0  ; i--)
		{
			if(betamt >= chipNos[i])
			{  
				results.Add(chipNos[i]);
				betamt = betamt - chipNos[i];
				if(betamt == 0)
				{
					break;
				}
				else
				{
					i++;
				}
			}
			else if(i == 0)
			{
				results.Add(chipNos[i]);
				break;	
			}
		}

		return results;
	}

	/// <summary>
	/// Only data changes here, no card object. The action list is rebuilt, and zero entries in
	/// validactions are skipped.
	/// </summary>
	public void AddCard(string card, string total, int[] validactions, GameEnums.BJResult result)
	{
		deckInfo.cards.Add(card);
		deckInfo.cardsTotal = total;
		deckInfo.result = result;

		deckInfo.actions.Clear();		

		foreach (int action in validactions) 
		{
			if(action != 0)
			{
				deckInfo.actions.Add((GameEnums.BJAction)action);
			}
		}
	}

	/// <summary>
	/// The card animates from dealPos to its resting world position under cardsPlacement.
	/// cardsPlaced keeps creation order, which FlipCard, SplitDeck and PlaySplitAnimation rely on.
	/// </summary>
	public GameObject InstantiateCard(GameObject pfCard, string cardName, Sprite card, Vector3 offset)
	{
		GameObject goCard = (GameObject) Instantiate(pfCard);
		goCard.transform.parent = cardsPlacement;
		goCard.name = cardName;
		goCard.transform.localRotation = Quaternion.identity;
		goCard.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
		goCard.transform.localPosition = offset;
		
		BJCardScript cardScript = goCard.GetComponent<BJCardScript>();
		cardScript.PlayCardAnimation(this, gameLogic.dealPos.position, goCard.transform.position, card, new Vector3(0.5f, 0.5f, 0.5f));		
		
		deckInfo.cardsPlaced.Add(goCard.transform);

		return goCard;
	}

	/// <summary>
	/// Does nothing for deckPos 15 or while the last action is DEAL. BURST, or a result whose
	/// numeric value is 0, shows the result image, and value 0 also plays bjSound.
	/// </summary>
	public void OnCardAnimationComplete()
	{
		if(deckInfo.deckPos == 15 || gameLogic.LastAction == GameEnums.BJAction.DEAL)
		{
			return;
		}
		
		ShowCardsTotal(true);	
		
		if(deckInfo.result == GameEnums.BJResult.BURST || (int)deckInfo.result == 0)
		{	
			
			ShowResultImage(true);
			
			if((int)deckInfo.result == 0)
			{
				gameLogic.PlayAudio(gameLogic.bjSound,false);
			}
		}			
	}
	
	public void ShowStatus(bool show)
	{
		ShowCardsTotal(show);
		ShowResultImage(show);
	}

	public void FlipCard(string cardName, Sprite card)
	{
		// Index 1 is the second card placed in this hand.
		GameObject cardObj = deckInfo.cardsPlaced[1].gameObject;
		BJCardScript cardScript = cardObj.GetComponent<BJCardScript>();
		cardObj.name = cardName;
		cardScript.FlipCard(card);
	}

	/// <summary>
	/// Clears cards only; totals, result and chips are left as they are.
	/// </summary>
	public void RemoveCards()
	{
		Debug.Log("Remove Cards - deckPos: " + deckInfo.deckPos);
		foreach(Transform card in deckInfo.cardsPlaced)
		{
			Destroy(card.gameObject);
		}
		
		deckInfo.cardsPlaced.Clear();
		deckInfo.cards.Clear();
	}
		
	private void SetCardsTotalScore(string score)
	{
		deckInfo.cardsTotal = score;
		ShowCardsTotal(true);
	}

	/// <summary>
	/// A region without a total panel skips this; the label is written only when showing.
	/// </summary>
	public void ShowCardsTotal(bool show)
	{
		if(panelCardsTotal != null)
		{		
			panelCardsTotal.gameObject.SetActive(show);
			
			if(show)
			{
				Text totalScore = panelCardsTotal.GetComponentInChildren<Text>();
				totalScore.text = deckInfo.cardsTotal;
			}
		}
	}

	private void ShowTotalChips(bool show)
	{
		if(panelChipsTotal != null)
		{
			panelChipsTotal.gameObject.SetActive(show);
			
			if(show)
			{
				Text totalChips = panelChipsTotal.GetComponentInChildren<Text>();
				totalChips.text = deckInfo.totalBetPlaced.ToString(); 
			}
		}
	}

	private void ShowInsurance(bool show)
	{
		if(panelInsurance != null)
		{
			panelInsurance.gameObject.SetActive(show);

			if(show)
			{
				Text totalChips = panelInsurance.GetComponentInChildren<Text>();
				totalChips.text = deckInfo.insuranceAmount.ToString();
			}
		}
	}

	/// <summary>
	/// Showing is refused while the result is UNKNOWN. The sprite index is the enum's numeric
	/// value, so resultSprites must follow BJResult order.
	/// </summary>
	public void ShowResultImage(bool show)
	{
		if(show && deckInfo.result == GameEnums.BJResult.UNKNOWN)
		{
			return;
		}

		resultImage.gameObject.SetActive(show);
		
		if(show)
		{
			Debug.Log("Deck Result - deckpos: " + deckInfo.deckPos + " : " +  deckInfo.result.ToString());
			resultImage.sprite = gameLogic.resultSprites[(int) deckInfo.result];
			resultImage.transform.position = cardsPlacement.position;
		}
	}	

	/// <summary>
	/// StartCoroutine runs Reset up to its first yield at once, so the deckInfo clear happens
	/// frames after these panels hide. LastAction is reset for the whole game.
	/// </summary>
	public void OnGameComplete()
	{		
		Debug.Log("DeckRegion - OnGameComplete - deckPos: " + deckInfo.deckPos);

		StartCoroutine(Reset());
		
		ShowCardsTotal(false);
		ShowTotalChips(false);
		ShowInsurance(false);
		ShowResultImage(false);

		gameLogic.LastAction = GameEnums.BJAction.NONE;
	}

	/// <summary>
	/// Cards return to cardFinalPos 0.03 s apart. After a 0.1 s wait, chips go to the player's pile
	/// when winAmount &gt; 0, otherwise to the dealer's. Chips are not destroyed here; the reset
	/// only empties the list. Decks 3 and 9 keep totalBetPlaced.
	/// </summary>
	private IEnumerator Reset()
	{
		foreach(Transform card in deckInfo.cardsPlaced)
		{		
			BJCardScript cardScript = card.GetComponent<BJCardScript>();
			cardScript.ResetCard(gameLogic.cardFinalPos.position, gameLogic.GetCardSprite("emptyWLG" ), new Vector3(0.35f, 0.35f, 0.35f));

			yield return new WaitForSeconds(0.03f);
		}

		yield return new WaitForSeconds(0.1f);
		
		Vector3 chipResetPos;

		if(deckInfo.winAmount > 0)
		{
			chipResetPos = gameLogic.playerChipsPos.position;
		}
		else
		{
			chipResetPos = gameLogic.dealerChipsPos.position;
		}
		
		foreach(Transform chip in deckInfo.chipsPlaced)
		{			
			ChipAnimationScript chipAnimation = chip.GetComponent<ChipAnimationScript>();
			chipAnimation.ResetChip(chip.position, chipResetPos);		
		}

		if(deckInfo.deckPos == 3 || deckInfo.deckPos == 9)
		{
			deckInfo.ResetDeckWitoutTotalBet();
		}
		else
		{
			deckInfo.ResetDeck();
		}

		if(chipsInitPos != null)
		{
			chipsPlacement.position = chipsInitPos.position;
		}

		if(cardsInitPos != null)
		{
			cardsPlacement.position = cardsInitPos.position;
		}

		OnEmptyInsured(0);

		yield return null;
	}

	/// <summary>
	/// Insurance chips go into chipsPlaced with the bet chips, and the cursor is left at the
	/// insurance spot.
	/// </summary>
	public void OnGetInsured(double amt)
	{
		deckInfo.insuranceAmount = amt;
		
		chipPos = insurancePlacement.position;
		
		List<double> chips = FindChips(amt);
		Debug.Log("chips found - " + chips.Count);
		foreach (double item in chips) 
		{
			Transform tchip = InstantiateChip(item, gameLogic.pfChipPlaced);			
		}

		ShowInsurance(true);
	}

	/// <summary>
	/// Only sets insuranceAmount; callers in this class pass 0.
	/// </summary>
	public void OnEmptyInsured(double amt)
	{
		deckInfo.insuranceAmount = amt;
	}

	private void OnReinitiateInsuranceChips(double amt)
	{
		chipPos = insurancePlacement.position;
		
		List<double> chips = FindChips(amt);
		foreach (double item in chips) 
		{
			Transform tchip = InstantiateChip(item, gameLogic.pfChipPlaced);			
		}

		OnEmptyInsured(0);
	}

	public void UpdateDeck()
	{		
		StartCoroutine(updateDeck());
	}

	/// <summary>
	/// Needs at least two names in cards, since this places cards[1] one cardOffset right of the
	/// holder origin.
	/// </summary>
	private IEnumerator updateDeck()
	{
		yield return new WaitForSeconds(1);
		
		Vector3 offset = new Vector3(gameLogic.cardOffset, 0, 0);	
		InstantiateCard(gameLogic.pfCard , deckInfo.cards[1], gameLogic.GetCardSprite(deckInfo.cards[1]), offset);
	}

	/// <summary>
	/// The newest card object moves to the next region's list. Each region then animates its first
	/// card, so the moved card must be the next region's first entry.
	/// </summary>
	public void SplitDeck(BJDeckRegion nextDeck)
	{
		Transform cardObj = deckInfo.cardsPlaced[deckInfo.cardsPlaced.Count - 1];

		nextDeck.deckInfo.cardsPlaced.Add(cardObj);
		deckInfo.cardsPlaced.Remove(cardObj);

		PlaySplitAnimation();
		nextDeck.PlaySplitAnimation();
	}

	/// <summary>
	/// Reparenting the first card and swapping positions leaves the card visually in place, with
	/// the holder now at the card's spot. The holder then carries the card to cardsSplitPos while
	/// the chips move to chipsSplitPos.
	/// </summary>
	public void PlaySplitAnimation()
	{
		Transform cardObj = deckInfo.cardsPlaced[0];
		Vector3 pos = cardObj.position;
		cardObj.parent = cardsPlacement;
		cardObj.position = cardsPlacement.position;
		cardsPlacement.position = pos;
		
		MoveAnimationScript moveObject = cardsPlacement.GetComponent<MoveAnimationScript>();
		moveObject.PlayAnimation(cardsPlacement.position, cardsSplitPos.position);

		MoveAnimationScript moveChip = chipsPlacement.GetComponent<MoveAnimationScript>();
		moveChip.PlayAnimation(chipsPlacement.position, chipsSplitPos.position);
	}

	#region Deck class

	/// <summary>
	/// cardsPlaced and chipsPlaced hold the live objects in creation order, and betsStack holds
	/// each bet amount so the newest can be undone.
	/// </summary>
	public class SDeckInfo
	{
		public int deckPos;
		public List<string> cards;
		public List<GameEnums.BJAction> actions;
		public string cardsTotal;
		public GameEnums.DeckStatus currentStatus;
		public GameEnums.BJAction currentAction;
		public GameEnums.BJResult result;
		public double totalBetPlaced;
		public Stack<double> betsStack;
		public List<Transform> chipsPlaced;
		public List<Transform> cardsPlaced;
		public Stack<double> betsStackDump;
		public List<Transform> chipsPlacedDump;
		public double insuranceAmount;
		public double winAmount;

		public SDeckInfo(int _deckpos)
		{
			deckPos = _deckpos;
			currentStatus = GameEnums.DeckStatus.IN_LOOP;
			currentAction = GameEnums.BJAction.NONE;
			totalBetPlaced = 0;
			cardsTotal= string.Empty;
			result = GameEnums.BJResult.UNKNOWN;
			winAmount = 0;
			insuranceAmount = 0;
			cards = new List<string>();
			actions = new List<GameEnums.BJAction>();
			betsStack = new Stack<double>();
			betsStackDump = new Stack<double>();
			chipsPlaced = new List<Transform>();
			cardsPlaced = new List<Transform>();
		}

		/// <summary>
		/// deckPos and insuranceAmount survive, and the lists are only cleared, not destroyed.
		/// </summary>
		public void ResetDeck()
		{
			currentStatus = GameEnums.DeckStatus.IN_LOOP;
			currentAction = GameEnums.BJAction.NONE;
			totalBetPlaced = 0;
			cardsTotal= string.Empty;
			result = GameEnums.BJResult.UNKNOWN;
			winAmount = 0;
			cards.Clear();
			actions.Clear();
			betsStack.Clear();
			chipsPlaced.Clear();
			cardsPlaced.Clear();
		}

		/// <summary>
		/// Like ResetDeck but keeps totalBetPlaced, though betsStack is still emptied.
		/// </summary>
		public void ResetDeckWitoutTotalBet()
		{
			currentStatus = GameEnums.DeckStatus.IN_LOOP;
			currentAction = GameEnums.BJAction.NONE;
			cardsTotal= string.Empty;
			result = GameEnums.BJResult.UNKNOWN;
			winAmount = 0;
			cards.Clear();
			actions.Clear();
			betsStack.Clear();
			chipsPlaced.Clear();
			cardsPlaced.Clear();
		}
	}
	#endregion
}
