using System;
using System.Configuration;

namespace UDRCSystem
{
    /// <summary>
    /// Settings read once from the program's App.config (appSettings).
    /// </summary>
    public static class AppConfig
    {
        /// <summary>
        /// Folder of the files sent to the machines; empty means UDClientCenter's default folder.
        /// </summary>
        public static string serverFilePath = ConfigurationManager.AppSettings["serverFilePath"] ?? "";
        public static bool autoScanAfterStart = Convert.ToBoolean(ConfigurationManager.AppSettings["autoScanAfterStart"] ?? "false");
        /// <summary>
        /// Seconds between timed scans; FormClientCenter raises anything under 20 to 20.
        /// </summary>
        public static int autoScanInterval = Convert.ToInt32(ConfigurationManager.AppSettings["autoScanInterval"] ?? "20");
        /// <summary>
        /// Where UDRC_SCAN is sent, and the UDP port the machines listen on.
        /// </summary>
        public static string broadcastAddress = ConfigurationManager.AppSettings["broadcastAddress"] ?? "255.255.255.255";
        public static int udpPort = Convert.ToInt32(ConfigurationManager.AppSettings["udpPort"] ?? "9000");
    }
}
