/*
 * Drives the Blackjack and Casino War tables end to end through a Play session. Each test reaches
 * the scene, sends click, key and wait commands through Do, and checks the text that comes back,
 * the objects in the Unity scene and the balance the Server holds. The Blackjack tests fix the
 * cards by setting the room's NextShoe after entering, so totals, results and payouts are known in
 * advance. WaitFor holds until a label appears, which lets the tests get past dealing and settling
 * before they assert. The Casino War tests load the scene directly and count the chip objects
 * under each placement.
 */
using System.Collections.Generic;
using System.Linq;
using GameServer;
using UnityEngine;
using Xunit;

namespace Tests
{
	public class CardTests
	{
		// Opens Blackjack from the start; the next deal takes these cards first (hands' first cards, dealer's, second cards, draws).
		static Play Blackjack(params string[] shoe)
		{
			Play p = new Play();
			// NextShoe is assigned only after Enter returns, so entering the room cannot use up
			// the fixed cards.
			p.Enter("CardGames", "Lucky BLACKJACK");
			((BlackjackRoom)p.Server.GetRoom("Blackjack")).NextShoe = shoe.ToList();
			return p;
		}

		[Fact]
		public void BlackjackOpensWithNameBalanceHistoryAndRules()
		{
			using (Play p = new Play())
			{
				string o = p.Enter("CardGames", "Lucky BLACKJACK");
				Assert.Equal("Blackjack", p.Game.SceneName);
				Assert.Contains("PlayerName: alice", o);
				Assert.Contains("Balance: 10000.00", o);
				Assert.Contains("Rules: Blackjack pays 3 to 2", p.Do("click Rules"));
				// Adding show makes the returned text cover the whole screen after the close, so
				// DoesNotContain can prove the panel is gone and not just absent from the click's
				// own output.
				Assert.DoesNotContain("Rules: Blackjack", p.Do("click Close Rules", "show"));
				Assert.Contains("CloseHistory: Close History", p.Do("click History"));
				Assert.DoesNotContain("CloseHistory", p.Do("click Close History", "show"));
			}
		}

		[Fact]
		public void ChipsGoOnTheSelectedSpotAndTheLastComesOff()
		{
			using (Play p = Blackjack())
			{
				// Chips go on Bet3 until Player4 is clicked; the 25 chip then appears under Bet9,
				// so Player4 is the Bet9 spot. The balance drops by 5 + 10 + 25 = 40.
				string o = p.Do("click Chip5", "click Chip10", "click Player4", "click Chip25");
				Assert.Contains("Bet3: 15", o);
				Assert.Contains("Bet9: 25", o);
				// Right-clicking Player2 takes the last chip, the 10, off Bet3, leaving 5 there.
				// The balance becomes 10000 − 40 + 10 = 9970.
				o = p.Do("rclick Player2");
				Assert.Contains("Bet3: 5", o);
				Assert.Contains("Balance: 9970.00", o);
				// After both spots are emptied, a lone chip of 1 is below the minimum of 2, so
				// Deal is refused.
				Assert.Contains("Min bet amount is: 2", p.Do("rclick Player2", "rclick Player4", "click Chip1", "click Deal"));
				// With 1 already on the table, 9999 is left. Twenty-one 500 chips would total
				// 10500, so at least one of them is refused.
				Assert.Contains("Not enough balance", p.Do(new[] { "wait 1.6" }.Concat(Enumerable.Repeat("click Chip500", 21)).ToArray()));
			}
		}

