/*
 * Enumerations shared by the card and wheel games: player actions, card rank and suit, seat
 * positions at the blackjack table, deck state, hand outcomes, and identifiers for the on-screen
 * controls and labels of two table screens.
 */
using UnityEngine;

namespace GameEnums
{
	public enum BJAction
	{
		NONE,
		DEAL,
		HIT,
		STAND,
		DOUBLEDOWN,
		SPLIT,
		SURRENDER,
		INSURANCE
	}

	/// <summary>
	/// Ranks start at 1, so each value is its card's number: ACE is 1, TEN is 10 and KING is 13.
	/// </summary>
	public enum Rank : byte
	{
		ACE = 1,
		TWO,
		THREE,
		FOUR,
		FIVE,
		SIX,
		SEVEN,
		EIGHT,
		NINE,
		TEN,
		JACK,
		QUEEN,
		KING
	}

	/// <summary>
	/// Suits also start at 1, so zero is not a valid suit.
	/// </summary>
	public enum Suite : byte
	{
		SPADES = 1,
		HEART,
		CLUB,
		DIAMOND
	}
	
	/// <summary>
	/// Values step by three per seat, and each split hand sits one above its seat. For example,
	/// DECK2 is 3 and DECK2SPLIT is 4. DEALER is 15, and NONE is -1 to mean no position.
	/// </summary>
	public enum BJDeckPosition
	{
		NONE = -1,
		DECK1 = 0,
		DECK1SPLIT = 1,
		DECK2 = 3,
		DECK2SPLIT = 4,
		DECK3 = 6,
		DECK3SPLIT = 7,
		DECK4 = 9,
		DECK4SPLIT = 10,
		DECK5 = 12,
		DECK5SPLIT = 13,
		DEALER = 15
	}

	public enum DeckStatus
	{
		IN_LOOP,
		PLAY,
		TURN_OVER
	}

	public enum BJResult
	{
		BLACKJACK,
		PUSH,
		WIN,
		LOOSE,
		BURST,
		UNKNOWN
	}

	public enum DiceTwisterElements
	{
		None, 
		Btn_LeaveRoom,
		Btn_Refresh, 
		Btn_PlayGame,
		Btn_Rebet,
		Btn_ClearBet,
		Btn_DoubleBet,
		Btn_History,
		Btn_GameRules,
		Lbl_PlayerName,
		Lbl_Balance,
		Lbl_HandId,
        Lbl_BetAmt,
        Lbl_WinAmt,
        Lbl_AlertMsg,
		Lbl_WinMsg,
		Lbl_MinBet,
		Lbl_MaxBet,
		AlertBox,
		WinScreen
	}
	
	public enum SicBoElements
	{
		None, 
		Btn_LeaveRoom,
		Btn_Refresh, 
		Btn_PlayGame,
		Btn_Rebet,
		Btn_ClearBet,
		Btn_DoubleBet,
		Btn_Undo,
		Btn_Redo,
		Btn_History,
		Btn_GameRules,
		Lbl_PlayerName,
		Lbl_Balance,
		Lbl_HandId,
        Lbl_BetAmt,
        Lbl_WinAmt,
        Lbl_AlertMsg,
		Lbl_WinMsg,
		Lbl_Score,
		AlertBox,
		WinScreen
	}
}
