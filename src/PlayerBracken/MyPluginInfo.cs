/*
 * Holds the fixed identifier, display name and version passed to BepInPlugin.
 */
namespace PlayerBracken
{
    public static class MyPluginInfo
    {
        public const string PLUGIN_GUID = "PlayerBracken";
        public const string PLUGIN_NAME = "PlayerBracken";
        public const string PLUGIN_VERSION = "1.0.1";
    }
}
