/*
 * Exercises the Bingo game end to end through Play as the player alice: tests drive it with the
 * clicks, keys and waits passed to Do, and check the Name: value lines that Do and WaitFor return
 * against the server's balance, rooms and hands. Spin chains a start with a wait for the next BG
 * hand id, and SpinUntilWin repeats it until a hand pays, so later steps work on a settled hand.
 */
using System.Linq;
using GameServer;
using UnityEngine;
using Xunit;

namespace Tests
{
	public class BingoTests
	{
		/// <summary>
		/// Tests that must change server state before entering, such as a balance, build their own
		/// Play and call Enter on it instead.
		/// </summary>
		static Play Enter()
		{
			Play p = new Play();
			p.Enter("otherGames", "BINGO");
			return p;
		}

		/// <summary>
		/// Reads the stored balance from the server, so a test can compare it with the Balance line
		/// the client shows.
		/// </summary>
		static double Balance(Play p) { return p.Server.GetBalance("alice"); }

		/// <summary>
		/// Return starts a hand; the WaitFor output is appended so the lines printed while the hand
		/// resolves are kept, up to a hand id starting with BG.
		/// </summary>
		static string Spin(Play p) { return p.Do("key Return") + p.WaitFor("HandId: BG"); }

		// Spins with one chip on each table until a hand wins (the seeded server repeats its draws).
		static string SpinUntilWin(Play p)
		{
			p.Do("key Alpha1", "key Alpha2", "key Alpha3", "key Alpha4", "key Alpha5", "key Alpha6");
			// Each spin adds half a second of waiting so the hand's result lines are in o before
			// the check.
			for (int i = 0; i < 20; i++)
			{
				string o = Spin(p) + p.Do("wait 0.5");
				// A Take line reading Take is taken as the sign that the hand won.
				if (o.Contains("Take: Take")) return o;
			}
			throw new Xunit.Sdk.XunitException("no win in 20 hands");
		}

		[Fact]
		public void EnteringShowsTheTablesAndTheBalance()
		{
			using (Play p = new Play())
			{
				string o = p.Enter("otherGames", "BINGO");
				Assert.Equal("Bingo", p.Game.SceneName);
				Assert.Contains("Balance: 10000.00", o);
				Assert.Contains("PlayerName: alice", o);
				// The last buttons: line from show lists the buttons on screen; with no chip
				// placed it must not include Start.
				Assert.DoesNotContain("Start", p.Do("show").Split('\n').Last(l => l.StartsWith("buttons:")));
			}
		}

		[Fact]
		public void ButtonsAndKeysOneToSixBetAChipEach()
		{
			using (Play p = Enter())
			{
				// Two clicks on Table 1 plus Alpha2 and Keypad6 give bets 2, 1 and 1 on tables 1,
				// 2 and 6: four chips, so 10000 becomes 9996.
				string o = p.Do("click Table 1", "click Table 1", "key Alpha2", "key Keypad6");
				Assert.Contains("Bet1: 2", o);
				Assert.Contains("Bet2: 1", o);
				Assert.Contains("Bet6: 1", o);
				Assert.Contains("TotalBet: 4", o);
				Assert.Contains("Balance: 9996.00", o);
			}
		}

		[Fact]
		public void MinusTakesOneChipOffItsTable()
		{
			using (Play p = Enter())
			{
				p.Do("click Table 3", "click Table 3");
				// Minus3 takes back one of the two chips on table 3, leaving a bet of 1 and 10000
				// - 1 = 9999.
				string o = p.Do("click Minus3");
				Assert.Contains("Bet3: 1", o);
				Assert.Contains("TotalBet: 1", o);
				Assert.Contains("Balance: 9999.00", o);
			}
		}

