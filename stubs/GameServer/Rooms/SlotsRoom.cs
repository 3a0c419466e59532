// Plain stand-in for the SmartFoxServer 2X game server: the nine-line slot rooms and the 25-line Mahabharat slot (magic portals, wild replacement),
// and the gamble on a win (state 2: red or black on one card; state 1: collect).
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Sfs2X.Entities.Data;

namespace GameServer
{
	[Room("JungleWildSlots", "CrosairsSlots", "NorthernLightsSlots", "GangsterPartySlots", "EnchantSlots", "MoneyMaterSlots", "RetroSlots",
		"FruitFeistaSlots", "HelloWinSlots", "MahaBharatSlots")]
	public class SlotsRoom : RoomHandler
	{
		// The row (0 top) of each pay line on the five reels; the nine-line rooms use the first nine.
		static readonly string[] Lines = { "11111", "00000", "22222", "01210", "21012", "10001", "12221", "00122", "22100", "10101", "12121", "01010", "21212",
			"11011", "11211", "01110", "21112", "02020", "20202", "00200", "22022", "02220", "20002", "01012", "21210" };
		const int Wild = 0;
		int hands = 1000;
		// Each player's standing win: the last spin's line win, doubled or lost by the gamble.
		readonly Dictionary<Session, double> wins = new Dictionary<Session, double>();

		bool Maha { get { return Name == "MahaBharatSlots"; } }
		// Symbol ids are the places in this list: "S" is the scatter; Mahabharat adds Karna, Yudhishthira and Bheema.
		string[] Symbols { get { return Maha ? new[] { "0", "1", "2", "3", "4", "5", "6", "7", "8", "9", "S", "K", "Y", "B" } : new[] { "0", "1", "2", "3", "4", "5", "6", "7", "8", "S" }; } }
		int Scatter { get { return System.Array.IndexOf(Symbols, "S"); } }

		// The last "MR" sent, as the reels must show it.
		public ISFSObject Last { get; private set; }

		// A symbol's pays for three, four and five alike, in line bets (in total bets for the scatter); the wild (0) pays most.
		int[] Pays(int id) { int b = Symbols.Length - id; return new[] { b, b * 4, b * 10 }; }

		public override void OnRequest(Session s, string cmd, ISFSObject data)
		{
			if (cmd == "PAYOUTDETAILS_REQ")
			{
				var p = new SFSObject();
				for (int i = 0; i < Symbols.Length; i++) p.PutIntArray(Symbols[i], Pays(i));
				s.Send("PAYOUTDETAILS", p);
			}
			else if (cmd != "MD") base.OnRequest(s, cmd, data);
			else if (data.GetSFSObject("MDOS").GetInt("state") == 0) s.Send("MR", Spin(s, data.GetSFSObject("MDOS")));
			else s.Send("MR", Gamble(s, data.GetSFSObject("MDOS")));
		}

		// The win was paid with the spin: a card of the chosen colour (1 red: hearts or diamonds, 2 black) pays it once more, the other takes it back.
		SFSObject Gamble(Session s, ISFSObject md)
		{
			var r = new SFSObject();
			double win;
			wins.TryGetValue(s, out win);
			if (md.GetInt("state") == 2)
			{
				string card;
				bool won = Cards.RedBlack(Server.Random, md.GetInt("bettype") == 1, out card);
				s.Balance += won ? win : -win;
				wins[s] = win = won ? win * 2 : 0;
				r.PutUtfString("doubleupcard", card);
				r.PutDouble("winamt", win);
			}
			else wins.Remove(s);
			r.PutUtfString("realchips", s.Balance.ToString(CultureInfo.InvariantCulture));
			return r;
		}

		SFSObject Spin(Session s, ISFSObject md)
		{
			double bet = md.GetDouble("totalbet");
			int[] face = Enumerable.Range(0, 15).Select(i => Server.Random.Next(Symbols.Length)).ToArray();
			int[] paid = (int[])face.Clone();
			var r = new SFSObject();
			// Mahabharat: a wild on a magic portal opens both portals; every wild and portal then turns into one drawn symbol.
			int[] portals = Maha ? new[] { md.GetInt("p1i"), md.GetInt("p2i") } : new int[0];
			bool wild = portals.Any(p => face[p] == Wild);
			string replacer = "-1";
			if (wild)
			{
				int[] wilds = Enumerable.Range(0, 15).Where(i => face[i] == Wild || portals.Contains(i)).ToArray();
				int to = Enumerable.Range(1, Symbols.Length - 1).Where(i => i != Scatter).ElementAt(Server.Random.Next(Symbols.Length - 2));
				foreach (int i in wilds) paid[i] = to;
				replacer = Symbols[to];
				r.PutIntArray("wildpositions", wilds.Select(i => i + 1).ToArray());
			}
			double lineBet = bet / (Maha ? 25 : 9), win = 0;
			var winlines = new SFSArray();
			for (int l = 0; l < (Maha ? 25 : 9); l++)
			{
				int[] pos = Enumerable.Range(0, 5).Select(c => (Lines[l][c] - '0') * 5 + c).ToArray();
				int sym = pos.Select(p => paid[p]).FirstOrDefault(x => x != Wild);
				int n = pos.TakeWhile(p => paid[p] == sym || paid[p] == Wild).Count();
				if (sym == Scatter || n < 3) continue;
				var w = new SFSObject();
				w.PutInt("line", l + 1);
				w.PutDouble("winamount", lineBet * Pays(sym)[n - 3]);
				w.PutIntArray("lineindexes", pos.Take(n).Select(p => p + 1).ToArray());
				winlines.AddSFSObject(w);
				win += w.GetDouble("winamount");
			}
			int[] scatters = Enumerable.Range(0, 15).Where(i => face[i] == Scatter).ToArray();
			double scatterWin = scatters.Length >= 3 ? bet * Pays(Scatter)[System.Math.Min(scatters.Length, 5) - 3] : 0;
			s.Balance += win + scatterWin - bet;
			wins[s] = win;
			r.PutUtfString("handid", (++hands).ToString());
			r.PutUtfString("realchips", s.Balance.ToString(CultureInfo.InvariantCulture));
			r.PutBool("gameover", true);
			r.PutUtfString("wildreplacer", replacer);
			r.PutUtfString("scatterstring", string.Join(",", scatters.Select(i => i + 1)));
			r.PutUtfStringArray(Maha ? "islotslist" : "slotslist", face.Select(i => Symbols[i]).ToArray());
			r.PutBool("iswildthere", wild);
			r.PutBool("iswildisscatter", false);
			r.PutDouble("scatterwinamt", scatterWin);
			r.PutDouble("winamt", win);
			r.PutSFSArray("winlines", winlines);
			return (SFSObject)(Last = r);
		}
	}
}
