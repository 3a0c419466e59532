// Plain stand-in for the SmartFoxServer 2X game server: the bets of an "MD" request (MDOS: bettype, betpos, betamount) and amounts as strings.
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Sfs2X.Entities.Data;

namespace GameServer
{
	public class Bet
	{
		public int Type; public string Pos; public double Amount;

		public static List<Bet> Read(ISFSObject data)
		{
			ISFSArray mdos = data.GetSFSArray("MDOS");
			return Enumerable.Range(0, mdos == null ? 0 : mdos.Size()).Select(i => mdos.GetSFSObject(i))
				.Where(o => o.ContainsKey("betamount")).Select(o => new Bet { Type = o.GetInt("bettype"), Pos = o.GetUtfString("betpos"), Amount = o.GetDouble("betamount") }).ToList();
		}
		public static string Num(double d) { return d.ToString(CultureInfo.InvariantCulture); }
	}
}
