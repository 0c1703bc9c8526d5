/*
 * Saves and deletes customer level records together with their linked rows inside SQL
 * transactions. Basic single-table operations and the connection string come from the LevelData
 * base class. Helper data-access objects for product-level links, category discounts, system
 * settings and whole-house prices are built from the stored database name. SaveWithMid first
 * decides whether a price-driving value changed, outside any transaction. It then writes the level
 * and its category discounts in one transaction, and refreshes whole-house prices only after that
 * commit.
 */
using System;
using System.Text;
using System.Data.SqlClient;
using System.Data;
using BraveRel.Model;
using BraveRel.Comm;
namespace BraveRel.DAL
{
    public class LevelDataDal : LevelData
    {
        /// <summary>
        /// Database name handed to every helper data-access object created here; it is empty when
        /// the parameterless constructor is used.
        /// </summary>
        string _dbName;
        SystemSettingDal systemsettingDal;
        ProductCategoryDiscountDal categoryDiscountDal;
        /// <summary>
        /// Helper for the product-to-level link rows; the dbName constructor replaces this default
        /// instance with one bound to that database.
        /// </summary>
        Product_level_mid plmidDal = new Product_level_mid();

        public LevelDataDal()
        {
            _dbName = "";
            plmidDal = new Product_level_mid();
        }

        public LevelDataDal(string dbName)
            : base(dbName)
        {
            _dbName = dbName;
            plmidDal = new Product_level_mid(dbName);
        }

        /// <summary>
        /// Moves the given level to the front: the first statement raises orderIndex on every
        /// LevelData row with no filter, then the target row is set to 0. Rows at 0, 1 and 2 with
        /// the target at 2 end as 1, 2 and 0.
        /// </summary>
        public bool UpdateSort(Int64 id)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append(@"
            UPDATE LevelData SET orderIndex = orderIndex + 1 
            UPDATE LevelData SET orderIndex = 0 WHERE id = @id");
            SqlParameter[] parameters = {
					new SqlParameter("@id", SqlDbType.BigInt)
            };
            parameters[0].Value = id;

            return ExecuteSql(strSql.ToString(), parameters) > 0;
        }

        /// <summary>
        /// Deletes the level, its product-level links and its category discounts in one
        /// transaction, so either all go or none do. On any exception it reports to
        /// ExceptionHandler, rolls back and returns false.
        /// </summary>
        public bool DeleteWithSeries(long id)
        {
            categoryDiscountDal = new ProductCategoryDiscountDal(_dbName);
            var model = GetModel(id);
            var result = false;
            using (var conn = new SqlConnection(base.ConnectionString))
            {
                conn.Open();
                using (var tran = conn.BeginTransaction())
                {
                    try
                    {
                        Delete(id, tran);
                        plmidDal.DeleteByWhere(string.Format("[LevelId]={0}", id), tran);
                        categoryDiscountDal.DeleteByWhere(string.Format("[LevelId]={0}", id), tran);
                        tran.Commit();
                        result = true;
                    }
                    catch (System.Exception ex)
                    {
                        ExceptionHandler.HandleException(ex);
                        tran.Rollback();
                    }
                }
                conn.Close();
            }
            return result;
        }

