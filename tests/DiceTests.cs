/*
 * Covers Dice Twister and the timed Sic Bo table. Open logs in, shifts the server's round clock so
 * a Sic Bo round stands a chosen number of seconds into its 75-second cycle, then opens the tile
 * and waits for the scene. Last pulls the newest value of a label from output that may hold
 * several updates. The Dice Twister tests check limits, bet editing, rolling, paying and history.
 * The Sic Bo tests check per-spot limits, undo and redo, and the automatic send. The dice are not
 * fixed, so win assertions accept each outcome the bets allow.
 */
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace Tests
{
	public class DiceTests
	{
		// Logs in and opens the game's tile; a Sic Bo round is set to stand the given seconds into its clock.
		static Play Open(string tile, double secondsIntoRound = 5)
		{
			Play p = new Play();
			p.Login();
			// Example: a RoundClock of 130 is 55 seconds into its cycle, so the offset changes by
			// 5 − 55 = −50 to stand the round 5 seconds in.
			p.Server.RoundOffset += secondsIntoRound - p.Server.RoundClock % 75;
			// The click output may already hold the scene line; only when it does not is there a
			// wait for it.
			if (!p.Do("click CubeGames", "click " + tile).Contains("scene: ")) p.WaitFor("scene: ");
			p.Do("wait 0.5");
			return p;
		}

		/// <summary>
		/// Takes the last match of "label: value" on any line and trims it. LINQ Last throws when
		/// the label never appears.
		/// </summary>
		static string Last(string o, string label) { return Regex.Matches(o, "^" + label + ": (.*)$", RegexOptions.Multiline).Cast<Match>().Last().Groups[1].Value.Trim(); }

		[Fact]
		public void DiceTwisterShowsItsLimitsAndPayouts()
		{
			using (Play p = new Play())
			{
				string o = p.Enter("CubeGames", "Dice Twister");
				Assert.Equal("DiceTwister", p.Game.SceneName);
				Assert.Contains("Lbl_Balance: 10000", o);
				Assert.Contains("Lbl_MinBet: Min Play: 1", o);
				Assert.Contains("Lbl_MaxBet: Max Play: 500", o);
				Assert.Contains("Payout: PAY x180", o);
				Assert.Contains("Pay08: 3.00", p.Do("click GameRules"));
			}
		}

		[Fact]
		public void BetsNeedAChipAndKeepToTheLimits()
		{
			using (Play p = Open("Dice Twister"))
			{
				Assert.Contains("Please select a chip before placing bets!", p.Do("click Face 1"));
				// Only three Straight bets of 1 are allowed, so the fourth face is refused and the
				// total stays 3. The final balance of 9997 shows the 500 on HI never went down.
				string o = p.Do("wait 1.6", "click Chip1", "click Face 1", "click Face 2", "click Face 3", "click Face 4");
				Assert.Contains("Lbl_BetAmt: 3", o);
				Assert.Contains("Player can place max 3 Straight bets", o);
				o = p.Do("wait 1.6", "click Chip500", "click HI");
				Assert.Contains("The maximum allowed bet is 500.", o);
				Assert.Equal("9997", Last(p.Do("show"), "Lbl_Balance"));
			}
		}

		[Fact]
		public void RightClickRemovesClearEmptiesDoubleDoublesRebetRepeats()
		{
			using (Play p = Open("Dice Twister"))
			{
				// HI 5 and EVEN 5; right-click takes EVEN off, and D doubles HI to 10. Clear
				// empties the table, then 5 each on MID and Total 10 make the 10 that is played.
				p.Do("click Chip5", "click HI", "click EVEN");
				Assert.Equal("5", Last(p.Do("rclick EVEN"), "Lbl_BetAmt"));
				Assert.Equal("10", Last(p.Do("key D"), "Lbl_BetAmt"));
				Assert.Equal("0", Last(p.Do("click ClearBet"), "Lbl_BetAmt"));
				p.Do("click MID", "click Total 10", "click PlayGame");
				p.WaitFor("Btn_Rebet: Rebet");
				Assert.Contains("Please click on Rebet button", p.Do("wait 0.2", "click Face 1"));
				string o = p.Do("click Rebet", "show");
				Assert.Equal("10", Last(o, "Lbl_BetAmt"));
				Assert.Contains("Chips: 5", o);
				// The shown balance is the server's less the 10 that Rebet restaked as two 5
				// chips, so the rebet is already charged on screen.
				Assert.Equal(p.Server.GetBalance("alice") - 10, double.Parse(Last(o, "Lbl_Balance")));
			}
		}

		[Fact]
		public void DiceTwisterRollsShowsTheWinnersAndPays()
		{
			using (Play p = Open("Dice Twister"))
			{
				// 25 each on HI, MID and LOW stakes 75. The roll is not fixed, so both payouts, 50
				// and 75, are accepted, and the balance is checked as 10000 − 75 + win.
				p.Do("click Chip25", "click HI", "click MID", "click LOW");
				string o = p.Do("key Return") + p.WaitFor("PrevTotal:") + p.Do("wait 2");
				Assert.Contains("Highlighted Region - HI_MID_LOW", o);
				Assert.Contains("Highlighted Region - TOTAL", o);
				Assert.Contains("Lbl_HandId: 1", o);
				double win = double.Parse(Last(o, "Lbl_WinAmt"));
				Assert.True(win == 50 || win == 75);
				Assert.Contains("Lbl_WinMsg: " + win, o);
				Assert.Equal(10000 - 75 + win, p.Server.GetBalance("alice"));
				Assert.Equal(p.Server.GetBalance("alice").ToString(), Last(o, "Lbl_Balance"));
				o = p.Do("click History");
				Assert.Contains("HistoryHandId: 1", o);
				Assert.Contains("HistoryBet: 75", o);
				Assert.DoesNotContain("HistoryNo", p.Do("click Close History", "show"));
			}
		}

		[Fact]
		public void RefreshedChipsWaitForTheRefreshButton()
		{
			using (Play p = Open("Dice Twister"))
			{
				p.Server.Refresh("alice", 300);
				p.WaitFor("Btn_Refresh");
				Assert.Contains("Accept Refresh Amount", p.Do("click Chip1", "click HI"));
				Assert.Equal("10300", Last(p.Do("click Refresh"), "Lbl_Balance"));
			}
		}

		[Fact]
		public void LeaveRoomGoesBackToTheLobby()
		{
			using (Play p = Open("Dice Twister"))
			{
				p.Do("click LeaveRoom");
				p.WaitFor("RealChips:");
				Assert.Equal("MainMenu", p.Game.SceneName);
				// After leaving, alice still has exactly one session, and it is in no room.
				Assert.Null(p.Server.SessionsOf("alice").Single().Room);
			}
		}

		[Fact]
		public void SicBoShowsItsPayoutsAndKeepsEachSpotsLimit()
		{
			using (Play p = Open("SicBo Timer"))
			{
				string o = p.Do("click GameRules");
				Assert.Contains("Pay05: 1800.00", o);
				Assert.Contains("Pay21: 600.00", o);
				// A second 100 on Single 3 goes past that spot's limit of 100 and is refused.
				o = p.Do("click Close Rules", "click Chip100", "click Single 3", "click Single 3");
				Assert.Contains("The maximum allowed bet for SINGLE is 100.", o);
				Assert.Equal("100", Last(o, "Lbl_BetAmt"));
			}
		}

		[Fact]
		public void SicBoUndoesAndRedoes()
		{
			using (Play p = Open("SicBo Timer"))
			{
				Assert.Equal("SicBoTimer", p.Game.SceneName);
				// Undo takes back the Big 10, and Redo puts it back. Undo after a right-click
				// restores the removed chip, so the table ends at 20 and the balance at 9980.
				p.Do("click Chip10", "click Single 3", "click Big");
				Assert.Equal("10", Last(p.Do("click Undo"), "Lbl_BetAmt"));
				Assert.Equal("20", Last(p.Do("click Redo"), "Lbl_BetAmt"));
				Assert.Equal("10", Last(p.Do("rclick Big"), "Lbl_BetAmt"));
				Assert.Equal("20", Last(p.Do("click Undo"), "Lbl_BetAmt"));
				Assert.Equal("9980", Last(p.Do("show"), "Lbl_Balance"));
			}
		}

		[Fact]
		public void SicBoSendsTheBetsAtTheRedZoneAndPays()
		{
			// Opening 47 seconds in leaves the betting time to run out on its own, and the clock
			// sends the bets. Small and Big at 10 each return 0 or 20. Bets after the result are
			// refused.
			using (Play p = Open("SicBo Timer", 47))
			{
				p.Do("click Chip10", "click Small", "click Big");
				string o = p.WaitFor("Lbl_Score:") + p.Do("wait 2");
				Assert.Contains("Highlighted Region - SINGLE", o);
				Assert.Contains("Lbl_WinAmt: ", o);
				double win = double.Parse(Last(o, "Lbl_WinAmt"));
				Assert.True(win == 0 || win == 20);
				Assert.Equal(10000 - 20 + win, p.Server.GetBalance("alice"));
				Assert.Contains("No more play Please", p.Do("wait 1.6", "click Big"));
			}
		}
	}
}
