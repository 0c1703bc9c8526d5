/*
 * Thin wrapper over DBSetting: each member creates a new DBSetting and forwards the call,
 * overwriting the dbSetting field, so no state carries over between calls.
 */
using BraveRel.Comm;
using BraveRel.DAL;
using BraveRel.Model;

namespace BraveRel.BLL
{
    /// <summary>
    /// 数据库连接相关
    /// </summary>
    public class DBSettingBll
    {
        private DBSetting dbSetting;

        /// <summary>
        /// 获取数据库名
        /// </summary>
        public string Database
        {
            get
            {
                dbSetting = new DBSetting();
                return dbSetting.Database;
            }
        }


        public string GetConnectionStrByDBName(string dbname, bool isshortconn = false)
        {
            // Created with the true argument, unlike Database and IsConnfigDB, which use the
            // parameterless constructor.
            dbSetting= new DBSetting(true);
            return dbSetting.GetConnectionStrByDBName(dbname,isshortconn);
        }

        /// <summary>
        /// 判断数据库是否存在
        /// </summary>
        /// <param name="dbname"></param>
        /// <returns></returns>
        public bool IsConnfigDB(string dbname)
        {

            dbSetting = new DBSetting();
            return dbSetting.IsConnfigDB(dbname);

        }
    }
}
