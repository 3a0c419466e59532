/*
 * Plays card reveal sequences for the logic component on the same object and then asks it to show
 * the result. Each entry point splits an apostrophe-separated card string and starts FlipCards,
 * while a second coroutine waits a fixed delay before it calls the matching result method. The two
 * coroutines run side by side.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class JokerResult : MonoBehaviour {
	private JokerPokerLogic gameLogic;

	double win = 0;
	double bonbet = 0;
	int bonus = 0;
	int suit = 0;
	int winon = 0;
	
	// Use this for initialization
	void Start () {
		gameLogic = GetComponent<JokerPokerLogic>();
	}
	
	public void ShowCardHold(string cards, string Holdstr)
	{
		StartCoroutine(ShowCardHoldAnimit(cards, Holdstr));
	}
	
	public void ShowCardsTake(string cards)
	{
		gameLogic.makeZero();
		gameLogic.ShowCardsTakeResult();
		Debug.Log("showcards called: " + cards);
	}
	
	public void ShowCards(string cards)
	{
		gameLogic.makeZero();
		StartCoroutine("ShowCardsAnim", cards);
		Debug.Log("showcards called: " + cards);
	}
	
	IEnumerator ShowCardsAnimTake(string cards)
	{
		Debug.Log("ShowCardsAnimTake - Cards: " + cards);
		string[] cardsplit = cards.Split('\'');
		StartCoroutine("FlipCards", cardsplit);
		yield return new WaitForSeconds(0.1f);
		gameLogic.ShowCardsTakeResult();
	}
	
	IEnumerator ShowCardsAnim(string cards)
	{
		Debug.Log("ShowCardsAnim - Cards: " + cards);
		string[] cardsplit = cards.Split('\'');
		// StartCoroutine returns at once, so this wait runs alongside the flips. Each flip waits
		// 0.3 s first, so five cards turn at 0.3 to 1.5 s, all before the result appears at 2.5 s.
		StartCoroutine("FlipCards", cardsplit);
		yield return new WaitForSeconds(2.5f);
		gameLogic.ShowCardsAnimResult();
	}
	
	IEnumerator ShowCardHoldAnimit(string cards, string Holdstr)
	{
		Debug.Log("ShowCardHoldAnimit - Cards: " + cards + ", Holdstr: " + Holdstr);
		string[] cardsplit = cards.Split('\'');
		
		StartCoroutine("FlipCards", cardsplit);
		
		yield return new WaitForSeconds(2.5f);
		gameLogic.ShowHeld(Holdstr);
	}
	
	IEnumerator FlipCards(string[] cards) 
	{
		for(var i = 0; i < cards.Length; i++ ) {
			yield return new WaitForSeconds(0.3f);
			
			FlipCard(i, cards[i]);
		}
	}
	
	void FlipCard(int index, string str)
	{
		// The index must be below the length of gameLogic.cards, so a card list with more entries
		// throws. The card's current sprite is used as the back face.
		CardFlipper cf = gameLogic.cards[index].GetComponent <CardFlipper>();
		Sprite back = cf.GetComponent<Image>().sprite;
		// A token that is not in the dictionary leaves the card unflipped, but the flip sound
		// below still plays.
		if(gameLogic.dictCards.ContainsKey(str)) {
			cf.FlipCard(back, gameLogic.dictCards[str], str);
		}
		
		gameLogic.PlayAudio(gameLogic.cardflip, false);
	}
	
	public void ShowCards(string cards, double winamt, int _bonus, double bonusbet, int _suit, int winOn)
	{
		Debug.Log("showcards called: " + cards);
		gameLogic.makeZero();
		// These fields are read 2.5 s later, so a second call within that time replaces them
		// before the first result is shown.
		setShowValues(winamt, _bonus, bonusbet, _suit, winOn);
		StartCoroutine("ShowCardsAnimCards", cards);
	}
	
	void setShowValues(double _wina, int _bonus, double _bonusbets, int _suit, int _winOn)
	{
		win = _wina;
		bonus = _bonus;
		bonbet = _bonusbets;
		suit = _suit;
		winon = _winOn;
	}
	
	IEnumerator ShowCardsAnimCards(string cards)
	{
		Debug.Log("ShowCardsAnimCards - Cards: " + cards);
		string[] cardsplit = cards.Split('\'');
		StartCoroutine("FlipCards", cardsplit);
		yield return new WaitForSeconds(2.5f);
		gameLogic.ShowCardsAnimResult(win, bonus, bonbet, suit, winon);
		
	}
	
}
