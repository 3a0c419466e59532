// Plain stand-in for the SmartFoxServer 2X game server: the rooms the lobby lists (LobbyScript.ParseJson) and their round timing.
namespace GameServer
{
	public static class RoomList
	{
		public class Entry
		{
			public string Name; public int RoundSeconds; public int GameTime; public int EffectsTime;
			public Entry(string name, int round = 0, int gameTime = 0, int effectsTime = 0) { Name = name; RoundSeconds = round; GameTime = gameTime; EffectsTime = effectsTime; }
		}

		// Round lengths of the timer rooms are NetworkManager's limits (lucky36timervalue 64, amtimervalue 74,
		// rouletteminitimervalue 54, specialroulette12value 44); SicBoTimer gets gametime/effectstime (BetRegionGameLogicTimer).
		public static readonly Entry[] Lobby =
		{
			new Entry("ERoulette"), new Entry("SpecialAmRoulette"), new Entry("SpecialRoulette12"), new Entry("WheelOfRiches"),
			new Entry("DoubleChance"), new Entry("SpecialAmRoulette18"),
			new Entry("ERouletteTimer", 64), new Entry("ERouletteMiniTimer", 54), new Entry("SpecialAmRouletteTimer", 74),
			new Entry("SpecialAmRouletteMiniTimer", 54), new Entry("SpecialAmRoulette18Timer", 74), new Entry("SpecialAmRoulette18MiniTimer", 54),
			new Entry("SpecialRoulette12Timer", 44), new Entry("DoubleChanceTimer", 74),
			new Entry("MahaBharatSlots"), new Entry("JungleWildSlots"), new Entry("CrosairsSlots"), new Entry("NorthernLightsSlots"),
			new Entry("GangsterPartySlots"), new Entry("EnchantSlots"), new Entry("MoneyMaterSlots"), new Entry("RetroSlots"),
			new Entry("FruitFeistaSlots"), new Entry("HelloWinSlots"),
			new Entry("Blackjack"), new Entry("JokerPoker"),
			new Entry("SicBo"), new Entry("SicBoTimer", 75, 60, 15), new Entry("DiceColor"), new Entry("DiceTwister"),
			new Entry("Bingo"),
		};
	}
}
