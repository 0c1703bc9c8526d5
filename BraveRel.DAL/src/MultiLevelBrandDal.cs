/*
 * Moves one brand of a customer to the front of the MultiLevelBrand order with a single
 * two-statement SQL batch run by the inherited ExecuteSql.
 */
using System.Text;
using System.Data.SqlClient;
using System.Data;

namespace BraveRel.DAL
{
    public class MultiLevelBrandDal : MultiLevelBrand
    {
        public MultiLevelBrandDal() { }
        public MultiLevelBrandDal(string dbname) : base(dbname) { }
        #region 排序
        /// <summary>
        /// 排序
        /// </summary>
        public bool UpdateSort(long manuBrandId, System.Guid customerId)
        {
            StringBuilder strSql = new StringBuilder();
            // Every brand of the customer, including the chosen one, rises by one, and then the
            // chosen one is set to 0. In the reverse order the target would end at 1. Example:
            // A=0, B=1, C=2; choosing C gives A=1, B=2, C=0.
            strSql.Append(@"
            UPDATE MultiLevelBrand SET orderIndex = orderIndex + 1 WHERE [CustomerId]=@customerId
            UPDATE MultiLevelBrand SET orderIndex = 0 WHERE ManuBrandId = @id AND [CustomerId]=@customerId");
            SqlParameter[] parameters ={
                                          new SqlParameter("@id",SqlDbType.BigInt),
                                          new SqlParameter("@customerId",SqlDbType.UniqueIdentifier),
                                      };
            parameters[0].Value = manuBrandId;
            parameters[1].Value = customerId;
            return this.ExecuteSql(strSql.ToString(), parameters) > 0 ? true : false;
        }
        #endregion
    }
}
