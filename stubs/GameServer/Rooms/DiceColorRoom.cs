// Plain stand-in for the SmartFoxServer 2X game server: room DiceColor. "MD" rolls three colour dice (1 yellow, 2 green, 3 black,
// 4 red, 5 white, 6 blue); a colour bet (betpos "1".."6") gets its stake back and as much again for each die showing the colour.
using System.Globalization;
using System.Linq;
using Sfs2X.Entities.Data;

namespace GameServer
{
	[Room("DiceColor")]
	public class DiceColorRoom : RoomHandler
	{
		// Setting: the colours of the next roll; drawn at random when not set.
		public int[] Next { get; set; }
		int hand = 2000;

		public override void OnRequest(Session s, string cmd, ISFSObject data)
		{
			if (cmd != "MD") { base.OnRequest(s, cmd, data); return; }
			var bets = Bet.Read(data);
			int[] dice = Next ?? Enumerable.Range(0, 3).Select(_ => Server.Random.Next(1, 7)).ToArray();
			Next = null;
			double win = bets.Select(b => new { b, k = dice.Count(d => d.ToString() == b.Pos) }).Where(x => x.k > 0).Sum(x => x.b.Amount * (x.k + 1));
			s.Balance += win - bets.Sum(b => b.Amount);
			var mr = new SFSObject();
			for (int i = 0; i < 3; i++) mr.PutUtfString("dice" + (i + 1) + "result", dice[i].ToString());
			mr.PutUtfString("dicestotal", dice.Sum().ToString());
			mr.PutUtfString("facesflag", string.Join(",", dice.Distinct().Select(d => "face" + d)));
			mr.PutUtfString("winamount", win.ToString("0.0", CultureInfo.InvariantCulture));
			mr.PutUtfString("handid", (++hand).ToString());
			mr.PutUtfString("realchips", Bet.Num(s.Balance));
			s.Send("MR", mr);
		}
	}
}
