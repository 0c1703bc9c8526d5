/*
 * Business-layer wrapper for the rows that tie a product to a level. Each row has its own long Id,
 * Guid ManufacturersId, long ProductId and LevelId, price-name flags, order and release flags, a
 * price and count limits. A single readonly data-access object, created by either constructor,
 * does the work for nearly every method, and ExecuteSql passes SQL text straight to it. Save
 * checks Id to choose Update or Add, and the list and page methods convert the data layer's
 * DataTable with DataTableToList. Transaction overloads let callers run several writes in one
 * SqlTransaction.
 */
using System;
using System.Data;
using System.Collections.Generic;
using BraveRel.Model;
using System.Data.SqlClient;
using BraveRel.DAL;
namespace BraveRel.BLL
{
    /// <summary>
    /// 产品等级关系
    ///商务逻辑层
    /// </summary>
    public class Product_level_mid
    {
        //数据访问层对象
        private readonly BraveRel.DAL.Product_level_mid dal;
        /// <summary>
        /// 构造方法
        /// </summary>
        public Product_level_mid()
        {
            //实例化数据访问层对象
            dal = new BraveRel.DAL.Product_level_mid();
        }

        /// <summary>
        /// Hands dbName to the data-access constructor; because the field is readonly, the instance
        /// keeps that object for good.
        /// </summary>
        public Product_level_mid(string dbName)
        {
            //实例化数据访问层对象
            dal = new BraveRel.DAL.Product_level_mid(dbName);
        }

        #region  BasicMethod

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public virtual bool Exists(long Id, SqlTransaction tran = null)
        {
            // tran is optional; passing the one from Save makes the lookup part of the same
            // transaction as the write.
            return dal.Exists(Id, tran);
        }

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public virtual bool Exists(string where)
        {
            // where with the @ prefix is an ordinary parameter name; its value is forwarded
            // unchanged.
            return dal.Exists(@where);

        }

        /// <summary>
        /// 增加一条数据、已有则修改
        /// </summary>
        public virtual bool Save(BraveRel.Model.Product_level_mid model)
        {
            // Delegates with a null transaction to the virtual two-argument Save.
            return this.Save(model, null);
        }
        /// <summary>
        /// Sends the SQL text to the data layer's executeSql and returns its int unchanged; it
        /// takes no transaction.
        /// </summary>
        public virtual int ExecuteSql(string SQLString)
        {
            return dal.executeSql(SQLString);
        }
        /// <summary>
        /// 增加一条数据、已有则修改
        /// </summary>
        public virtual bool Save(BraveRel.Model.Product_level_mid model, SqlTransaction tran)
        {
            // Update versus insert is decided by Id only. ProductId and LevelId are not compared,
            // so a model whose Id is absent is added even if that product already has a row for
            // that level. The existence check is given tran too, so it sees rows written earlier in
            // that transaction.
            if (Exists(model.Id, tran))
            {
                // Called via this, so overriding Update or Add in a subclass changes what Save
                // does.
                return this.Update(model, tran);
            }
            else
            {
                return this.Add(model, tran);
            }
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.Product_level_mid model)
        {
            // Save does not come here; it always calls the Add overload that takes a transaction.
            return dal.Add(model);
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.Product_level_mid model, SqlTransaction tran)
        {
            // The transaction is passed as given, and it is null when Save(model) was the entry
            // point.
            return dal.Add(model, tran);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.Product_level_mid model)
        {
            return dal.Update(model);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.Product_level_mid model, SqlTransaction tran)
        {
            return dal.Update(model, tran);
        }

        /// <summary>
        /// 更新数据,自行指定条件
        /// </summary>
        public virtual bool Update(string setAttSql, string where)
        {
            // Both strings are forwarded as text; nothing in this class composes SQL.
            return dal.Update(setAttSql, where);
        }
        /// <summary>
        /// 更新数据,自行指定条件
        /// </summary>
        public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
        {
            return dal.Update(setAttSql, where, tran);
        }