		/// <summary>
		/// Shoe order: TS to the hand, TC to the dealer, 9H to the hand (19), 6D to the dealer, and
		/// 8S as the dealer's draw. The dealer shows only TC (10) until the hand is stood, then
		/// draws to 10 + 6 + 8 = 24. The 10 stake returns 20, so the balance is 10000 − 10 + 20 =
		/// 10010.
		/// </summary>
		[Fact]
		public void TheDealerDrawsTo17AndTheHandIsSettledThenRebet()
		{
			using (Play p = Blackjack("TS", "TC", "9H", "6D", "8S"))
			{
				p.Do("click Chip10", "key Return");
				string o = p.WaitFor("BtnStand: Stand");
				Assert.Contains("Total3: 19", o);
				Assert.Contains("TotalDealer: 10", o);
				// Chip clicks are refused while a hand is in play, and after settling they point
				// to Rebet until it is clicked.
				Assert.Contains("Please wait!", p.Do("click Chip5"));
				o = p.Do("click Stand") + p.WaitFor("BtnRebet: Rebet");
				Assert.Contains("Deck Result - deckpos: 3 : WIN", o);
				Assert.Contains("TotalDealer: 24", o);
				Assert.Contains("WinAmount: 20", o);
				Assert.Contains("Balance: 10010.00", o);
				Assert.Equal(10010, p.Server.GetBalance("alice"));
				o = p.Do("click History");
				Assert.Contains("HistoryDealer: TC, 6D, 8S", o);
				Assert.Contains("HistoryCards: \"TS, 9H\"", o);
				Assert.Contains("Please Click On Rebet", p.Do("click Close History", "click Chip5"));
				o = p.Do("click Rebet");
				Assert.Contains("Bet3: 10", o);
				Assert.Contains("BtnDeal: Deal", o);
			}
		}

		/// <summary>
		/// The hand is 8S + 8H against TC + 7D = 17. After the split, hand 3 gets 3C (8 + 3 = 11)
		/// and hand 4 gets 2D. Double then draws JS for 21, and Hit draws 5C for 8 + 2 + 5 = 15.
		/// The 30 staked loses 10 on hand 4, and hand 3's 20 returns 40, giving 10010.
		/// </summary>
		[Fact]
		public void SplitThenDoubleOneHandAndHitAndStandTheOther()
		{
			using (Play p = Blackjack("8S", "TC", "8H", "7D", "3C", "2D", "JS", "5C"))
			{
				p.Do("click Chip10", "click Deal");
				Assert.Contains("BtnSplit: Split", p.WaitFor("BtnSplit: Split"));
				string o = p.Do("click Split") + p.WaitFor("BtnDouble: Double");
				Assert.Contains("Total3: 11", o);
				Assert.Contains("Bet4: 10", o);
				o = p.Do("click Double") + p.WaitFor("BtnHit: Hit");
				Assert.Contains("Total3: 21", o);
				Assert.Contains("Bet3: 20", o);
				o = p.Do("click Hit") + p.WaitFor("BtnStand: Stand");
				Assert.Contains("Total4: 15", o);
				o = p.Do("click Stand") + p.WaitFor("BtnRebet: Rebet");
				Assert.Contains("Deck Result - deckpos: 3 : WIN", o);
				Assert.Contains("Deck Result - deckpos: 4 : LOOSE", o);
				Assert.Equal(10010, p.Server.GetBalance("alice"));
			}
		}

		/// <summary>
		/// AS + KH against 9C + 7D is a blackjack at once: 10 staked returns 25 at 3 to 2. On the
		/// second deal the dealer's AC brings the insurance prompt before any Hit button. The
		/// dealer's AC + KD beats TS + 7H, and the 5 of insurance returns 15.
		/// </summary>
		[Fact]
		public void HandsDecidedAtTheDealAndInsurance()
		{
			using (Play p = Blackjack("AS", "9C", "KH", "7D"))
			{
				string o = p.Do("click Chip10", "click Deal") + p.WaitFor("BtnRebet: Rebet");
				Assert.Contains("Deck Result - deckpos: 3 : BLACKJACK", o);
				Assert.Contains("WinAmount: 25", o);
				BlackjackRoom room = (BlackjackRoom)p.Server.GetRoom("Blackjack");
				room.NextShoe = new List<string> { "TS", "AC", "7H", "KD" };
				o = p.Do("click Rebet", "click Deal") + p.WaitFor("InsuranceYes: Yes");
				Assert.DoesNotContain("BtnHit", o);
				o = p.Do("click Yes") + p.WaitFor("BtnRebet: Rebet");
				Assert.Contains("Deck Result - deckpos: 3 : LOOSE", o);
				Assert.Contains("WinAmount: 15", o);
				Assert.Equal(10000 + 25 - 10 - 10 - 5 + 15, p.Server.GetBalance("alice"));
				// With AC + 6D the dealer has no blackjack. Declining insurance lets play go on to
				// the Stand button.
				room.NextShoe = new List<string> { "TS", "AC", "7H", "6D" };
				p.Do("click Rebet", "click Deal");
				p.WaitFor("InsuranceNo: No");
				Assert.Contains("BtnStand: Stand", p.Do("click No") + p.WaitFor("BtnStand: Stand"));
			}
		}

