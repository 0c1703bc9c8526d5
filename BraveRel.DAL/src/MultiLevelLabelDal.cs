/*
 * Moves one label of a customer to the front of the MultiLevelLabel order with a two-statement SQL
 * batch run through the inherited ExecuteSql. It returns true when that call gives a value above
 * zero.
 */
using System.Text;
using System.Data.SqlClient;
using System.Data;

namespace BraveRel.DAL
{
    public class MultiLevelLabelDal : MultiLevelLabel
    {
        public MultiLevelLabelDal() { }
        public MultiLevelLabelDal(string dbname) : base(dbname) { }
        #region 排序
        /// <summary>
        /// 排序
        /// </summary>
        /// <param name="manuLabelId">品牌标签ID</param>
        public bool UpdateSort(long manuLabelId, System.Guid customerId)
        {
            StringBuilder strSql = new StringBuilder();
            // All of the customer's labels, including the target, rise by one before the target is
            // set to 0, so the order of the two statements matters. If manuLabelId has no row,
            // every label shifts and none holds 0.
            strSql.Append(@"
        UPDATE [MultiLevelLabel] SET [OrderIndex] = [OrderIndex] + 1 WHERE [CustomerId]=@customerId
        UPDATE [MultiLevelLabel] SET [OrderIndex] = 0 WHERE [ManuLabelId] = @id AND [CustomerId]=@customerId");
            SqlParameter[] parameters ={
                                          new SqlParameter("@id",SqlDbType.BigInt),
                                          new SqlParameter("@customerId",SqlDbType.UniqueIdentifier),
                                      };
            parameters[0].Value = manuLabelId;
            parameters[1].Value = customerId;

            return this.ExecuteSql(strSql.ToString(), parameters) > 0 ? true : false;
        }
        #endregion
    }
}
