/*
 * Builds SQL Server connection strings and keeps track of the current database name. The default
 * constructor takes both from the LoginData stored in the web session under "accountItem": it
 * prefers that login's stored connection string, run through Md5Decrypt, and otherwise builds one
 * from its DBName. The string constructor builds one from the name it is given.
 * GetConnectionStrByDBName uses credentials from the config group for the shared system database,
 * then a server entry from ManuConnManager.xml through GetConnXMLByDBName, and finally the string
 * stored through AccountDal. The XML is read into StaticDataHelper.ManuConnManagerDT and reused
 * while that cached table has rows.
 */
using System;
using System.Data;
using System.Linq;
using System.Data.SqlClient;
using System.Configuration;
using BraveRel.Comm;
using BraveRel.Model;
using BraveRel.Model.Enum;
using System.Web;

namespace BraveRel.DAL
{
    public class DBSetting
    {
        /// <summary>
        /// Config group under which every setting below is looked up.
        /// </summary>
        private static readonly string _group = "databaseSettings";
        public static string SettingGroup
        {
            get
            {
                return _group;
            }
        }


        public string ConnectionString { get; set; }


        public string Database { get; set; }

        //公共数据库名称
        private static string sysDb = "WelleLixDB_Sys";//公共数据库

        #region 构造、属性


