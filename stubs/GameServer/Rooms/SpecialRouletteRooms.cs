// Plain stand-in for the SmartFoxServer 2X game server: the special roulettes' wheel rooms (18 numbers with 0 and 00 = 19; 0..12).
namespace GameServer
{
	[Room("SpecialAmRoulette18")]
	public class SpAm18Room : WheelRoom { public SpAm18Room() { Numbers = 20; } }

	[Room("SpecialAmRoulette18Timer", "SpecialAmRoulette18MiniTimer")]
	public class SpAm18TimerRoom : WheelRoom { public SpAm18TimerRoom() { Numbers = 20; ResultKey = "result"; } }

	[Room("SpecialRoulette12", "SpecialRoulette12Timer")]
	public class Roulette12Room : WheelRoom { public Roulette12Room() { Numbers = 13; } }
}
