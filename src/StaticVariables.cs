/*
 * Holds game state shared across scenes as static fields, which keep their values for the life of
 * the app. reset restores the per-run values but leaves soundsEnabled, mHealth and GamePlayTime as
 * they are.
 */
using UnityEngine;

public class StaticVariables 
{
	public static bool soundsEnabled = true;
	public static int mHealth = 100;
	public static bool isHorseMoving;
	public static int mScore;
	public static int score_increment = 5;
	public static int health_decrement = 10;
	public static float GamePlayTime;
	public static bool isHorseDead;
	public static bool game_Pause;
	public static bool isHorseAnimatingJumporRearUp;
	public static bool isStandAnimRunning;
	
	public static void reset()
	{
		isHorseMoving=false;
		mScore=0;
		isHorseDead=false;
		score_increment=5;
		health_decrement=10;
		game_Pause=false;
		isHorseAnimatingJumporRearUp=false;
		isStandAnimRunning=false;
	}
}
