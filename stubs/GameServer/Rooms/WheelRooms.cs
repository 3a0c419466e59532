// Plain stand-in for the SmartFoxServer 2X game server: the roulette-like wheel rooms ("MD" -> "MR", "payoutdetails").
using System.Globalization;
using System.Linq;
using Sfs2X.Entities.Data;

namespace GameServer
{
	// A wheel room: "MD" {MDOS: [{bettype, betpos, betamount, maxbetlimit}]} draws a number 0..Numbers-1 and answers
	// "MR" with it under ResultKey (and comment "0"), winamount, realchips and handid as strings. Plain rule: a straight
	// bet (bettype 1) on the drawn number (betpos) pays 36 times its amount; other bets lose. "payoutdetails" on join.
	// A room of several wheels names a key for each in ResultKeys and says in Pays what a bet wins on the drawn numbers.
	public class WheelRoom : RoomHandler
	{
		protected int Numbers = 37;
		protected string ResultKey = "wheelresult";
		protected string[] ResultKeys;
		protected const int Other = 0, Straight = 1;
		int hand;

		public override SFSObject JoinReply(Session s)
		{
			s.Send("payoutdetails", Payouts());
			return base.JoinReply(s);
		}

		public override void OnRequest(Session s, string cmd, ISFSObject data)
		{
			if (cmd != "MD") { base.OnRequest(s, cmd, data); return; }
			string[] keys = ResultKeys ?? new[] { ResultKey };
			int[] drawn = keys.Select(k => Server.Random.Next(Numbers)).ToArray();
			double bet = 0, win = 0;
			ISFSArray bets = data.GetSFSArray("MDOS");
			for (int i = 0; bets != null && i < bets.Size(); i++)
			{
				ISFSObject b = bets.GetSFSObject(i);
				bet += b.GetDouble("betamount");
				win += Pays(b.GetInt("bettype"), b.GetUtfString("betpos"), b.GetDouble("betamount"), drawn);
			}
			s.Balance += win - bet;
			var mr = new SFSObject();
			mr.PutUtfString("comment", "0");
			for (int i = 0; i < keys.Length; i++) mr.PutUtfString(keys[i], drawn[i].ToString());
			mr.PutUtfString("winamount", Num(win));
			mr.PutUtfString("realchips", Num(s.Balance));
			mr.PutUtfString("handid", (++hand).ToString());
			Reply(mr);
			s.Send("MR", mr);
		}

		protected virtual double Pays(int type, string pos, double amount, int[] drawn)
		{
			return type == Straight && pos == drawn[0].ToString() ? 36 * amount : 0;
		}

		// Keys of the game's own that "MR" also carries.
		protected virtual void Reply(SFSObject mr) { }

		// What each bet kind pays (NetworkManager's "payoutdetails": aw, wt, insideBets, outsideBets).
		protected virtual SFSObject Payouts()
		{
			var inside = new SFSObject();
			inside.PutDouble("STRAIGHTBETSPAY", 36); inside.PutDouble("SPLITBETSPAY", 18); inside.PutDouble("STREETBETSPAY", 12);
			inside.PutDouble("CORNERBETSPAY", 9); inside.PutDouble("LINEBETSPAY", 6);
			inside.PutDouble("DOUBLEZEROONEROWPAY", 7); inside.PutDouble("DOUBLEZEROSPLITPAY", 18);
			var outside = new SFSObject();
			outside.PutDouble("DOZEN", 3); outside.PutDouble("EVENODD", 2);
			var p = new SFSObject();
			p.PutBool("aw", Numbers == 38); p.PutInt("wt", Numbers);
			p.PutSFSObject("insideBets", inside); p.PutSFSObject("outsideBets", outside);
			return p;
		}

		static string Num(double d) { return d.ToString(CultureInfo.InvariantCulture); }
	}

	[Room("ERoulette")]
	public class ERouletteRoom : WheelRoom { }

	[Room("ERouletteTimer", "ERouletteMiniTimer")]
	public class ERouletteTimerRoom : WheelRoom { public ERouletteTimerRoom() { ResultKey = "result"; } }

	[Room("SpecialAmRoulette")]
	public class SpecialAmRouletteRoom : WheelRoom { public SpecialAmRouletteRoom() { Numbers = 38; } }

	[Room("SpecialAmRouletteTimer", "SpecialAmRouletteMiniTimer")]
	public class SpecialAmRouletteTimerRoom : WheelRoom { public SpecialAmRouletteTimerRoom() { Numbers = 38; ResultKey = "result"; } }
}
