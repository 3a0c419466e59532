/*
 * xUnit tests that play slot-machine scenes end to end: each enters a tile of SlotsGames through a
 * Play session, sends host commands such as type, click, key and wait, and searches the returned
 * output. The expected values come from the server side reached through p.Server: the room's last
 * result, the balance of "alice" and her sessions. Enter, Spun and SpinUntil build the usual
 * starting states, and Face reads the reel symbols from the running scene with GameObject.Find.
 * Each test disposes its Play through using.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using GameServer;
using Sfs2X.Entities.Data;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
	public class SlotsTests
	{
		static Play Enter(string tile, out string o)
		{
			Play p = new Play();
			// o joins the output of entering with that of the half second of game time that
			// follows.
			o = p.Enter("SlotsGames", tile) + p.Do("wait 0.5");
			return p;
		}

		// Enters, bets and plays one round with the Spin button.
		static Play Spun(string tile, int bet)
		{
			string o;
			Play p = Enter(tile, out o);
			p.Do("type ChipAmount " + bet, "click Add", "click Spin");
			p.WaitFor("real chips is");
			return p;
		}

		/// <summary>
		/// The room is looked up by the current scene's name, so this works only while the slot
		/// scene is loaded.
		/// </summary>
		static ISFSObject Last(Play p) { return ((SlotsRoom)p.Server.GetRoom(p.Game.SceneName)).Last; }

		// Spins (Enter) until the server's result passes the test; returns what the host printed for that round.
		static string SpinUntil(Play p, Func<ISFSObject, bool> test)
		{
			for (int i = 0; i < 40; i++)
			{
				// Return spins with the standing bet; the result is checked after the round's real
				// chips line, 4 s of game time pass before the next try, and 40 misses fail the
				// test.
				string o = p.Do("key Return") + p.WaitFor("real chips is");
				if (test(Last(p))) return o;
				p.Do("wait 4");
			}
			throw new Exception("no such round");
		}

		// The symbols the reels show: reel c's face places are its last three icons, the top one last.
		static string[] Face()
		{
			return Enumerable.Range(0, 15).Select(i =>
			{
				Transform reel = GameObject.Find("Reel" + (i % 5 + 1)).transform;
				// Place i is reel i % 5 + 1, row i / 5 from the top: i = 7 reads Reel3's child at
				// childCount - 2.
				return reel.GetChild(reel.childCount - 1 - i / 5).GetComponent<Image>().sprite.name;
			}).ToArray();
		}

		static double Balance(Play p) { return p.Server.GetBalance("alice"); }

		[Fact]
		public void EnteringASlotShowsThePlayerTheBalanceAndIdleReels()
		{
			string o;
			using (Play p = Enter("Jungle Wild", out o))
			{
				Assert.Equal("JungleWildSlots", p.Game.SceneName);
				Assert.Contains("PlayerName: alice", o);
				Assert.Contains("Balance: 10000.00", o);
				Assert.All(Face(), s => Assert.Contains(s, new[] { "0", "1", "2", "3", "4", "5", "6", "7", "8", "S" }));
			}
		}

		[Fact]
		public void BetsAreAddedAndRemovedByButtonsAndArrowsAndASpinNeedsFive()
		{
			string o;
			using (Play p = Enter("Gangsters Party", out o))
			{
				o = p.Do("type ChipAmount 3", "click Add");
				Assert.Contains("Bet: 3", o);
				Assert.Contains("Balance: 9997.00", o);
				Assert.Contains("AlertMsg: Place minimium 5 bet to play.", p.Do("click Spin"));
				Assert.Contains("Bet: 4", p.Do("key UpArrow"));
				Assert.Contains("Bet: 3", p.Do("key DownArrow"));
				o = p.Do("wait 2", "type ChipAmount 20000", "click Add");
				Assert.Contains("AlertMsg: Balance not available", o);
				// The removal of 10 exceeds the bet of 3, yet leaves the bet at 0 and returns only
				// the 3, bringing 9997 back to 10000 on screen and on the server.
				o = p.Do("wait 2", "type ChipAmount 10", "click Remove");
				Assert.Contains("Bet: 0", o);
				Assert.Contains("Balance: 10000.00", o);
				Assert.Equal(10000, Balance(p));
			}
		}

		[Fact]
		public void ASpinStopsTheReelsOnTheServersSymbolsCyclesTheWinningLinesAndWritesTheHistory()
		{
			string o;
			using (Play p = Enter("Retro Tech", out o))
			{
				p.Do("type ChipAmount 9", "click Add");
				Assert.Contains("AlertMsg: Please wait", p.Do("click Spin", "click Add"));
				p.WaitFor("real chips is");
				// Rounds are spun until more than one line wins, so the cycle of win lines can be
				// seen.
				o = SpinUntil(p, r => r.GetSFSArray("winlines").Size() > 1);
				string shown = o + p.WaitFor("WinLine: Won") + p.WaitFor("WinLine: Won") + p.WaitFor("WinLine: Won");
				ISFSObject last = Last(p);
				Assert.Equal(last.GetUtfStringArray("slotslist"), Face());
				ISFSArray lines = last.GetSFSArray("winlines");
				// The first three WinLine messages must name the server's first, second, then
				// first winning line again.
				Assert.Equal(new[] { 0, 1, 0 }.Select(i => lines.GetSFSObject(i).GetInt("line").ToString()),
					Regex.Matches(shown, "WinLine: Won on Line (\\d+) :").Cast<Match>().Select(m => m.Groups[1].Value).Take(3));
				// Amounts print with the format "00.00", e.g. 7.5 as 07.50.
				Assert.Contains("Win: " + last.GetDouble("winamt").ToString("00.00"), o);
				Assert.Contains("Balance: " + Balance(p).ToString("00.00"), o);
				Assert.Equal(last.GetUtfString("realchips"), Balance(p).ToString());
				o = p.Do("click History");
				Assert.Contains(last.GetUtfString("handid") + "\n", o);
				Assert.Contains("HistoryBet: 9", o);
			}
		}

		[Fact]
		public void ClearGivesTheBetBackAndEmptiesTheReels()
		{
			string o;
			using (Play p = Enter("Money Matters", out o))
			{
				p.Do("type ChipAmount 6", "click Add");
				o = p.Do("click Clear");
				Assert.Contains("Bet: 0", o);
				Assert.Contains("Balance: 10000.00", o);
				// Clear also removes the icons, leaving Reel1 with no children.
				Assert.Equal(0, GameObject.Find("Reel1").transform.childCount);
			}
		}

		// After a round the bet stands again; the first removal takes it from the balance, the next ones only give back.
		[Theory]
		[InlineData("Jungle Wild", 9)]
		[InlineData("MAHABHARAT SLOT", 25)]
		public void RemovingFromTheStandingBetTakesItFromTheBalanceOnce(string tile, int bet)
		{
			using (Play p = Spun(tile, bet))
			{
				// Two removals of 2 leave bet - 4; the last printed balance is the server's minus
				// the standing bet plus the 4 returned, e.g. bet 25 with 9990 on the server shows
				// 9969.00.
				string o = p.Do("wait 4", "type ChipAmount 2", "click Remove", "type ChipAmount 2", "click Remove", "show");
				Assert.Contains("Bet: " + (bet - 4), o);
				Assert.Contains("Balance: " + (Balance(p) - bet + 4).ToString("00.00"), o.Substring(o.LastIndexOf("Balance: ")));
			}
		}

		[Fact]
		public void ThePayTableTurnsItsPagesShowsThePayLinesAndGoesHome()
		{
			string o;
			using (Play p = Enter("Enchanted Garden", out o))
			{
				// The pay-table buttons change the texture on Table's renderer, whose name this
				// reads.
				Func<string> table = () => GameObject.Find("Table").GetComponent<Renderer>().material.mainTexture.name;
				p.Do("click Pay table");
				Assert.Equal("PayTable1", table());
				Assert.DoesNotContain("Spin", p.Do("show"));
				// Four > clicks from page 1 end on page 4, so paging stops at the last page.
				p.Do("click >", "click >", "click >", "click >");
				Assert.Equal("PayTable4", table());
				p.Do("click <");
				Assert.Equal("PayTable3", table());
				p.Do("click Pay lines");
				Assert.Equal("PayLines", table());
				Assert.Contains("Spin: Spin", p.Do("click Home"));
				Assert.Equal("Table", table());
			}
		}

		// Each win offers Double; Red draws a card: a red card doubles the win and offers Red, Black and Collect again (Collect goes
		// back to the table), a black one loses the win and the table comes back by itself. Rounds go on until both have been seen.
		[Theory]
		[InlineData("Fruity Fiest", 9)]
		[InlineData("MAHABHARAT SLOT", 25)]
		public void AWinIsGambledOnRedAndCollectedOrLostAndTheNextWinOffersDoubleAgain(string tile, int bet)
		{
			string o;
			using (Play p = Enter(tile, out o))
			{
				p.Do("type ChipAmount " + bet, "click Add");
				bool won = false, lost = false;
				// At most 12 rounds, ending early once a red and a black card have both come up.
				for (int round = 0; round < 12 && !(won && lost); round++)
				{
					Assert.Contains("Double: Double", SpinUntil(p, r => r.GetDouble("winamt") > 0));
					double win = Last(p).GetDouble("winamt");
					o = p.Do("click Double");
					Assert.Contains("DoubleWin: " + win, o);
					Assert.Contains("DoubleToWin: " + win * 2, o);
					o = p.Do("click Red") + p.WaitFor("show card is") + p.Do("wait 0.1");
					string card = Regex.Match(o, "show card is :(\\w+)").Groups[1].Value;
					// Everything after the card's first character is taken as its suit; D and H
					// count as red.
					if ("DH".Contains(card.Substring(1)))
					{
						won = true;
						Assert.Contains("DoubleWin: " + (win * 2).ToString("00.00"), o);
						Assert.Contains("buttons: Pay lines, <, >, Home, Leave, Help, Back, Red, Black, Collect", p.Do("show"));
						o = p.Do("click Collect") + p.WaitUntil(r => r.Contains("Balance: " + Balance(p).ToString("00.00"))) + p.Do("show");
						Assert.Contains("sending spin state 1", o);
					}
					else
					{
						lost = true;
						Assert.Contains("DoubleWin: 00.00", o);
						o = p.Do("wait 3", "show");
					}
					Assert.Contains("Balance: " + Balance(p).ToString("00.00"), o);
					Assert.Contains("buttons: Pay table, Pay lines, <, >, Home, Add, Remove, Spin, Clear, Leave", o);
				}
				Assert.True(won && lost);
			}
		}

		[Fact]
		public void HelpShowsTheServersPayoutTable()
		{
			string o;
			using (Play p = Enter("Jungle Wild", out o))
			{
				o = p.Do("click Help");
				Assert.Contains("Pays0: 3x 10  4x 40  5x 100", o);
				Assert.Contains("PaysS: 3x 1  4x 4  5x 10", o);
				p.Do("click Close");
				Assert.DoesNotContain("Pays0", p.Do("show"));
			}
		}

		[Theory]
		[InlineData("HelloWining", 9)]
		[InlineData("MAHABHARAT SLOT", 25)]
		public void LeavingGoesBackToTheLobbyWithTheServersBalance(string tile, int bet)
		{
			using (Play p = Spun(tile, bet))
			{
				// The lobby must show the server's balance, and the session must be in no room
				// afterwards.
				string o = p.Do("wait 3", "click Leave") + p.WaitFor("RealChips: " + Balance(p));
				Assert.Contains("scene: MainMenu", o);
				Assert.Contains("RealChips: " + Balance(p), o);
				Assert.NotEqual(10000, Balance(p));
				Assert.Null(p.Server.SessionsOf("alice").Single().Room);
			}
		}

		[Fact]
		public void MahabharatPortalsAreChosenByDragAndDrop()
		{
			string o;
			using (Play p = Enter("MAHABHARAT SLOT", out o))
			{
				Assert.Contains("Done: Done", p.Do("click Portals"));
				o = p.Do("drag Portal1 7", "drag Portal2 12", "click Done");
				// Dropping Portal1 on 7 and Portal2 on 12 sends those numbers, while the portals
				// end up under P8 and P13, one higher.
				Assert.Contains("SetPortalIndex\n7\n12\n", o);
				Assert.Equal("P8", GameObject.Find("MagicPortal1").transform.parent.name);
				Assert.Equal("P13", GameObject.Find("MagicPortal2").transform.parent.name);
				Assert.DoesNotContain("Done", p.Do("show"));
			}
		}

		[Fact]
		public void MahabharatShowsASymbolsPayoutWhenClicked()
		{
			using (Play p = Spun("MAHABHARAT SLOT", 25))
			{
				// The seventh server symbol is looked up by its place in this list; its payout is
				// 14 - id for three and four times that for four, e.g. symbol 2 gives 3x 12 and 4x
				// 48.
				int id = Array.IndexOf(new[] { "0", "1", "2", "3", "4", "5", "6", "7", "8", "9", "S", "K", "Y", "B" }, Last(p).GetUtfStringArray("islotslist")[6]);
				Assert.Contains("Payout7: 3x " + (14 - id) + "  4x " + (14 - id) * 4, p.Do("click P7"));
				Assert.DoesNotContain("Payout7", p.Do("click P7", "show"));
			}
		}

		[Fact]
		public void MahabharatReplacesTheWildsWhenAWildLandsOnAPortal()
		{
			string o;
			using (Play p = Enter("MAHABHARAT SLOT", out o))
			{
				p.Do("type ChipAmount 25", "click Add");
				o = SpinUntil(p, r => r.GetBool("iswildthere"));
				ISFSObject last = Last(p);
				Assert.Contains("Replace Wild Slots", o);
				// While wilds are replaced Return only alerts; after 7 s each wild position,
				// counted from 1, shows the server's replacement symbol.
				Assert.Contains("AlertMsg: Please Wait", p.Do("key Return"));
				p.Do("wait 7");
				string[] face = Face();
				foreach (int w in last.GetIntArray("wildpositions"))
					Assert.Equal(last.GetUtfString("wildreplacer"), face[w - 1]);
				Assert.Contains("sending spin", p.Do("wait 1", "key Return"));
			}
		}
	}
}
