/*
 * Keeps a single shared, lazily created set of per-level settings (kill target, time limit, volume
 * flag) and running tallies (kills, head shots, accuracy, score, coins), plus the string keys used
 * for stored preferences. Callers reach it only through Instance, raise tallies with the Increase
 * and Add methods, and clear them with ResetData.
 */
using UnityEngine;

public class AppLevelData
{
	private static AppLevelData instance = null;
	public int target = 13;
	public int timeDuration = 70;
	public bool VolumeOn = true;
	// static keys
	public static string FIRST_START_KEY = "firststart";
	public static string GAME_INDEX = "gameindex";
	public static string COINS_KEY = "coins";
	public static string PLAYER_EXISTS_KEY = "player_exists";
	public static string PLAYER_NAME_KEY = "player_name";
	public static string BEST_SCORE_KEY = "best_score";
	public static string GAME_BESTSCORE_KEY = "game_bestscore";
	
	// values

	public int Killed;
	public int HeadShots;
	public int Accuracy;
	public int score;
	public int coins;
	public int OverAllTopScore;
	public Vector3 PlayerPos;
	public bool ShotPlayed;
	private AppLevelData ()
	{

	}

	public static AppLevelData Instance
	{
		get { 
			// The object is created on first access, so the initial target of 13 and duration of
			// 70 apply until a setter changes them.
			if(instance == null)
				instance = new AppLevelData();
			return instance;
		}
	}

	public void IncreaseKilled()
	{
		Killed+=1;
	}

	public void IncreaseHeadShots()
	{
		HeadShots += 1;
	}

	public void AddScore(int value)
	{
		score += value;
	}

	public void AddCoins(int value)
	{
		coins += value;
	}

	public void SetTarget(int value)
	{
		target = value;
	}

	public void SetTimeDuration(int value)
	{
		timeDuration = value;
	}

	public void SetPlayerPos(Vector3 pos)
	{
		PlayerPos = pos;
	}
	/// <summary>
	/// Only the five tallies go back to zero; target, timeDuration, VolumeOn, OverAllTopScore,
	/// PlayerPos and ShotPlayed keep their values.
	/// </summary>
	public void ResetData()
	{
		Killed = 0;
		HeadShots = 0;
		Accuracy = 0;
		score = 0;
		coins = 0;
	}
}
