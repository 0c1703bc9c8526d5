/*
 * Adds one ordering operation to the MultiLevelPacking base class: UpdateSort moves one packing
 * row to the front of a customer's custom order by sending two UPDATE statements as a single
 * parameterised batch through the inherited ExecuteSql.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;

using BraveRel.Model;
/*业务逻辑层（类库)：
*
*类名：MultiLevelPackingDal.cs
*功能：业务逻辑层:代理商多级打包表，处理数据库操作业务逻辑（辅助方法）类MultiLevelPacking的扩展。
*/
namespace BraveRel.DAL
{
    #region 公有方法

    /// <summary>
    /// 代理商多级打包表。
	/// 辅助方法
    /// </summary>
	public class MultiLevelPackingDal : MultiLevelPacking
	{
        #region 构造函数

        /// <summary>
        /// 构造函数（不指定数据库）
        /// </summary>
        public MultiLevelPackingDal()
            : base()
        {
        }

        /// <summary>
        /// 构造函数（指定数据库）
        /// </summary>
        /// <param name="dbname">代理商数据库名</param>
        public MultiLevelPackingDal(string dbname)
            : base(dbname)
        {
        }

        #endregion

        #region 方法=操作=U 更新方法

        /// <summary>
        /// 自定义排序(向上排) 产品套餐
        /// </summary>
        /// <param name="manuUnitId">主键ID</param>
        /// <param name="customerId">客户ID</param>
        /// <returns>true:成功, false:失败</returns>
        public bool UpdateSort(long manuUnitId, Guid customerId)
        {
            StringBuilder strSql = new StringBuilder();
            // Every row of the customer, including the target, is first shifted down one place,
            // then the target is set to 0; e.g. indexes 0,1,2 with the target at 2 become 1,2,0,
            // so the target sorts first and the others keep their relative order.
            strSql.Append("\r\n            UPDATE MultiLevelPacking SET orderIndex = orderIndex + 1 WHERE CustomerId=@customerId\r\n            UPDATE MultiLevelPacking SET orderIndex = 0 WHERE ManuPackingId = @id AND CustomerId=@customerId");
            SqlParameter[] parameters = { 
                                             new SqlParameter("@id",SqlDbType.BigInt),
                                             new SqlParameter("@customerId",SqlDbType.UniqueIdentifier)
                                        };
            // manuUnitId is bound to @id, which the second statement matches against
            // ManuPackingId.
            parameters[0].Value = manuUnitId;
            parameters[1].Value = customerId;
            return ExecuteSql(strSql.ToString(), parameters) > 0;
        }
        #endregion
    }
    #endregion
}
