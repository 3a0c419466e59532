/*
 * Tests the two Lucky Double Chance wheel tables. DoubleChanceTests enter the plain table and
 * check chips by click and number-key hotkey, editing by right-click and the D and C keys,
 * spinning, history, refresh and leaving. Their spins expect the server to give 21 and then 47.
 * DoubleChanceTimerTests join the timed room a chosen second into its 74-second round, so the
 * clock either sends the bets or refuses them.
 */
using System.Linq;
using Xunit;

namespace Tests
{
	public class DoubleChanceTests
	{
		[Fact]
		public void TheTileOpensTheTableWithNameAndBalance()
		{
			using (Play p = new Play())
			{
				string o = p.Enter("WheelGames", "LUCKY DOUBLE CHANCE");
				Assert.Equal("DoubleChance", p.Game.SceneName);
				Assert.Contains("PlayerIDLabel: alice", o);
				Assert.Contains("BalanceLabel: 10000.00", o);
			}
		}

		[Fact]
		public void BetsGoOnByClickAndHotkeyAndTheScriptsMistakesAreRefused()
		{
			using (Play p = new Play())
			{
				string o = p.Enter("WheelGames", "LUCKY DOUBLE CHANCE");
				Assert.Contains("AlertMsg: Please select a Chip before placing bets!", p.Do("click 3"));
				// A 5 chip is below the 10 minimum for a board position.
				Assert.Contains("AlertMsg: Minimum play amount is 10 Board Bet position", p.Do("click Chip5", "click 3"));
				// Alpha5 places a second 10 chip, giving two chip objects and a total of 20.
				o = p.Do("click Chip10", "click 3", "key Alpha5", "wait 0.1");
				Assert.Contains("TotalBetLabel: 20", o);
				Assert.Contains("BalanceLabel: 9980.00", o);
				Assert.Equal(2, p.Do("show").Split('\n').Count(l => l.StartsWith("Chip(Clone): 10")));
			}
		}

		[Fact]
		public void RightClickRemovesDDoublesAndCClears()
		{
			using (Play p = new Play())
			{
				string o = p.Enter("WheelGames", "LUCKY DOUBLE CHANCE");
				// 10 on 45 and 10 on 3; right-click removes 45's chip, and D doubles the 3 bet
				// into one 20 chip. C clears it and restores 10000.
				p.Do("click Chip10", "click 45", "click 3");
				Assert.Contains("TotalBetLabel: 10", p.Do("rclick 45"));
				o = p.Do("key D");
				Assert.Contains("TotalBetLabel: 20", o);
				Assert.Contains("Chip(Clone): 20", o);
				Assert.Contains("BalanceLabel: 10000.00", p.Do("key C", "wait 0.1"));
				Assert.DoesNotContain("Chip(Clone)", p.Do("show"));
			}
		}

		[Fact]
		public void EnterSpinsBothWheelsOntoTheServersDigitsAndRebetPlaysTheBetsAgain()
		{
			using (Play p = new Play())
			{
				string o = p.Enter("WheelGames", "LUCKY DOUBLE CHANCE");
				// Result 21 is outer digit 2 and inner digit 1. The 20 staked returns 90, so the
				// balance is 10000 − 20 + 90 = 10070.
				o = p.Do("click Chip10", "click 2", "click 45", "key Return") + p.WaitFor("CombinedResult: 21");
				Assert.Contains("OuterResultLabel:   2", o);
				Assert.Contains("InnerResultLabel:   1", o);
				Assert.Contains("WinLabel: 90", o);
				Assert.Contains("Hid: 1", o);
				Assert.Contains("BalanceLabel: 10070.00", o);
				Assert.Equal(10070, p.Server.GetBalance("alice"));
				// Rebet stakes the same 20 again, and 47 wins nothing, giving 10070 − 20 = 10050.
				// The result labels keep the earlier digit beside the new one.
				o = p.Do("click Rebet", "click Spin") + p.WaitFor("CombinedResult: 47");
				Assert.Contains("OuterResultLabel:   2  4", o);
				Assert.Contains("InnerResultLabel:   1  7", o);
				Assert.Equal(10050, p.Server.GetBalance("alice"));
			}
		}