		[Fact]
		public void RefreshedChipsWaitForTheRefreshButton()
		{
			using (Play p = Blackjack())
			{
				// Refresh credits 500 on the server. The table refuses chips until the Refresh
				// button takes the amount into the shown balance.
				p.Server.Refresh("alice", 500);
				p.WaitFor("BtnRefresh: Refresh");
				Assert.Contains("Accept Refresh Amount", p.Do("click Chip5"));
				Assert.Contains("Balance: 10500.00", p.Do("click Refresh"));
			}
		}

		[Fact]
		public void LeavingIsRefusedWhileAHandIsOn()
		{
			using (Play p = Blackjack("TS", "TC", "9H", "6D", "8S"))
			{
				p.Do("click Chip10", "click Deal");
				p.WaitFor("BtnStand: Stand");
				// The one-second wait gives a refused Leave time to have acted, so the unchanged
				// scene name shows it had no effect.
				p.Do("click Leave", "wait 1");
				Assert.Equal("Blackjack", p.Game.SceneName);
				p.Do("click Stand");
				p.WaitFor("BtnRebet: Rebet");
				p.Do("click Leave");
				p.WaitFor("RealChips: 10010");
				Assert.Equal("MainMenu", p.Game.SceneName);
			}
		}

		/// <summary>
		/// Counts the chip objects placed under a named spot. GameObject.Find returns null for a
		/// missing or inactive object, and that would throw here.
		/// </summary>
		static int ChipsOn(string placement) { return GameObject.Find(placement).transform.childCount; }

		/// <summary>
		/// In Casino War, Chips9 holds the War spot, and clicking Tie moves later chips to Chips3.
		/// </summary>
		[Fact]
		public void CasinoWarChipsGoOnTheSelectedSpotWithTheirTotal()
		{
			using (Play p = new Play())
			{
				Assert.Contains("scene: CasinoWar", p.Do("load CasinoWar", "wait 0.1"));
				Assert.Contains("WarTotal: 15", p.Do("click Chip5", "click Chip10"));
				Assert.Equal(2, ChipsOn("Chips9"));
				Assert.Contains("TieTotal: 25", p.Do("click Tie", "click Chip25", "wait 0.1"));
				Assert.Equal(1, ChipsOn("Chips3"));
			}
		}

		[Fact]
		public void CasinoWarRightClickRemovesTheLastChip()
		{
			using (Play p = new Play())
			{
				p.Do("load CasinoWar", "wait 0.1", "click Chip5", "click Chip10");
				Assert.Contains("WarTotal: 5", p.Do("rclick War", "wait 0.1"));
				Assert.Equal(1, ChipsOn("Chips9"));
				Assert.DoesNotContain("WarTotal", p.Do("rclick War", "wait 0.1", "show"));
				Assert.Equal(0, ChipsOn("Chips9"));
			}
		}

		/// <summary>
		/// The MadeBet amount adds up across chip clicks: 1, then 1 + 5 = 6, then 6 + 50 × 500 =
		/// 25006. MakeTie refuses that amount.
		/// </summary>
		[Fact]
		public void MakeBetsPlacesAChipOfTheChosenValueAndRefusesMore()
		{
			using (Play p = new Play())
			{
				p.Do("load CasinoWar", "wait 0.1");
				Assert.Contains("MadeBet(Clone): 1", p.Do("click Chip1", "click MakeBet"));
				Assert.Contains("MadeBet(Clone): 6", p.Do("click Chip5", "click MakeTie"));
				p.Do(Enumerable.Repeat("click Chip500", 50).ToArray());
				Assert.Contains("Cannot place bet of amount : 25006", p.Do("click MakeTie"));
			}
		}
	}
}
