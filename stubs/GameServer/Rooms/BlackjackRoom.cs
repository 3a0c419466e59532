// Plain stand-in for the SmartFoxServer 2X game server: room Blackjack (BlackjackGameLogic), a plain dealer who draws to 17.
using System;
using System.Collections.Generic;
using System.Linq;
using Sfs2X.Entities.Data;

namespace GameServer
{
	[Room("Blackjack")]
	public class BlackjackRoom : RoomHandler
	{
		// GameEnums.BJAction and BJResult.
		const int Hit = 2, Stand = 3, Double = 4, Split = 5, Insurance = 7;
		const int Natural = 0, Push = 1, Win = 2, Lose = 3, Bust = 4, Unknown = 5;

		class Hand { public List<string> Cards = new List<string>(); public double Bet, Insured; public bool Done, WasSplit; }
		class Table { public List<string> Shoe, Dealer = new List<string>(); public SortedDictionary<int, Hand> Hands = new SortedDictionary<int, Hand>(); public List<int> Insuring = new List<int>(); }

		readonly Dictionary<Session, Table> tables = new Dictionary<Session, Table>();
		int hand;
		// Cards to deal before the shuffled deck on the next DEAL (each hand's first card, the dealer's, the second cards, then draws); tests set it.
		public List<string> NextShoe;

		static int Value(string card) { return card[0] == 'A' ? 11 : "TJQK".IndexOf(card[0]) >= 0 ? 10 : card[0] - '0'; }

		static int Total(List<string> cards)
		{
			int t = cards.Sum(Value), aces = cards.Count(c => c.StartsWith("A"));
			while (t > 21 && aces-- > 0) t -= 10;
			return t;
		}

		static bool IsNatural(Hand h) { return !h.WasSplit && h.Cards.Count == 2 && Total(h.Cards) == 21; }
		static SFSObject Status(int status = 100, string comment = "")
		{
			var o = new SFSObject();
			o.PutInt("status", status); o.PutUtfString("comment", comment);
			return o;
		}

		string Draw(Table t) { string c = t.Shoe[0]; t.Shoe.RemoveAt(0); return c; }

		int[] Actions(Session s, Table t, int pos)
		{
			Hand h = t.Hands[pos];
			if (h.Done) return new int[0];
			var a = new List<int> { Hit, Stand };
			if (h.Cards.Count == 2 && s.Balance >= h.Bet)
			{
				a.Add(Double);
				if (!h.WasSplit && Value(h.Cards[0]) == Value(h.Cards[1]) && !t.Hands.ContainsKey(pos + 1)) a.Add(Split);
			}
			if (t.Insuring.Contains(pos)) a.Add(Insurance);
			return a.ToArray();
		}

		SFSObject Deck(Session s, Table t, int pos)
		{
			Hand h = t.Hands[pos];
			var d = new SFSObject();
			d.PutInt("deckposition", pos);
			d.PutUtfStringArray("cardslist", h.Cards.ToArray());
			d.PutIntArray("nextactions", Actions(s, t, pos));
			d.PutUtfString("cardssum", Total(h.Cards).ToString());
			d.PutInt("result", IsNatural(h) ? Natural : Total(h.Cards) > 21 ? Bust : Unknown);
			return d;
		}

		public override void OnRequest(Session s, string cmd, ISFSObject data)
		{
			Table t;
			tables.TryGetValue(s, out t);
			if (cmd == "DEAL") { Deal(s, data.GetSFSArray("dealbets")); return; }
			int pos = data.GetInt("betposition");
			Hand h = null;
			if (t == null || !t.Hands.TryGetValue(pos, out h) || (cmd == "INSURANCE") != t.Insuring.Contains(pos) || (h.Done && cmd != "INSURANCE"))
			{
				s.Send(cmd + "_RES", Status(101, "Not your turn"));
				return;
			}
			SFSObject res = Status();
			switch (cmd)
			{
				case "HIT":
				case "DOUBLE":
					if (cmd == "DOUBLE") { s.Balance -= h.Bet; res.PutDouble("betamount", h.Bet); h.Bet *= 2; }
					h.Cards.Add(Draw(t));
					h.Done = cmd == "DOUBLE" || Total(h.Cards) >= 21;
					res.PutInt("currentpos", pos); res.PutUtfString("card", h.Cards.Last());
					res.PutUtfString("cardssum", Total(h.Cards).ToString()); res.PutInt("result", Total(h.Cards) > 21 ? Bust : Unknown);
					res.PutIntArray("validactions", Actions(s, t, pos)); res.PutDouble("realchips", s.Balance);
					break;
				case "STAND":
				case "SURRENDER":
					h.Done = true;
					if (cmd == "SURRENDER") { s.Balance += h.Bet / 2; h.Bet = 0; }
					break;
				case "SPLIT":
					var other = new Hand { Bet = h.Bet, WasSplit = true };
					s.Balance -= h.Bet;
					h.WasSplit = true;
					other.Cards.Add(h.Cards[1]); h.Cards.RemoveAt(1);
					t.Hands[pos + 1] = other;
					foreach (Hand x in new[] { h, other }) { x.Cards.Add(Draw(t)); x.Done = Total(x.Cards) == 21; }
					res.PutDouble("realchips", s.Balance); res.PutDouble("betamount", h.Bet);
					var decks = new SFSArray();
					decks.AddSFSObject(Deck(s, t, pos)); decks.AddSFSObject(Deck(s, t, pos + 1));
					res.PutSFSArray("decksdata", decks);
					break;
				case "INSURANCE":
					h.Insured = data.GetBool("insured") ? h.Bet / 2 : 0;
					s.Balance -= h.Insured;
					t.Insuring.Remove(pos);
					res.PutDouble("insuranceAmount", h.Insured);
					break;
				default: base.OnRequest(s, cmd, data); return;
			}
			s.Send(cmd + "_RES", res);
			if (cmd == "INSURANCE" && t.Insuring.Count == 0 && Total(t.Dealer) < 21) s.Send("NOBJ", new SFSObject());
			else if (t.Insuring.Count == 0 && (t.Hands.Values.All(x => x.Done) || Total(t.Dealer) == 21)) Final(s, t);
		}

