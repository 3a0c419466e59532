// Plain stand-in for the SmartFoxServer 2X game server: the rooms whose spin draws several wheels (Triple Wheel, Double Chance).
using System.Globalization;
using System.Linq;
using Sfs2X.Entities.Data;

namespace GameServer
{
	// "MD" {MDOS: [{bettype, betpos, betamount}]} draws one number a wheel and answers "MR" with them under Keys, comment "0",
	// winamount, realchips and handid, all strings; the balance loses the bets and gains what Pays gives for each.
	public abstract class MultiWheelRoom : RoomHandler
	{
		protected const int Other = 0, Straight = 1;
		protected string[] Keys;
		protected int Numbers;
		int hand;

		protected abstract double Pays(int type, string pos, double amount, int[] wheels);

		protected virtual void Reply(SFSObject mr) { }

		public override void OnRequest(Session s, string cmd, ISFSObject data)
		{
			if (cmd != "MD") { base.OnRequest(s, cmd, data); return; }
			int[] wheels = Keys.Select(k => Server.Random.Next(Numbers)).ToArray();
			double bet = 0, win = 0;
			ISFSArray bets = data.GetSFSArray("MDOS");
			for (int i = 0; bets != null && i < bets.Size(); i++)
			{
				ISFSObject b = bets.GetSFSObject(i);
				bet += b.GetDouble("betamount");
				win += Pays(b.GetInt("bettype"), b.GetUtfString("betpos"), b.GetDouble("betamount"), wheels);
			}
			s.Balance += win - bet;
			var mr = new SFSObject();
			mr.PutUtfString("comment", "0");
			for (int i = 0; i < Keys.Length; i++) mr.PutUtfString(Keys[i], wheels[i].ToString());
			mr.PutUtfString("handid", (++hand).ToString());
			mr.PutUtfString("winamount", win.ToString(CultureInfo.InvariantCulture));
			mr.PutUtfString("realchips", s.Balance.ToString(CultureInfo.InvariantCulture));
			Reply(mr);
			s.Send("MR", mr);
		}
	}

	// TW_GameLogic stakes a chip three times, a third on each reel: a straight pays 36 times that third for each reel on its number.
	[Room("TripleWheel")]
	public class TripleWheelRoom : MultiWheelRoom
	{
		public TripleWheelRoom() { Keys = new[] { "wheel1result", "wheel2result", "wheel3result" }; Numbers = 37; }

		protected override double Pays(int type, string pos, double amount, int[] wheels)
		{
			return type == Straight ? wheels.Count(w => w.ToString() == pos) * 12 * amount : 0;
		}

		protected override void Reply(SFSObject mr)
		{
			mr.PutUtfString("colorup_bonus", "false");
			mr.PutUtfString("colorup_bonus_winamt", "0");
		}
	}

	// Outer and inner digit: a straight "oi" pays 90 times, an outer digit (OTHER) 9 times.
	[Room("DoubleChance", "DoubleChanceTimer")]
	public class DoubleChanceRoom : MultiWheelRoom
	{
		public DoubleChanceRoom() { Keys = new[] { "outerwheelresult", "innerwheelresult" }; Numbers = 10; }

		protected override double Pays(int type, string pos, double amount, int[] wheels)
		{
			if (type == Straight) return pos == wheels[0] + "" + wheels[1] ? 90 * amount : 0;
			return type == Other && pos == wheels[0].ToString() ? 9 * amount : 0;
		}
	}
}
