/*
 * Reorders a customer's product categories in MultiLevelProductCategory by running SQL batches
 * through the inherited ExecuteSql. UpdateSort moves one category to index 0 after shifting a list
 * of ids given by the caller. ModifiedSort swaps a category with its nearest released sibling
 * above or below it, and ChangeSort swaps the indexes of two named categories. Each method returns
 * true when ExecuteSql gives a value above zero.
 */
using System.Data;
using System.Data.SqlClient;
using System.Text;

namespace BraveRel.DAL
{
    public class MultiLevelCategoryDal : MultiLevelProductCategory
    {
        public MultiLevelCategoryDal() { }
        public MultiLevelCategoryDal(string dbname) : base(dbname) { }
        #region 排序
        /// <summary>
        /// 排序
        /// </summary>
        /// <param name="manuCategoryId">品牌自定义分类ID</param>
        public bool UpdateSort(long manuCategoryId, System.Guid customerId, string ids)
        {
            // Builds a comma list from the ids text, keeping only entries that parse as long, so
            // the IN clause holds numbers only. For example, "5, x,7" becomes "5,7", and null or
            // empty text leaves the list empty.
            StringBuilder idList = new StringBuilder();
            if (!string.IsNullOrEmpty(ids))
            {
                foreach (string part in ids.Split(','))
                {
                    long value;
                    if (long.TryParse(part.Trim(), out value))
                    {
                        if (idList.Length > 0) idList.Append(",");
                        idList.Append(value);
                    }
                }
            }
            StringBuilder strSql = new StringBuilder();
            // Only the listed categories shift down one before the chosen category is set to 0;
            // other categories of the customer keep their index. If no entry parses, the IN list
            // holds only NULL and matches no row.
            strSql.AppendFormat(@"
        UPDATE MultiLevelProductCategory SET orderIndex = orderIndex + 1 WHERE [CustomerId]=@customerId AND [ManuCategoryId] IN ({0})
        UPDATE MultiLevelProductCategory SET orderIndex = 0 WHERE [ManuCategoryId] = @id AND [CustomerId]=@customerId", idList.Length > 0 ? idList.ToString() : "NULL");
            SqlParameter[] parameters ={
                                          new SqlParameter("@id",SqlDbType.BigInt),
                                          new SqlParameter("@customerId",SqlDbType.UniqueIdentifier),
                                      };
            parameters[0].Value = manuCategoryId;
            parameters[1].Value = customerId;
            return this.ExecuteSql(strSql.ToString(), parameters) > 0 ? true : false;
        }
        #endregion
        #region 分类排序
        /// <summary>
        /// 分类排序
        /// </summary>
        /// <param name="id">分类ID</param>
        /// <param name="isAsc">是否上移</param>
        public bool ModifiedSort(long id, bool isAsc, System.Guid quarazoDataId)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" DECLARE @Id BIGINT = " + id);
            strSql.Append(string.Format(" DECLARE @QuarazoDataId UNIQUEIDENTIFIER = '{0}' ", quarazoDataId));
            strSql.Append(" DECLARE @ChangeId BIGINT = 0 ");
            strSql.Append(" DECLARE @Parent BIGINT = 0 ");
            strSql.Append(" DECLARE @LevelNum INT = 0 ");
            strSql.Append(" DECLARE @OrderIndex INT = 0 ");
            strSql.Append(" DECLARE @ChangeIndex INT = 0 ");
            // Reads the target's parent, level and index. If no row matches, the variables keep
            // their 0 defaults and the sibling search below runs with those values.
            strSql.Append(" SELECT @Parent=d.Parent,@LevelNum=d.LevelNum,@OrderIndex=c.OrderIndex FROM dbo.MultiLevelProductCategory c INNER JOIN ProductCategoryData d ON c.ManuCategoryId=d.Id WHERE c.ManuCategoryId=@Id AND c.CustomerId=@QuarazoDataId ");
            // Picks one sibling row other than the target, with the same parent and level and with
            // both rows released. @ChangeId holds that row's Id column, not its ManuCategoryId,
            // which is why the second update matches on Id.
            strSql.Append(" SELECT TOP 1 @ChangeIndex=c.OrderIndex,@ChangeId=c.Id FROM dbo.MultiLevelProductCategory c INNER JOIN ProductCategoryData d ON c.ManuCategoryId=d.Id ");
            strSql.Append(" WHERE c.ManuCategoryId<>@Id AND d.Parent=@Parent AND d.LevelNum=@LevelNum AND c.CustomerId=@QuarazoDataId AND c.Release=1 AND d.Release=1 ");
            // With isAsc the nearest sibling at or below the target's index is taken; otherwise
            // the nearest at or above it. Equal indexes also qualify. Example: target at 3 with
            // siblings at 1 and 2; isAsc picks 2, and the swap leaves the target at 2 and the
            // sibling at 3.
            if (isAsc)
            {
                strSql.Append(" AND c.OrderIndex<=@OrderIndex ORDER BY c.OrderIndex DESC ");
            }
            else
            {
                strSql.Append(" AND c.OrderIndex>=@OrderIndex ORDER BY c.OrderIndex ASC ");
            }
            // Swaps the two indexes. When no neighbour exists, nothing is changed.
            strSql.Append(" IF @ChangeId<>0 BEGIN UPDATE dbo.MultiLevelProductCategory SET OrderIndex=@ChangeIndex WHERE ManuCategoryId=@Id AND CustomerId=@QuarazoDataId ");
            strSql.Append(" UPDATE dbo.MultiLevelProductCategory SET OrderIndex=@OrderIndex WHERE Id=@ChangeId AND CustomerId=@QuarazoDataId END ");
            return this.ExecuteSql(strSql.ToString()) > 0 ? true : false;
        }
        public bool ChangeSort(long id, long changeId, System.Guid quarazoDataId)
        {
            StringBuilder strSql = new StringBuilder();
            // Swaps the OrderIndex of two categories named by ManuCategoryId, with no check of
            // parent, level or release.
            strSql.Append(" DECLARE @Id BIGINT = " + id);
            strSql.Append(string.Format(" DECLARE @QuarazoDataId UNIQUEIDENTIFIER = '{0}' ", quarazoDataId));
            strSql.Append(" DECLARE @ChangeId BIGINT = " + changeId);
            strSql.Append(" DECLARE @OrderIndex INT = 0 ");
            strSql.Append(" DECLARE @ChangeIndex INT = 0 ");
            // If either category has no row for the customer, its variable stays 0, so the other
            // row is given index 0. For example, a target at 4 with a missing changeId leaves the
            // target at 0.
            strSql.Append(" SELECT @OrderIndex=c.OrderIndex FROM dbo.MultiLevelProductCategory c INNER JOIN ProductCategoryData d ON c.ManuCategoryId=d.Id WHERE c.ManuCategoryId=@Id AND c.CustomerId=@QuarazoDataId ");
            strSql.Append(" SELECT @ChangeIndex=c.OrderIndex FROM dbo.MultiLevelProductCategory c INNER JOIN ProductCategoryData d ON c.ManuCategoryId=d.Id WHERE c.ManuCategoryId=@ChangeId AND c.CustomerId=@QuarazoDataId ");
            strSql.Append(" UPDATE dbo.MultiLevelProductCategory SET OrderIndex=@ChangeIndex WHERE ManuCategoryId=@Id AND CustomerId=@QuarazoDataId ");
            strSql.Append(" UPDATE dbo.MultiLevelProductCategory SET OrderIndex=@OrderIndex WHERE ManuCategoryId=@ChangeId AND CustomerId=@QuarazoDataId ");
            return this.ExecuteSql(strSql.ToString()) > 0 ? true : false;
        }
        #endregion
    }
}
