// Test helper: the server stand-in and the host, in process, on free ports of this machine.
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using GameServer;
using Host;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
	public sealed class Play : IDisposable
	{
		public readonly Server Server;
		public readonly Game Game;
		readonly StringWriter log = new StringWriter();

		/// <summary>
		/// The seed fixes the server's draws, so the expected results below are repeatable.
		/// </summary>
		public Play(bool http = true, int version = 370, double speed = 25, int seed = 1)
		{
			Server = new Server { Port = FreePort(), HttpPort = FreePort(), HttpAtStart = http, Version = version, Seed = seed, Output = TextWriter.Null };
			Server.Start();
			Game = new Game(log) { ServerPort = Server.Port, HttpPort = Server.HttpPort, Speed = speed };
			Game.Start();
		}

		static int FreePort()
		{
			// Port 0 lets the system pick a free port. Stopping the listener releases it for the
			// server to bind.
			TcpListener l = new TcpListener(IPAddress.Loopback, 0);
			l.Start();
			int port = ((IPEndPoint)l.LocalEndpoint).Port;
			l.Stop();
			return port;
		}

		// Runs the commands and returns what the host printed meanwhile.
		public string Do(params string[] commands)
		{
			// Records the log length first, so only text printed by these commands is returned.
			int from = log.GetStringBuilder().Length;
			foreach (string c in commands) Game.Do(c);
			lock (log) return log.GetStringBuilder().ToString(from, log.GetStringBuilder().Length - from);
		}

		// Runs frames until the host prints the text (or thirty seconds of the clock pass); returns what it printed.
		public string WaitFor(string text) { return WaitUntil(o => o.Contains(text)); }

		// Runs frames until done(what was printed) holds (or thirty seconds of the clock pass); returns what it printed.
		public string WaitUntil(Func<string, bool> done)
		{
			string o = "";
			Stopwatch clock = Stopwatch.StartNew();
			while (!done(o) && clock.Elapsed.TotalSeconds < 30) o += Do("wait 0.1");
			return o;
		}

		public string Login(string name = "alice")
		{
			string o = Do("type UserName " + name, "type Password secret", "click Login");
			// The trailing frames let the lobby finish updating after the balance is printed.
			return o + WaitFor("RealChips:") + Do("wait 0.1");
		}

		// From the start: log in, pick the lobby category (its picture's name) and the game tile (its label).
		public string Enter(string category, string tile)
		{
			string login = Login(), o = Do("click " + category, "click " + tile);
			// If the clicks already printed the scene line, no second one comes, and waiting for
			// it would cost the full 30 seconds.
			return login + o + (o.Contains("scene: ") ? "" : WaitFor("scene: ")) + Do("wait 0.5");
		}

		// From the start: log in and join a room that no lobby tile names (the host's `join`).
		public string Join(string room)
		{
			string o = Login() + Do("join " + room);
			return o + WaitFor("scene: ") + Do("wait 0.5");
		}

		public void Dispose()
		{
			// The host stops before the server.
			Game.Stop();
			Server.Stop();
		}
	}
}
