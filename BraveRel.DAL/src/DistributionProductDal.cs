/*
 * Reads and rewrites the per-product commission rows of one distributor, keyed by quarazoDataId,
 * and records each rewrite in the distribution operation log. The paged list comes from a stored
 * procedure that returns the total row count through an output parameter. Both save methods open
 * their own connection and transaction. Each deletes the stored rows for the submitted product
 * ids, inserts the submitted rows and adds one log row, all on that transaction, so a failure at
 * any step rolls back all three. The two save methods differ only in how they build the log's old
 * and new texts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BraveRel.Comm;
using System.Data;
using System.Data.SqlClient;

namespace BraveRel.DAL
{
    /// <summary>
    /// 分销商品佣金数据表操作
    /// </summary>
    public class DistributionProductDal : DistributionProduct
    {
        /// <summary>
        /// Keeps the database key so the helper DAL objects created inside the save methods target
        /// the same database as this instance.
        /// </summary>
        string _dbName = "";
        /// <summary>
        /// Recreated at the start of each save method, so it always uses the current _dbName.
        /// </summary>
        DistributionOperationLog disOperationLog;

        public DistributionProductDal()
        {
            _dbName = "";
        }

        public DistributionProductDal(string dbName) : base(dbName)
        {
            _dbName = dbName;
        }

        /// <summary>
        /// 获取分销商产品佣金列表
        /// 注：查询合作供应商分页统一使用存储过程Proc_Distribution_ProductCommission
        /// </summary>
        public DataTable GetProductCommissionList(Guid quarazoDataId, bool isOrderWhere, string wheres, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                wheres = SQLHelper.whereSQLFilterKeyWord(wheres);
                Counts = 0;
                // Values are assigned by array index below, so adding or moving a parameter means
                // renumbering each assignment; page size and index are sent as varchar.
                SqlParameter[] parameters = {
					new SqlParameter("@QuarazoDataId",SqlDbType.VarChar,100),
					new SqlParameter("@strWhere",SqlDbType.VarChar,1000000),
					new SqlParameter("@IsOrderWhere",SqlDbType.Bit,1),
 					new SqlParameter("@OrderByFld",SqlDbType.VarChar,1000000),
					new SqlParameter("@pageSize",SqlDbType.VarChar,50),
					new SqlParameter("@pageIndex",SqlDbType.VarChar,50),
					new SqlParameter("@Counts", SqlDbType.Int)};
                parameters[0].Value = quarazoDataId.ToString();
                parameters[1].Value = wheres;
                parameters[2].Value = isOrderWhere;
                parameters[3].Value = orderBy;
                parameters[4].Value = pageSize;
                parameters[5].Value = pageIndex;
                // @Counts is output only; the total reaches the caller through RunProcedure's out
                // argument.
                parameters[6].Direction = ParameterDirection.Output;
                DataSet ds = RunProcedure("Proc_Distribution_ProductCommission", parameters, "ds", out Counts);
                return ds.Tables[0];
            }
            catch (Exception ex)
            {
                // On any failure the caller gets null and a count of 0, so the table must be
                // null-checked before use.
                ExceptionHandler.HandleException(ex);
                Counts = 0;
                return null;
            }
        }

        /// <summary>
        /// 保存产品列表(专用),将数据写入数据库（分销商自定义商品佣金）
        /// </summary>
        public bool SaveProductList(List<Model.DistributionProduct> proList,Guid manufacturersId, Guid quarazoDataId, string userAccount)
        {
            disOperationLog = new DistributionOperationLog(_dbName);
            using (SqlConnection conn = new SqlConnection(ConnectionString))
            {
                conn.Open();
                using (SqlTransaction trans = conn.BeginTransaction())
                {
                    try
                    {
                        // Distinct ids joined with commas feed the IN list of the delete; for
                        // example rows for products 5, 5 and 7 give "5,7".
                        string newProIds = string.Join(",", proList.Select(t => t.ProductId).Distinct());
                        // oldCount counts distinct products already stored for this distributor,
                        // not only the submitted ones. GetList is called without the transaction
                        // and before the delete, so it sees the rows as they were.
                        int oldCount = GetList(string.Format("QuarazoDataId='{0}'", quarazoDataId)).DefaultView.ToTable(true, "ProductId").Rows.Count;
                        // Two level rows for product 5 and one for product 7 give nowCount 2.
                        int nowCount = proList.Select(t => t.ProductId).Distinct().Count();
                        //删除提交的商品原有的佣金记录
                        DeleteByWhere(string.Format("QuarazoDataId='{0}' AND ProductId IN ({1})", quarazoDataId, newProIds), trans);
                        // Inserts follow the delete of the same distributor and product pairs, so
                        // resubmitting a product replaces its rows instead of adding to them.
                        foreach (var item in proList)
                        {
                            // Each list item is one row, so a product with commissions on several
                            // levels contributes several rows.
                            Add(item, trans);
                        }

                        //操作记录
                        disOperationLog.Add(new Model.DistributionOperationLog()
                        {
                            Id = GetRandomId.CreateModelId(),
                            ManufacturersId = manufacturersId,
                            CustomerId = quarazoDataId,
                            Type = 1,
                            GrouId = GetRandomId.CreateModelId(),
                            OpName = "指定商品佣金",
                            OldName = oldCount == 0 ? "无" : string.Format("<span class='red'>{0}个</span>商品", oldCount),
                            OldValue = oldCount.ToString(),
                            NewName = string.Format("<span class='red'>{0}个</span>商品", nowCount + oldCount),
                            NewValue = nowCount.ToString(),
                            Creater = userAccount,
                            CreateTime = DateTime.Now
                        }, trans);

                        // The log row written above holds oldCount as OldValue and nowCount as
                        // NewValue, while NewName shows their sum: with 3 products stored and 2
                        // submitted, NewName reads 5 and NewValue reads 2. Committing only now
                        // keeps the rows and their log entry together.
                        trans.Commit();
                    }
                    catch (Exception ex)
                    {
                        // Rollback undoes the delete, the inserts and the log row before the
                        // exception goes to ExceptionHandler.
                        trans.Rollback();
                        ExceptionHandler.HandleException(ex);
                        return false;
                    }
                }
            }
            // Reached only after a commit.
            return true;
        }


        /// <summary>
        /// 保存产品列表(专用),将数据写入数据库（分销商自定义商品佣金）
        /// </summary>
        public bool ModifyProductList(List<Model.DistributionProduct> proList, List<Model.DistributionLevel> levelList, Guid manufacturersId, Guid quarazoDataId, string userAccount)
        {
            disOperationLog = new DistributionOperationLog(_dbName);
            // Used only to look up the product name for the single-product log text.
            ProductDataDal pddal = new ProductDataDal(_dbName);
            using (SqlConnection conn = new SqlConnection(ConnectionString))
            {
                conn.Open();
                using (SqlTransaction trans = conn.BeginTransaction())
                {
                    try
                    {
                        string newProIds = string.Join(",", proList.Select(t => t.ProductId).Distinct());
                        int nowCount = proList.Select(t => t.ProductId).Distinct().Count();

                        // The log texts are built level by level; the value strings are
                        // comma-separated entries in level order.
                        string oldName = "", newName = "", oldValue = "", newValue = "", opName = "";
                        // With exactly one distinct product, the log records a per-level
                        // before-and-after comparison; otherwise it records a batch summary.
                        if (nowCount == 1)
                        {
                            //获取该分销商当前已经指定佣金的商品信息
                            DataTable distributionData = GetList(string.Format("QuarazoDataId='{0}' AND ProductId = {1}", quarazoDataId, proList[0].ProductId));
                            // A product that is not found falls back to a new ProductData, so
                            // opName is still built, with an empty name.
                            var pdmodel = pddal.GetModel(proList[0].ProductId) ?? new Model.ProductData();
                            opName = "指定商品【" + pdmodel.Name + "】";
                            // Sorting by LevelNum and then SortIndex gives the log entries the
                            // same level order on every save.
                            foreach (var item in levelList.OrderBy(t => t.LevelNum).ThenBy(t => t.SortIndex))
                            {
                                // These stored rows were read without the transaction and before
                                // the delete, so they hold the old values.
                                DataRow[] levelData = distributionData.Select(string.Format("DistributionLevelId={0}", item.Id));
                                // Only the first submitted entry for a level is used.
                                var product = proList.FirstOrDefault(t => t.DistributionLevelId == item.Id);
                                // A level with neither a stored nor a submitted commission is left
                                // out of the log entirely.
                                if ((levelData == null || levelData.Length == 0) && product == null)
                                    continue;
                                // Both strings get their separator together, so the old and new
                                // entries stay aligned by position.
                                if (oldValue.Length > 0)
                                {
                                    oldValue += ",";
                                    newValue += ",";
                                }
                                // A new assignment has no stored row, so it is logged as old value
                                // 0 with the default label.
                                if (levelData == null || levelData.Length == 0)//新指定的
                                {
                                    oldValue += "0";
                                    // Level 1 is labelled "一级" plus LevelName, and every other
                                    // level "二级". Type 1 is rendered as a percentage (Discount 5
                                    // gives "5%"); any other type as a yuan amount ("￥5元").
                                    oldName += string.Format("<div>{0}佣金<span class='red'>默认</span></div>", item.LevelNum == 1 ? "一级" + item.LevelName : "二级");
                                    newValue += product.Discount;
                                    newName += string.Format("<div>{0}佣金<span class='red'>{1}</span></div>",
                                        item.LevelNum == 1 ? "一级" + item.LevelName : "二级",
                                        product.Type == 1 ? product.Discount + "%" : "￥" + product.Discount + "元");
                                }
                                else//如果是修改，则记录原来的
                                {
                                    // A level that is stored but not resubmitted goes back to the
                                    // default and is logged as old discount to 0.
                                    if (product == null)
                                    {
                                        oldValue += levelData[0]["Discount"];
                                        oldName += string.Format("<div>{0}佣金<span class='red'>{1}</span></div>",
                                            item.LevelNum == 1 ? "一级" + item.LevelName : "二级",
                                            levelData[0]["Type"].ToString() == "1" ? levelData[0]["Discount"] + "%" : "￥" + levelData[0]["Discount"] + "元");
                                        // Appends the character "0".
                                        newValue += 0;
                                        newName += string.Format("<div>{0}佣金<span class='red'>默认</span></div>", item.LevelNum == 1 ? "一级" + item.LevelName : "二级");
                                    }
                                    else if (Transform.TransDecimal(levelData[0]["Discount"]) != product.Discount)
                                    {
                                        // Logged only when the stored and submitted discounts
                                        // differ. An unchanged level appends no value or text,
                                        // though its separators were already added above.
                                        oldValue += levelData[0]["Discount"];
                                        oldName += string.Format("<div>{0}佣金<span class='red'>{1}</span></div>",
                                            item.LevelNum == 1 ? "一级" + item.LevelName : "二级",
                                            levelData[0]["Type"].ToString() == "1" ? levelData[0]["Discount"] + "%" : "￥" + levelData[0]["Discount"] + "元");
                                        newValue += product.Discount;
                                        newName += string.Format("<div>{0}佣金<span class='red'>{1}</span></div>",
                                            item.LevelNum == 1 ? "一级" + item.LevelName : "二级",
                                            product.Type == 1 ? product.Discount + "%" : "￥" + product.Discount + "元");
                                    }

                                }
                            }
                        }
                        else
                        {
                            // A batch has no old values; opName reads, for example, "批量修改3个商品佣金"
                            // for three products.
                            oldValue = "";
                            oldName = "-";
                            opName = string.Format("批量修改{0}个商品佣金", nowCount);

                            foreach (var item in levelList.OrderBy(t => t.LevelNum).ThenBy(t => t.SortIndex))
                            {
                                // A separator goes before every level after the first, so the
                                // default levels leave empty slots: discounts 10, default and 5
                                // give "10,,5".
                                if (newValue.Length > 0)
                                    newValue += ",";
                                // Entries for the same level from other products in the list do
                                // not appear in the log.
                                var product = proList.FirstOrDefault(t => t.DistributionLevelId == item.Id);
                                //首个商品佣金
                                if (product != null)
                                {
                                    newValue += product.Discount;
                                    newName += string.Format("<div>{0}佣金<span class='red'>{1}</span></div>",
                                        item.LevelNum == 1 ? "一级" + item.LevelName : "二级",
                                        product.Type == 1 ? product.Discount + "%" : "￥" + product.Discount + "元");
                                }
                                else
                                {
                                    // newValue is never null here, so this leaves it unchanged and
                                    // the level keeps an empty slot.
                                    newValue = newValue ?? "";
                                    newName += string.Format("<div>{0}佣金<span class='red'>默认</span></div>",
                                        item.LevelNum == 1 ? "一级" + item.LevelName : "二级");
                                }
                            }
                        }

                        //删除所有包含指定商品列表
                        DeleteByWhere(string.Format("QuarazoDataId='{0}' AND ProductId IN ({1})", quarazoDataId, newProIds), trans);

                        // Same delete-then-insert order as SaveProductList.
                        foreach (var item in proList)
                        {
                            Add(item, trans);
                        }

                        //操作记录
                        disOperationLog.Add(new Model.DistributionOperationLog()
                        {
                            Id = GetRandomId.CreateModelId(),
                            ManufacturersId = manufacturersId,
                            CustomerId = quarazoDataId,
                            Type = 1,
                            GrouId = GetRandomId.CreateModelId(),
                            OpName = opName,
                            OldName = oldName,
                            OldValue = oldValue,
                            NewName = newName,
                            NewValue = newValue,
                            Creater = userAccount,
                            CreateTime = DateTime.Now
                        }, trans);

                        // Committed only after the delete, the inserts and the log row have all
                        // succeeded.
                        trans.Commit();


                    }
                    catch (Exception ex)
                    {
                        // Rolls back every step before the exception is handed to
                        // ExceptionHandler.
                        trans.Rollback();
                        ExceptionHandler.HandleException(ex);
                        return false;
                    }
                }
            }
            // Reached only after a commit.
            return true;
        }
    }
}
