// Stand-in for the Google Play Games plug-in: activating it makes it the social platform; its sign-in
// is the engine stand-in's local user; a leaderboard shown is logged with its id.
using System;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
    public class PlayGamesPlatform : ISocialPlatform
    {
        public static bool DebugLogEnabled;

        public ILocalUser localUser { get; } = new LocalUser("Play Games");

        public static PlayGamesPlatform Instance { get; private set; }

        public void ShowLeaderboardUI(string leaderboardId) => EngineHost.Write("leaderboard shown on Play Games: " + leaderboardId);

        public static PlayGamesPlatform Activate()
        {
            Instance = new PlayGamesPlatform();
            Social.Active = Instance;
            return Instance;
        }
    }
}

namespace GooglePlayGames.BasicApi
{
    public interface OnStateLoadedListener
    {
    }

    public interface AppStateClient
    {
        void LoadState(int slot, OnStateLoadedListener listener);
        void UpdateState(int slot, byte[] data, OnStateLoadedListener listener);
    }
}

namespace GooglePlayGames.OurUtils
{
    public static class Misc
    {
        public static T CheckNotNull<T>(T value)
        {
            if (value == null)
            {
                throw new ArgumentNullException();
            }
            return value;
        }
    }
}
