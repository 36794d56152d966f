/*
 * Holds compile-time version constants: three key strings, an integer form, a dotted version
 * string and a minimum core version code.
 */
namespace GooglePlayGames
{
    public class PluginVersion
    {
        public const string VersionKeyCPP = "00911";
        public const string VersionKeyU5 = "00915";
        public const string VersionKey = "00920";
        public const int VersionInt = 0x920;
        public const string VersionString = "0.9.20";
        public const int MinGmsCoreVersionCode = 0;
    }
}
