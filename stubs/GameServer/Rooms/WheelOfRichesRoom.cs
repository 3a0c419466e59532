// Plain stand-in for the SmartFoxServer 2X game server: room WheelOfRiches (its "LR" holds userinfo.realchips).
using Sfs2X.Entities.Data;

namespace GameServer
{
	[Room("WheelOfRiches")]
	public class WheelOfRichesRoom : RoomHandler
	{
		public override SFSObject JoinReply(Session s)
		{
			var info = new SFSObject();
			info.PutDouble("realchips", s.Balance);
			var lr = new SFSObject();
			lr.PutSFSObject("userinfo", info);
			return lr;
		}
	}
}
