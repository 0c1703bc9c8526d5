/*
 * Reads and writes shop data in SQL Server. SaveData stores a shop with its category links,
 * products, background images, custom homepage data and return policies in one transaction.
 * SaveShopBaseInfo copies released brand, label, category, unit, level and parameter rows into the
 * current database for a manufacturer; it reads them through data objects built from dbName. The
 * other methods are queries: a paged shop list from a stored procedure, the highest shop code,
 * visit counts and category weights. On update or copy, the save methods delete the existing rows
 * for the shop or manufacturer before inserting the new set, so a save replaces rather than
 * merges. Most methods pass errors to ExceptionHandler and report them as false, zero, null or an
 * empty list.
 */
using System;
using BraveRel.Comm;
using BraveRel.Model;
using BraveRel.Model.Enum;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Collections.Generic;

namespace BraveRel.DAL
{
    /// <summary>
    /// Add, Update and DataBase, used by SaveData, are not declared in this class and are inherited
    /// from ShopInfo. The two fields below are recreated on every SaveData call.
    /// </summary>
    public class ShopInfoDal : ShopInfo
    {
        #region ShopProduct Dal
        /// <summary>
        /// Set at the start of each SaveData call and used there to delete and reinsert the shop's
        /// products. It stays null until SaveData first runs.
        /// </summary>
        private ShopProduct shopProductDal;
        #endregion

        #region  AttachmentData Dal
        /// <summary>
        /// Created in SaveData from the inherited DataBase value. It removes and re-adds the shop's
        /// background-image attachments.
        /// </summary>
        private AttachmentDataDal attachmentDal;
        #endregion

        #region 保存店铺数据

