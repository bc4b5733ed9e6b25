// Stand-in for Unity's Social API and Game Center (UnityEngine.SocialPlatforms): no sign-in service here,
// so the local user signs in at once; a leaderboard shown is logged with its id and time scope.
using System;

namespace UnityEngine.SocialPlatforms
{
    public enum TimeScope { Today, Week, AllTime }

    public interface ILocalUser
    {
        bool authenticated { get; }
        void Authenticate(Action<bool> callback);
    }

    public interface ISocialPlatform
    {
        ILocalUser localUser { get; }
    }

    public class LocalUser : ILocalUser
    {
        readonly string platform;

        public LocalUser(string platform) => this.platform = platform;

        public bool authenticated { get; private set; }

        /// <summary>
        /// Sign-in here succeeds at once and calls back synchronously with true; in Unity, Game
        /// Center authentication completes asynchronously and can report false.
        /// </summary>
        public void Authenticate(Action<bool> callback)
        {
            authenticated = true;
            EngineHost.Write("signed in: local user on " + platform);
            callback(true);
        }
    }
}

namespace UnityEngine.SocialPlatforms.GameCenter
{
    public class GameCenterPlatform : ISocialPlatform
    {
        public ILocalUser localUser { get; } = new LocalUser("Game Center");

        public static void ShowLeaderboardUI(string leaderboardID, TimeScope timeScope) =>
            EngineHost.Write("leaderboard shown on Game Center: " + leaderboardID + " " + timeScope);

        public static void ShowDefaultAchievementCompletionBanner(bool value) =>
            EngineHost.Write("Game Center achievement banner: " + value);
    }
}

namespace UnityEngine
{
    using UnityEngine.SocialPlatforms;
    using UnityEngine.SocialPlatforms.GameCenter;

    public static class Social
    {
        public static ISocialPlatform Active { get; set; } = new GameCenterPlatform();

        public static ILocalUser localUser => Active.localUser;
    }
}
