using System.Configuration;

namespace Framework.Configuration
{
    /// <summary>
    /// Switches read from the host application's appSettings: "true" turns a level on, and a
    /// missing key leaves it off.
    /// </summary>
    public static class ConfiguredSettings
    {
        public static bool EnableLogPubSubs { get { return IsOn("EnableLogPubSubs"); } }
        public static bool EnableLogDebugs { get { return IsOn("EnableLogDebugs"); } }
        public static bool EnableLogInformations { get { return IsOn("EnableLogInformations"); } }
        public static bool EnableLogWarnings { get { return IsOn("EnableLogWarnings"); } }
        public static bool EnableLogErrors { get { return IsOn("EnableLogErrors"); } }

        private static bool IsOn(string key)
        {
            bool value;
            return bool.TryParse(ConfigurationManager.AppSettings[key], out value) && value;
        }
    }
}
