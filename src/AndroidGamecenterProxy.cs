using UnityEngine;
using GooglePlayGames;


public class AndroidGamecenterProxy : GamecenterProxy 
{

	protected override void _initIDs()
	{
		PlayGamesPlatform.DebugLogEnabled = false;
		// Activate the Google Play Games platform
		PlayGamesPlatform.Activate();

		_leaderboardId = "LEADERBOARD_ID_PLACEHOLDER";
	}
}
