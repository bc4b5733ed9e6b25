/*
 * Handles the leaderboard for a subclass, which sets the ids when constructed. showLeaderboard
 * opens the Play Games leaderboard for _leaderboardId when signed in; otherwise it flags the
 * request and starts sign-in, whose callback shows the leaderboard on success.
 */
using UnityEngine;
using GooglePlayGames;

public abstract class GamecenterProxy {

	protected string _leaderboardId;
	protected bool _logged;
	protected bool _needShowLeaderboards;

	public GamecenterProxy()
	{
		_initIDs();
	}

	protected abstract void _initIDs();

	protected void _authenticate()
	{
		Social.localUser.Authenticate((bool success) =>
		{
			_logged = success;

			// A leaderboard asked for before sign-in is shown once signed in.
			if (_logged && _needShowLeaderboards)
			{
				_needShowLeaderboards = false;
				showLeaderboard();
			}
		});
	}

	public virtual void showLeaderboard()
	{
		if (_logged)
		{
			PlayGamesPlatform.Instance.ShowLeaderboardUI(_leaderboardId);
		}
		else
		{
			_needShowLeaderboards = true;

			_authenticate();
		}
	}
}