        /// <summary>
        /// Without a session, a login or its fields, ConnectionString stays null and Database
        /// becomes empty; any exception is logged and swallowed.
        /// </summary>
        public DBSetting()
        {
            string database = string.Empty;
            try
            {
                if (HttpContext.Current != null && HttpContext.Current.Session != null
                    && HttpContext.Current.Session["accountItem"] != null)
                {
                    // If the session value is not LoginData, login is null, the next access throws
                    // and the catch below leaves the defaults in place.
                    LoginData login = HttpContext.Current.Session["accountItem"] as LoginData;
                    if (!string.IsNullOrEmpty(login.DBName))
                    {
                        database = login.DBName;
                    }
                    if (!string.IsNullOrEmpty(login.ConnectionString))
                    {
                        // A stored connection string takes precedence over DBName; it is held
                        // encoded and decoded with Md5Decrypt.
                        ConnectionString = MD5encryption.Md5Decrypt(login.ConnectionString);
                    }
                    else if (!string.IsNullOrEmpty(login.DBName))
                    {
                        // GetConnectionStrByDBName also sets Database as a side effect.
                        ConnectionString = GetConnectionStrByDBName(login.DBName);
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            
            // Placed after the try so Database is assigned even when reading the session failed.
            this.Database = database;
        }



        public DBSetting(string newDatabase)
        {
            // Database is set inside GetConnectionStrByDBName.
            ConnectionString = GetConnectionStrByDBName(newDatabase);
        }

        /// <summary>
        /// Leaves both properties null; the bool argument is not read.
        /// </summary>
        public DBSetting(bool isNullDataBase)
        {

        }

        #endregion

        private static string ServerName
        {
            get
            {
                return ConfigHelper.GetConfig(SettingGroup, "ServerName");
            }
        }

        private static string LoginName
        {
            get
            {
                return ConfigHelper.GetConfig(SettingGroup, "LoginName");
            }
        }

        private static string Password
        {
            get
            {
                // The password is kept encoded in config and decoded with GetDecryptStr on every
                // read.
                return MD5encryption.GetDecryptStr(ConfigHelper.GetConfig(SettingGroup, "Password"));
            }
        }

        private static string SqlDataUser
        {
            get
            {
                return ConfigHelper.GetConfig(SettingGroup, "SqlDataUser");
            }
        }

        private static int SqlServerVer
        {
            get
            {
                var SqlServerVer = ConfigHelper.GetConfig(SettingGroup, "SqlServerVer");
                int verVar;
                // An empty setting returns 2005, and a non-numeric one also falls back to 2005
                // through the catch; for example "2008" gives 2008.
                if (SqlServerVer.Length > 0)
                {
                    try
                    {
                        verVar = System.Convert.ToInt32(SqlServerVer, 10);
                    }
                    catch
                    {
                        verVar = 2005;
                    }
                }
                else
                {
                    return 2005;
                }
                return verVar;
            }
        }

        #region GetConnectionStrByDBName 获取数据库连接字符串
        /// <summary>
        /// 获取数据库连接字符串
        /// </summary>
        /// <param name="dbname"></param>
        /// <param name="isshortconn"></param>
        /// <returns></returns>
        public string GetConnectionStrByDBName(string dbname, bool isshortconn = false)
        {
            // The default template turns on pooling with 5 to 512 connections; isshortconn
            // switches to a minimal template without pool settings.
            string connstrtemp = "data source={0};initial catalog={1};user id={2};password={3};packet size=4096;pooling=true;min pool size=5;max pool size=512;persist security info=False";

            if (isshortconn)
            {
                connstrtemp = "server={0};database={1};user={2};pwd={3}";
            }

            string _connectionString = "";

            if (!string.IsNullOrEmpty(dbname))
            {
                ManuConnManagerXML xmlDB = null;
                // The shared database is matched case-insensitively and takes server and
                // credentials from the config group, not from the XML.
                if (sysDb.ToLower().Equals(dbname.ToLower()))
                {
                    _connectionString = string.Format(connstrtemp
                        , ServerName, sysDb, LoginName, Password);
                }
                else
                {
                    // GetConnXMLByDBName does not return null, and when the name is not listed it
                    // fills the server fields from a fallback entry.
                    xmlDB = GetConnXMLByDBName(dbname);
                    // All four fields must be non-empty before the XML entry is used; its password
                    // is decoded with GetDecryptStr.
                    if (xmlDB != null
                        && !string.IsNullOrEmpty(xmlDB.Database)
                        && !string.IsNullOrEmpty(xmlDB.ServerName)
                        && !string.IsNullOrEmpty(xmlDB.LoginName)
                        && !string.IsNullOrEmpty(xmlDB.Password))
                    {
                        _connectionString = string.Format(connstrtemp
                                    , xmlDB.ServerName, xmlDB.Database
                                    , xmlDB.LoginName, MD5encryption.GetDecryptStr(xmlDB.Password));
                    }

                    // Last resort is the connection string held through AccountDal, decoded with
                    // Md5Decrypt; if that throws, the result stays empty and both messages are
                    // logged.
                    if (string.IsNullOrEmpty(_connectionString))
                    {
                        try
                        {
                            _connectionString = MD5encryption.Md5Decrypt(new AccountDal().GetConnByDbName(dbname));
                        }
                        catch (Exception ex)
                        {
                            ExceptionHandler.HandleException(string.Format("{0}库查询数据库生成连接串失败", dbname));
                            ExceptionHandler.HandleException(ex + "数据库连接" + ex.Message);
                        }
                    }
                }
            }
            // Database is updated even when no connection string was found or dbname was empty.
            this.Database = dbname;
            return _connectionString;
        }
        #endregion

        #region GetConnXMLByDBName获取数据库配置Xml实体
        /// <summary>
        /// 获取数据库配置Xml实体
        /// </summary>
        /// <param name="dbname"></param>
        /// <returns></returns>
        public ManuConnManagerXML GetConnXMLByDBName(string dbname)
        {
            // Database is filled in first, so the result carries the requested name even when the
            // server fields come from another row.
            ManuConnManagerXML xmlDB = new ManuConnManagerXML()
                {
                    Database = dbname
                };
            try
            {
                DataTable dt = Xml2DataTable();
                if (dt != null)
                {
                    DataRow[] drs = dt.Select(string.Format("Database='{0}'", dbname));
                    if (drs == null || drs.Length == 0)
                    {
                        // Example: if "X" is not listed, the WelleLixDB row supplies the server
                        // and login, while the catalog stays "X".
                        drs = dt.Select(string.Format("Database='{0}'", "WelleLixDB"));
                    }
                    if (drs != null && drs.Length>0)
                    {
                        xmlDB.ServerName = drs[0]["ServerName"].ToString();
                        xmlDB.LoginName = drs[0]["LoginName"].ToString();
                        xmlDB.Password = drs[0]["Password"].ToString();
                        // IsRdsDB compares ServerType against DatabaseType.RdsSqlServer.
                        xmlDB.ServerType = Transform.TransInt32(drs[0]["ServerType"].ToString());
                    }
                }
                else
                {
                    ExceptionHandler.HandleException(string.Format("{0}库没有配置文件信息", dbname));
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(string.Format("{0}库配置文件信息生成连接串失败", dbname));
                ExceptionHandler.HandleException(ex);
            }
            

            return xmlDB;
        }
        #endregion


        #region 是否连接RDS数据库
        /// <summary>
        /// 是否连接RDS数据库
        /// </summary>
        /// <param name="dbname"></param>
        /// <returns></returns>
        public bool IsRdsDB(string dbname)
        {
            ManuConnManagerXML xmlDB = GetConnXMLByDBName(dbname);
            // For a name that is not listed, ServerType comes from the fallback row, so the answer
            // reflects that row.
            if (xmlDB == null)
            {
                return false;
            }
            return xmlDB.ServerType == (int)DatabaseType.RdsSqlServer;
        }
        #endregion

        #region 是否存在数据库配置文件中

        /// <summary>
        /// 是否存在数据库配置文件中
        /// </summary>
        /// <param name="dbname"></param>
        /// <returns></returns>
        public bool IsConnfigDB(string dbname)
        {
            // Unlike GetConnXMLByDBName there is no fallback here; only an exact Database match
            // counts.
            bool result = false;
            try
            {
                DataTable dt = Xml2DataTable();
                if (dt != null)
                {
                    DataRow[] drs = dt.Select(string.Format("Database='{0}'", dbname));
                    if (drs != null && drs.Length > 0)
                    {
                        result = true;
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }



            return result;
        }

        #endregion
        #region 把某个生产商数据库的连接配置xml文件读取到DataTable里
        /// <summary>
        ///把某个生产商数据库的连接配置xml文件读取到DataTable里
        /// </summary>
        /// <returns></returns>
        private DataTable Xml2DataTable()
        {
            //缓存
            DataTable dt = StaticDataHelper.ManuConnManagerDT;
            //如果有，下面不执行
            //如果没有，去读取xml文件并读取到类里面
            if (dt == null || dt.Rows == null || dt.Rows.Count <= 0)
            {
                // The path is relative to the application base directory. The table is stored in
                // the shared static cache so later calls skip the file; an empty table is read
                // again on each call.
                dt = XmlHelper.Xml2DataTable(AppDomain.CurrentDomain.BaseDirectory + "WebConfiguration\\Configuration\\ManuConnManager.xml");
                StaticDataHelper.ManuConnManagerDT = dt;
            }
            return dt;
        }
        #endregion
    }
}
