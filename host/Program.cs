// The start: `dotnet run --project host [--port N] [--http-port N] [--speed X]`, then one command a line on standard input.
using System;
using System.Collections.Concurrent;
using System.Globalization;
using System.Threading;

namespace Host
{
	public static class Program
	{
		public static int Main(string[] args)
		{
			Game game = new Game(Console.Out);
			// Arguments are read as flag/value pairs. A trailing flag with no value is skipped,
			// and an unknown flag prints the usage and returns 2.
			for (int i = 0; i + 1 < args.Length; i += 2)
			{
				switch (args[i])
				{
					case "--port": game.ServerPort = int.Parse(args[i + 1]); break;
					case "--http-port": game.HttpPort = int.Parse(args[i + 1]); break;
					case "--speed": game.Speed = double.Parse(args[i + 1], CultureInfo.InvariantCulture); break;
					default: Console.Error.WriteLine("usage: Host [--port N] [--http-port N] [--speed X]"); return 2;
				}
			}
			BlockingCollection<string> lines = new BlockingCollection<string>();
			// Standard input is read on a background thread, so the main loop never blocks. At end
			// of input, CompleteAdding lets the loop stop once the queue drains.
			new Thread(() =>
			{
				string line;
				while ((line = Console.ReadLine()) != null) lines.Add(line);
				lines.CompleteAdding();
			}) { IsBackground = true }.Start();
			game.Start();
			while (!game.Quit)
			{
				string line;
				// A queued command always runs before a frame; frames run only while the queue is
				// empty.
				if (lines.TryTake(out line)) game.Do(line);
				else if (lines.IsCompleted) break;
				else game.Frame();
			}
			game.Stop();
			return 0;
		}
	}
}