        /// <summary>
        /// 删除一条数据
        /// </summary>
        public virtual bool Delete(long Id)
        {

            // The row is chosen by Id only, as in Exists.
            return dal.Delete(Id);
        }
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public virtual bool Delete(long Id, SqlTransaction tran)
        {

            return dal.Delete(Id, tran);
        }
        /// <summary>
        /// 批量删除数据
        /// </summary>
        public virtual bool DeleteList(string ids)
        {
            // ids is one string whose format is the data layer's business.
            return dal.DeleteList(ids);
        }
        /// <summary>
        /// 批量删除数据
        /// </summary>
        public virtual bool DeleteList(string ids, SqlTransaction tran)
        {
            return dal.DeleteList(ids, tran);
        }

        /// <summary>
        /// 批量删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where)
        {
            // Returns the data layer's int rather than a bool.
            return dal.DeleteByWhere(where);
        }
        /// <summary>
        /// 批量删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            return dal.DeleteByWhere(where, tran);
        }


        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual BraveRel.Model.Product_level_mid GetModel(long Id)
        {
            // Single-row lookup by Id, with the data layer deciding what a miss returns.
            return dal.GetModel(Id);
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual BraveRel.Model.Product_level_mid GetModel(string strWhere)
        {
            // Loads and converts every matching row through GetModelList before keeping one.
            List<BraveRel.Model.Product_level_mid> ls = GetModelList(strWhere);
            if (ls.Count > 0)
            {
                // The first row in the data layer's order; any later matches are discarded.
                return ls[0];
            }
            else
            {
                // Returns null when nothing matches, so callers need a null check.
                return null;
            }
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual DataTable GetList(string strWhere)
        {
            return dal.GetList(strWhere);
        }

        /// <summary>
        /// 获得前几行数据
        /// </summary>
        public virtual DataTable GetList(int top, string fileNames, string strWhere, string orderBy)
        {
            return dal.GetList(top, fileNames, strWhere, orderBy);
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.Product_level_mid> GetModelList()
        {
            // Uses dal.GetList directly, so an override of GetList(string) has no effect here.
            DataTable dt = dal.GetList("");
            return DataTableToList(dt);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.Product_level_mid> GetModelList(string strWhere)
        {
            DataTable dt = dal.GetList(strWhere);
            return DataTableToList(dt);
        }

        /// <summary>
        /// 获得前几行数据
        /// </summary>
        public virtual List<BraveRel.Model.Product_level_mid> GetModelList(int top, string fileNames, string strWhere, string orderBy)
        {
            DataTable dt = dal.GetList(top, fileNames, strWhere, orderBy);
            return DataTableToList(dt);
        }

        /// <summary>
        /// 获得分页数据列表
        /// </summary>
        public virtual List<BraveRel.Model.Product_level_mid> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // The data layer fills Counts through the out parameter; conversion follows.
            DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            return DataTableToList(dt);
        }

        /// <summary>
        /// 将DataTable转成List
        /// </summary>
        public virtual List<BraveRel.Model.Product_level_mid> DataTableToList(DataTable dt)
        {
            // An empty table yields this empty list, never null.
            List<BraveRel.Model.Product_level_mid> modelList = new List<BraveRel.Model.Product_level_mid>();
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                BraveRel.Model.Product_level_mid model;
                for (int n = 0; n < rowsCount; n++)
                {
                    // New object per row, so no two list entries share an instance.
                    model = new BraveRel.Model.Product_level_mid();
                    // Non-empty text is parsed and empty text skipped; DBNull.ToString() is empty,
                    // so null cells leave model defaults.
                    if (dt.Rows[n]["Id"].ToString() != "")
                    {
                        model.Id = long.Parse(dt.Rows[n]["Id"].ToString());
                    }
                    if (dt.Rows[n]["IsAllowPriceName"].ToString() != "")
                    {
                        // "1" or any casing of "true" gives true, so a bit column seen as "True"
                        // works; any other non-empty text, such as "0", gives false.
                        if ((dt.Rows[n]["IsAllowPriceName"].ToString() == "1") || (dt.Rows[n]["IsAllowPriceName"].ToString().ToLower() == "true"))
                        {
                            model.IsAllowPriceName = true;
                        }
                        else
                        {
                            model.IsAllowPriceName = false;
                        }
                    }
                    if (dt.Rows[n]["CustomAllowPriceName"].ToString() != "")
                    {
                        // CustomAllowPriceName is decided by the same rule and independently of
                        // IsAllowPriceName; neither flag changes the other.
                        if ((dt.Rows[n]["CustomAllowPriceName"].ToString() == "1") || (dt.Rows[n]["CustomAllowPriceName"].ToString().ToLower() == "true"))
                        {
                            model.CustomAllowPriceName = true;
                        }
                        else
                        {
                            model.CustomAllowPriceName = false;
                        }
                    }
                    if (dt.Rows[n]["ManufacturersId"].ToString() != "")
                    {
                        // new Guid throws FormatException for text that is not a GUID, which
                        // aborts the entire conversion.
                        model.ManufacturersId = new Guid(dt.Rows[n]["ManufacturersId"].ToString());
                    }
                    if (dt.Rows[n]["ProductId"].ToString() != "")
                    {
                        model.ProductId = long.Parse(dt.Rows[n]["ProductId"].ToString());
                    }
                    if (dt.Rows[n]["LevelId"].ToString() != "")
                    {
                        // LevelId must be a valid long when present; "7" gives 7, while "7a" makes
                        // long.Parse throw.
                        model.LevelId = long.Parse(dt.Rows[n]["LevelId"].ToString());
                    }
                    if (dt.Rows[n]["IsOrder"].ToString() != "")
                    {
                        // Same boolean rule as the other flags.
                        if ((dt.Rows[n]["IsOrder"].ToString() == "1") || (dt.Rows[n]["IsOrder"].ToString().ToLower() == "true"))
                        {
                            model.IsOrder = true;
                        }
                        else
                        {
                            model.IsOrder = false;
                        }
                    }
                    if (dt.Rows[n]["OrderPrice"].ToString() != "")
                    {
                        // decimal.Parse reads with the current culture, the same one ToString used
                        // for a decimal cell; non-numeric text throws FormatException.
                        model.OrderPrice = decimal.Parse(dt.Rows[n]["OrderPrice"].ToString());
                    }
                    if (dt.Rows[n]["MinOrderCount"].ToString() != "")
                    {
                        // The minimum and maximum are parsed separately, and no order between them
                        // is enforced here.
                        model.MinOrderCount = decimal.Parse(dt.Rows[n]["MinOrderCount"].ToString());
                    }
                    if (dt.Rows[n]["MaxOrderCount"].ToString() != "")
                    {
                        model.MaxOrderCount = decimal.Parse(dt.Rows[n]["MaxOrderCount"].ToString());
                    }
                    if (dt.Rows[n]["Release"].ToString() != "")
                    {
                        // Release uses the same "1" or "true" test.
                        if ((dt.Rows[n]["Release"].ToString() == "1") || (dt.Rows[n]["Release"].ToString().ToLower() == "true"))
                        {
                            model.Release = true;
                        }
                        else
                        {
                            model.Release = false;
                        }
                    }

                    // Row order in the list matches the table.
                    modelList.Add(model);
                }
            }
            return modelList;
        }


        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual DataTable GetAllList()
        {
            // Runs the virtual GetList(string) with an empty condition, so an override of it
            // applies here.
            return GetList("");
        }

        /// <shortdesc>
        /// 分页获取数据列表 
        /// </shortdesc>
        public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            return dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
        }
        /// <shortdesc>
        /// 分页获取数据列表 
        /// </shortdesc>
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // fldName is passed with the paging arguments and is not checked here.
            return dal.GetList(fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
        }

        /// <summary>
        /// 获得分页数据
        /// </summary>
        public virtual BraveRel.Model.PageData<BraveRel.Model.Product_level_mid> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            // Builds a page result from converted rows and the count that comes back through the
            // out parameter.
            BraveRel.Model.PageData<BraveRel.Model.Product_level_mid> pg = new PageData<BraveRel.Model.Product_level_mid>();
            int counts = 0;
            // The virtual paged GetList is called, so an override supplies both the rows and the
            // count.
            DataTable dt = this.GetList(strWhere, orderBy, pageSize, pageIndex, out counts);

            List<BraveRel.Model.Product_level_mid> models = this.DataTableToList(dt);
            foreach (BraveRel.Model.Product_level_mid sup in models)
            {
                // Rows are appended to pg.Items in table order, using Items as PageData creates
                // it.
                pg.Items.Add(sup);
            }
            // Comes from the out value, not from models.Count, so the two are set independently.
            pg.RecordCount = counts;
            return pg;
        }

        #endregion  BasicMethod
    }
}
