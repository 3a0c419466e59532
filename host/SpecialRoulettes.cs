// The special roulette scenes: SpAm18* (1..18, 0 and 00 = 19) and SpecialRoulette12* (0..12), the shared roulette scene with each game's classes.
using UnityEngine;
using static Host.Wheels;

namespace Host
{
	public static partial class Scenes
	{
		// One region of each other bet kind the game's getnos knows: (group, position, bet type).
		static readonly object[] Bets18 =
		{
			"Others", "1", 0, "Splits", "1", 2, "Streets", "1", 3, "Corners", "1", 4, "Zeros", "2", 5, "Lines", "1", 6, "Dozens", "1", 7, "Columns", "1", 8,
		};
		static readonly object[] Bets12 = { "Others", "1", 0, "Splits", "1", 2, "Streets", "1", 3, "Corners", "1", 4, "Zeros", "2", 5, "Dozens", "1", 7, "Columns", "1", 8 };

		// The ball manager's own flag (named per game) lets it aim the close camera at the target pocket. These wheels
		// let the ball go within 0.3 of the pocket's seat (Roulette 12) and look at the ball's manager when the ball
		// first touches the wheel: the seats sit 0.2 above the pocket columns' tops, and the wheel's trigger is a
		// column just above them that holds the ball's whole fall, so the ball enters it once a spin.
		static void SpecialRoulette(Kit k, object[] bets, string flag)
		{
			Component logic = Roulette(k, bets);
			Transform ball = (Transform)logic.GetType().GetField("ballPosition").GetValue(logic);
			Set(ball.parent.GetComponent(k.Speed), flag, true);
			Transform wheel = GameObject.Find("Wheel").transform;
			wheel.GetComponent<BoxCollider>().size = new Vector3(3f, 100f, 3f);
			wheel.GetComponent<BoxCollider>().center = new Vector3(0f, -49.92f, 0f);
			for (int i = 0; i < k.Numbers; i++)
			{
				wheel.GetChild(i).localPosition += new Vector3(0f, 0.2f, 0f);
				wheel.GetChild(i).GetComponent<BoxCollider>().center -= new Vector3(0f, 0.2f, 0f);
			}
			PinchZoom();
		}

		[Scene("SpecialAmRoulette18")]
		static void SpAm18()
		{
			SpecialRoulette(new Kit { Logic = typeof(SpAm18GameLogic), Rotation = typeof(SpAm18BaseRotation), Speed = typeof(SpAm18BallSpeedManager), Pocket = typeof(SpAm18BallCollisionForce), Cam = typeof(SpAm18CloseCam), Results = typeof(SpAm18ShowResults), Bets = typeof(SpAm18AllBets), Numbers = 20, BallScale = 16 }, Bets18, "bIsSpAm18Roulette");
		}

		[Scene("SpecialAmRoulette18Timer")]
		static void SpAm18Timer()
		{
			SpecialRoulette(new Kit { Logic = typeof(SpAm18TimerGameLogic), Rotation = typeof(SpAm18TimerBaseRotation), Speed = typeof(SpAm18TimerBallSpeedManager), Pocket = typeof(SpAm18TimerBallCollisionForce), Cam = typeof(SpAm18TimerCloseCam), Results = typeof(SpAm18TimerShowResults), Bets = typeof(SpAm18TimerAllBets), Numbers = 20, Timer = true, BallScale = 16 }, Bets18, "bIsSpAmTimerRoulette");
		}

		[Scene("SpecialAmRoulette18MiniTimer")]
		static void SpAm18MiniTimer()
		{
			SpecialRoulette(new Kit { Logic = typeof(SpAm18MiniTimerGameLogic), Rotation = typeof(SpAm18MiniTimerBaseRotation), Speed = typeof(SpAm18MiniTimerBallSpeedManager), Pocket = typeof(SpAm18MiniTimerBallCollisionForce), Cam = typeof(SpAm18MiniTimerCloseCam), Results = typeof(SpAm18MiniTimerShowResults), Bets = typeof(SpAm18MiniTimerAllBets), Numbers = 20, Timer = true, BallScale = 16 }, Bets18, "bIsSpAmTimerRoulette");
		}

		[Scene("SpecialRoulette12")]
		static void SpecialRoulette12()
		{
			SpecialRoulette(new Kit { Logic = typeof(Roulette12GameLogic), Rotation = typeof(Roulette12BaseRotation), Speed = typeof(Roulette12BallSpeedManager), Pocket = typeof(Roulette12BallCollisionForce), Cam = typeof(Roulette12CloseCam), Results = typeof(Roulette12ShowResults), Bets = typeof(Roulette12AllBets), Numbers = 13, BallScale = 18 }, Bets12, "bIsSpRoulette12");
		}

		[Scene("SpecialRoulette12Timer")]
		static void SpecialRoulette12Timer()
		{
			SpecialRoulette(new Kit { Logic = typeof(Roulette12TimerGameLogic), Rotation = typeof(Roulette12TimerBaseRotation), Speed = typeof(Roulette12TimerBallSpeedManager), Pocket = typeof(Roulette12TimerBallCollisionForce), Cam = typeof(Roulette12TimerCloseCam), Results = typeof(Roulette12TimerShowResults), Bets = typeof(Roulette12TimerAllBets), Numbers = 13, Timer = true, BallScale = 18 }, Bets12, "bIsSpRoulette12");
		}
	}
}
