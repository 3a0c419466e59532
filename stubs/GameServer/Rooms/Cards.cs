// Plain stand-in for the SmartFoxServer 2X game server: the card codes ("7H", "TS", "JOKER") and the Big/Small and Red/Black draws the card rooms share.
using System;

namespace GameServer
{
	public static class Cards
	{
		public const string Ranks = "23456789TJQKA", Suits = "CDHS";
		public const int Joker = 52;

		// Card c (0..51) is rank c % 13 (0 is a two, 12 an ace) of suit c / 13; 52 is the joker.
		public static string Code(int c) { return c == Joker ? "JOKER" : Ranks[c % 13] + "" + Suits[c / 13]; }

		// One card for Big or Small: Big wins above a seven, Small below it, and a seven loses both.
		public static bool BigSmall(Random random, bool big, out string card)
		{
			int c = random.Next(52);
			card = Code(c);
			return big ? c % 13 > 5 : c % 13 < 5;
		}

		// One card for Red or Black: hearts and diamonds are red.
		public static bool RedBlack(Random random, bool red, out string card)
		{
			int c = random.Next(52);
			card = Code(c);
			return (Suits[c / 13] == 'D' || Suits[c / 13] == 'H') == red;
		}
	}
}
