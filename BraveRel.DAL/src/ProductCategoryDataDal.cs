/*
 * Provides data access for product categories on top of an inherited base class. Operations that
 * touch several tables (deleting categories, or adding one with its multi-level rows and inherited
 * discounts) open one connection and transaction and pass it to the base class and to helper
 * objects built per call from the stored database key. Sort changes run as inline SQL batches.
 * Initial sorting and moving run as stored procedures whose output and return values are read
 * after execution. The remaining helpers run single-value queries over database functions, or
 * select from a view.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using BraveRel.Model;
using BraveRel.Comm;

namespace BraveRel.DAL
{
    public class ProductCategoryDataDal : ProductCategoryData
    {

        #region 构造函数

        public ProductCategoryDataDal() { }
      /// <summary>
      /// Helper data-access objects kept as fields. They are rebuilt from _dbName at the start of
      /// DeleteOwnAndChild and AddWithMultiLevel, so they are null until one of those methods runs.
      /// </summary>
      MultiLevelProductCategory mlCategoryDal;
      ProductCategoryDiscountDal categoryDiscountDal;
      LevelDataDal levelDal;
      /// <summary>
      /// Holds the key passed to the keyed constructor, and is handed on to every helper this class
      /// builds. The parameterless constructor leaves it empty.
      /// </summary>
      string _dbName = string.Empty;
        public ProductCategoryDataDal(string dbkey) : base(dbkey) { _dbName = dbkey; }

        #endregion

        #region 方法

        /// <summary>
        /// For each id, deletes the category row, its MultiLevelProductCategory rows (matched on
        /// ManuCategoryId) and its discount rows (matched on CategoryId), all in one transaction.
        /// Any exception rolls back every id and returns false. An empty list commits nothing and
        /// returns true.
        /// </summary>
        public bool DeleteOwnAndChild(List<long> idList)
        {
          bool flag = false;
            mlCategoryDal = new MultiLevelProductCategory(_dbName);
            categoryDiscountDal = new ProductCategoryDiscountDal(_dbName);
          using (SqlConnection conn = new SqlConnection(ConnectionString))
          {
            conn.Open();
            SqlTransaction sqlTran = conn.BeginTransaction();
            try
            {
              for (int i = 0; i < idList.Count(); i++)
              {
                Delete(idList[i], sqlTran);
                  // The ids are longs, so the formatted filters are plain numeric comparisons.
                  mlCategoryDal.DeleteByWhere(string.Format("[ManuCategoryId]={0}", idList[i]), sqlTran);
                  categoryDiscountDal.DeleteByWhere(string.Format("CategoryId={0}",idList[i]),sqlTran);
              }
              sqlTran.Commit();
              flag = true;
            }
            catch (Exception e)
            {
              // The exception is not passed on or reported here; the false result is the only sign
              // of failure.
              sqlTran.Rollback();
            }
          }
          return flag;
        }

        /// <summary>
        /// 将该id置顶,改变所有的Order都加1,该项设置为0
        /// </summary>
        /// <param name="id">置顶的模型id</param>
        /// <returns></returns>
        public bool UpdateSort(long id)
        {
          StringBuilder strSql = new StringBuilder();
          // The two statements run as one batch. The first raises every row on the same levelNum
          // as @id by one, including @id itself, whatever its parent. The second then sets @id to
          // 0. Example: indexes 0,1,2 where row C (index 2) is pinned become 1,2,3, then C becomes
          // 0, giving 1,2,0.
          strSql.Append(@"
        UPDATE ProductCategoryData SET orderIndex = orderIndex + 1 WHERE levelNum =(SELECT  levelNum From ProductCategoryData WHERE id = @id)  
        UPDATE ProductCategoryData SET orderIndex = 0 WHERE id = @id");

          SqlParameter[] parameters = { new SqlParameter("@id", System.Data.SqlDbType.BigInt) };
          parameters[0].Value = id;

          // Success means ExecuteSql returned a positive count.
          return ExecuteSql(strSql.ToString(),parameters) > 0;
        }

        /// <summary>
        /// Swaps OrderIndex between this category and its nearest released sibling with the same
        /// Parent, LevelNum and CustomerId. The sibling is the one above when isAsc is true and the
        /// one below otherwise.
        /// </summary>
        public bool ModifiedSort(long id, bool isAsc)
        {
          StringBuilder sbSql = new StringBuilder();
          // The id is a long, so it is concatenated straight into the batch as a numeric literal.
          sbSql.Append(" DECLARE @Id BIGINT = " + id);           //模型ID
          sbSql.Append(" DECLARE @ChangeId BIGINT = 0 ");        //要修改的下级或者上级模型ID
          sbSql.Append(" DECLARE @Parent BIGINT = 0 ");          //上级ID
          sbSql.Append(" DECLARE @LevelNum INT = 0 ");           //所在层级
          sbSql.Append(" DECLARE @OrderIndex INT = 0 ");         //当前排序
          sbSql.Append(" DECLARE @ChangeIndex INT = 0 ");        //修改的排序
          sbSql.Append(" DECLARE @CustomerId nvarchar(50) = '' ");        //客户ID

          sbSql.Append(" SELECT @Parent=Parent,@LevelNum=LevelNum,@OrderIndex=OrderIndex,@CustomerId=CustomerId FROM dbo.ProductCategoryData WHERE Id=@Id ");
          // TOP 1 with the ORDER BY appended next picks the nearest neighbour. Example: at index 5
          // with siblings at 3, 4 and 7, moving up picks 4 (the rows become 4 and 5) and moving
          // down picks 7. Because the comparison includes equality, a sibling with the same index
          // can be picked, and the swap then changes nothing.
          sbSql.Append(" SELECT TOP 1 @ChangeIndex=OrderIndex,@ChangeId=Id FROM dbo.ProductCategoryData WHERE Id<>@Id AND Parent=@Parent AND LevelNum=@LevelNum AND Release=1 AND CustomerId=@CustomerId ");
          // This text continues the WHERE clause of the previous statement, so it must be appended
          // right after it.
          if (isAsc)//上移
          {
            sbSql.Append(" AND OrderIndex<=@OrderIndex ORDER BY OrderIndex DESC ");
          }
          else//下移
          {
            sbSql.Append(" AND OrderIndex>=@OrderIndex ORDER BY OrderIndex ASC ");
          }
          // @ChangeId stays 0 when no sibling matched, and then neither UPDATE runs.
          sbSql.Append(" IF @ChangeId<>0 BEGIN UPDATE dbo.ProductCategoryData SET OrderIndex=@ChangeIndex WHERE Id=@Id ");
          sbSql.Append(" UPDATE dbo.ProductCategoryData SET OrderIndex=@OrderIndex WHERE Id=@ChangeId END ");

          return ExecuteSql(sbSql.ToString()) > 0;
        }

        public bool InitiSort(Guid ManufacturersId, Guid CustomerId, bool IsAgency, out string strMsg)
        {
          strMsg = string.Empty;
          try
          {
            SqlParameter[] parameters = {
                new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier), 
                new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier), 
                new SqlParameter("@IsAgency", SqlDbType.Bit),
                new SqlParameter("@ErrMsg", SqlDbType.NVarChar,200),
                new SqlParameter("@ReturnValue", SqlDbType.Int)
                                      };
            parameters[0].Value = ManufacturersId;
            parameters[1].Value = CustomerId;
            parameters[2].Value = IsAgency;
            // The output and return-value parameters are filled only after ExecuteNonQuery
            // completes. They are read further down, after the connection is disposed.
            parameters[3].Direction = ParameterDirection.Output;
            parameters[4].Direction = ParameterDirection.ReturnValue;

            using (SqlConnection conn = new SqlConnection(ConnectionString))
            {
              if (conn.State == ConnectionState.Closed) { conn.Open(); }
              using (SqlCommand sqlCmd = BuildQueryCommand(conn, "Proc_ProductCategory_InitiSort", parameters))
              {
                sqlCmd.CommandType = CommandType.StoredProcedure;
                sqlCmd.CommandTimeout = 60;
                sqlCmd.ExecuteNonQuery();
              }
            }

            // A null or DBNull message becomes an empty string. A missing return value becomes 0,
            // which counts as failure.
            strMsg = (parameters[3].Value != null && parameters[3].Value != DBNull.Value) ? Convert.ToString(parameters[3].Value) : string.Empty;
            int i = (parameters[4].Value != null && parameters[4].Value != DBNull.Value) ? Convert.ToInt32(parameters[4].Value) : 0;
            if (i == 1)
              return true;
            else
              return false;
          }
          catch (Exception e)
          {
            // The exception is reported and also copied into strMsg, so the caller gets false with
            // a message instead of an exception.
            ExceptionHandler.HandleException(e);
            strMsg = "异常：" + e.Message;
            return false;
          }
        }

        /// <summary>
        /// Sets the IsPcProductListShow flag on one category. Returns false when no row has that
        /// id.
        /// </summary>
        public bool SetCategorySwitch(long id,bool isOpen)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append(@"UPDATE ProductCategoryData SET IsPcProductListShow = @IsPcProductListShow WHERE id = @id");
            SqlParameter[] parameters = { 
            new SqlParameter("@id", System.Data.SqlDbType.BigInt),
            new SqlParameter("@IsPcProductListShow", System.Data.SqlDbType.Bit) 
            };
            parameters[0].Value = id;
            parameters[1].Value = isOpen;
            return ExecuteSql(strSql.ToString(), parameters) > 0;
        }

        /// <summary>
        /// Runs Proc_Product_MoveCategory with the fixed operation "MoveCategory". It succeeds when
        /// the return value is positive, unlike InitiSort, which requires exactly 1.
        /// </summary>
        public bool MoveProductCategory(Guid ManufacturersId,long oldId,long newId, out string strMsg)
        {
          strMsg = string.Empty;
          bool flag = false;
          try
          {
            SqlParameter[] parameters = {
                new SqlParameter("@Operate", SqlDbType.VarChar,50), 
                new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier), 
                new SqlParameter("@CategoryOldId", SqlDbType.VarChar,100), 
                new SqlParameter("@CategoryNewId", SqlDbType.VarChar,100), 
                new SqlParameter("@ErrorInfo", SqlDbType.NVarChar,100),
                new SqlParameter("@ReturnValue", SqlDbType.Int)
                                      };
            parameters[0].Value = "MoveCategory";
            parameters[1].Value = ManufacturersId;
            // The long ids are assigned to VarChar parameters and are sent as text.
            parameters[2].Value = oldId;
            parameters[3].Value = newId;
            parameters[4].Direction = ParameterDirection.Output;
            parameters[5].Direction = ParameterDirection.ReturnValue;

            using (SqlConnection conn = new SqlConnection(ConnectionString))
            {
              if (conn.State == ConnectionState.Closed) { conn.Open(); }
              using (SqlCommand sqlCmd = BuildQueryCommand(conn, "Proc_Product_MoveCategory", parameters))
              {
                sqlCmd.CommandType = CommandType.StoredProcedure;
                sqlCmd.CommandTimeout = 60;
                sqlCmd.ExecuteNonQuery();
              }
            }

            strMsg = (parameters[4].Value != null && parameters[4].Value != DBNull.Value) ? Convert.ToString(parameters[4].Value) : string.Empty;
            int i = (parameters[5].Value != null && parameters[5].Value != DBNull.Value) ? Convert.ToInt32(parameters[5].Value) : 0;
            if (i > 0)
              flag = true;
            return flag;
          }
          catch (Exception e)
          {
            ExceptionHandler.HandleException(e);
            strMsg = "异常：" + e.Message;
            return flag;
          }
        }

        /// <summary>
        /// Inserts a category and its multi-level rows in one transaction. When the category has a
        /// parent, it first copies discount rows from the parent, or the parent and grandparent,
        /// for each released level. item.CustomerId is used as the ManufacturersId throughout.
        /// </summary>
        public bool AddWithMultiLevel(Model.ProductCategoryData item, List<Model.MultiLevelProductCategory> mlList)
        {
            bool flag = false;
            mlCategoryDal = new MultiLevelProductCategory(_dbName);
            categoryDiscountDal = new ProductCategoryDiscountDal(_dbName);
            levelDal = new LevelDataDal(_dbName);
            using (SqlConnection conn = new SqlConnection(ConnectionString))
            {
                conn.Open();
                SqlTransaction sqlTran = conn.BeginTransaction();
                try
                {
                    List<Model.ProductCategoryDiscount> cateDisList = new List<Model.ProductCategoryDiscount>();
                    // A top-level category (Parent 0) gets no discount rows.
                    if (item.Parent != 0)
                    {
                        //有上级分类
                        long oneCategoryId = 0;
                        long twoCategoryId = 0;
                        IList<Model.ProductCategoryDiscount> idList = new List<Model.ProductCategoryDiscount>();
                        // Loads the released levels whose ManufacturersId equals item.CustomerId.
                        // Each discount row built below belongs to one of these levels.
                        IList<Model.LevelData> levelList = DataTableHelper.DataTableToList<Model.LevelData>(levelDal.GetList(string.Format("ManufacturersId='{0}' AND Release=1", item.CustomerId)));

                        // The parent is read without sqlTran, so this lookup runs outside the
                        // transaction.
                        Model.ProductCategoryData parentCate = GetModel(item.Parent);

                        // The parent is top-level. For each level that has a parent discount row,
                        // that row's ratio is copied unchanged, even a zero.
                        if (parentCate.Parent == 0) //一级分类
                        {
                            oneCategoryId = parentCate.Id;
                            idList = DataTableHelper.DataTableToList<Model.ProductCategoryDiscount>(categoryDiscountDal.GetList(string.Format("ManufacturersId='{0}' AND CategoryId={1}", item.CustomerId, item.Parent)));
                            if (idList != null && idList.Count > 0)
                            {
                                foreach (Model.LevelData level in levelList)
                                {
                                    Model.ProductCategoryDiscount levelDis = idList.FirstOrDefault(t => t.LevelId == level.Id);
                                    if (levelDis != null)
                                    {
                                        cateDisList.Add(new Model.ProductCategoryDiscount()
                                        {
                                            Id = GetRandomId.CreateModelId(),
                                            ManufacturersId = item.CustomerId,
                                            LevelId = level.Id,
                                            CategoryId = item.Id,
                                            DiscountRatio = levelDis.DiscountRatio,
                                            Release = true
                                        });
                                    }
                                }
                            }
                        }
                        else //二级分类
                        {
                            // The parent is itself a child, so the grandparent is
                            // parentCate.Parent. Both sets of discounts are loaded in one query.
                            oneCategoryId = parentCate.Parent;
                            twoCategoryId = parentCate.Id;
                            idList = DataTableHelper.DataTableToList<Model.ProductCategoryDiscount>(categoryDiscountDal.GetList(string.Format("ManufacturersId='{0}' AND CategoryId IN ({1},{2})", item.CustomerId, oneCategoryId, twoCategoryId)));

                            if (idList != null && idList.Count > 0)
                            {
                                foreach (Model.LevelData level in levelList)
                                {
                                    decimal discountRatio = 0;
                                    // The parent's ratio takes precedence and the grandparent's is
                                    // the fallback. Example: parent 0.9 and grandparent 0.8 gives
                                    // 0.9; grandparent 0.8 only gives 0.8. A parent row with 0
                                    // still wins, giving 0.
                                    Model.ProductCategoryDiscount cateDis1 = idList.FirstOrDefault(t => t.CategoryId == twoCategoryId && t.LevelId == level.Id);
                                    Model.ProductCategoryDiscount cateDis2 = idList.FirstOrDefault(t => t.CategoryId == oneCategoryId && t.LevelId == level.Id);
                                    if (cateDis1 != null)
                                    {
                                        discountRatio = cateDis1.DiscountRatio;
                                    }
                                    else if (cateDis2 != null)
                                    {
                                        discountRatio = cateDis2.DiscountRatio;
                                    }

                                    // Unlike the branch above, ratios of zero or less produce no
                                    // row here.
                                    if (discountRatio > 0)
                                    {
                                        cateDisList.Add(new Model.ProductCategoryDiscount()
                                        {
                                            Id = GetRandomId.CreateModelId(),
                                            ManufacturersId = item.CustomerId,
                                            LevelId = level.Id,
                                            CategoryId = item.Id,
                                            DiscountRatio = discountRatio,
                                            Release = true
                                        });
                                    }
                                }
                            }
                        }

                        foreach (Model.ProductCategoryDiscount model in cateDisList)
                        {
                            // A failed discount insert rolls back and returns false before the
                            // category itself is inserted. The using block then closes the
                            // connection.
                            if (!categoryDiscountDal.Add(model, sqlTran))
                            {
                                sqlTran.Rollback();
                                return false;
                            }
                        }
                    }

                    // These Add results are not inspected, so only an exception triggers the
                    // rollback below. A null mlList throws here and is rolled back.
                    Add(item, sqlTran);
                    for (int i = 0; i < mlList.Count; i++)
                    {
                        mlCategoryDal.Add(mlList[i], sqlTran);
                    }
                    sqlTran.Commit();
                    flag = true;
                }
                catch (Exception e)
                {
                    ExceptionHandler.HandleException(e);
                    sqlTran.Rollback();
                }
            }
            return flag;
        }

        #region 第二版 批量插入

        /// <summary>
        /// 添加 MultiLevelProductCategory 批量插入
        /// </summary>
        /// <param name="item"></param>
        /// <param name="mlList"></param>
        /// <returns></returns>
        public bool AddWithMultiLevelBulkCopy(Model.ProductCategoryData item, List<Model.MultiLevelProductCategory> mlList)
        {
          // flag carries through each step. The category insert must succeed before the
          // multi-level rows are written. A null or empty mlList inserts the category alone, and
          // any false result rolls everything back.
          bool flag = false;
          using (SqlConnection conn = new SqlConnection(ConnectionString))
          {
            conn.Open();
            SqlTransaction sqlTran = conn.BeginTransaction();
            try
            {
              flag = Add(item, sqlTran);

              if ((mlList != null && mlList.Count > 0) && flag)
              {
                // The list is turned into a DataTable and written to MultiLevelProductCategory
                // under the same transaction, so it commits or rolls back together with the
                // category row.
                DataTable dt = mlList.ListToDataTable();
                flag = ExecuteSqlBatchTran(dt, "MultiLevelProductCategory", sqlTran);
              }

              if (flag)
              {
                sqlTran.Commit();
              }
              else
              {
                sqlTran.Rollback();
              }

            }
            catch (Exception e)
            {
              ExceptionHandler.HandleException(e);
              sqlTran.Rollback();
              flag = false;
            }
          }
          return flag;
        }

        #endregion

        /// <summary>
        /// Returns the integer maximum of OrderIndex in ProductCategoryData. The caller's wheres
        /// text is passed through as the filter.
        /// </summary>
        public int GetOrderIndexMax(string wheres)
        {
          return GetIntMax("ProductCategoryData", "OrderIndex", wheres);
        }

        public string GetMultipleCategoryName(string categoryId)
        {
            // Calls fun_GetProductCategoryName with 1, the id text and '/' as arguments. Null
            // input becomes empty, and single quotes are doubled so the value stays inside its
            // literal. A null result is returned as an empty string.
            object obj = GetSingle("select dbo.fun_GetProductCategoryName(1,'" + (categoryId ?? string.Empty).Replace("'", "''") + "','/')");

            if (obj == null)
            {
                return string.Empty;
            }
            return obj.ToString();
        }

        public bool CheckProductCategoryIds(string categoryIds, string productCategoryIds)
        {
            // Splits both comma-separated lists with func_splitid and counts the ids found in
            // both. Convert.ToBoolean maps any non-zero count to true. Example: "1,2,3" against
            // "3,4" gives a count of 1, so true; disjoint lists give 0, so false.
            object obj = GetSingle("SELECT count(1) FROM dbo.func_splitid('" + (productCategoryIds ?? string.Empty).Replace("'", "''") + "',',') t INNER JOIN(SELECT id FROM dbo.func_splitid('" + (categoryIds ?? string.Empty).Replace("'", "''") + "',',')) d ON t.id = d.id ");
            if (obj == null)
            {
                return false;
            }
            return Convert.ToBoolean(obj);
        }


        #endregion

      /// <summary>
      /// Selects every column of View_Category_MultiLevelCategory. strWhere is appended verbatim
      /// after WHERE, and a null or empty value means no filter. On an exception it reports the
      /// error and returns null, so callers must check for null.
      /// </summary>
      public System.Data.DataTable GetListFromView(string strWhere)
      {
        try
        {
          StringBuilder sbSql = new StringBuilder();
          sbSql.Append("SELECT * ");
          sbSql.Append(" FROM [View_Category_MultiLevelCategory]");
          if (!string.IsNullOrEmpty(strWhere))
          {
            sbSql.Append(" WHERE " + strWhere);
          }
          return Query(sbSql.ToString()).Tables[0];
        }
        catch (Exception e)
        {
          ExceptionHandler.HandleException(e);
          return null;
        }
      }
    }
}
