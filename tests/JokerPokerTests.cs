/*
 * Plays Joker Poker through its screen. Helpers deal and draw with Return, wait for the hand id or
 * the draw animation result, read the five card sprites, and parse the last WinAmount label. The
 * cards are not fixed, so PlayUntilWin repeats hands until one pays. The pay is then checked
 * against JokerPokerRoom.Evaluate and Pays on the shown cards. Other tests cover bet adjusting,
 * holds, the Big and Small double-up, the history and rules panels, refresh, leaving and the
 * minimum bet.
 */
using System.Linq;
using GameServer;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
	public class JokerPokerTests
	{
		static Play Enter()
		{
			Play p = new Play();
			p.Enter("CardGames", "JOKER POKER");
			return p;
		}

		static double Balance(Play p) { return p.Server.GetBalance("alice"); }

		/// <summary>
		/// Sprite names give each card, for example "JOKER", or "--" where no card is shown.
		/// </summary>
		static string[] Shown() { return Enumerable.Range(1, 5).Select(i => GameObject.Find("Card" + i).GetComponent<Image>().sprite.name).ToArray(); }

		/// <summary>
		/// 11 is the length of "WinAmount: ". Last throws if no such line exists.
		/// </summary>
		static double Win(string o) { return double.Parse(o.Split('\n').Last(l => l.StartsWith("WinAmount: ")).Substring(11)); }

		static string Deal(Play p) { return p.Do("key Return") + p.WaitFor("HandId: JP") + p.Do("wait 0.5"); }

		static string Draw(Play p) { return p.Do("key Return") + p.WaitFor("ShowCardsAnimResult") + p.Do("wait 0.2"); }

		// Deals and draws (keeping the suggested holds) with a bet of 5 until a hand wins.
		static string PlayUntilWin(Play p)
		{
			// The typed amount sets what + adds, so one click stakes 5.
			p.Do("type BetAmount 5", "click +");
			// Capping the loop at 40 hands of 5 makes a long losing run fail the test instead of
			// looping.
			for (int i = 0; i < 40; i++)
			{
				Deal(p);
				string o = Draw(p);
				if (Win(o) > 0) return o;
			}
			throw new Xunit.Sdk.XunitException("no win in 40 hands");
		}

		[Fact]
		public void EnteringShowsThePayoutsAndTheBalance()
		{
			using (Play p = new Play())
			{
				string o = p.Enter("CardGames", "JOKER POKER");
				Assert.Equal("JokerPoker", p.Game.SceneName);
				Assert.Contains("Balance: 10000", o);
				Assert.Contains("PlayerName: alice", o);
				Assert.Contains("Payout0: 200", o);
				Assert.Contains("Payout9: 1", o);
			}
		}

		[Fact]
		public void PlusMinusAndTheArrowKeysAddAndRemoveTheAmount()
		{
			using (Play p = Enter())
			{
				// + adds 1, and UpArrow and RightArrow add 1 each, for 3. Payout0 scales to 200 ×
				// 3 = 600.
				Assert.Contains("TotalBet: 3", p.Do("click +", "key UpArrow", "key RightArrow"));
				Assert.Contains("Payout0: 600", p.Do("show"));
				string o = p.Do("key LeftArrow", "click -");
				Assert.Contains("TotalBet: 1", o);
				Assert.Contains("Balance: 9999", o);
			}
		}

		[Fact]
		public void TheFirstDealGoesOutAsADealAndHoldsTheSuggestedCards()
		{
			using (Play p = Enter())
			{
				p.Do("type BetAmount 5", "click +");
				string o = p.Do("click Deal") + p.WaitFor("HandId: JP") + p.Do("wait 0.5");
				Assert.Contains("sending DEAL - 0,5", o);
				Assert.Equal(9995, Balance(p));
				Assert.DoesNotContain("--", Shown());
				// 13 is the length of "result Hold :". The indices between single quotes are
				// zero-based, while the Held labels count from 1.
				string holds = o.Split('\n').First(l => l.StartsWith("result Hold :")).Substring(13).Trim();
				foreach (string i in holds.Split('\'').Where(x => x != "")) Assert.Contains("Held" + (int.Parse(i) + 1) + ": HELD", o);
			}
		}

		[Fact]
		public void HoldButtonsAndKeysKeepTheirCardsOnTheDraw()
		{
			using (Play p = Enter())
			{
				p.Do("type BetAmount 5", "click +");
				string o = Deal(p);
				string[] dealt = Shown();
				// A card counts as held when its Held object exists.
				bool[] held = Enumerable.Range(1, 5).Select(i => GameObject.Find("Held" + i) != null).ToArray();
				p.Do("click Hold1", "key Alpha2", "key Keypad5");
				// Hold1, Alpha2 and Keypad5 toggle cards 1, 2 and 5. The draw must keep every held
				// card and change every other card.
				held[0] = !held[0]; held[1] = !held[1]; held[4] = !held[4];
				Draw(p);
				string[] drawn = Shown();
				for (int i = 0; i < 5; i++) Assert.Equal(held[i], dealt[i] == drawn[i]);
			}
		}

		[Fact]
		public void TheDrawPaysItsLineAndTakeMovesTheWinToTheBalance()
		{
			using (Play p = Enter())
			{
				string o = PlayUntilWin(p);
				// Each shown card is rebuilt as suit index × 13 + rank index, with the joker
				// mapped to Cards.Joker, so that Evaluate can name the paying line.
				int line = JokerPokerRoom.Evaluate(Shown().Select(c => c == "JOKER" ? Cards.Joker : Cards.Suits.IndexOf(c[1]) * 13 + Cards.Ranks.IndexOf(c[0])).ToArray());
				Assert.Equal(5 * JokerPokerRoom.Pays[line], Win(o));
				Assert.Contains("Winning text: Payout" + line, o);
				double before = Balance(p);
				// Delete takes the win into the balance and clears all five cards to "--".
				o = p.Do("key Delete") + p.WaitFor("ShowCardTakeResult");
				Assert.Equal(before + 5 * JokerPokerRoom.Pays[line], Balance(p));
				Assert.Contains("Balance: " + Balance(p), o);
				Assert.All(Shown(), c => Assert.Equal("--", c));
			}
		}

		[Fact]
		public void BigOrSmallShowsOneCardAndDoublesOrLosesTheWin()
		{
			using (Play p = Enter())
			{
				double win = Win(PlayUntilWin(p));
				foreach (string key in new[] { "B", "S" })
				{
					string o = p.Do("key " + key) + p.WaitFor("ShowCardsAnimResult") + p.Do("wait 0.2");
					string card = Shown()[0];
					// B wins on 8 to A, and S wins on 2 to 6; a 7 loses either way. Each win
					// doubles the amount, and a loss leaves the hand's Win at 0 on the server and
					// ends the test.
					bool won = (key == "B" ? "89TJQKA" : "23456").Contains(card[0]);
					Assert.Equal(won ? 2 * win : 0, Win(o));
					if (!won) { Assert.Equal(0, p.Server.SessionsOf("alice").Select(s => ((JokerPokerRoom)s.Room).Hands[s].Win).Single()); return; }
					win *= 2;
				}
			}
		}

		[Fact]
		public void HistoryAndRulesPanelsOpenAndClose()
		{
			using (Play p = Enter())
			{
				p.Do("type BetAmount 5", "click +");
				Deal(p);
				Draw(p);
				string o = p.Do("click History");
				Assert.Contains("HistHandId: JP", o);
				Assert.Contains("HistAction: Deal", o);
				Assert.DoesNotContain("HistHandId", p.Do("click Close", "show"));
				o = p.Do("click Rules");
				Assert.Contains("Rule0: 2000.00", o);
				Assert.Contains("Rule9: 10.00", o);
				Assert.DoesNotContain("Rule0", p.Do("click Close", "show"));
			}
		}

		[Fact]
		public void RefreshedChipsMustBeAcceptedFirst()
		{
			using (Play p = Enter())
			{
				p.Server.Refresh("alice", 250);
				Assert.Contains("RefreshButton: Refresh", p.WaitFor("RefreshButton"));
				Assert.Contains("AlertMsg: Accept Refresh Amount", p.Do("click +"));
				Assert.Contains("Balance: 10250", p.Do("click Refresh"));
			}
		}

		[Fact]
		public void LobbyLeavesTheRoom()
		{
			using (Play p = Enter())
			{
				// "RealChips: 1" is a prefix of 10000, so the wait ends when the lobby shows the
				// balance.
				string o = p.Do("click Lobby") + p.WaitFor("RealChips: 1");
				Assert.Equal("MainMenu", p.Game.SceneName);
				Assert.Contains("RealChips: 10000", o);
			}
		}

		[Fact]
		public void DealNeedsTheMinimumBet()
		{
			using (Play p = Enter())
			{
				// Return with no bet deals nothing. + then stakes 1, below the minimum of 5, so
				// Deal is refused and the balance stays 10000.
				p.Do("key Return");
				p.Do("click +");
				Assert.Contains("AlertMsg: Place min bet amount: 5", p.Do("click Deal"));
				Assert.Equal(10000, Balance(p));
			}
		}
	}
}
