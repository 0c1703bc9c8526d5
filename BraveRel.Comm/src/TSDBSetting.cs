/*
 * Builds SQL Server connection strings for the TS database. Server, login and password are read
 * from the "databaseSettings" configuration group on every access, while the catalog is an
 * instance value. The parameterless constructor takes the catalog from the logged-in user's
 * session entry, and the other constructor takes it directly. ConnectionString then combines that
 * catalog with the static settings, and SqlServerVer parses a configured version number with 2005
 * as its fallback.
 */
using System;
using System.Web;
using BraveRel.Model;
using System.Data.SqlClient;

namespace BraveRel.Comm
{
    /// <summary>
    /// TS数据库连接字符串设定
    /// </summary>
    public class TSDBSetting
    {
        /// <summary>
        /// Group name shared by every static setting getter below; each config key is looked up
        /// inside it.
        /// </summary>
        static readonly string _group = "databaseSettings";
        public static string SettingGroup
        {
            get
            {
                return _group;
            }
        }

        public TSDBSetting()
        {
            string dbName = string.Empty;
            // Outside a web request HttpContext.Current is null, and a session value that is not a
            // LoginData makes item null; either way the exception goes to ExceptionHandler and
            // Database stays the empty string.
            try
            {
                //取出用户信息
                if (HttpContext.Current.Session != null && HttpContext.Current.Session["accountItem"] != null)
                {
                    LoginData item = HttpContext.Current.Session["accountItem"] as LoginData;
                    if (!string.IsNullOrEmpty(item.DBName))
                    {
                        dbName = item.DBName;
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            this.Database = dbName;
        }
        public string ConnectionString
        {
            get
            {
                // Each access rebuilds the string and rereads config. ADO.NET pools by exact
                // connection string, so each distinct Database value gets its own pool of 5 to 512
                // connections; Connect Timeout is in seconds.
                return string.Format(
                    "data source={0};initial catalog={1};user id={2};password={3};packet size=4096;pooling=true;min pool size=5;max pool size=512;persist security info=False;Connect Timeout=300",
                    ServerName,
                    this.Database,
                    LoginName,
                    Password);
            }
        }
        public TSDBSetting(string newDatabase)
        {
            this.Database = newDatabase;
        }
        public static string ServerName
        {
            get
            {
                return ConfigHelper.GetConfig(SettingGroup, "ServerName");
            }
        }
        public string Database { get; set; }

        public static string LoginName
        {

            get
            {
                return ConfigHelper.GetConfig(SettingGroup, "LoginName");
            }
        }

        public static string Password
        {

            get
            {
                return MD5encryption.GetDecryptStr(ConfigHelper.GetConfig(SettingGroup, "Password"));
            }
        }
        public static string SqlDataUser
        {
            get
            {
                return ConfigHelper.GetConfig(SettingGroup, "SqlDataUser");
            }
        }


        public static int SqlServerVer
        {
            get
            {
                // Empty text returns 2005 at once. Text that Convert.ToInt32 rejects, such as
                // "abc" or a value beyond Int32, is caught and also gives 2005, while "2012" gives
                // 2012.
                string ver = ConfigHelper.GetConfig(SettingGroup, "SqlServerVer");
                int result;
                if (ver.Length > 0)
                    try
                    {
                        result = Convert.ToInt32(ver, 10);
                    }
                    catch
                    {
                        result = 2005;
                    }
                else
                    return 2005;
                return result;
            }
        }

        /// <summary>
        /// 指定数据库是否是RDS数据库
        /// </summary>
        /// <param name="dbname"></param>
        /// <returns></returns>
        public bool IsRdsDB(string dbname)
        {
            return false;
        }
    }
}
