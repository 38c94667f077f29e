/*
 * Holds the ride's shared state in statics (chosen bike, boost flag, score, coins, speed limit and
 * save keys) plus one lazily made instance that carries the crash flag.
 */
using System;

[Serializable]
public class GameControl
{
	// The chosen bike's object name, set by PlayerSelector from the saved choice.
	public static string PlayerBike = "HarleyVRodRed";

	public static bool isBoosted;

	public static int score;

	public static int coins;

	public static float SpeedLimit;

	public static string BEST_SCORE_KEY = "BestScore";

	public static string COINS_KEY = "TotalCoins";

	[NonSerialized]
	private static GameControl instance;

	public bool isCrashed;

	/// <summary>
	/// Makes the instance on the first call, and later calls return that same one, so every caller
	/// sees one isCrashed.
	/// </summary>
	public static GameControl GetInstance()
	{
		if (GameControl.instance == null)
		{
			GameControl.instance = new GameControl();
		}
		return GameControl.instance;
	}

	// One point a pickup.
	public virtual void AddScore()
	{
		GameControl.score++;
	}

	public virtual void AddCoins(int n)
	{
		GameControl.coins += n;
	}

	public static void SetSpeedLimits(float limit)
	{
		GameControl.SpeedLimit = limit;
	}
}
