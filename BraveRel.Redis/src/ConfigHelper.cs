/*
 * Supplies the cache server's host, port, account and password by looking each one up in the
 * "redisSettings" group of the "redis" configuration file under the application's
 * WebConfiguration\Configuration folder. RedisBase reads these properties each time it builds a
 * client or a pool manager.
 */
using BraveRel.Comm;

namespace BraveRel.Redis
{
    /// <summary>
    /// Static accessors for the cache server settings. Every value except the folder path is
    /// re-read through BraveRel.Comm.ConfigHelper on each access.
    /// </summary>
    public class ConfigHelper
    {
        /// <summary>
        /// 配置文件目录
        /// </summary>
        public static string ConfigurationBasePath
        {
            // Recomputed on every access from SystemPath.PhysicalApplicationPath. The relative
            // part ends in a backslash, so the result names a folder rather than a file.
            get { return System.IO.Path.Combine(SystemPath.PhysicalApplicationPath, @"WebConfiguration\Configuration\"); }
        }

        private static readonly string _filename = "redis";
        public static string ConfigFileName
        {
            get { return _filename; }
        }

        private static readonly string _group = "redisSettings";

        public static string SettingGroup
        {
            get { return _group; }
        }

        public static string RedisHosts
        {
            get
            {
                // The full namespace is required because, inside BraveRel.Redis, the bare name
                // ConfigHelper resolves to this class and not to the one in BraveRel.Comm.
                return BraveRel.Comm.ConfigHelper.GetConfig(ConfigurationBasePath, ConfigFileName, SettingGroup, "RedisHosts");
            }
        }

        public static string RedisPort
        {
            get
            {
                return BraveRel.Comm.ConfigHelper.GetConfig(ConfigurationBasePath, ConfigFileName, SettingGroup, "RedisPort");
            }
        }

        public static string RedisAccount
        {
            get
            {
                return BraveRel.Comm.ConfigHelper.GetConfig(ConfigurationBasePath, ConfigFileName, SettingGroup, "RedisAccount");
            }
        }

        public static string RedisPassword
        {
            get
            {
                return BraveRel.Comm.ConfigHelper.GetConfig(ConfigurationBasePath, ConfigFileName, SettingGroup, "RedisPassword");
            }
        }

    }
}
