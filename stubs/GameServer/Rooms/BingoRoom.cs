// Plain stand-in for the SmartFoxServer 2X game server: room Bingo (BingoGameLogic's "MD" states 0 spin, 1 take, 2 Small/Big, 3 jackpot).
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Sfs2X.Entities.Data;

namespace GameServer
{
	[Room("Bingo")]
	public class BingoRoom : RoomHandler
	{
		public const double JackpotAmount = 1000;

		// A player's hand: the win waiting for Take or a double-up, the jackpot waiting to be taken, the stars (one per BONUS spin).
		public class Hand { public double Win, Jackpot; public int Stars, Count; }
		public readonly Dictionary<Session, Hand> Hands = new Dictionary<Session, Hand>();

		Hand HandOf(Session s)
		{
			Hand h;
			if (!Hands.TryGetValue(s, out h)) Hands[s] = h = new Hand();
			return h;
		}

		static string Num(double d) { return d.ToString(CultureInfo.InvariantCulture); }

		// Ticket t's row r holds, in column c (B I N G O), the number 5c + (r + t*c + t/5*c*c) % 5 + 1.
		public static int Cell(int t, int r, int c) { return 5 * c + (r + t * c + t / 5 * c * c) % 5 + 1; }

		public override void OnRequest(Session s, string cmd, ISFSObject data)
		{
			if (cmd != "MD") { base.OnRequest(s, cmd, data); return; }
			ISFSArray md = data.GetSFSArray("MDOS");
			int state = md.GetSFSObject(0).GetInt("state");
			Hand h = HandOf(s);
			var mr = new SFSObject();
			if (state == 0)
			{
				double[] bets = new double[6];
				for (int i = 1; i < md.Size(); i++) bets[md.GetSFSObject(i).GetInt("bettype")] += md.GetSFSObject(i).GetDouble("betamount");
				if (bets.Sum() <= 0 || bets.Sum() > s.Balance) { Server.Log(s.Name + ": bingo bet " + Num(bets.Sum()) + " refused"); return; }
				s.Balance -= bets.Sum();
				// Column c draws 0 (its letter) or one of its five numbers.
				int[] drawn = Enumerable.Range(0, 5).Select(c => { int k = Server.Random.Next(6); return k == 0 ? 0 : 5 * c + k; }).ToArray();
				bool bonus = Server.Random.Next(4) == 0;
				var perTicket = new List<string>();
				var winon = new List<string>();
				for (int t = 0; t < 6; t++)
				{
					double win = 0;
					for (int r = 0; r < 5 && bets[t] > 0; r++)
					{
						int[] hits = Enumerable.Range(0, 5).Where(c => drawn[c] == Cell(t, r, c)).Select(c => drawn[c]).ToArray();
						if (hits.Length < 3) continue;
						win = bets[t] * (hits.Length == 3 ? 5 : hits.Length == 4 ? 20 : 100) * (bonus ? 2 : 1);
						winon.Add(t + ":" + string.Join("'", hits));
					}
					perTicket.Add(t + ":" + Num(win));
					h.Win += win;
				}
				if (bonus && ++h.Stars == 10) { h.Jackpot = JackpotAmount; h.Stars = 0; }
				for (int c = 0; c < 5; c++) mr.PutInt("result" + (c + 1), drawn[c]);
				mr.PutBool("bonusimage", bonus);
				mr.PutUtfString("winontickets", string.Join("'", perTicket));
				mr.PutUtfString("winon", string.Join("`", winon));
				mr.PutDouble("jackpotwinamount", h.Jackpot);
				h.Count++;
			}
			else if (state == 1) { s.Balance += h.Win; h.Win = 0; }
			else if (state == 2)
			{
				string card;
				h.Win = Cards.BigSmall(Server.Random, md.GetSFSObject(1).GetInt("bettype") == 11, out card) ? h.Win * 2 : 0;
				mr.PutUtfString("doubleupcard", card);
			}
			else if (state == 3) { s.Balance += h.Jackpot; h.Jackpot = 0; }
			mr.PutInt("prevstate", state);
			mr.PutInt("jackpot", h.Stars);
			mr.PutBool("gameover", h.Win == 0 && h.Jackpot == 0);
			mr.PutDouble("winamount", h.Win);
			mr.PutDouble("jackpotamt", JackpotAmount);
			mr.PutDouble("realchips", s.Balance);
			mr.PutUtfString("oncorners", "");
			mr.PutUtfString("handid", "BG" + Id + "-" + h.Count);
			s.Send("MR", mr);
		}

		// What is won and not yet taken goes to the balance on leaving.
		public override void OnLeave(Session s)
		{
			Hand h;
			if (Hands.TryGetValue(s, out h)) s.Balance += h.Win + h.Jackpot;
			Hands.Remove(s);
		}
	}
}
