/*
 * Drives a player through the Wheel of Riches table via the Play harness, checking the labelled
 * text that each step returns and, where money moves, the server's balance. The Enter helper opens
 * the table from the WheelGames menu and can set the room's Next value. Tests that pass 7,
 * FreeSpins or Bonus then see 7, S or B as the spin result. Amounts on this table are shown with
 * two decimals.
 */
using System.Linq;
using GameServer;
using Xunit;

namespace Tests
{
	public class WheelOfRichesTests
	{
		/// <summary>
		/// The caller owns the returned Play and disposes it with using.
		/// </summary>
		static Play Enter(out string o, int? next = null)
		{
			Play p = new Play();
			o = p.Enter("WheelGames", "WHEEL OF RICHES");
			((WheelOfRichesRoom)p.Server.GetRoom("WheelOfRiches")).Next = next;
			return p;
		}

		[Fact]
		public void EnteringShowsTheTableWithNameAndBalance()
		{
			string o;
			using (Play p = Enter(out o))
			{
				Assert.Equal("WheelOfRiches", p.Game.SceneName);
				Assert.Contains("Title: WHEEL OF RICHES", o);
				Assert.Contains("PlayerID: alice", o);
				Assert.Contains("Balance: 10000.00", o);
			}
		}

		[Fact]
		public void AChipPlacesBetsAndHoveringAColourLightsItsNumbers()
		{
			string o;
			using (Play p = Enter(out o))
			{
				Assert.Contains("AlertMsg: Please select a Chip before placing bets!", p.Do("click 7"));
				// Chip25 on 7 twice puts a 50 chip there, and RED adds 25, giving 75 in total and
				// 10000 - 75 = 9925.00.
				o = p.Do("click Chip25", "click 7", "click 7", "click RED");
				Assert.Contains("TotalBet: 75", o);
				Assert.Contains("Balance: 9925.00", o);
				Assert.Contains("ChipPlaced(Clone): 50", o);
				Assert.Contains("highlighted: 1, 5, 9, 13, 17, 21, 25, 29, 33, RED", p.Do("hover RED"));
				// Unhovering leaves the highlight list empty.
				Assert.Contains("highlighted: \n", p.Do("unhover RED"));
			}
		}

		[Fact]
		public void BetsAreRemovedClearedDoubledAndPlacedAgainByRebet()
		{
			string o;
			using (Play p = Enter(out o, 0))
			{
				p.Do("click Chip10", "click 7", "click RED");
				// A right-click on 7 takes its 10 back, leaving only RED: TotalBet 10, balance
				// 9990.00.
				o = p.Do("rclick 7");
				Assert.Contains("TotalBet: 10", o);
				Assert.Contains("Balance: 9990.00", o);
				o = p.Do("key D");
				Assert.Contains("TotalBet: 20", o);
				Assert.Contains("Balance: 9980.00", o);
				o = p.Do("key C");
				// After clearing, TotalBet is blank rather than 0.
				Assert.Contains("TotalBet: \n", o);
				Assert.Contains("Balance: 10000.00", o);
				p.Do("click 7", "click Spin");
				p.WaitFor("Rebet: Rebet");
				// Once a spin has finished, placing a new bet is refused until Rebet is used.
				Assert.Contains("AlertMsg: Please click on Rebet button", p.Do("wait 0.5", "click 8"));
				o = p.Do("click Rebet");
				// With Next set to 0, the 10 on 7 loses, and Rebet stakes another 10: 10000 - 10 -
				// 10 = 9980.00.
				Assert.Contains("Balance: 9980.00", o);
				Assert.Contains("Spin: Spin", p.Do("show"));
			}
		}

		[Fact]
		public void EnterSpinsTheWheelAndShowsResultWinBalanceAndHistory()
		{
			string o;
			using (Play p = Enter(out o, 7))
			{
				// The Return key spins. A 10 straight bet on 7 wins 360, so 10000 - 10 + 360 =
				// 10350.00.
				o = p.Do("click Chip10", "click 7", "key Return") + p.WaitFor("Rebet: Rebet");
				Assert.Contains("Result: <color=#FFFF00>7</color>", o);
				Assert.Contains("WinLabel: 360", o);
				Assert.Contains("LastWin: 360", o);
				Assert.Contains("Balance: 10350.00", o);
				Assert.Equal(10350, p.Server.GetBalance("alice"));
				o = p.Do("click History");
				Assert.Contains("HandIds: \n1001", o);
				Assert.Contains("Won: \n360", o);
				Assert.Contains("Results: \n7", o);
			}
		}