		[Fact]
		public void CClearsAllBets()
		{
			using (Play p = Enter())
			{
				p.Do("click Table 1", "key Alpha4");
				string o = p.Do("key C");
				Assert.Contains("Bet1: ", o);
				Assert.Contains("TotalBet: 0", o);
				// Clearing returns both chips placed above, so the balance is back at 10000.
				Assert.Contains("Balance: 10000.00", o);
				Assert.DoesNotContain("Start", p.Do("show").Split('\n').Last(l => l.StartsWith("buttons:")));
			}
		}

		[Fact]
		public void StartDropsTheColumnsOntoTheDrawAndLightsItOnEveryTicket()
		{
			using (Play p = Enter())
			{
				p.Do("click Table 1", "key Alpha5");
				string o = p.Do("click Start") + p.WaitFor("HandId: BG");
				string[] lines = o.Split('\n').Select(l => l.Trim()).ToArray();
				string[] letters = { "B", "I", "N", "G", "O" };
				for (int c = 1; c <= 5; c++)
				{
					// Substring(7) drops the seven characters of the SlotN: prefix, leaving the
					// value dropped onto that column.
					string shown = lines.Last(l => l.StartsWith("Slot" + c + ": ")).Substring(7);
					// A slot showing its own column letter is looked for as a 26: * line, any
					// other value as a line repeating it, such as 14: 14; at least six such lines
					// are required.
					Assert.True(lines.Count(l => l == (shown == letters[c - 1] ? "26: *" : shown + ": " + shown)) >= 6, "column " + c + " lit on every ticket");
				}
				Assert.Contains(lines, l => l == "Slot6: BONUS" || l == "Slot6: NORMAL");
				Assert.Contains("Win1: ", o);
				// Table 6 had no chip, so its win must be 0, while Win1 need only be present.
				Assert.Contains("Win6: 0", o);
				Assert.Contains("Balance: " + Balance(p).ToString("0.00"), p.Do("show"));
				// Two chips came off 10000 and the win is not yet taken, so the balance stays at
				// most 9998.
				Assert.True(Balance(p) <= 9998);
			}
		}

		[Fact]
		public void DeleteTakesTheWinIntoTheBalance()
		{
			using (Play p = Enter())
			{
				SpinUntilWin(p);
				double before = Balance(p);
				// Delete moves the win into the balance; waiting for WinAmount: 0 lets the shown
				// win clear first.
				string o = p.Do("key Delete") + p.WaitFor("WinAmount: 0");
				Assert.True(Balance(p) > before);
				Assert.Contains("Balance: " + Balance(p).ToString("0.00"), o);
				Assert.Contains("Start: Start", o);
			}
		}

		/// <summary>
		/// Parses the last WinAmount line; Substring(11) drops the eleven characters of WinAmount:
		/// and its space.
		/// </summary>
		static double Win(string o) { return double.Parse(o.Split('\n').Last(l => l.StartsWith("WinAmount: ")).Substring(11)); }

		[Fact]
		public void BigOrSmallShowsTheCardAndDoublesOrLosesTheWin()
		{
			using (Play p = Enter())
			{
				double win = Win(SpinUntilWin(p));
				foreach (string key in new[] { "B", "S" })
				{
					string o = p.Do("key " + key) + p.WaitFor("WinAmount: ");
					// The card's rank is read as the second character of its sprite name; 8 to ace
					// count as big, 2 to 6 as small, so a 7 loses on either key.
					char rank = GameObject.Find("Card").GetComponent<UnityEngine.UI.Image>().sprite.name[1];
					bool won = (key == "B" ? "89TJQKA" : "23456").Contains(rank);
					Assert.Equal(won ? 2 * win : 0, Win(o));
					// A loss must bring the win to 0 and show Start again, which ends the test; a
					// win doubles it and the next key is played on the doubled amount.
					if (!won) { Assert.Contains("Start: Start", o); return; }
					win *= 2;
				}
			}
		}

