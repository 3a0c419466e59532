// Plain stand-in for the SmartFoxServer 2X game server: room WheelOfRiches (its "LR" holds userinfo.realchips). "MD" spins the wheel
// (0-36; 37 gives free spins, 38 the bonus), "MD" {freespin} plays one free spin with the bets of the spin that gave them.
using System.Collections.Generic;
using System.Linq;
using Sfs2X.Entities.Data;

namespace GameServer
{
	[Room("WheelOfRiches")]
	public class WheelOfRichesRoom : RoomHandler
	{
		public const int FreeSpins = 37, Bonus = 38;
		public static readonly int[] FreeSpinCounts = { 2, 3, 5 };
		public static readonly string[] Multipliers = { "2", "3", "4", "5", "10", "20", "50" };

		// Setting: where the next spin lands (FreeSpins or Bonus to award them); drawn from 0..38 when not set.
		public int? Next { get; set; }

		readonly Dictionary<Session, List<Bet>> freeBets = new Dictionary<Session, List<Bet>>();
		readonly Dictionary<Session, int> freeLeft = new Dictionary<Session, int>();
		int hand = 1000;

		public override SFSObject JoinReply(Session s)
		{
			var info = new SFSObject();
			info.PutDouble("realchips", s.Balance);
			var lr = new SFSObject();
			lr.PutSFSObject("userinfo", info);
			return lr;
		}

		// Numbers 1..36 take the four colours in turn (1 red, 2 cyan, 3 yellow, 4 pink, 5 red...), as the scene paints them.
		public static int Colour(int n) { return n < 1 || n > 36 ? 0 : (n - 1) % 4 + 1; }

		// Straight (1) and zero (5) pay 36 times the bet; outside bets (0) at positions 1-4 (colours) 4 times, 5-8 (even, odd, 1-18, 19-36) twice.
		static double Pays(Bet b, int n)
		{
			int p = int.Parse(b.Pos);
			if (b.Type != 0) return p == n ? 36 : 0;
			if (n < 1 || n > 36) return 0;
			if (p <= 4) return Colour(n) == p ? 4 : 0;
			bool hit = p == 5 ? n % 2 == 0 : p == 6 ? n % 2 == 1 : p == 7 ? n <= 18 : n > 18;
			return hit ? 2 : 0;
		}

		static double Win(List<Bet> bets, int n) { return bets.Sum(b => b.Amount * Pays(b, n)); }

		public override void OnRequest(Session s, string cmd, ISFSObject data)
		{
			if (cmd != "MD") { base.OnRequest(s, cmd, data); return; }
			SendDetails(s);
			ISFSArray mdos = data.GetSFSArray("MDOS");
			if (mdos != null && mdos.Size() == 1 && mdos.GetSFSObject(0).ContainsKey("freespin")) { FreeSpin(s); return; }
			List<Bet> bets = Bet.Read(data);
			double total = bets.Sum(b => b.Amount);
			int n = Next ?? Server.Random.Next(Bonus + 1);
			Next = null;
			double win = Win(bets, n);
			var mr = new SFSObject();
			mr.PutBool("freespin", n == FreeSpins);
			mr.PutBool("bonus", n == Bonus);
			if (n == FreeSpins)
			{
				freeBets[s] = bets;
				freeLeft[s] = FreeSpinCounts[Server.Random.Next(FreeSpinCounts.Length)];
				mr.PutInt("freespincount", freeLeft[s]);
			}
			if (n == Bonus)
			{
				string m = Multipliers[Server.Random.Next(Multipliers.Length)];
				win = total * int.Parse(m);
				mr.PutUtfString("bonusvalue", m);
			}
			s.Balance += win - total;
			mr.PutUtfString("handid", (++hand).ToString());
			mr.PutUtfString("wheelresult", n.ToString());
			mr.PutUtfString("comment", "0");
			mr.PutUtfString("winamount", Bet.Num(win));
			mr.PutUtfString("realchips", Bet.Num(s.Balance));
			s.Send("MR", mr);
		}

		void FreeSpin(Session s)
		{
			int left;
			if (!freeLeft.TryGetValue(s, out left) || left <= 0) { Server.Log(s.Name + ": no free spins left"); return; }
			freeLeft[s] = --left;
			int n = Server.Random.Next(FreeSpins);
			double win = Win(freeBets[s], n);
			s.Balance += win;
			var fs = new SFSObject();
			fs.PutUtfString("freespinresult", n.ToString());
			fs.PutUtfString("freespinwin", Bet.Num(win));
			fs.PutUtfString("realchips", Bet.Num(s.Balance));
			fs.PutInt("remainingspins", left);
			s.Send("MRFS", fs);
		}

		// The table's limits and payouts, as the logic reads them (it keeps maxbet as its total bet limit).
		void SendDetails(Session s)
		{
			Send(s, "betdetails", "minbet 2 maxbet 45000 maxstraightbet 500 maxcornerbet 1000 minrowbet 1 maxrowsbet 1000 maxoddevenbet 2000 maxdiamondsbet 2000 maxhalfsbet 2000");
			Send(s, "PAYOUT", "straight 35 split 17 onerow 11 tworow 5 corner 8 column 2 evenodd 1 redblack 3 dozen 2");
		}

		// Sends the command with the "key value ..." pairs as strings.
		static void Send(Session s, string cmd, string pairs)
		{
			var d = new SFSObject();
			string[] w = pairs.Split(' ');
			for (int i = 0; i < w.Length; i += 2) d.PutUtfString(w[i], w[i + 1]);
			s.Send(cmd, d);
		}

		public override void OnLeave(Session s) { freeBets.Remove(s); freeLeft.Remove(s); }
	}
}
