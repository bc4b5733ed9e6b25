/*
 * The iOS Game Center variant of GamecenterProxy sets the leaderboard id and turns off achievement
 * banners. It shows the weekly leaderboard when logged in, and otherwise flags the request and
 * authenticates first.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.SocialPlatforms.GameCenter;

public class IOSGamecenterProxy : GamecenterProxy {

	public IOSGamecenterProxy() : base()
	{
	}

	protected override void _initIDs()
	{
		_leaderboardId = "YOUR_LEADERBOARD_ID";

		GameCenterPlatform.ShowDefaultAchievementCompletionBanner(false);
	}

    public override void showLeaderboard()
    {
        if (_logged)
        {
            GameCenterPlatform.ShowLeaderboardUI(_leaderboardId, TimeScope.Week);
        }
        else
        {
            _needShowLeaderboards = true;

            _authenticate();
        }
    }
}
