// Plain stand-in for the SmartFoxServer 2X game server: the rooms whose spin draws several wheels (Triple Wheel, Double Chance).
using System.Linq;
using Sfs2X.Entities.Data;

namespace GameServer
{
	// TW_GameLogic stakes a chip three times, a third on each reel: a straight pays 36 times that third for each reel on its number.
	[Room("TripleWheel")]
	public class TripleWheelRoom : WheelRoom
	{
		public TripleWheelRoom() { ResultKeys = new[] { "wheel1result", "wheel2result", "wheel3result" }; }

		protected override double Pays(int type, string pos, double amount, int[] drawn)
		{
			return type == Straight ? drawn.Count(w => w.ToString() == pos) * 12 * amount : 0;
		}

		protected override void Reply(SFSObject mr)
		{
			mr.PutUtfString("colorup_bonus", "false");
			mr.PutUtfString("colorup_bonus_winamt", "0");
		}
	}

	// Outer and inner digit: a straight "oi" pays 90 times, an outer digit (OTHER) 9 times.
	[Room("DoubleChance", "DoubleChanceTimer")]
	public class DoubleChanceRoom : WheelRoom
	{
		public DoubleChanceRoom() { ResultKeys = new[] { "outerwheelresult", "innerwheelresult" }; Numbers = 10; }

		protected override double Pays(int type, string pos, double amount, int[] drawn)
		{
			if (type == Straight) return pos == drawn[0] + "" + drawn[1] ? 90 * amount : 0;
			return type == Other && pos == drawn[0].ToString() ? 9 * amount : 0;
		}
	}
}