        /// <summary>
        /// Inserts or updates a level and replaces its category discounts in one transaction. On
        /// update, ischangeprice tells whether the price-driving value changed: DiscountRatio when
        /// the manufacturer uses sale-price setting, otherwise Multiple. If the old row is missing,
        /// ischangeprice stays false.
        /// </summary>
        public bool SaveWithMid(BraveRel.Model.LevelData item, bool isUpdate, out bool ischangeprice)
        {
            var result = false;

            //记录是否修改了折扣或者倍率
            ischangeprice = false;
            //记录是否项目方定价
            var salePriceSetting = false;
            //记录修改之前的值
            BraveRel.Model.LevelData oldModel = null;

            categoryDiscountDal = new ProductCategoryDiscountDal(_dbName);


            if (isUpdate && item != null)
            {

                oldModel = GetModel(item.Id);
                if (oldModel != null)
                {
                    systemsettingDal = new SystemSettingDal(_dbName);
                    salePriceSetting = systemsettingDal.SalePriceSetting(item.ManufacturersId);
                    item.OldDiscountRatio = oldModel.DiscountRatio;
                    if (salePriceSetting)
                    {
                        ischangeprice = item.DiscountRatio != oldModel.DiscountRatio;
                    }
                    else
                    {
                        ischangeprice = item.Multiple != oldModel.Multiple;
                    }
                }
            }

            using (var conn = new SqlConnection(base.ConnectionString))
            {
                conn.Open();
                using (var tran = conn.BeginTransaction())
                {
                    try
                    {
                        if (isUpdate)
                        {

                            //折扣数变动的时候,把级别价格表连带更改
                            if (ischangeprice)
                            {
                                System.Data.SqlClient.SqlParameter[] sqlPrarams ={ new SqlParameter("@QuarazoDataId",SqlDbType.VarChar,100),
                                                  new SqlParameter("@LevelId",SqlDbType.BigInt),new SqlParameter("@NewDiscountRatio",SqlDbType.Decimal,10),
                                                  new SqlParameter("@NewMultiple",SqlDbType.Decimal,10)};

                                // The price procedure runs only under sale-price setting. A
                                // changed Multiple still sets ischangeprice, so the whole-house
                                // refresh after commit runs without this procedure having run.
                                if (salePriceSetting)
                                {
                                    sqlPrarams[0].Value = item.ManufacturersId.ToString();
                                    sqlPrarams[1].Value = item.Id.ToString();
                                    sqlPrarams[2].Value = item.DiscountRatio.ToString();
                                    sqlPrarams[3].Value = "0";
                                    RunProcedureOutDataSet(tran, "Proc_LevelPrice_Update", sqlPrarams);
                                }
                            }

                            Update(item, tran);
                        }
                        else
                        {
                            Add(item, tran);
                        }

                        //类别折扣
                        if (item.CategotyDiscountList != null)
                        {
                            // The stored discounts for this level are deleted and the list is
                            // reinserted. A null list leaves them untouched, while an empty list
                            // clears them.
                            categoryDiscountDal.DeleteByWhere(String.Format("LevelId={0}", item.Id), tran);
                            foreach (BraveRel.Model.ProductCategoryDiscount categoryDiscount in item.CategotyDiscountList)
                            {
                                // Id 0 marks a new entry, which gets a generated id, this level
                                // and manufacturer, and Release set to true; other entries are
                                // reinserted as given.
                                if (categoryDiscount.Id == 0)
                                {
                                    categoryDiscount.Id = GetRandomId.CreateModelId();
                                    categoryDiscount.ManufacturersId = item.ManufacturersId;
                                    categoryDiscount.LevelId = item.Id;
                                    categoryDiscount.Release = true;
                                }

                                if (!categoryDiscountDal.Add(categoryDiscount, tran))
                                {
                                    tran.Rollback();
                                    return false;
                                }
                            }
                        }

                        tran.Commit();
                        result = true;
                    }
                    catch (System.Exception ex)
                    {
                        ExceptionHandler.HandleException(ex);
                        tran.Rollback();
                    }
                }
                conn.Close();
            }

            //同时更新整屋,用DiscountRatio或者Multiple倍率相乘
            if (result && isUpdate && ischangeprice)
            {
                try
                {
                    new WholeHouseProductDal(_dbName).ResetWholeHouseSettingPrice(item.ManufacturersId, item.Id, 0, null);
                }
                catch (System.Exception ex)
                {
                    ExceptionHandler.HandleException(ex);
                }
            }

            return result;
        }


        public int GetOrderIndexMax(string wheres)
        {
            return GetIntMax("LevelData", "OrderIndex", wheres);
        }
        /// <summary>
        /// Copies the parent's non-default levels to a customer only when that customer has no
        /// released non-default level yet. Each copy gets a new bigint id derived from NEWID(), the
        /// customer as ManufacturersId and DiscountRatio 100. Otherwise it returns false without
        /// inserting.
        /// </summary>
        public bool SynchroParentIdLevel(System.Guid CustomerId, System.Guid ParentId)
        {
            if (!Exists(string.Format("ManufacturersId='{0}' AND [IsDefault] =0  AND [Release]=1", CustomerId)))
            {
                StringBuilder strSql = new StringBuilder();
                strSql.AppendFormat(@"--同步上级默认级别以外的客户级别
	        INSERT INTO [dbo].[LevelData] ([Id] ,[LevelCode] ,[ManufacturersId] ,[Name] ,[Discount] ,[Discount1] ,[OrderIndex] ,[IsDefault] ,[IsBan] ,[Release] ,[DiscountRatio])
	        SELECT CONVERT(bigint, CONVERT(varbinary, CAST(N'0x' + replace(newid(),'-','') AS char),1))
	        ,[LevelCode], '{0}', [Name] ,[Discount] ,[Discount1] ,[OrderIndex] ,[IsDefault] ,[IsBan] ,[Release] ,100
	        FROM [dbo].[LevelData]
	        WHERE ManufacturersId = '{1}' and [IsDefault] = 0", CustomerId, ParentId);
                return ExecuteSql(strSql.ToString()) > 0;
            }
            return false;
        }
    }
}