		[Fact]
		public void TheTenthBonusStarAwardsTheJackpot()
		{
			using (Play p = Enter())
			{
				BingoRoom room = (BingoRoom)p.Server.GetRoom("Bingo");
				// Gives alice's session a hand with 9 stars under the server lock, so the next
				// bonus star is the tenth.
				lock (p.Server.Sync) room.Hands[p.Server.SessionsOf("alice").Single()] = new BingoRoom.Hand { Stars = 9 };
				p.Do("key Alpha1");
				string o = "";
				for (int i = 0; i < 30 && !o.Contains("JackpotButton: Jackpot"); i++)
				{
					// A win left from the last spin is taken with Delete, with a second of
					// waiting, before the next spin.
					if (o.Contains("Take: Take")) p.Do("key Delete", "wait 1");
					o = Spin(p) + p.Do("wait 0.5");
				}
				Assert.Contains("JackpotButton: Jackpot", o);
				Assert.Equal("Bonus", GameObject.Find("JackpotResult").GetComponent<Renderer>().material.mainTexture.name);
				double before = Balance(p);
				o = p.Do("click Jackpot") + p.Do("wait 1");
				// Clicking Jackpot must add exactly BingoRoom.JackpotAmount to the stored balance.
				Assert.Equal(before + BingoRoom.JackpotAmount, Balance(p));
				Assert.Contains("Balance: " + Balance(p).ToString("0.00"), o);
			}
		}

		[Fact]
		public void HistoryAndRulesWindowsOpenAndClose()
		{
			using (Play p = Enter())
			{
				p.Do("click Table 2");
				Spin(p);
				string o = p.Do("click History");
				// One chip on table 2 must show up in the history as the play 2-1.
				Assert.Contains("HistPlay: 2-1", o);
				Assert.Contains("HistHandId: BG", o);
				Assert.DoesNotContain("HistPlay", p.Do("click Close", "show"));
				Assert.Contains("RulesText: ", p.Do("click Rules"));
				Assert.DoesNotContain("RulesText", p.Do("click Close", "show"));
			}
		}

		[Fact]
		public void RefreshedChipsMustBeAcceptedFirst()
		{
			using (Play p = Enter())
			{
				// The server adds 250, but bets are refused with an alert until the Refresh button
				// is clicked, which then shows 10000 + 250.
				p.Server.Refresh("alice", 250);
				Assert.Contains("RefreshButton: Refresh", p.WaitFor("RefreshButton"));
				Assert.Contains("AlertMsg: Accept Refresh Amount", p.Do("click Table 1"));
				Assert.Contains("Balance: 10250.00", p.Do("click Refresh"));
			}
		}

		[Fact]
		public void LobbyLeavesTheRoom()
		{
			using (Play p = Enter())
			{
				// Waiting for RealChips: 1 waits until the main menu shows the 10000 chips again.
				string o = p.Do("click Lobby") + p.WaitFor("RealChips: 1");
				Assert.Equal("MainMenu", p.Game.SceneName);
				Assert.Contains("RealChips: 10000", o);
				Assert.Null(p.Server.SessionsOf("alice").Single().Room);
			}
		}

		[Fact]
		public void WithoutABetNothingStartsAndWithoutChipsNothingIsBet()
		{
			using (Play p = new Play())
			{
				p.Server.SetBalance("alice", 1);
				p.Enter("otherGames", "BINGO");
				// With a balance of 1 and no chip placed, Return must send no hand, so the room
				// holds no hand for alice.
				p.Do("key Return", "wait 1");
				Assert.DoesNotContain(((BingoRoom)p.Server.GetRoom("Bingo")).Hands.Keys, s => s.Name == "alice");
				p.Do("click Table 1");
				// The first click spent the only chip, so this second one must be refused with
				// Insufficient Balance.
				string o = p.Do("click Table 2");
				Assert.Contains("AlertMsg: Insufficient Balance", o);
				Assert.DoesNotContain("Bet2: 1", o);
			}
		}
	}
}
