// Plain stand-in for the SmartFoxServer 2X game server: room JokerPoker (JokerPokerLogic's "MD" "state,…": 0 deal, 1 draw, 2 take, 3 Big/Small).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Sfs2X.Entities.Data;

namespace GameServer
{
	[Room("JokerPoker")]
	public class JokerPokerRoom : RoomHandler
	{
		// The payout lines, best first, in bets: five of a kind (with the joker), royal flush, straight flush, four of a kind,
		// full house, flush, straight, three of a kind, two pairs, jacks or better.
		public static readonly string[] Lines = { "WLGSPECIAL", "ROYALFLUSH", "STRTFLUSH", "FOUROFAKIND", "FULLHOUSE", "FLUSH", "STRT", "THREEOFAKIND", "TWOPAIRS", "JACKSANDBETTER" };
		public static readonly double[] Pays = { 200, 100, 50, 20, 7, 5, 3, 2, 1, 1 };

		// A player's hand: the shuffled deck (the first five are the cards shown), the next card to draw, the bet and the win not yet taken.
		public class Hand { public int[] Deck; public int Next; public double Bet, Win; public int Count; }
		public readonly Dictionary<Session, Hand> Hands = new Dictionary<Session, Hand>();

		// The best line (index into Lines) of five cards, or -1; the joker stands for whichever card makes the best line.
		public static int Evaluate(int[] cards)
		{
			if (cards.Contains(Cards.Joker))
				return Enumerable.Range(0, 52).Select(c => Evaluate(cards.Select(x => x == Cards.Joker ? c : x).ToArray())).Where(l => l >= 0).DefaultIfEmpty(-1).Min();
			int[] ranks = cards.Select(c => c % 13).OrderBy(r => r).ToArray();
			int[] counts = ranks.GroupBy(r => r).Select(g => g.Count()).OrderByDescending(n => n).ToArray();
			bool flush = cards.All(c => c / 13 == cards[0] / 13);
			bool straight = counts.Length == 5 && (ranks[4] - ranks[0] == 4 || ranks.SequenceEqual(new[] { 0, 1, 2, 3, 12 }));
			if (counts[0] == 5) return 0;
			if (straight && flush) return ranks[0] == 8 ? 1 : 2;
			if (counts[0] == 4) return 3;
			if (counts[0] == 3 && counts[1] == 2) return 4;
			if (flush) return 5;
			if (straight) return 6;
			if (counts[0] == 3) return 7;
			if (counts[0] == 2 && counts[1] == 2) return 8;
			return ranks.GroupBy(r => r).Any(g => g.Count() == 2 && g.Key >= 9) ? 9 : -1;
		}

		static string Num(double d) { return d.ToString(CultureInfo.InvariantCulture); }

		public override void OnRequest(Session s, string cmd, ISFSObject data)
		{
			if (cmd == "PAYOUTDETAILS_REQ")
			{
				var p = new SFSObject();
				for (int i = 0; i < Lines.Length; i++) p.PutDouble(Lines[i], Pays[i]);
				s.Send("PAYOUTDETAILS", p);
				return;
			}
			if (cmd != "MD") { base.OnRequest(s, cmd, data); return; }
			string[] md = data.GetUtfString("MDOS").Split(',');
			Hand h;
			if (!Hands.TryGetValue(s, out h)) Hands[s] = h = new Hand();
			var result = new SFSObject();
			int line = -1;
			if (md[0] == "0")
			{
				double bet = double.Parse(md[1], CultureInfo.InvariantCulture);
				if (bet <= 0 || bet > s.Balance || h.Win > 0) { Server.Log(s.Name + ": joker poker deal of " + Num(bet) + " refused"); return; }
				s.Balance -= bet;
				h.Bet = bet;
				h.Deck = Enumerable.Range(0, 53).ToArray();
				for (int i = 52; i > 0; i--) { int j = Server.Random.Next(i + 1); int t = h.Deck[i]; h.Deck[i] = h.Deck[j]; h.Deck[j] = t; }
				h.Next = 5;
				h.Count++;
				// Suggested holds: the joker and the cards that pair with another.
				int[] five = h.Deck.Take(5).ToArray();
				result.PutUtfString("HoldString", string.Join("'", Enumerable.Range(0, 5).Where(i => five[i] == Cards.Joker || five.Count(c => c != Cards.Joker && c % 13 == five[i] % 13) > 1)));
			}
			else if (md[0] == "1" && h.Deck != null)
			{
				string[] held = md[2].Split('\'');
				for (int i = 0; i < 5; i++) if (held[i] != "1") h.Deck[i] = h.Deck[h.Next++];
				line = Evaluate(h.Deck.Take(5).ToArray());
				h.Win = line < 0 ? 0 : h.Bet * Pays[line];
			}
			else if (md[0] == "2") { s.Balance += h.Win; h.Win = 0; }
			else if (md[0] == "3")
			{
				string card;
				h.Win = Cards.BigSmall(Server.Random, md[1] == "0", out card) ? h.Win * 2 : 0;
				result.PutUtfString("DupRes", card + "'--'--'--'--");
			}
			result.PutUtfString("Cards", h.Deck == null ? "--'--'--'--'--" : string.Join("'", h.Deck.Take(5).Select(Cards.Code)));
			result.PutDouble("bonusbet", 0);
			result.PutInt("bonus", 0);
			result.PutDouble("bonuswinamt", 0);
			result.PutInt("suite", -1);
			result.PutBool("BonusImage", false);
			result.PutInt("winOn", line < 0 ? 0 : Lines.Length - line);
			var mr = new SFSObject();
			mr.PutDouble("realchips", s.Balance);
			mr.PutSFSObject("result", result);
			mr.PutBool("gameover", md[0] != "0" && h.Win == 0);
			mr.PutUtfString("handid", "JP" + Id + "-" + h.Count);
			mr.PutDouble("winamount", h.Win);
			s.Send("MR", mr);
		}

		// A win not yet taken goes to the balance on leaving.
		public override void OnLeave(Session s)
		{
			Hand h;
			if (Hands.TryGetValue(s, out h)) s.Balance += h.Win;
			Hands.Remove(s);
		}
	}
}
