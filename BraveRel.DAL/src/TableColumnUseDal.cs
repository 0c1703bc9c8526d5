/*
 * Data-access class for TableColumnUse. Its constructors either pass a database key to the base
 * class or leave it at the base default, and the key is also kept in _dbName.
 */
using System.Data.SqlClient;
using BraveRel.Comm;
namespace BraveRel.DAL
{
    /// <summary>
	/// 数据访问类:TableColumnUse
	/// </summary>
	public class TableColumnUseDal:TableColumnUse
    {
        private string _dbName;

        /// <summary>
        /// 默认的构造方法
        /// </summary>
        public TableColumnUseDal()
        {
            _dbName = "";
        }
        /// <summary>
        /// 带参数的构造方法，指定连接的数据库。
        /// </summary>
        /// <param name="dbkey"></param>
        public TableColumnUseDal(string dbkey)
            : base(dbkey)
        {
            _dbName = dbkey;
        }
    }
    
}
