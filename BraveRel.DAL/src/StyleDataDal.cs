/*
 * Data access for style records: moves one StyleData row to the front of the ordering and reads
 * the largest OrderIndex under a filter.
 */
using System.Data;
using System.Text;
using System.Data.SqlClient;
using BraveRel.Comm;
using BraveRel.Model;
using BraveRel.Redis;

namespace BraveRel.DAL
{
    public class StyleDataDal : StyleData
    {
        private string _dbName;

        /// <summary>
        /// 构造函数
        /// </summary>
        public StyleDataDal()
        {
            _dbName = "";
        }

        /// <summary>
        /// 款式数据构造函数
        /// </summary>
        /// <param name="dbkey"></param>
        public StyleDataDal(string dbkey)
            : base(dbkey)
        {
            _dbName = dbkey;
        }

        /// <summary>
        /// 修改排序
        /// </summary>
        /// <param name="id"></param>
        public bool UpdateSort(long id)
        {
            StringBuilder strSql = new StringBuilder();
            // Two statements in one batch: every other row's orderIndex goes up by 1, then the
            // chosen row is set to 0. Example: rows at 0, 1, 2 with the last one chosen end at 1,
            // 2, 0.
            strSql.Append(@"
            UPDATE StyleData SET orderIndex = orderIndex + 1 where id!=@id
            UPDATE StyleData SET orderIndex = 0 WHERE id = @id");
            SqlParameter[] parameters = { new SqlParameter("@id", SqlDbType.BigInt) };
            parameters[0].Value = id;
            // True when ExecuteSql reports any affected rows.
            return ExecuteSql(strSql.ToString(), parameters) > 0;
        }

        /// <summary>
        /// 获取最大的OrderIndex值
        /// </summary>
        public int GetOrderIndexMax(string wheres)
        {
            // Passes the table, column and the caller's filter to the base GetIntMax.
            return GetIntMax("StyleData", "OrderIndex", wheres);
        }
    }
}
