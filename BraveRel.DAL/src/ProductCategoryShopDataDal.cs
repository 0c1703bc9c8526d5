/*
 * Maintains shop product category rows. It reads the largest OrderIndex, deletes a list of rows in
 * one transaction, and swaps the sort position of a row with its nearest sibling. ModifiedSort
 * builds a single T-SQL batch that finds the row, finds the neighbour and swaps their OrderIndex
 * values on the server.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using BraveRel.Comm;
using System.Data.SqlClient;
using BraveRel.Model;

namespace BraveRel.DAL
{
    public class ProductCategoryShopDataDal : ProductCategoryShopData
    {
        /// <summary>
        /// Stores the database key from the keyed constructor; it is not read elsewhere in this
        /// class.
        /// </summary>
        private string _dbName = string.Empty;
        public ProductCategoryShopDataDal()
        { }
        public ProductCategoryShopDataDal(string dbkey)
            : base(dbkey)
        {
            this._dbName = dbkey;
        }

        /// <summary>
        /// 获取属性的最大值
        /// </summary>
        /// <param name="wheres"></param>
        /// <returns></returns>
        public int GetOrderIndexMax(string wheres)
        {
            // Delegates to the inherited GetIntMax for the OrderIndex column, filtered by the raw
            // condition in wheres.
            return GetIntMax("ProductCategoryShopData", "OrderIndex", wheres);
        }

        /// <summary>
        /// 删除本及其下级分类（视图网站）
        /// </summary>
        /// <param name="idList">过滤操作数据</param>
        /// <returns></returns>
        public bool DeleteOwnAndChild(List<long> idList)
        {
            // 启用事务    
            using (SqlConnection conn = new SqlConnection(ConnectionString))
            {
                conn.Open();
                using (SqlTransaction trans = conn.BeginTransaction())
                {
                    try
                    {
                        //删除所有

                        for (int i = 0; i < idList.Count(); i++)
                        {
                            // Each Id is deleted through the inherited Delete using the shared
                            // transaction, so either all deletions commit or none do.
                            Delete(idList[i], trans);
                        }
                        // 执行语句                           
                        trans.Commit();
                        // The commit happens only after every Delete has run without throwing.
                        return true;
                    }
                    catch (Exception ex)
                    {
                        // Any exception rolls back every deletion made in this call, and the
                        // method returns false.
                        trans.Rollback();
                        return false;
                    }
                }
            }
        }

        /// <summary>
        /// 调整排序
        /// </summary>
        /// <param name="id"></param>
        /// <param name="isAsc"></param>
        /// <returns></returns>
        public bool ModifiedSort(long id, bool isAsc)
        {
            //查询关系
            StringBuilder strSql = new StringBuilder();
            // The id is a long, so concatenation always yields a plain numeric literal.
            strSql.Append(" DECLARE @Id BIGINT = " + id);
            strSql.Append(" DECLARE @ChangeId BIGINT = 0 ");
            strSql.Append(" DECLARE @Parent BIGINT = 0 ");
            strSql.Append(" DECLARE @LevelNum INT = 0 ");
            strSql.Append(" DECLARE @OrderIndex INT = 0 ");
            strSql.Append(" DECLARE @ChangeIndex INT = 0 ");
            strSql.Append(" DECLARE @CustomerId nvarchar(50) = '' ");
            // Loads the row's parent, level, order and customer into variables; if no row has this
            // Id they keep their defaults.
            strSql.Append(" SELECT @Parent=Parent,@LevelNum=LevelNum,@OrderIndex=OrderIndex,@CustomerId=CustomerId FROM dbo.ProductCategoryShopData WHERE Id=@Id ");
            // The swap partner must be a released sibling: same parent, level and customer, and a
            // different Id. The branch below appends its ordering condition.
            strSql.Append(" SELECT TOP 1 @ChangeIndex=OrderIndex,@ChangeId=Id FROM dbo.ProductCategoryShopData WHERE Id<>@Id AND Parent=@Parent AND LevelNum=@LevelNum AND Release=1 AND CustomerId=@CustomerId ");
            if (isAsc)
            {
                // Moving up picks the closest lower-or-equal OrderIndex. Example: siblings at 1, 3
                // and 5 with the target at 3 select the row at 1.
                strSql.Append(" AND OrderIndex<=@OrderIndex ORDER BY OrderIndex DESC ");
            }
            else
            {
                // Moving down picks the closest higher-or-equal OrderIndex. With the same 1, 3, 5
                // example it selects the row at 5.
                strSql.Append(" AND OrderIndex>=@OrderIndex ORDER BY OrderIndex ASC ");
            }

            //修改
            strSql.Append(" IF @ChangeId<>0 BEGIN UPDATE dbo.ProductCategoryShopData SET OrderIndex=@ChangeIndex WHERE Id=@Id ");
            strSql.Append(" UPDATE dbo.ProductCategoryShopData SET OrderIndex=@OrderIndex WHERE Id=@ChangeId END ");

            // Success means ExecuteSql reported a count above zero for the batch.
            return ExecuteSql(strSql.ToString()) > 0;
        }
    }
}
