// Plain stand-in for the SmartFoxServer 2X game server: the console program (settings from the command line, commands on stdin).
using System;
using System.Globalization;
using System.Threading;

namespace GameServer
{
	public static class Program
	{
		const string Usage = "usage: GameServer [--port N] [--http-port N] [--seed N] [--balance AMOUNT] [--heartbeat SECONDS] [--no-http] [--version N] [--round-offset SECONDS]\n" +
			"stdin: refresh USER AMOUNT | http on | http off | version N | offset SECONDS | quit";

		public static int Main(string[] args)
		{
			var server = new Server();
			try
			{
				for (int i = 0; i < args.Length; i++)
				{
					switch (args[i])
					{
						case "--port": server.Port = int.Parse(args[++i]); break;
						case "--http-port": server.HttpPort = int.Parse(args[++i]); break;
						case "--seed": server.Seed = int.Parse(args[++i]); break;
						case "--balance": server.StartBalance = double.Parse(args[++i], CultureInfo.InvariantCulture); break;
						case "--heartbeat": server.HeartbeatSeconds = double.Parse(args[++i], CultureInfo.InvariantCulture); break;
						case "--no-http": server.HttpAtStart = false; break;
						case "--version": server.Version = int.Parse(args[++i]); break;
						case "--round-offset": server.RoundOffset = double.Parse(args[++i], CultureInfo.InvariantCulture); break;
						case "-h": case "--help": Console.WriteLine(Usage); return 0;
						default: throw new ArgumentException("unknown option " + args[i]);
					}
				}
			}
			catch (Exception e) when (e is FormatException || e is ArgumentException || e is IndexOutOfRangeException || e is OverflowException)
			{
				Console.Error.WriteLine(e.Message);
				Console.Error.WriteLine(Usage);
				return 2;
			}
			server.Start();
			string line;
			while ((line = Console.ReadLine()) != null)
				if (!server.Command(line)) { server.Stop(); return 0; }
			server.Log("standard input closed; serving until the process is ended");
			Thread.Sleep(Timeout.Infinite);
			return 0;
		}
	}
}
