// Plain stand-in for the SmartFoxServer 2X game server: the three-dice BetRegion rooms DiceTwister and SicBoTimer.
using System;
using System.Collections.Generic;
using System.Linq;
using Sfs2X.Entities.Data;

namespace GameServer
{
	// Bets arrive as "MD" {MDOS: [{bettype, betpos, betamount}]}; each winning bet returns its stake times (payout + 1).
	public abstract class DiceRoom : RoomHandler
	{
		int hand;

		protected abstract SFSObject BetDetails();
		protected abstract SFSObject PayoutDetails();
		// The payout of a bet for these dice, or null when it loses.
		protected abstract double? Payout(Bet bet, int[] dice);
		protected abstract void Results(SFSObject mr, int[] dice, List<Bet> bets, Func<Bet, double> win);

		public override void OnRequest(Session s, string cmd, ISFSObject data)
		{
			if (cmd == "BETDETAILS_REQ") s.Send("BETDETAILS", BetDetails());
			else if (cmd == "PAYOUTDETAILS_REQ") s.Send("PAYOUTDETAILS", PayoutDetails());
			else if (cmd == "MD") Play(s, Bet.Read(data));
			else base.OnRequest(s, cmd, data);
		}

		void Play(Session s, List<Bet> bets)
		{
			var mr = new SFSObject();
			double stake = bets.Sum(b => b.Amount);
			if (stake > s.Balance)
			{
				mr.PutUtfString("comment", "Insufficient balance");
				s.Send("MR", mr);
				return;
			}
			int[] dice = Enumerable.Range(0, 3).Select(_ => Server.Random.Next(1, 7)).ToArray();
			Func<Bet, double> win = b => { double? p = Payout(b, dice); return p.HasValue ? b.Amount * (p.Value + 1) : 0; };
			double won = bets.Sum(win);
			s.Balance += won - stake;
			mr.PutUtfString("comment", "0");
			Results(mr, dice, bets, win);
			Server.Log(Name + ": dice " + string.Join(",", dice) + ", stake " + Bet.Num(stake) + ", win " + Bet.Num(won));
			Put(mr, "handid", (bets.Count > 0 ? ++hand : 0).ToString());
			Put(mr, "realchips", s.Balance);
			Put(mr, "winamount", won);
			s.Send("MR", mr);
		}

		// Each logic reads these as its own type: Dice Twister as strings, Sic Bo as doubles.
		protected abstract void Put(SFSObject mr, string key, object value);

		protected static int Count(int[] dice, int face) { return dice.Count(d => d == face); }
	}

	[Room("DiceTwister")]
	public class DiceTwisterRoom : DiceRoom
	{
		// Bet types (DiceTwisterBetRegion.BetType): 1 a face (1..6), 2 hi/mid/low total (0..2), 3 all even/all odd/mix (0..2), 4 the total (0..15 for 3..18).
		static readonly double[] Totals = { 180, 60, 30, 18, 12, 8, 6, 6, 6, 6, 8, 12, 18, 30, 60, 180 };
		static readonly double[] Hml = { 2, 1, 2 }, Eom = { 7, 7, 0.3 };

		protected override SFSObject BetDetails()
		{
			var o = new SFSObject();
			o.PutDouble("MINBET", 1); o.PutDouble("MAXBET", 500); o.PutInt("MAXSTRAIGHTPLAYS", 3);
			return o;
		}

		protected override SFSObject PayoutDetails()
		{
			var o = new SFSObject();
			o.PutDouble("ONEOFAKINDBETSPAY", 1); o.PutDouble("TWOOFAKINDBETSPAY", 2); o.PutDouble("THREEOFAKINDBETSPAY", 3);
			o.PutDouble("HIGHBETSPAY", Hml[0]); o.PutDouble("MIDBETSPAY", Hml[1]); o.PutDouble("LOWBETSPAY", Hml[2]);
			o.PutDouble("ALLEVENBETSPAY", Eom[0]); o.PutDouble("ALLODDBETSPAY", Eom[1]); o.PutDouble("MIXBETSPAY", Eom[2]);
			o.PutDoubleArray("total", Totals);
			return o;
		}

		static int HmlPos(int total) { return total >= 13 ? 0 : total >= 9 ? 1 : 2; }
		static int EomPos(int[] dice) { int even = dice.Count(d => d % 2 == 0); return even == 3 ? 0 : even == 0 ? 1 : 2; }

		protected override double? Payout(Bet b, int[] dice)
		{
			int pos = int.Parse(b.Pos), n = Count(dice, pos), total = dice.Sum();
			if (b.Type == 1) return n > 0 ? n : (double?)null;
			if (b.Type == 2) return pos == HmlPos(total) ? Hml[pos] : (double?)null;
			if (b.Type == 3) return pos == EomPos(dice) ? Eom[pos] : (double?)null;
			return b.Type == 4 && pos == total - 3 ? Totals[pos] : (double?)null;
		}

