/*
 * Keeps gold and level progress in static fields and copies them to and from PlayerPrefs under
 * fixed keys. Writing also stores the not-first-game marker. Reading falls back to 0 for any
 * missing key.
 */
using UnityEngine;

public class Save 
{
	private const int SAVE_VERSION__CURRENT = 1;

	public const string PLAYER_PREFS__FIRST_GAME = "first_game";
	public const string PLAYER_PREFS__GOLD = "gold";
	public const string PLAYER_PREFS__CURRENT_LEVEL = "current_level";
	public const string PLAYER_PREFS__MAX_LEVEL = "max_level";
	
	public const int NOT_FIRST_GAME = 0;
	public const int FIRST_GAME = 1;
	
	public static int Gold;
	public static int Current_level;
	public static int Max_level;
	
	public static void Write_on_Disk()
	{
		// Every write stores NOT_FIRST_GAME, so after one save the flag no longer equals
		// FIRST_GAME.
		PlayerPrefs.SetInt(PLAYER_PREFS__FIRST_GAME, NOT_FIRST_GAME);
		
		PlayerPrefs.SetInt(PLAYER_PREFS__GOLD, Gold);
		PlayerPrefs.SetInt(PLAYER_PREFS__CURRENT_LEVEL, Current_level);
		PlayerPrefs.SetInt(PLAYER_PREFS__MAX_LEVEL, Max_level);
		
		// Writes the prefs to disk now instead of waiting for the application to quit.
		PlayerPrefs.Save();
	}
	
	public static void Read_from_Disk()
	{
		Gold = PlayerPrefs.GetInt(PLAYER_PREFS__GOLD, 0);
		Current_level = PlayerPrefs.GetInt(PLAYER_PREFS__CURRENT_LEVEL, 0);
		Max_level = PlayerPrefs.GetInt(PLAYER_PREFS__MAX_LEVEL, 0);
	}
	
	/// <summary>
	/// This resets only the in-memory values; call Write_on_Disk to persist them.
	/// </summary>
	public static void Set_Default_Progress()
	{
		Gold 			= 0;
		Current_level 	= 0;
		Max_level 		= 0;
	}
}