        /// <summary>
        /// 店铺主页自定义
        /// </summary>
        /// <param name="isUpdate"></param>
        /// <param name="item"></param>
        /// <param name="shopProList"></param>
        /// <param name="showImgList"></param>
        /// <param name="customDataList"></param>
        /// <param name="returnPolicyList"></param>
        /// <returns></returns>
        public bool SaveData(bool isUpdate, Model.ShopInfo item, List<Model.ShopProduct> shopProList, List<Model.AttachmentData> showImgList, List<Model.ShopCustomData> customDataList,List<Model.ShopReturnPolicy> returnPolicyList)
        {
            shopProductDal = new ShopProduct();
            attachmentDal = new AttachmentDataDal(DataBase);
            // These helpers for category links, custom data and return policies are local, so they
            // live only for this call and its transaction.
            Shop_Category_mid shopCategoryDal = new Shop_Category_mid();
            Model.Shop_Category_mid shopCategory;
            #region 店铺主页自定义
            ShopCustomData customDal = new ShopCustomData();
            #endregion

            #region 退换策略
            ShopReturnPolicy returnPolicyDal = new ShopReturnPolicy();
            #endregion
            // One connection and one transaction cover every write below. A failed Add at any step
            // rolls back the shop row and all child rows written before it. Connection and helper
            // construction sit outside the try, so their exceptions reach the caller.
            using (SqlConnection conn = new SqlConnection(NewBaseDal.ConnectionString))
            {
                conn.Open();
                using (SqlTransaction tran = conn.BeginTransaction())
                {
                    // The shop row is written first. On update, each child set is then deleted by
                    // the shop's id and reinserted, so the stored children end up exactly equal to
                    // the lists passed in. An empty list leaves no rows for that set.
                    try
                    {
                        #region 保存数据
                        //保存店铺信息
                        if (isUpdate)
                        {
                            //修改店铺
                            if (!Update(item, tran))
                            {
                                tran.Rollback();
                                return false;
                            }
                        }
                        else
                        {
                            //保存店铺信息
                            if (!Add(item, tran))
                            {
                                tran.Rollback();
                                return false;
                            }
                        }
                        //删除店铺和分类关系
                        if (isUpdate)
                        {
                            // Old links are removed before the new set is inserted. The result of
                            // the delete is not inspected; only a failed Add stops the save.
                            shopCategoryDal.DeleteByWhere(string.Format("ShopId={0}", item.Id), tran);
                        }
                        //保存店铺+分类关系
                        string[] shopCategoryIds = item.CategoryIds.Split(',');
                        // Empty entries are skipped, so "3,,7," splits into "3", "", "7", "" and
                        // inserts links for categories 3 and 7 only. A null CategoryIds throws
                        // here, which the catch turns into a rollback and false.
                        foreach (var shopCategoryId in shopCategoryIds)
                        {
                            if (string.IsNullOrEmpty(shopCategoryId)) continue;
                            shopCategory = new Model.Shop_Category_mid();
                            // Each link gets a fresh id from GetRandomId.CreateModelId, paired
                            // with item.Id, which must already hold its final value when Add or
                            // Update returns.
                            shopCategory.Id = GetRandomId.CreateModelId();
                            shopCategory.ShopId = item.Id;
                            shopCategory.CategoryId = Transform.TransInt64(shopCategoryId);
                            if (shopCategoryDal.Add(shopCategory, tran) == false)
                            {
                                tran.Rollback();
                                return false;
                            }
                        }
                        //删除店铺商品
                        if (isUpdate)
                        {
                            shopProductDal.DeleteByWhere(string.Format("ShopId={0}", item.Id), tran);
                        }
                        //保存店铺商品
                        foreach (var shopPro in shopProList)
                        {
                            // Products, images, custom data and policies are saved as passed in.
                            // Unlike category links, this method does not set their ShopId or
                            // ItemId, so the caller must fill these with item.Id, or the deletes
                            // on the next update will miss them.
                            if (!shopProductDal.Add(shopPro, tran))
                            {
                                tran.Rollback();
                                return false;
                            }
                        }

                        //保存店铺展示图
                        if (isUpdate)
                        {
                            //删除所有背景图
                            attachmentDal.DeleteByWhere(
                                string.Format("ItemId={0} AND Category={1}", item.Id, (int)AttachmentCategory.门店背景图),
                                tran);
                        }
                        // Only attachments in category 门店背景图 for this shop were deleted above, so
                        // other attachment categories under the same ItemId survive an update.
                        foreach (var showImg in showImgList)
                        {
                            if (!attachmentDal.Add(showImg, tran))
                            {
                                tran.Rollback();
                                return false;
                            }
                        }
                        #endregion

                        #region 店铺主页自定义维度
                        if (isUpdate)
                        {
                            //删除旧数据
                            customDal.DeleteByWhere(string.Format("ShopId={0}", item.Id), tran);
                        }
                        foreach (var customData in customDataList)
                        {
                            if (!customDal.Add(customData, tran))
                            {
                                tran.Rollback();
                                return false;
                            }
                        }
                        #region 退换策略
                        if (isUpdate)
                        {
                            //删除旧数据
                            returnPolicyDal.DeleteByWhere(string.Format("ShopId={0}", item.Id), tran);
                        }
                        // Return policies are written last; a failure here still undoes the shop
                        // row and every earlier set.
                        foreach (var returnPolicy in returnPolicyList)
                        {
                            if (!returnPolicyDal.Add(returnPolicy, tran))
                            {
                                tran.Rollback();
                                return false;
                            }
                        }
                        #endregion
                        #endregion
                        // The commit happens only after all six steps succeed; every earlier
                        // failure path has already rolled back.
                        tran.Commit();
                        return true;
                    }
                    catch (Exception ex)
                    {
                        // Exceptions, including a null list passed to a foreach above, roll back
                        // and fall through to return false.
                        tran.Rollback();
                        ExceptionHandler.HandleException(ex);
                    }
                }
            }
            return false;
        }

