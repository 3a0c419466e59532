/*
 * Drives the TripleWheel table through a Play harness that joins as alice, sends clicks and waits
 * as text commands, and returns the screen as text that each test matches against. Balances are
 * checked both on screen and on the server, so bets, payouts and refunds must agree on both sides.
 */
using Xunit;

namespace Tests
{
	public class TripleWheelTests
	{
		[Fact]
		public void JoiningOpensTheTableWithNameAndBalance()
		{
			using (Play p = new Play())
			{
				string o = p.Join("TripleWheel");
				Assert.Equal("TripleWheel", p.Game.SceneName);
				Assert.Contains("PlayerID: alice", o);
				Assert.Contains("Balance: 10000", o);
				Assert.Contains("Spin: SPIN", o);
			}
		}

		/// <summary>
		/// Chip5 stakes 15 per click, so two clicks on 17 make 30. A shift-click on 17 removes both
		/// and refunds the balance.
		/// </summary>
		[Fact]
		public void AChipBetsThreeTimesItsAmountAndShiftClickTakesTheBetBack()
		{
			using (Play p = new Play())
			{
				string o = p.Join("TripleWheel");
				o = p.Do("click Chip5", "click 17", "click 17");
				Assert.Contains("TotalBet: 30", o);
				Assert.Contains("Balance: 9970", o);
				Assert.Contains("ChipPlaced(Clone): 30", o);
				o = p.Do("click LeftShift+17");
				Assert.Contains("TotalBet: 0", o);
				Assert.Contains("Balance: 10000", o);
			}
		}

		/// <summary>
		/// DOUBLE turns the single 30 bet from Chip10 into 60. CLEAR needs a short wait before the
		/// chips vanish from the screen.
		/// </summary>
		[Fact]
		public void ClearGivesTheBetsBackAndDoubleDoublesThem()
		{
			using (Play p = new Play())
			{
				string o = p.Join("TripleWheel");
				o = p.Do("click Chip10", "click 3", "click DOUBLE");
				Assert.Contains("TotalBet: 60", o);
				Assert.Contains("Balance: 9940", o);
				Assert.Contains("ChipPlaced(Clone): 60", o);
				o = p.Do("click CLEAR", "wait 0.2");
				Assert.Contains("TotalBet: 0", o);
				Assert.Contains("Balance: 10000", o);
				Assert.DoesNotContain("ChipPlaced", p.Do("show"));
			}
		}

		/// <summary>
		/// The server stops the reels on 9, 4 and 17, and the 180 paid gives 10000 − 30 + 180 =
		/// 10150. The rebet spin costs 30 more and pays nothing, which leaves 10120.
		/// </summary>
		[Fact]
		public void TheReelsStopOnTheServersNumbersAndSpinAndRebetPlaysTheBetsAgain()
		{
			using (Play p = new Play())
			{
				string o = p.Join("TripleWheel");
				o = p.Do("click Chip5", "click 17", "click 0", "click SPIN") + p.WaitFor("Spin: SPIN & REBET");
				Assert.Contains("Reel1Result: 9", o);
				Assert.Contains("Reel2Result:   4", o);
				Assert.Contains("Reel3Result: 17", o);
				Assert.Contains("Paid: 180", o);
				Assert.Contains("HandID: 1", o);
				Assert.Contains("Balance: 10150", o);
				Assert.Equal(10150, p.Server.GetBalance("alice"));
				o = p.Do("click SPIN & REBET") + p.WaitFor("Spin: SPIN & REBET") + p.Do("click HISTORY");
				Assert.Contains("Reel1Previous: <color=#ff0000ff> 9 </color>", o);
				Assert.Contains("BallPosLabel: \n9' 4' 17'\n\n28' 24' 16'", o);
				Assert.Equal(10120, p.Server.GetBalance("alice"));
			}
		}

		/// <summary>
		/// RULES cannot open while HISTORY is showing. Each panel closes with CLOSE.
		/// </summary>
		[Fact]
		public void HistoryAndRulesOpenOverTheTableAndCloseAgain()
		{
			using (Play p = new Play())
			{
				string o = p.Join("TripleWheel");
				o = p.Do("click HISTORY");
				Assert.Contains("Title: HISTORY", o);
				Assert.DoesNotContain("Title: RULES", p.Do("click RULES"));
				p.Do("click CLOSE");
				Assert.DoesNotContain("Title:", p.Do("show"));
				o = p.Do("click RULES");
				Assert.Contains("Title: RULES", o);
				Assert.Contains("Payouts: 360", o);
				p.Do("click CLOSE");
				Assert.DoesNotContain("Payouts:", p.Do("show"));
			}
		}

		/// <summary>
		/// The alert shows after a bet or a spin with no chip selected, and is gone again after 2.5
		/// seconds.
		/// </summary>
		[Fact]
		public void ABetOrASpinWithoutAChipIsRefusedWithAnAlert()
		{
			using (Play p = new Play())
			{
				string o = p.Join("TripleWheel");
				o = p.Do("click 17");
				Assert.Contains("AlertInfo: Please select a Chip before placing bets!", o);
				Assert.Contains("TotalBet: 0", p.Do("show"));
				p.Do("wait 2.5");
				Assert.DoesNotContain("AlertInfo", p.Do("show"));
				o = p.Do("click SPIN");
				Assert.Contains("AlertInfo: Please select a Chip before placing bets!", o);
			}
		}

		/// <summary>
		/// Leaving with a bet that was never spun returns the full 10000. After a spin, 10000 − 15
		/// + 180 = 10165. Both exits clear the session's room.
		/// </summary>
		[Fact]
		public void ExitLeavesTheRoomForTheLobby()
		{
			using (Play p = new Play())
			{
				string o = p.Join("TripleWheel");
				p.Do("click Chip5", "click 17");
				o = p.Do("click EXIT") + p.WaitFor("RealChips: 10000");
				Assert.Equal("MainMenu", p.Game.SceneName);
				Assert.Null(System.Linq.Enumerable.Single(p.Server.SessionsOf("alice")).Room);
				p.Join("TripleWheel");
				o = p.Do("click Chip5", "click 17", "click SPIN", "click EXIT") + p.WaitFor("RealChips: 10165");
				Assert.Contains("RealChips: 10165", o);
				Assert.Null(System.Linq.Enumerable.Single(p.Server.SessionsOf("alice")).Room);
			}
		}
	}
}