		[Fact]
		public void TheHistoryWindowListsTheSpinAndCloses()
		{
			using (Play p = new Play())
			{
				string o = p.Enter("WheelGames", "LUCKY DOUBLE CHANCE");
				p.Do("click Chip10", "click 45", "click Spin");
				p.WaitFor("CombinedResult");
				o = p.Do("click History");
				Assert.Contains("BallPosLabel: \n2 , 1", o);
				Assert.Contains("PlayLabel: \n10", o);
				Assert.Contains("HandIDLabel: \n1", o);
				p.Do("click Close");
				Assert.DoesNotContain("BallPosLabel", p.Do("show"));
			}
		}

		[Fact]
		public void RefreshedChipsWaitForTheRefreshButton()
		{
			using (Play p = new Play())
			{
				string o = p.Enter("WheelGames", "LUCKY DOUBLE CHANCE");
				p.Server.Refresh("alice", 500);
				p.WaitFor("Refresh: Refresh");
				// While a refresh is pending, even History is refused until Refresh is clicked.
				Assert.Contains("AlertMsg: Accept Refresh Amount", p.Do("click History"));
				Assert.Contains("BalanceLabel: 10500.00", p.Do("click Refresh"));
			}
		}

		[Fact]
		public void BackLeavesTheRoomForTheLobby()
		{
			using (Play p = new Play())
			{
				string o = p.Enter("WheelGames", "LUCKY DOUBLE CHANCE");
				o = p.Do("click Back") + p.WaitFor("RealChips: 10000");
				Assert.Equal("MainMenu", p.Game.SceneName);
				Assert.Null(p.Server.SessionsOf("alice").Single().Room);
			}
		}
	}

	public class DoubleChanceTimerTests
	{
		// Joins the timer room the given second into its round (the clock runs in real time).
		static string Enter(Play p, int second)
		{
			// The clock is shifted after TimerGames is clicked and just before the tile, so the
			// room is joined at the chosen second.
			string o = p.Login() + p.Do("click TimerGames");
			p.Server.RoundOffset += second - p.Server.RoundClock % 74;
			return o + p.Do("click LUCKY DOUBLE CHANCE TIMER") + p.WaitFor("scene: ") + p.Do("wait 0.5");
		}

		[Fact]
		public void TheTileOpensTheTableOnTheClockAndBackLeavesIt()
		{
			using (Play p = new Play())
			{
				string o = Enter(p, 20);
				Assert.Equal("DoubleChanceTimer", p.Game.SceneName);
				// Joining 20 seconds in shows 40 left.
				Assert.Contains("TimerLabel: Time Left: 40", o);
				Assert.Contains("BalanceLabel: 10000.00", o);
				p.Do("click Back");
				p.WaitFor("RealChips: 10000");
				Assert.Equal("MainMenu", p.Game.SceneName);
			}
		}

		[Fact]
		public void TheClockSendsTheBetsAndBothWheelsShowTheWin()
		{
			using (Play p = new Play())
			{
				string o = Enter(p, 47);
				o = p.Do("click Chip10", "click 2", "key Alpha4", "wait 0.1");
				Assert.Contains("TotalBetLabel: 20", o);
				o = p.WaitFor("CombinedResult: 21");
				Assert.Contains("WinAmount: 90", o);
				Assert.Contains("OuterResultLabel:   2", o);
				Assert.Contains("InnerResultLabel:   1", o);
				Assert.Contains("BalanceLabel: 10070.00", o);
				Assert.Equal(10070, p.Server.GetBalance("alice"));
			}
		}

		[Fact]
		public void BetsAreRefusedInTheLastTenSeconds()
		{
			using (Play p = new Play())
			{
				// By the 20 → 40 pattern, 51 seconds in leaves 9, inside the last ten seconds.
				string o = Enter(p, 51);
				Assert.Contains("AlertMsg: No More Play Please", p.Do("click Chip10", "click 2"));
			}
		}
	}
}
