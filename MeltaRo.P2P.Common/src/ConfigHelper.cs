// The site's appSettings (Web.config); an environment variable APPSETTING_<key> comes first (scripts/admin-site.sh
// names this run's stand-ins with it).
using System;
using System.Configuration;

namespace MeltaRo.P2P.Common
{
    /// <summary>
    /// 读取站点配置
    /// </summary>
    public static class ConfigHelper
    {
        /// <summary>
        /// appSettings 中的值，没有时为 null；环境变量 APPSETTING_键名 优先
        /// </summary>
        public static string GetAppSettings(string key)
        {
            return Environment.GetEnvironmentVariable("APPSETTING_" + key) ?? ConfigurationManager.AppSettings[key];
        }
    }
}
