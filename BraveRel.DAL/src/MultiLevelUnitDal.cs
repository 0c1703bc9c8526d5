/*
 * Moves one unit of a customer to the front of the MultiLevelUnit order with a two-statement SQL
 * batch run by the inherited ExecuteSql.
 */
using System.Text;
using System.Data.SqlClient;
using System.Data;

namespace BraveRel.DAL
{
    public class MultiLevelUnitDal : MultiLevelUnit
    {
        public MultiLevelUnitDal() { }
        public MultiLevelUnitDal(string dbname) : base(dbname) { }
        #region 排序
        /// <summary>
        /// 排序
        /// </summary>
        /// <param name="manuUnitId">商品单位ID</param>
        public bool UpdateSort(long manuUnitId, System.Guid customerId)
        {
            StringBuilder strSql = new StringBuilder();
            // Shifting every unit of the customer first and then zeroing the target leaves the
            // target alone at 0. For example, with units at 0 and 1, choosing the second gives 1
            // and 0.
            strSql.Append(@"
            UPDATE MultiLevelUnit SET orderIndex = orderIndex + 1 WHERE CustomerId=@customerId
            UPDATE MultiLevelUnit SET orderIndex = 0 WHERE ManuUnitId = @id AND CustomerId=@customerId");
            SqlParameter[] parameters ={
new SqlParameter("@id",SqlDbType.BigInt),
new SqlParameter("@customerId",SqlDbType.UniqueIdentifier),
                                      };
            parameters[0].Value = manuUnitId;
            parameters[1].Value = customerId;
            return this.ExecuteSql(strSql.ToString(), parameters) > 0 ? true : false;
        }
        #endregion
    }
}