        #endregion
        /// <summary>
        /// 获取店铺列表
        /// </summary>
        /// <param name="type"></param>
        /// <param name="customerId"></param>
        /// <param name="searchContent"></param>
        /// <param name="categoryId"></param>
        /// <param name="styleId"></param>
        /// <param name="orderby"></param>
        /// <param name="PageIndex"></param>
        /// <param name="PageSize"></param>
        /// <param name="Counts"></param>
        /// <returns></returns> 
        public DataSet GetShopList(int type, Guid customerId, string searchContent, string categoryId, string styleId, string orderby,
            int PageIndex, int PageSize, out int Counts)
        {
            try
            {
                // The search text passes through SQLHelper.whereSQLFilterKeyWord before reaching
                // Proc_ShopList. The category, style and order strings are sent unchanged.
                searchContent = SQLHelper.whereSQLFilterKeyWord(searchContent);
                Counts = 0;
                // Array positions must match the indexes assigned below. PageIndex and PageSize go
                // as VarChar, and @Counts is the only output parameter; the out Counts is filled
                // by RunProcedure.
                SqlParameter[] p = {
                                    new SqlParameter("@Type", SqlDbType.Int),
                                    new SqlParameter("@CustomerId",SqlDbType.VarChar,100),
                                    new SqlParameter("@SearchContent", SqlDbType.VarChar,1000000),
                                    new SqlParameter("@CategoryId", SqlDbType.VarChar ,1000000),
                                    new SqlParameter("@StyleId", SqlDbType.VarChar ,1000000),
                                    new SqlParameter("@OrderByFld", SqlDbType.VarChar ,1000000),
                                    new SqlParameter("@pageIndex", SqlDbType.VarChar ,50),
                                    new SqlParameter("@pageSize", SqlDbType.VarChar ,50),
                                    new SqlParameter("@Counts", SqlDbType.Int)};
                p[0].Value = type;
                // Guid.ToString gives the 36-character hyphenated form, which fits the
                // 100-character parameter.
                p[1].Value = customerId.ToString();
                p[2].Value = searchContent;
                p[3].Value = categoryId;
                p[4].Value = styleId;
                p[5].Value = orderby;
                p[6].Value = PageIndex;
                p[7].Value = PageSize;
                p[8].Direction = ParameterDirection.Output;

                return NewBaseDal.RunProcedure("Proc_ShopList", p, "ds", out Counts);
            }
            catch (Exception ex)
            {
                // On error Counts is zero and null is returned, so callers must check the DataSet
                // for null before reading tables.
                ExceptionHandler.HandleException(ex);
                Counts = 0;
                return null;
            }
        }

        /// <summary>
        /// 获取最大店铺编号
        /// </summary>
        public int GetMaxShopCode()
        {
            // Delegates to NewBaseDal.GetMaxID on the ShopCode column of ShopInfo. There is no try
            // here, so exceptions reach the caller.
            return NewBaseDal.GetMaxID("ShopCode", "ShopInfo");
        }

