/*
 * Drives the login screen and lobby through Play, a fresh server and host per test, and checks
 * printed text, the host's scene name or the server's session state. Most tests log in first with
 * Play.Login. The last two instead start Play with no HTTP service or a newer server version, and
 * check the update screen shown before login.
 */
using Xunit;

namespace Tests
{
	public class LoginLobbyTests
	{
		[Fact]
		public void LoginOpensTheLobbyWithNameAndBalance()
		{
			using (Play p = new Play())
			{
				// Play.Login types the name and a password, clicks Login, then waits until a
				// RealChips label is printed, so o holds the whole lobby output.
				string o = p.Login("Alice");
				Assert.Equal("MainMenu", p.Game.SceneName);
				Assert.Contains("PlayerName: Alice", o);
				Assert.Contains("RealChips: 10000", o);
			}
		}

		[Fact]
		public void AnEmptyNameIsRefusedAndStaysOnTheLoginScreen()
		{
			using (Play p = new Play())
			{
				// The refusal may come after Do returns, so WaitFor runs frames until it is
				// printed.
				string o = p.Do("click Login") + p.WaitFor("Login Failed");
				Assert.Contains("ErrorLabel: Login Failed:", o);
				Assert.Equal("Login", p.Game.SceneName);
			}
		}

		[Fact]
		public void ACategoryShowsItsTilesAndATileJoinsItsRoom()
		{
			using (Play p = new Play())
			{
				p.Login();
				string o = p.Do("click CardGames");
				Assert.Contains("Game(Clone): JOKER POKER", o);
				// Only the clicked category's tiles are printed, and LUCKY 36 is listed under
				// WheelGames.
				Assert.DoesNotContain("LUCKY 36", o);
				o = p.Do("click JOKER POKER") + p.WaitFor("scene: ");
				Assert.Contains("Join Room request: JokerPoker", o);
				Assert.Equal("JokerPoker", p.Game.SceneName);
				// Play.Login's default name is lowercase alice, so that session must be the
				// server's only one and sit in the joined room.
				Assert.Equal("JokerPoker", System.Linq.Enumerable.Single(p.Server.SessionsOf("alice")).Room.Name);
			}
		}

		[Fact]
		public void ATileWhoseSceneIsNotBuiltSaysSoAndStaysInTheLobby()
		{
			using (Play p = new Play())
			{
				p.Login();
				string o = p.Do("click CubeGames", "click SicBo") + p.WaitFor("couldn't be loaded");
				Assert.Contains("Scene 'SicBo' couldn't be loaded", o);
				// Half a second more of frames shows the failed load does not move the host out of
				// MainMenu later.
				p.Do("wait 0.5");
				Assert.Equal("MainMenu", p.Game.SceneName);
			}
		}

		[Fact]
		public void TheSessionOutlivesTheHeartbeatWindowAndEndsWithTheServer()
		{
			// Uses speed 1 rather than Play's default of 25 for the two wait 7 steps below.
			using (Play p = new Play(speed: 1))
			{
				p.Login();
				p.Do("wait 7");
				Assert.Equal("MainMenu", p.Game.SceneName);
				p.Server.Stop();
				p.Do("wait 7");
				Assert.Equal("Login", p.Game.SceneName);
			}
		}

		[Fact]
		public void RefreshedChipsShowInTheLobby()
		{
			using (Play p = new Play())
			{
				p.Login();
				// The server adds 250 to alice's chips, and 10000 + 250 = 10250 must reach the
				// lobby label with no input.
				p.Server.Refresh("alice", 250);
				Assert.Contains("RealChips: 10250", p.WaitFor("RealChips: 10250"));
			}
		}

		[Fact]
		public void WithoutTheNetworkTheLoginWaitsForCheckAgain()
		{
			// With http false the server starts without its HTTP service, so the login form is
			// held back.
			using (Play p = new Play(http: false))
			{
				string o = p.Do("show");
				Assert.Contains("UpdatesLabel: Unable to connect to the server", o);
				Assert.DoesNotContain("Login: Login", o);
				p.Do("click Check again");
				Assert.DoesNotContain("Login: Login", p.Do("show"));
				// HTTP starts only after the first retry, so the second Check again click is the
				// one that brings Login up.
				p.Server.StartHttp();
				p.Do("click Check again");
				Assert.Contains("Login: Login", p.Do("show"));
			}
		}

		[Fact]
		public void ANewerVersionOffersTheDownloadAndExitQuits()
		{
			// Version 371 is one above Play's default 370.
			using (Play p = new Play(version: 371))
			{
				Assert.Contains("UpdatesLabel: New game version is available", p.Do("show"));
				Assert.Contains("Application.OpenURL: http://downloads.gamehost.example/unity/casino.apk", p.Do("click Download"));
				p.Do("click Exit");
				Assert.True(p.Game.Quit);
			}
		}
	}
}