		void Deal(Session s, ISFSArray bets)
		{
			var shuffled = Enumerable.Range(0, 52).Select(Cards.Code).OrderBy(_ => Server.Random.Next());
			var t = new Table { Shoe = (NextShoe ?? new List<string>()).Concat(shuffled).ToList() };
			NextShoe = null;
			for (int i = 0; i < bets.Size(); i++)
			{
				ISFSObject b = bets.GetSFSObject(i);
				t.Hands[b.GetInt("betposition")] = new Hand { Bet = b.GetDouble("betamount") };
			}
			double stake = t.Hands.Values.Sum(h => h.Bet);
			if (t.Hands.Count == 0 || stake > s.Balance || t.Hands.Keys.Any(p => p != 3 && p != 9))
			{
				s.Send("DEAL_RES", Status(102, "Bets not valid"));
				return;
			}
			s.Balance -= stake;
			tables[s] = t;
			for (int i = 0; i < 2; i++)
			{
				foreach (Hand h in t.Hands.Values) h.Cards.Add(Draw(t));
				t.Dealer.Add(Draw(t));
			}
			bool dealerNatural = Total(t.Dealer) == 21, aceUp = t.Dealer[0].StartsWith("A");
			foreach (KeyValuePair<int, Hand> h in t.Hands)
			{
				h.Value.Done = IsNatural(h.Value) || (dealerNatural && !aceUp);
				if (aceUp && !h.Value.Done) t.Insuring.Add(h.Key);
			}
			SFSObject res = Status();
			res.PutUtfString("handid", (++hand).ToString());
			res.PutUtfString("dealerCard", t.Dealer[0]);
			res.PutUtfString("dealercardsum", Value(t.Dealer[0]).ToString());
			var decks = new SFSArray();
			foreach (int pos in t.Hands.Keys) decks.AddSFSObject(Deck(s, t, pos));
			res.PutSFSArray("decksdata", decks);
			res.PutBool("insurance", t.Insuring.Count > 0);
			s.Send("DEAL_RES", res);
			if (t.Insuring.Count == 0 && t.Hands.Values.All(h => h.Done)) Final(s, t);
		}

		// The dealer draws to 17 (unless every hand is already lost), then each hand is settled.
		void Final(Session s, Table t)
		{
			bool dealerNatural = Total(t.Dealer) == 21 && t.Dealer.Count == 2;
			if (t.Hands.Values.Any(h => h.Bet > 0 && Total(h.Cards) <= 21))
				while (Total(t.Dealer) < 17) t.Dealer.Add(Draw(t));
			int dealer = Total(t.Dealer);
			var info = new SFSArray();
			foreach (KeyValuePair<int, Hand> p in t.Hands)
			{
				Hand h = p.Value;
				int total = Total(h.Cards);
				int result = total > 21 ? Bust : IsNatural(h) && !dealerNatural ? Natural : dealerNatural && !IsNatural(h) ? Lose
					: dealer > 21 || total > dealer ? Win : total == dealer ? Push : Lose;
				double win = h.Bet * (result == Natural ? 2.5 : result == Win ? 2 : result == Push ? 1 : 0) + (dealerNatural ? h.Insured * 3 : 0);
				s.Balance += win;
				var o = new SFSObject();
				o.PutInt("deckposition", p.Key); o.PutDouble("winamount", win); o.PutInt("result", result);
				info.AddSFSObject(o);
			}
			var res = new SFSObject();
			res.PutDouble("realchips", s.Balance);
			res.PutUtfStringArray("dealerCards", t.Dealer.ToArray());
			res.PutUtfString("dealercardsum", dealer.ToString());
			res.PutInt("dealerresult", dealerNatural ? Natural : dealer > 21 ? Bust : Unknown);
			res.PutSFSArray("finalbetposinfo", info);
			tables.Remove(s);
			Server.Log("Blackjack " + s.Name + ": dealer " + string.Join(",", t.Dealer) + ", balance " + s.Balance);
			s.Send("FINAL", res);
		}

		public override void OnLeave(Session s) { tables.Remove(s); }
	}
}
