// Plain stand-in for the SmartFoxServer 2X game server: room TripleWheel (TW_GameLogic), three reels drawn a spin.
using System.Globalization;
using Sfs2X.Entities.Data;

namespace GameServer
{
	// "MD" {MDOS: [{bettype, betpos, betamount}]} -> "MR" with wheel1result..wheel3result, winamount, realchips, handid,
	// colorup_bonus(_winamt) as strings. A chip stakes a third of its amount on each reel (TW_GameLogic bets it times 3);
	// plain rule: a straight bet pays 36 times that third for each reel that stops on its number.
	[Room("TripleWheel")]
	public class TripleWheelRoom : RoomHandler
	{
		int hand;

		public override void OnRequest(Session s, string cmd, ISFSObject data)
		{
			if (cmd != "MD") { base.OnRequest(s, cmd, data); return; }
			int[] reels = { Server.Random.Next(37), Server.Random.Next(37), Server.Random.Next(37) };
			double bet = 0, win = 0;
			ISFSArray bets = data.GetSFSArray("MDOS");
			for (int i = 0; bets != null && i < bets.Size(); i++)
			{
				ISFSObject b = bets.GetSFSObject(i);
				bet += b.GetDouble("betamount");
				foreach (int r in reels)
					if (b.GetInt("bettype") == 1 && b.GetUtfString("betpos") == r.ToString()) win += 12 * b.GetDouble("betamount");
			}
			s.Balance += win - bet;
			var mr = new SFSObject();
			mr.PutUtfString("comment", "0");
			for (int i = 0; i < 3; i++) mr.PutUtfString("wheel" + (i + 1) + "result", reels[i].ToString());
			mr.PutUtfString("handid", (++hand).ToString());
			mr.PutUtfString("winamount", win.ToString(CultureInfo.InvariantCulture));
			mr.PutUtfString("colorup_bonus", "false");
			mr.PutUtfString("colorup_bonus_winamt", "0");
			mr.PutUtfString("realchips", s.Balance.ToString(CultureInfo.InvariantCulture));
			s.Send("MR", mr);
		}
	}
}
