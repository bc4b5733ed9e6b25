namespace GooglePlayGames
{
    /// <summary>
    /// Describes the plugin version that is currently installed.
    /// </summary>
    public class PluginVersion
    {
        /// <summary>
        /// Constant describing the current C++ plugin version.
        /// </summary>
        public const string VersionKeyCPP = "00911";
        /// <summary>
        /// Constant describing the current Unity5 plugin version.
        /// </summary>
        public const string VersionKeyU5 = "00915";
        /// <summary>
        /// Constant describing the current plugin version integer.
        /// </summary>
        public const int VersionInt = 2325;
        /// <summary>
        /// Constant describing the current plugin version.
        /// </summary>
        public const string VersionString = "0.9.15";
        /// <summary>
        /// Constant describing the current version key.
        /// </summary>
        public const string VersionKey = VersionKeyU5;
        /// <summary>
        /// Constant representing the minimumg version of gmscore code for Achievements and Events.
        /// </summary>
        public const int MinGmsCoreVersionCode = 0;
    }
}