		[Fact]
		public void TheSWinsFreeSpinsThatPlayTheSameBetsByThemselves()
		{
			string o;
			using (Play p = Enter(out o, WheelOfRichesRoom.FreeSpins))
			{
				o = p.Do("click Chip10", "click RED", "click Spin") + p.WaitFor("Spin Free Spins");
				Assert.Contains("Result: <color=#FFFFFF>S</color>", o);
				// Winning free spins hides the main table title until the free spins are over.
				Assert.DoesNotContain("Title: WHEEL OF RICHES", p.Do("show"));
				o = p.Do("click SpinFreeSpins") + p.WaitFor("Free Spins Remaining: 0") + p.WaitFor("Rebet: Rebet");
				Assert.Contains("FreeSpinsTitle: FREE SPINS", o);
				Assert.Contains("FreeSpinsRemaining: Free Spins Remaining: 1", o);
				// Free-spin outcomes are not set by Next, so the shown balance is compared with
				// the server's balance instead of a fixed number.
				Assert.Contains("Balance: " + p.Server.GetBalance("alice").ToString("0.00"), o);
				Assert.Contains("Title: WHEEL OF RICHES", o);
				Assert.DoesNotContain("FreeSpinsTitle", p.Do("show"));
				Assert.Contains("Free Spins: ", p.Do("click History"));
			}
		}

		[Fact]
		public void TheBWinsABonusReelThatMultipliesThePlay()
		{
			string o;
			using (Play p = Enter(out o, WheelOfRichesRoom.Bonus))
			{
				o = p.Do("click Chip10", "click 7", "click Spin") + p.WaitFor("Spin Bonus");
				Assert.Contains("Result: <color=#FFFFFF>B</color>", o);
				o = p.Do("click BonusSpin") + p.WaitFor("Rebet: Rebet");
				// After staking 10, the balance before any win is 9990, so the difference is the
				// bonus payout.
				double win = p.Server.GetBalance("alice") - 9990;
				// The payout must be 10 times one of the listed multipliers, which are held as
				// strings and parsed.
				Assert.Contains(WheelOfRichesRoom.Multipliers, m => win == 10 * int.Parse(m));
				Assert.Contains("WinLabel: " + win, o);
				Assert.Contains("Bonus: x" + win / 10, p.Do("click History"));
			}
		}

		[Fact]
		public void HistoryAndRulesWindowsOpenOneAtATimeAndLockTheTable()
		{
			string o;
			using (Play p = Enter(out o))
			{
				o = p.Do("click History");
				Assert.Contains("CloseHistory: Close", o);
				Assert.DoesNotContain("RulesText", p.Do("click Rules"));
				// While a window is open, chip and number clicks place no bet, so no TotalBet
				// appears.
				Assert.DoesNotContain("TotalBet", p.Do("click Chip10", "click 7"));
				p.Do("click CloseHistory");
				Assert.Contains("RulesText: Straight and zero pay 35 to 1", p.Do("click Rules"));
				p.Do("click CloseRules");
				Assert.Contains("TotalBet: 10", p.Do("click Chip10", "click 7"));
			}
		}

		[Fact]
		public void RefreshedChipsWaitForTheRefreshButton()
		{
			string o;
			using (Play p = Enter(out o))
			{
				p.Server.Refresh("alice", 500);
				// A server refresh of 500 makes the Refresh button appear, but the balance does
				// not change until the button is clicked.
				Assert.Contains("Refresh: Refresh", p.WaitFor("Refresh: Refresh"));
				// Betting before the refresh is accepted is refused.
				Assert.Contains("AlertMsg: Accept Refresh Amount", p.Do("click Chip10", "click 7"));
				Assert.Contains("Balance: 10500.00", p.Do("click Refresh"));
			}
		}

		[Fact]
		public void LobbyLeavesTheRoomWithTheServersBalance()
		{
			string o;
			using (Play p = Enter(out o))
			{
				p.Server.SetBalance("alice", 1234);
				// The server balance is changed while the player is still at the table, and the
				// lobby then shows the server's 1234.
				o = p.Do("click Lobby") + p.WaitFor("RealChips:");
				Assert.Equal("MainMenu", p.Game.SceneName);
				Assert.Contains("RealChips: 1234", o);
				Assert.Null(p.Server.SessionsOf("alice").Single().Room);
			}
		}

		[Fact]
		public void MistakesAreRefusedWithTheScriptsAlerts()
		{
			string o;
			using (Play p = Enter(out o))
			{
				Assert.Contains("AlertMsg: Minimum bet amount is: 2", p.Do("click Chip1", "click 7", "click Spin"));
				// Each 2.5-second wait lets the previous alert clear before the next step. The
				// table is then cleared, and a single 500 chip is placed on 7.
				p.Do("wait 2.5", "key C", "click Chip500", "click 7");
				// A second 500 on 7 would exceed the 500 limit for one position.
				Assert.Contains("AlertMsg: Maximum play amount is 500 Board Bet position", p.Do("wait 2.5", "click 7"));
				p.Do("wait 2.5", "click 8", "click 9", "click 10");
				// With 500 on each of 7, 8, 9 and 10, doubling would make 1000 per position, so D
				// is refused.
				o = p.Do("wait 2.5", "key D");
				Assert.Contains("AlertMsg: Max Bet limit would be exceeded for one or more bets", o);
			}
		}
	}
}
