// The European and American roulette scenes (ER*, SpAm*): the shared roulette scene with each game's classes.
using static Host.Wheels;

namespace Host
{
	public static partial class Scenes
	{
		// One region of each other bet kind: (group, position, bet type) as ERAllBets.BetType and getnos read them.
		static readonly object[] OutsideBets =
		{
			"Others", "1", 0, "Others", "3", 0, "Splits", "1", 2, "Streets", "1", 3, "Corners", "1", 4,
			"Zeros", "6", 5, "Lines", "1", 6, "Dozens", "1", 7, "Columns", "1", 8,
		};

		[Scene("ERoulette")]
		static void ERoulette()
		{
			Roulette(new Kit { Logic = typeof(ERGameLogic), Rotation = typeof(ERBaseRotation), Speed = typeof(ERBallSpeedManager), Pocket = typeof(ERBallCollisionForce), Cam = typeof(ERCloseCam), Results = typeof(ERShowResults), Bets = typeof(ERAllBets) }, OutsideBets);
		}

		[Scene("ERouletteTimer")]
		static void ERouletteTimer()
		{
			Roulette(new Kit { Logic = typeof(ERGameLogicTimer), Rotation = typeof(ERBaseRotationTimer), Speed = typeof(ERBallSpeedManagerTimer), Pocket = typeof(ERBallCollisionForceTimer), Cam = typeof(ERCloseCamTimer), Results = typeof(ERShowResultsTimer), Bets = typeof(ERAllBetsTimer), Timer = true }, OutsideBets);
		}

		[Scene("ERouletteMiniTimer")]
		static void ERouletteMiniTimer()
		{
			Roulette(new Kit { Logic = typeof(ERGameLogicMiniTimer), Rotation = typeof(ERBaseRotationMiniTimer), Speed = typeof(ERBallSpeedManagerMiniTimer), Pocket = typeof(ERBallCollisionForceMiniTimer), Cam = typeof(ERCloseCamMiniTimer), Results = typeof(ERShowResultsMiniTimer), Bets = typeof(ERAllBetsMiniTimer), Timer = true }, OutsideBets);
		}
	

		[Scene("SpecialAmRoulette")]
		static void SpecialAmRoulette()
		{
			Roulette(new Kit { Logic = typeof(SpAmGameLogic), Rotation = typeof(SpAmBaseRotation), Speed = typeof(SpAmBallSpeedManager), Cam = typeof(SpAmCloseCam), Results = typeof(SpAmShowResults), Bets = typeof(SpAmAllBets), Numbers = 38, BallScale = 16f }, OutsideBets);
		}

		[Scene("SpecialAmRouletteTimer")]
		static void SpecialAmRouletteTimer()
		{
			Roulette(new Kit { Logic = typeof(SpAmGameLogicTimer), Rotation = typeof(SpAmBaseRotationTimer), Speed = typeof(SpAmBallSpeedManagerTimer), Pocket = typeof(SpAmBallCollisionForceTimer), Cam = typeof(SpAmCloseCamTimer), Results = typeof(SpAmShowResultsTimer), Bets = typeof(SpAmAllBetsTimer), Numbers = 38, BallScale = 16f, Timer = true }, OutsideBets);
		}

		[Scene("SpecialAmRouletteMiniTimer")]
		static void SpecialAmRouletteMiniTimer()
		{
			Roulette(new Kit { Logic = typeof(SpAmGameLogicMiniTimer), Rotation = typeof(SpAmBaseRotationMiniTimer), Speed = typeof(SpAmBallSpeedManagerMiniTimer), Pocket = typeof(SpAmBallCollisionForceMiniTimer), Cam = typeof(SpAmCloseCamMiniTimer), Results = typeof(SpAmShowResultsMiniTimer), Bets = typeof(SpAmAllBetsMiniTimer), Numbers = 38, BallScale = 16f, Timer = true }, OutsideBets);
		}
	}
}
