/*
 * Drives the Dice Color table. Enter comes in through the lobby and can set the room's Next to the
 * faces the next roll will show, which fixes results and payouts. Tests place colour bets with
 * chips, and remove, double and clear them with right-click and the D and C keys. They roll with
 * Return or Spin, then check labels, Image states, colours, die rotation and the server balance.
 * Hand ids start at 2001 and go up by one per roll, and WaitFor uses them to tell when a roll has
 * finished.
 */
using System.Linq;
using GameServer;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
	public class DiceColorTests
	{
		static Play Enter(out string o, params int[] next)
		{
			Play p = new Play();
			// With no faces given, Next is set to null rather than to an empty array.
			o = p.Enter("CubeGames", "Dice Color");
			((DiceColorRoom)p.Server.GetRoom("DiceColor")).Next = next.Length == 0 ? null : next;
			return p;
		}

		/// <summary>
		/// The on or off state of a marker is whether its Image component is enabled.
		/// </summary>
		static bool Lit(string name) { return GameObject.Find(name).GetComponent<Image>().enabled; }

		[Fact]
		public void EnteringShowsTheColourTableWithNameAndBalance()
		{
			string o;
			using (Play p = Enter(out o))
			{
				Assert.Equal("DiceColor", p.Game.SceneName);
				Assert.Contains("PlayerName: alice", o);
				// The Balance label here carries two spaces after the colon, and the assertions
				// match it exactly.
				Assert.Contains("Balance:  10000", o);
				Assert.Contains("buttons: History, Rules, Lobby, 1, 5, 10, 25, 100, 500, 1000, 3000, Yellow, Green, Black, Red, White, Blue", p.Do("show"));
			}
		}

		[Fact]
		public void AChipPlacesColourBets()
		{
			string o;
			using (Play p = Enter(out o))
			{
				Assert.Contains("AlertMsg: Please select a Chip before placing bets!", p.Do("click Red"));
				// Two 25 clicks on Red merge into one 50 chip object. Red 50 + Blue 25 = 75 is
				// taken from 10000.
				o = p.Do("click Chip25", "click Red", "click Red", "click Blue");
				Assert.Contains("ChipPlaced(Clone): 50", o);
				Assert.Contains("TotalBet: 75", o);
				Assert.Contains("Balance:  9925", o);
				Assert.Contains("Spin: Spin", o);
			}
		}

		[Fact]
		public void BetsAreRemovedClearedAndDoubled()
		{
			string o;
			using (Play p = Enter(out o))
			{
				// Red 10 and Blue 10 go down, and right-clicking Blue removes its chip. D doubles
				// the remaining Red bet to a single 20 chip. C clears everything and returns the
				// balance to 10000, which also takes the Spin button away.
				p.Do("click Chip10", "click Red", "click Blue");
				o = p.Do("rclick Blue");
				Assert.Contains("TotalBet: 10", o);
				Assert.Contains("Balance:  9990", o);
				o = p.Do("key D");
				Assert.Contains("TotalBet: 20", o);
				Assert.Contains("ChipPlaced(Clone): 20", o);
				o = p.Do("key C");
				Assert.Contains("TotalBet: \n", o);
				Assert.Contains("Balance:  10000", o);
				Assert.DoesNotContain("Spin: Spin", p.Do("show"));
			}
		}

		/// <summary>
		/// Faces 4, 1, 4 show Red, Yellow, Red. A 10 stake on Red with two Red dice pays 30, so the
		/// balance is 10000 − 10 + 30 = 10020. Only result markers 1 to 3 exist, and face 2 stays
		/// unlit because no die showed 2.
		/// </summary>
		[Fact]
		public void EnterRollsTheDiceAndShowsWinStripFacesAndHistory()
		{
			string o;
			using (Play p = Enter(out o, 4, 1, 4))
			{
				o = p.Do("click Chip10", "click Red", "key Return") + p.WaitFor("HandId: 2001");
				Assert.Contains("Paid: 30.0", o);
				Assert.Contains("Balance:  10020", o);
				Assert.Equal(10020, p.Server.GetBalance("alice"));
				Assert.True(Lit("YouWin") && !Lit("TryAgain") && Lit("face4") && Lit("face1") && !Lit("face2"));
				Assert.Equal(new[] { Color.red, Color.yellow, Color.red }, new[] { "1", "2", "3" }.Select(n => GameObject.Find(n).GetComponent<Image>().color));
				Assert.Null(GameObject.Find("4"));
				Assert.Equal(Quaternion.AngleAxis(270, Vector3.right).eulerAngles, GameObject.Find("Dice2").transform.rotation.eulerAngles);
				o = p.Do("click History");
				Assert.Contains("Results: \nRed Yellow Red", o);
				Assert.Contains("Won: \n30.0", o);
			}
		}

		[Fact]
		public void RollingAgainKeepsTheBetsAndTakesThemAgain()
		{
			string o;
			using (Play p = Enter(out o, 1, 2, 3))
			{
				// Faces 1, 2, 3 hold no Red, so nothing is paid. Spin then stakes the same 10
				// again, and after two rolls with no win the balance is 10000 − 20 = 9980.
				o = p.Do("click Chip10", "click Red", "click Spin") + p.WaitFor("HandId: 2001");
				Assert.Contains("Paid: 0.0", o);
				Assert.True(Lit("TryAgain") && !Lit("YouWin"));
				o = p.Do("click Spin") + p.WaitFor("HandId: 2002");
				Assert.Contains("Balance:  9980", o);
				Assert.Equal(9980, p.Server.GetBalance("alice"));
				Assert.Contains("ChipPlaced(Clone): 10", p.Do("show"));
				Assert.Equal(6, GameObject.FindGameObjectsWithTag("Respawn").Length);
			}
		}

		// After a roll the bets stand; Double takes them and as much again, so it needs twice their total in the balance.
		[Fact]
		public void DoublingTheStandingBetsNeedsTwiceTheirTotal()
		{
			using (Play p = new Play())
			{
				// StartBalance must be set before Enter for the session to open with 25. The lost
				// 10 leaves 15, below the 20 that doubling the standing 10 needs.
				p.Server.StartBalance = 25;
				p.Enter("CubeGames", "Dice Color");
				((DiceColorRoom)p.Server.GetRoom("DiceColor")).Next = new[] { 1, 2, 3 };
				p.Do("click Chip10", "click Red", "click Spin");
				p.WaitFor("HandId: 2001");
				string o = p.Do("key D", "show");
				Assert.Contains("AlertMsg: Insufficient balance to Double", o);
				Assert.Contains("Balance:  15", o);
				Assert.Contains("TotalBet: 10", o);
			}
		}

		[Fact]
		public void HistoryAndRulesWindowsTakeTurns()
		{
			string o;
			using (Play p = Enter(out o))
			{
				// Opening Rules closes History, so only one of the two windows is shown at a time.
				Assert.Contains("CloseHistory: Close", p.Do("click History"));
				o = p.Do("click Rules");
				Assert.Contains("RulesText: Bet on colours.", o);
				Assert.DoesNotContain("CloseHistory", p.Do("show"));
				p.Do("click CloseRules");
				Assert.DoesNotContain("RulesText", p.Do("show"));
			}
		}

		[Fact]
		public void RefreshedChipsWaitForTheRefreshButton()
		{
			string o;
			using (Play p = Enter(out o))
			{
				p.Server.Refresh("alice", 500);
				Assert.Contains("Refresh: Refresh", p.WaitFor("Refresh: Refresh"));
				Assert.Contains("AlertMsg: Accept Refresh Amount", p.Do("click Chip10", "click Red"));
				Assert.Contains("Balance: 10500", p.Do("click Refresh"));
			}
		}

		[Fact]
		public void LobbyLeavesTheRoomWithTheServersBalance()
		{
			string o;
			using (Play p = Enter(out o))
			{
				// The lobby shows the server's 4321, not the 10000 the table last displayed.
				p.Server.SetBalance("alice", 4321);
				o = p.Do("click Lobby") + p.WaitFor("RealChips:");
				Assert.Equal("MainMenu", p.Game.SceneName);
				Assert.Contains("RealChips: 4321", o);
			}
		}

		[Fact]
		public void MistakesAreRefusedWithTheScriptsAlerts()
		{
			using (Play p = new Play())
			{
				// From 1500, 1000 goes on Red and another 1000 on Blue would exceed the 500 left.
				// Adding 500 more to Red is refused by the bet limit instead. Faces 1, 1, 1 lose
				// the Red bet, leaving 500, so repeating the 1000 play is refused and the bets are
				// cleared.
				p.Server.SetBalance("alice", 1500);
				p.Enter("CubeGames", "Dice Color");
				((DiceColorRoom)p.Server.GetRoom("DiceColor")).Next = new[] { 1, 1, 1 };
				Assert.Contains("TotalBet: 1000", p.Do("click Chip1000", "click Red"));
				Assert.Contains("AlertMsg: Insufficient Balance To Place Bet!", p.Do("click Blue"));
				Assert.Contains("AlertMsg: Max Bet Limit Reached!", p.Do("click Chip500", "click Red"));
				p.Do("click Spin");
				p.WaitFor("HandId: 2001");
				Assert.Contains("AlertMsg: Insufficient Balance to proceed with previous play", p.Do("click Spin"));
				Assert.Contains("TotalBet: \n", p.Do("show"));
			}
		}
	}
}
