/*
 * Roulette tests that each subclass runs over its own family of games: the untimed game listed
 * first, then its timer variants. Enter builds a fresh Play with the subclass seed, logs in and
 * opens the category. For timer games it first shifts the server's round clock so the join lands
 * at a chosen second, then clicks the tile. The virtual properties supply the seed's first draw
 * and how it is printed, a losing straight, the over-limit message and a payout label, so
 * subclasses override only what differs. Stakes are checked both on the host's labels and on the
 * server's balance.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
	// The roulette tests, run on each game of a family: the untimed game, then the timer and mini timer games.
	public abstract class RouletteTests
	{
		// Lobby tile, scene, the second of the round that closes bets (0 = untimed), lobby category.
		protected abstract (string Tile, string Scene, int Close, string Category)[] Games { get; }
		// The server's seed, its first draw (a straight region's name) and how the game shows it.
		protected virtual int Seed { get { return 1; } }
		protected virtual string Winner { get { return "9"; } }
		protected virtual string Shown { get { return "9"; } }
		// Another straight region; what the game says to a chip over a straight bet's limit; a payout label of the rules.
		protected virtual string Other { get { return "17"; } }
		protected virtual string OverLimit { get { return "Will Reach Max Bet Limit With This Chip"; } }
		protected virtual string Payout { get { return "payoutfordozen: 30"; } }
		// A game whose rules window leaves the payout labels blank (its ShowRules never fills them).
		protected virtual string NoPayouts { get { return null; } }

		(string Tile, string Scene, int Close, string Category) Untimed { get { return Games[0]; } }
		(string Tile, string Scene, int Close, string Category)[] Timed { get { return Games.Skip(1).ToArray(); } }

		// Enters the game; a timer game is joined at the given second of its round (if negative, before its end).
		protected Play Enter((string Tile, string Scene, int Close, string Category) g, double at = 5)
		{
			Play p = new Play(seed: Seed);
			p.Login();
			p.Do("click " + g.Category);
			// Adds the gap between the wanted second and the server's RoundClock to RoundOffset.
			// Example: RoundClock 12 and at 5 adds -7. With at -1.5 and a 40-second round the
			// target is 38.5. Untimed games (Close 0) skip the shift.
			if (g.Close > 0) p.Server.RoundOffset += (at < 0 ? at + p.Server.GetRoom(g.Scene).RoundSeconds : at) - p.Server.RoundClock;
			p.Do("click " + g.Tile);
			// The scene line and then half a second of frames make the scene ready for the test's
			// first command.
			p.WaitFor("scene: ");
			p.Do("wait 0.5");
			return p;
		}

		/// <summary>
		/// Reads the server's record of alice, which stays put while chips are placed and moves
		/// only when a round settles, unlike the balanceLabel.
		/// </summary>
		static double Balance(Play p) { return p.Server.GetBalance("alice"); }

		[Fact]
		public void EnterShowsPlayerAndBalance()
		{
			foreach (var g in Games)
				using (Play p = Enter(g))
				{
					string o = p.Do("show");
					Assert.Equal(g.Scene, p.Game.SceneName);
					Assert.Contains("playerIDLabel: alice", o);
					Assert.Contains("balanceLabel: 10000.00", o);
					// Only timer games print a Time Left label.
					if (g.Close > 0) Assert.Contains("TimerLabel: Time Left: ", o);
				}
		}

		[Fact]
		public void WithoutBetsNothingSpinsAndANewRoundAsksForBets()
		{
			using (Play p = Enter(Untimed))
			{
				// With no chips on the table Return prints nothing, and no spin button is shown.
				Assert.Equal("", p.Do("key Return"));
				Assert.DoesNotContain("spinButton", p.Do("show"));
			}
			// Timer games are joined 1.5 seconds before their round ends, so the next round's
			// prompt follows shortly.
			foreach (var g in Timed)
				using (Play p = Enter(g, -1.5))
					Assert.Contains("Please Place The Bet", p.WaitFor("Please Place The Bet"));
		}

		[Fact]
		public void ChipsOnRegionsMoveTotalAndBalance()
		{
			foreach (var g in Games)
				using (Play p = Enter(g))
				{
					Assert.Contains("Please select a Chip before placing bets!", p.Do("click " + Other));
					// Two Chip10 clicks on one region stack into a single chip object worth 20.
					string o = p.Do("click Chip10", "click " + Other, "click " + Other);
					Assert.Contains("ChipObj(Clone): 20", o);
					Assert.Contains("totalBetLabel: 20", o);
					Assert.Contains("balanceLabel: 9980.00", o);
					// Chip50 on the first dozen: total 20 + 50 = 70, label 10000 - 70 = 9930.
					o = p.Do("click Chip50", "click Dozens/1");
					Assert.Contains("totalBetLabel: 70", o);
					Assert.Contains("balanceLabel: 9930.00", o);
					// A 3000 chip on the region already holding 20 is refused with the subclass's
					// text. The server still reads 10000 because no round was settled.
					Assert.Contains(OverLimit, p.Do("click Chip3k", "click " + Other));
					Assert.Equal(10000, Balance(p));
				}
		}

		[Fact]
		public void RemoveClearAndDouble()
		{
			foreach (var g in Games)
				using (Play p = Enter(g))
				{
					p.Do("click Chip10", "click " + Other, "click Dozens/1");
					// Right-click takes the Other stake off: 20 placed minus 10 leaves 10, label
					// 9990.
					string o = p.Do("rclick " + Other);
					Assert.Contains("totalBetLabel: 10", o);
					Assert.Contains("balanceLabel: 9990.00", o);
					// D doubles the remaining 10 on the dozen to 20. C then returns the label to
					// 10000 and leaves no chip object.
					o = p.Do("key D");
					Assert.Contains("totalBetLabel: 20", o);
					Assert.Contains("balanceLabel: 9980.00", o);
					o = p.Do("key C");
					Assert.Contains("balanceLabel: 10000.00", o);
					Assert.Null(GameObject.Find("ChipObj(Clone)"));
					// The Double and Clear buttons act like the D and C keys: 5 doubled is 10.
					Assert.Contains("totalBetLabel: 10", p.Do("click Chip5", "click 3", "click Double"));
					Assert.Contains("balanceLabel: 10000.00", p.Do("click Clear"));
				}
		}

		[Fact]
		public void SpinByButtonShowsTheServersResult()
		{
			using (Play p = Enter(Untimed))
			{
				// 10 on the winner and 10 on Other: the straight pays 360, so 10000 - 20 + 360 =
				// 10340 on both the label and the server.
				string o = p.Do("click Chip10", "click " + Winner, "click " + Other, "key Return") + p.WaitFor("rebetButton: Rebet");
				// The regex " +" allows one or more spaces before the shown result.
				Assert.Matches("resultsLabel: +" + Shown + "\n", o);
				Assert.Contains("winLabel: 360", o);
				Assert.Contains("balanceLabel: 10340.00", o);
				Assert.Equal(10340, Balance(p));
				// After a settled round, new chips are refused until Rebet is used.
				Assert.Contains("Please Click on Rebet button", p.Do("click " + Other));
				o = p.Do("click ButtonHistory");
				Assert.Contains("m_lBallPosLabel: \n" + Shown, o);
				Assert.Contains("m_lWonLabel: \n360", o);
				// Rebet restores the last bets and Spin plays a second round. The first result
				// then appears among the previous results and hid reads 2.
				o = p.Do("click Close history", "click Rebet", "click Spin") + p.WaitFor("rebetButton: Rebet");
				Assert.Matches("previousResultsLabel: [^\n]*" + Shown, o);
				Assert.Contains("hid: 2", o);
			}
		}

		[Fact]
		public void TimerRoundsCloseBetsSendThemAndShowTheResult()
		{
			// Each timer game is joined four seconds before its bets close.
			foreach (var g in Timed)
				using (Play p = Enter(g, g.Close - 4))
				{
					string o = p.Do("click Chip10", "click " + Winner);
					Assert.Contains("totalBetLabel: 10", o);
					Assert.Equal(10000, Balance(p));
					Image ring = GameObject.Find("pink_circle").GetComponent<Image>();
					// The pink ring turning red marks the close of bets; no printed text is
					// awaited here.
					p.WaitUntil(_ => ring.color == Color.red);
					Assert.Contains("No More Play Please", p.Do("click " + Other));
					o = p.WaitFor("winLabel: ");
					Assert.Matches("resultsLabel: +" + Shown + "\n", o);
					Assert.Contains("winLabel: 360", o);
					// Only one 10 chip was staked, so 10000 - 10 + 360 = 10350.
					Assert.Contains("balanceLabel: 10350.00", o);
					Assert.Equal(10350, Balance(p));
					// The object tagged Player ends up parented under the winning region.
					Assert.Equal(Winner, GameObject.FindWithTag("Player").transform.parent.name);
				}
		}

		[Fact]
		public void HistoryAndRulesWindowsOpenAndClose()
		{
			foreach (var g in Games)
				using (Play p = Enter(g))
				{
					Assert.Contains("CloseHistory: Close history", p.Do("click History"));
					Assert.DoesNotContain("CloseHistory", p.Do("click Close history", "show"));
					string o = p.Do("click Rules");
					Assert.Contains("CloseRules: Close rules", o);
					// Skipped only for the subclass's NoPayouts scene; with the default null every
					// scene is checked.
					if (g.Scene != NoPayouts) Assert.Contains("payoutforstraight: 360", o);
					if (g.Scene != NoPayouts) Assert.Contains(Payout, o);
					Assert.DoesNotContain("CloseRules", p.Do("click Close rules", "show"));
				}
		}

		[Fact]
		public void RefreshedChipsBlinkAndAreTakenOnAccept()
		{
			using (Play p = Enter(Untimed))
			{
				// In the untimed game the 250 is offered, not applied: a Refresh button appears,
				// History is blocked, and the balance moves only on the click.
				p.Server.Refresh("alice", 250);
				Assert.Contains("RefreshButton: Refresh", p.WaitFor("RefreshButton"));
				Assert.Contains("Accept Refresh Amount", p.Do("click History"));
				Assert.Contains("balanceLabel: 10250.00", p.Do("click Refresh"));
			}
			// Timer games near the close of bets take the 250 into the balance without a click.
			foreach (var g in Timed)
				using (Play p = Enter(g, g.Close - 2))
				{
					p.Server.Refresh("alice", 250);
					Assert.Contains("RefreshButton: Refresh", p.WaitFor("RefreshButton"));
					Assert.Contains("balanceLabel: 10250.00", p.WaitFor("balanceLabel: 10250.00"));
				}
		}

		[Fact]
		public void BackToTheLobbyWithTheNewBalance()
		{
			foreach (var g in Games)
				using (Play p = Enter(g))
				{
					p.Do("click Chip10", "click " + Other);
					// The server balance is set directly, so the lobby must show 9500 and not the
					// host's own figure, and the session must have left its room.
					p.Server.SetBalance("alice", 9500);
					string o = p.Do("click Lobby") + p.WaitFor("RealChips: 9500");
					Assert.Equal("MainMenu", p.Game.SceneName);
					Assert.Contains("RealChips: 9500", o);
					Assert.Null(p.Server.SessionsOf("alice").Single().Room);
				}
		}
	}

	public class ERouletteTests : RouletteTests
	{
		protected override (string Tile, string Scene, int Close, string Category)[] Games
		{
			get
			{
				return new[] { ("LUCKY 36", "ERoulette", 0, "WheelGames"), ("LUCKY 36 TIMER", "ERouletteTimer", 40, "TimerGames"), ("LUCKY 36 MINI TIMER", "ERouletteMiniTimer", 35, "TimerGames") };
			}
		}
	}

	// 00 is the region and number 37, shown as "00"; seed 12 draws it first.
	public class SpAmRouletteTests : RouletteTests
	{
		protected override (string Tile, string Scene, int Close, string Category)[] Games
		{
			get
			{
				return new[] { ("SPECIAL LUCKY 36", "SpecialAmRoulette", 0, "WheelGames"), ("SPECIAL LUCKY 36 TIMER", "SpecialAmRouletteTimer", 50, "TimerGames"), ("SPECIAL LUCKY 36 MINI TIMER", "SpecialAmRouletteMiniTimer", 35, "TimerGames") };
			}
		}
		protected override int Seed { get { return 12; } }
		protected override string Winner { get { return "37"; } }
		protected override string Shown { get { return "00"; } }
	}

	// 00 is the region and number 19, shown as "00"; seed 12 draws it first.
	public class SpecialRoulette18Tests : RouletteTests
	{
		protected override (string Tile, string Scene, int Close, string Category)[] Games
		{
			get
			{
				return new[] { ("SPECIAL LUCKY 18", "SpecialAmRoulette18", 0, "WheelGames"), ("SPECIAL LUCKY 18 TIMER", "SpecialAmRoulette18Timer", 50, "TimerGames"), ("SPECIAL LUCKY 18 MINI TIMER", "SpecialAmRoulette18MiniTimer", 30, "TimerGames") };
			}
		}
		protected override int Seed { get { return 12; } }
		protected override string Winner { get { return "19"; } }
		protected override string Shown { get { return "00"; } }
		/// <summary>
		/// Only this timer scene skips the payout checks in HistoryAndRulesWindowsOpenAndClose.
		/// </summary>
		protected override string NoPayouts { get { return "SpecialAmRoulette18Timer"; } }
	}

	// The wheel is 0..12; seed 1 draws 3 first. A 3000 chip trips the straight cap (3000) before the region's limit.
	public class SpecialRoulette12Tests : RouletteTests
	{
		protected override (string Tile, string Scene, int Close, string Category)[] Games
		{
			get { return new[] { ("LUCKY 12", "SpecialRoulette12", 0, "WheelGames"), ("LUCKY 12 TIMER", "SpecialRoulette12Timer", 24, "TimerGames") }; }
		}
		protected override string Winner { get { return "3"; } }
		protected override string Shown { get { return "3"; } }
		/// <summary>
		/// 7 replaces 17, which is off this 0..12 wheel.
		/// </summary>
		protected override string Other { get { return "7"; } }
		protected override string OverLimit { get { return "Max straight bet is 3000"; } }
		protected override string Payout { get { return "payoutforsix: 30"; } }

		// A chip over a straight's limit (1000) is cut to it with the timer twin's word.
		[Fact]
		public void AChipOverTheSpotsLimitIsCutWithAnAlert()
		{
			using (Play p = Enter(Games[0]))
			{
				string o = p.Do("click Chip3k", "click " + Other);
				Assert.Contains("AlertMsg: Max Bet Limit Reached!", o);
				// On an empty region the 3000 chip is cut to 1000, so the total shows 1000.
				Assert.Contains("totalBetLabel: 1000", o);
			}
		}
	}
}