        /// <summary>
        /// 获取店铺访问量
        /// </summary>
        /// <param name="shopId"></param>
        /// <param name="type">0、访问人数 1、访问人次</param>
        /// <returns></returns>
        public int GetShopVisitQty(long shopId, int type)
        {
            int count = 0;
            try
            {
                string strSql = string.Empty;
                // Type 0 counts distinct visitors and type 1 counts every visit row. For example,
                // visitor A visiting three times and B once gives 2 for type 0 and 4 for type 1.
                switch (type)
                {
                    case 0:
                        strSql = string.Format("SELECT COUNT(DISTINCT VisitorId) FROM VisitShopRecord WHERE ShopId={0} ",
                            shopId);
                        break;
                    case 1:
                        strSql = string.Format("SELECT COUNT(1) FROM VisitShopRecord WHERE ShopId={0} ", shopId);
                        break;
                }

                // Any type other than 0 or 1 leaves strSql empty when it reaches GetSingle.
                object obj = NewBaseDal.GetSingle(strSql);
                // A null result keeps count at 0, and a handled exception also returns 0, so 0
                // does not distinguish "no visits" from failure.
                if (obj != null)
                {
                    count = Transform.TransInt32(obj);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            return count;
        }

        /// <summary>
        /// 保存店铺数据
        /// </summary>
        /// <param name="dbName"></param>
        /// <param name="manufacturersId"></param>
        /// <returns></returns>
        public bool SaveShopBaseInfo(string dbName, Guid manufacturersId)
        {
            // These readers are built from dbName and supply the rows to copy; all writes below go
            // through NewBaseDal's connection instead.
            BrandData brandData = new BrandData(dbName);
            ProductLabelData productLabelData = new ProductLabelData(dbName);
            ProductCategoryData productCategoryData = new ProductCategoryData(dbName);
            UnitData unitData = new UnitData(dbName);
            LevelData levelData = new LevelData(dbName);
            SystemParameter systemParameter = new SystemParameter(dbName);
            try
            {
                // Brand, label and category rows are copied only when released and not flagged as
                // agency rows. Units also need IsFromSupply=0. Levels are matched on
                // ManufacturersId and system parameters on CustomerId, both against
                // manufacturersId.
                DataTable brandDt = brandData.GetList("(IsAgency=0 OR IsAgency IS NULL) AND Release=1");
                DataTable productLabelDt = productLabelData.GetList("(IsAgency=0 OR IsAgency IS NULL) AND Release=1");
                DataTable productCategoryDt = productCategoryData.GetList("(IsAgency=0 OR IsAgency IS NULL) AND Release=1");
                DataTable unitDt = unitData.GetList("(IsAgency=0 OR IsAgency IS NULL) AND IsFromSupply=0 AND Release=1");
                DataTable levelDt = levelData.GetList(string.Format("ManufacturersId='{0}' AND Release=1", manufacturersId));
                DataTable systemParameterDt = systemParameter.GetList(string.Format("CustomerId='{0}'", manufacturersId));
                //用于获取品牌表字段列信息
                DataTable shopDataTable = NewBaseDal.Query("select * from BrandData where 1=0").Tables[0];

                // Every read finishes before this connection opens, so a failed read ends in the
                // outer catch and returns false without deleting anything.
                using (SqlConnection conn = new SqlConnection(NewBaseDal.ConnectionString))
                {
                    conn.Open();

                    using (SqlTransaction tran = conn.BeginTransaction())
                    {
                        try
                        {
                            // All six tables are cleared for this manufacturer before any insert.
                            // A source table with no rows is skipped below, so its target table
                            // ends up empty for this manufacturer.
                            string deleteSqlStr = string.Format("DELETE FROM BrandData WHERE ManufacturersId='{0}'", manufacturersId);
                            NewBaseDal.ExecuteSqlTran(tran, deleteSqlStr);
                            deleteSqlStr = string.Format("DELETE FROM ProductLabelData WHERE ManufacturersId='{0}'", manufacturersId);
                            NewBaseDal.ExecuteSqlTran(tran, deleteSqlStr);
                            deleteSqlStr = string.Format("DELETE FROM ProductCategoryData WHERE ManufacturersId='{0}'", manufacturersId);
                            NewBaseDal.ExecuteSqlTran(tran, deleteSqlStr);
                            deleteSqlStr = string.Format("DELETE FROM LevelData WHERE ManufacturersId='{0}'", manufacturersId);
                            NewBaseDal.ExecuteSqlTran(tran, deleteSqlStr);
                            deleteSqlStr = string.Format("DELETE FROM UnitData WHERE ManufacturersId='{0}'", manufacturersId);
                            NewBaseDal.ExecuteSqlTran(tran, deleteSqlStr);
                            deleteSqlStr = string.Format("DELETE FROM SystemParameter WHERE ManufacturersId='{0}'", manufacturersId);
                            NewBaseDal.ExecuteSqlTran(tran, deleteSqlStr);
                        }
                        catch (Exception ex)
                        {
                            ExceptionHandler.HandleException("保存店铺基础信息前，删除数据失败，" + ex.Message);
                            // Returning here leaves the using block. Disposing the uncommitted
                            // SqlTransaction rolls back any deletes already run.
                            return false;
                        }

                        try
                        {
                            //保存品牌数据
                            if (brandDt.Rows.Count > 0)
                            {
                                // The brand source columns take the exact casing of the target
                                // BrandData columns, read from the empty "where 1=0" query above.
                                // For example, a source column "brandname" becomes "BrandName"
                                // when the target has that column.
                                foreach (DataColumn originCol in brandDt.Columns)
                                {
                                    foreach (DataColumn shopCol in shopDataTable.Columns)
                                    {
                                        if (originCol.ColumnName.ToLower() == shopCol.ColumnName.ToLower())
                                        {
                                            // Only the name's case changes, and the inner loop
                                            // stops at the first match. Source columns with no
                                            // match keep their name, and the other five tables are
                                            // copied with their source names as they are.
                                            originCol.ColumnName = shopCol.ColumnName;
                                            break;
                                        }
                                    }
                                }
                                if (NewBaseDal.ExecuteSqlBatchTran(brandDt, "BrandData", tran) == false)
                                {
                                    tran.Rollback();
                                    return false;
                                }
                            }
                            // The && short-circuits, so ExecuteSqlBatchTran runs only when the
                            // table has rows. A false result rolls back the deletes and every
                            // insert before it.
                            if (productLabelDt.Rows.Count > 0 && NewBaseDal.ExecuteSqlBatchTran(productLabelDt, "ProductLabelData", tran) == false)
                            {
                                tran.Rollback();
                                return false;
                            }
                            if (productCategoryDt.Rows.Count > 0 && NewBaseDal.ExecuteSqlBatchTran(productCategoryDt, "ProductCategoryData", tran) == false)
                            {
                                tran.Rollback();
                                return false;
                            }
                            if (unitDt.Rows.Count > 0 && NewBaseDal.ExecuteSqlBatchTran(unitDt, "UnitData", tran) == false)
                            {
                                tran.Rollback();
                                return false;
                            }
                            if (levelDt.Rows.Count > 0 && NewBaseDal.ExecuteSqlBatchTran(levelDt, "LevelData", tran) == false)
                            {
                                tran.Rollback();
                                return false;
                            }
                            if (systemParameterDt.Rows.Count > 0 && NewBaseDal.ExecuteSqlBatchTran(systemParameterDt, "SystemParameter", tran) == false)
                            {
                                tran.Rollback();
                                return false;
                            }
                            // The commit happens only once all six tables are written, so a
                            // partial copy is never kept.
                            tran.Commit();
                            return true;
                        }
                        catch (Exception ex)
                        {
                            // An insert exception is handled and falls through to return false.
                            // The transaction is not rolled back explicitly here; disposal at the
                            // end of the using block undoes it.
                            ExceptionHandler.HandleException(ex);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            return false;
        }

        /// <summary>
        /// 获取 为活动专场配置设置的商品分类权重（按权重优先级排列）
        /// </summary>
        /// <param name="shopId"></param>
        public List<Int64> GetShopCategoryWeight(Int64 shopId)
        {
            var categoryIdList = new List<Int64>();
            try
            {
                // Only rows with IsValid = 1 are read, ascending by Weight. For example, weights
                // 5, 1 and 3 for categories 10, 20 and 30 give [20, 30, 10].
                var dataTable =
                    NewBaseDal.Query(string.Format("SELECT CategoryId FROM ShopCategoryWeight WHERE ShopId ={0} AND IsValid = 1 ORDER BY Weight", shopId))
                        .Tables[0];
                foreach (DataRow row in dataTable.Rows)
                {
                    categoryIdList.Add(Transform.TransInt64(row["CategoryId"]));
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            // The result is never null. If a row fails to convert, the ids gathered so far are
            // returned; if the query fails, the list is empty.
            return categoryIdList;
        }

        /// <summary>
        /// 获取 为活动专场配置设置的商品分类权重
        /// </summary>
        /// <param name="strWhere">查询条件（from之后，order by之前）</param>
        /// <returns></returns>
        public DataTable GetShopCategoryWeight(string strWhere)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select * ");
                strSql.Append(" FROM ShopCategoryWeight ");
                // strWhere is appended directly after "where". A null or empty value returns every
                // row of ShopCategoryWeight.
                if (!string.IsNullOrEmpty(strWhere))
                {
                    strSql.Append(" where " + strWhere);
                }

                return NewBaseDal.Query(strSql.ToString()).Tables[0];
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                // Unlike the Int64 overload, which returns an empty list, this overload returns
                // null on error.
                return null;
            }
        }
    }
}
