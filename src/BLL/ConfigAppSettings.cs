/*
 * Reads and writes keys in the appSettings section of the executable's own configuration file.
 */
using System.Configuration;

namespace ZBTools.BLL
{
    /// <summary>
    /// 读写程序配置文件 appSettings
    /// </summary>
    public static class ConfigAppSettings
    {
        public static string GetValue(string strKey)
        {
            // Gives null when the key is absent.
            return ConfigurationManager.AppSettings[strKey];
        }

        public static void SetValue(string strKey, string strValue)
        {
            Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            if (config.AppSettings.Settings[strKey] == null)
                config.AppSettings.Settings.Add(strKey, strValue);
            else
                config.AppSettings.Settings[strKey].Value = strValue;
            // Only changed settings are written. RefreshSection drops the cached section so that a
            // following GetValue sees the new value.
            config.Save(ConfigurationSaveMode.Modified);
            ConfigurationManager.RefreshSection("appSettings");
        }
    }
}