		protected override void Results(SFSObject mr, int[] dice, List<Bet> bets, Func<Bet, double> win)
		{
			for (int i = 0; i < 3; i++) mr.PutUtfString("dice" + (i + 1) + "result", dice[i].ToString());
			int total = dice.Sum();
			mr.PutUtfString("dicestotal", total.ToString());
			mr.PutUtfString("totalflag", (total - 3).ToString());
			mr.PutUtfString("hmlflag", new[] { "hi", "mid", "low" }[HmlPos(total)]);
			mr.PutUtfString("eomflag", new[] { "even", "odd", "mix" }[EomPos(dice)]);
			string[] faces = bets.Where(b => b.Type == 1 && win(b) > 0).Select(b => "face" + b.Pos).ToArray();
			mr.PutUtfString("facesflag", faces.Length > 0 ? string.Join(",", faces) : "none");
		}

		protected override void Put(SFSObject mr, string key, object value) { mr.PutUtfString(key, value is double ? Bet.Num((double)value) : (string)value); }
	}

	[Room("SicBoTimer")]
	public class SicBoTimerRoom : DiceRoom
	{
		// Bet types (SicBoBetRegion.BetType): 0 single (1..6), 1 double (1..6), 2 pair combination (0..14, pairs i<j in order),
		// 3 triple (1..6), 4 any triple (0), 5 small/big (0, 1), 6 total (0..13 for 4..17).
		static readonly double[] Totals = { 60, 30, 17, 12, 8, 6, 6, 6, 6, 8, 12, 17, 30, 60 };
		static readonly double[] Pays = { 1, 10, 5, 180, 30, 1 };
		static readonly int[][] Pairs = (from a in Enumerable.Range(1, 6) from b in Enumerable.Range(a + 1, 6 - a) select new[] { a, b }).ToArray();

		protected override SFSObject BetDetails()
		{
			var o = new SFSObject();
			o.PutDouble("minbet", 1); o.PutDouble("maxbet", 1000);
			foreach (string k in new[] { "single", "double", "paircombination", "triple", "anytriple", "smallbig" })
			{
				o.PutDouble("min" + k + "bet", 1);
				o.PutDouble("max" + k + "bet", k == "smallbig" ? 500 : 100);
			}
			return o;
		}

		protected override SFSObject PayoutDetails()
		{
			var o = new SFSObject();
			o.PutDouble("onedice1match", 1); o.PutDouble("onedice2match", 2); o.PutDouble("onedice3match", 3);
			o.PutDouble("double", Pays[1]); o.PutDouble("anydouble", Pays[2]); o.PutDouble("triple", Pays[3]);
			o.PutDouble("anytriple", Pays[4]); o.PutDouble("small", Pays[5]); o.PutDouble("big", Pays[5]);
			o.PutDoubleArray("total", Totals);
			return o;
		}

		static bool Triple(int[] d) { return d[0] == d[1] && d[1] == d[2]; }
		static int Double(int[] d) { return Enumerable.Range(1, 6).FirstOrDefault(f => Count(d, f) >= 2); }
		static int SmallBig(int[] d) { return Triple(d) ? -1 : d.Sum() >= 11 ? 1 : 0; }
		static int TotalPos(int[] d) { int t = d.Sum() - 4; return t >= 0 && t < 14 ? t : -1; }
		static int[] PairPositions(int[] d) { return Enumerable.Range(0, Pairs.Length).Where(i => d.Contains(Pairs[i][0]) && d.Contains(Pairs[i][1])).ToArray(); }

		protected override double? Payout(Bet b, int[] d)
		{
			int pos = int.Parse(b.Pos);
			switch (b.Type)
			{
				case 0: int n = Count(d, pos); return n > 0 ? n : (double?)null;
				case 1: return Count(d, pos) >= 2 ? Pays[1] : (double?)null;
				case 2: return PairPositions(d).Contains(pos) ? Pays[2] : (double?)null;
				case 3: return Triple(d) && d[0] == pos ? Pays[3] : (double?)null;
				case 4: return Triple(d) ? Pays[4] : (double?)null;
				case 5: return pos == SmallBig(d) ? Pays[5] : (double?)null;
				default: return pos == TotalPos(d) ? Totals[pos] : (double?)null;
			}
		}

		protected override void Results(SFSObject mr, int[] d, List<Bet> bets, Func<Bet, double> win)
		{
			Func<int, int> on = type => (int)bets.Where(b => b.Type == type).Sum(win);
			for (int i = 0; i < 3; i++) mr.PutInt("result" + (i + 1), d[i]);
			mr.PutInt("smallbigpos", SmallBig(d));
			mr.PutInt("pairwinpositions", Double(d));
			mr.PutInt("tripletpositions", Triple(d) ? d[0] : 0);
			mr.PutInt("totalwinpositions", TotalPos(d));
			mr.PutIntArray("paircombinationwinpositions", PairPositions(d));
			mr.PutIntArray("winon_onedice", d.Select(f => (int)bets.Where(b => b.Type == 0 && b.Pos == f.ToString()).Sum(win)).ToArray());
			mr.PutIntArray("winon_twodice_comb", PairPositions(d).Select(p => (int)bets.Where(b => b.Type == 2 && b.Pos == p.ToString()).Sum(win)).ToArray());
			mr.PutInt("winon_smallbig", on(5)); mr.PutInt("winon_twodice", on(1)); mr.PutInt("winon_tripledice", on(3));
			mr.PutInt("winon_anytripledice", on(4)); mr.PutInt("winon_total", on(6));
		}

		protected override void Put(SFSObject mr, string key, object value)
		{
			if (value is string) mr.PutUtfString(key, (string)value); else mr.PutDouble(key, (double)value);
		}
	}
}
