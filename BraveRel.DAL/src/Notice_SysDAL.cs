using System.Data.SqlClient;
using System.Data.Common;
using BraveRel.Comm;
using BraveRel.Model;

namespace BraveRel.DAL
{
    /// <summary>
    /// 留言
    /// </summary>
	public class Notice_SysDAL:Notice_Sys
	{
        #region 构造函数
        /// <summary>
        /// 构造函数（指定数据库）
        /// </summary>
        /// <param name="dbName">代理商数据库名</param>
        public Notice_SysDAL(string dbName)
            : base(dbName)
        {            
        }
        #endregion
    }
}
