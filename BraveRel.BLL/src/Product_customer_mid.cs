/*
 * Business-layer wrapper for rows that relate a product to a customer. Each row has its own long
 * Id, Guid ManufacturersId and CustomerId, order and release flags, a price and count limits. One
 * readonly data-access object, made in either constructor, receives almost every call unchanged.
 * Save picks Update or Add from an Id lookup, ExecuteSql hands SQL text straight through, and the
 * list and page methods convert the data layer's DataTable into models with DataTableToList. The
 * transaction overloads pass a SqlTransaction down so that several writes can share it.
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
    /// 生产商客户关系
    ///商务逻辑层
    /// </summary>
    public class Product_customer_mid
    {
        //数据访问层对象
        private readonly BraveRel.DAL.Product_customer_mid dal;
        /// <summary>
        /// 构造方法
        /// </summary>
        public Product_customer_mid()
        {
            //实例化数据访问层对象
            dal = new BraveRel.DAL.Product_customer_mid();
        }

        /// <summary>
        /// Binds the instance to a data-access object built from dbName; the readonly field fixes
        /// that choice for the instance's life.
        /// </summary>
        public Product_customer_mid(string dbName)
        {
            //实例化数据访问层对象
            dal = new BraveRel.DAL.Product_customer_mid(dbName);
        }

        #region  BasicMethod

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public virtual bool Exists(long Id, SqlTransaction tran = null)
        {
            // tran defaults to null; Save passes its own so the lookup and the write share one
            // transaction.
            return dal.Exists(Id, tran);
        }

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public virtual bool Exists(string where)
        {
            // @where is the ordinary identifier where with the verbatim prefix, so this forwards
            // the same string unchanged.
            return dal.Exists(@where);

        }

        /// <summary>
        /// 增加一条数据、已有则修改
        /// </summary>
        public virtual bool Save(BraveRel.Model.Product_customer_mid model)
        {
            // Uses a null transaction; the virtual two-argument Save does the actual work.
            return this.Save(model, null);
        }
        /// <summary>
        /// Hands the SQL text straight to the data layer's executeSql and returns its int; there is
        /// no transaction parameter here.
        /// </summary>
        public virtual int ExecuteSql(string SQLString)
        {
            return dal.executeSql(SQLString);
        }
        /// <summary>
        /// 增加一条数据、已有则修改
        /// </summary>
        public virtual bool Save(BraveRel.Model.Product_customer_mid model, SqlTransaction tran)
        {
            // Insert versus update is decided by Id alone. ProductId and CustomerId are not
            // compared, so a model whose Id is not found goes to Add even when a row for the same
            // product and customer already exists. The existence check is given tran too, so it
            // sees rows written earlier in that transaction.
            if (Exists(model.Id, tran))
            {
                // Called through this, so subclass overrides of Update and Add are the ones used.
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
        public virtual bool Add(BraveRel.Model.Product_customer_mid model)
        {
            // Save does not use this overload; it always calls Add with a transaction argument,
            // which may be null.
            return dal.Add(model);
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.Product_customer_mid model, SqlTransaction tran)
        {
            return dal.Add(model, tran);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.Product_customer_mid model)
        {
            return dal.Update(model);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.Product_customer_mid model, SqlTransaction tran)
        {
            return dal.Update(model, tran);
        }

        /// <summary>
        /// 更新数据,自行指定条件
        /// </summary>
        public virtual bool Update(string setAttSql, string where)
        {
            // Both strings are passed on as text; this class neither builds nor inspects SQL.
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

            // Deletes by Id alone, the same key that Exists and Save use.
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
            // ids travels as one string; its format is up to the data layer.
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
            // Yields the data layer's int result, not a bool.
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
        public virtual BraveRel.Model.Product_customer_mid GetModel(long Id)
        {
            return dal.GetModel(Id);
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual BraveRel.Model.Product_customer_mid GetModel(string strWhere)
        {
            // Built on GetModelList, so every matching row is read and converted even though only
            // one is kept.
            List<BraveRel.Model.Product_customer_mid> ls = GetModelList(strWhere);
            if (ls.Count > 0)
            {
                // The first row in the order the data layer returned; other matches are dropped.
                return ls[0];
            }
            else
            {
                // No match gives null, so callers must check before use.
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
        public virtual List<BraveRel.Model.Product_customer_mid> GetModelList()
        {
            // Bypasses the virtual GetList(string) and calls dal.GetList directly.
            DataTable dt = dal.GetList("");
            return DataTableToList(dt);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.Product_customer_mid> GetModelList(string strWhere)
        {
            DataTable dt = dal.GetList(strWhere);
            return DataTableToList(dt);
        }

        /// <summary>
        /// 获得前几行数据
        /// </summary>
        public virtual List<BraveRel.Model.Product_customer_mid> GetModelList(int top, string fileNames, string strWhere, string orderBy)
        {
            DataTable dt = dal.GetList(top, fileNames, strWhere, orderBy);
            return DataTableToList(dt);
        }

        /// <summary>
        /// 获得分页数据列表
        /// </summary>
        public virtual List<BraveRel.Model.Product_customer_mid> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            return DataTableToList(dt);
        }

        /// <summary>
        /// 将DataTable转成List
        /// </summary>
        public virtual List<BraveRel.Model.Product_customer_mid> DataTableToList(DataTable dt)
        {
            // Always returned, and empty when the table has no rows.
            List<BraveRel.Model.Product_customer_mid> modelList = new List<BraveRel.Model.Product_customer_mid>();
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                BraveRel.Model.Product_customer_mid model;
                for (int n = 0; n < rowsCount; n++)
                {
                    // A new object per row; the shared variable only holds the current one.
                    model = new BraveRel.Model.Product_customer_mid();
                    // Each column is read only when its text is non-empty; DBNull.ToString() is
                    // empty, so a null cell keeps the model's default.
                    if (dt.Rows[n]["Id"].ToString() != "")
                    {
                        model.Id = long.Parse(dt.Rows[n]["Id"].ToString());
                    }
                    if (dt.Rows[n]["ManufacturersId"].ToString() != "")
                    {
                        // new Guid throws FormatException on text that is not a GUID, so one bad
                        // cell stops the whole conversion.
                        model.ManufacturersId = new Guid(dt.Rows[n]["ManufacturersId"].ToString());
                    }
                    if (dt.Rows[n]["ProductId"].ToString() != "")
                    {
                        model.ProductId = long.Parse(dt.Rows[n]["ProductId"].ToString());
                    }
                    if (dt.Rows[n]["CustomerId"].ToString() != "")
                    {
                        model.CustomerId = new Guid(dt.Rows[n]["CustomerId"].ToString());
                    }
                    if (dt.Rows[n]["IsOrder"].ToString() != "")
                    {
                        // True for "1" or any casing of "true"; a bit column read through
                        // DataTable gives "True", which ToLower turns into "true". Any other
                        // non-empty text, such as "0" or "yes", gives false.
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
                        // decimal.Parse uses the current culture, as ToString on a decimal cell
                        // does, so the value round-trips; non-numeric text throws FormatException.
                        model.OrderPrice = decimal.Parse(dt.Rows[n]["OrderPrice"].ToString());
                    }
                    if (dt.Rows[n]["MinOrderCount"].ToString() != "")
                    {
                        // MinOrderCount and MaxOrderCount are parsed independently; nothing here
                        // checks that the minimum is not above the maximum.
                        model.MinOrderCount = decimal.Parse(dt.Rows[n]["MinOrderCount"].ToString());
                    }
                    if (dt.Rows[n]["MaxOrderCount"].ToString() != "")
                    {
                        model.MaxOrderCount = decimal.Parse(dt.Rows[n]["MaxOrderCount"].ToString());
                    }
                    if (dt.Rows[n]["Release"].ToString() != "")
                    {
                        // Same rule as IsOrder: only "1" or "true" in any casing sets true.
                        if ((dt.Rows[n]["Release"].ToString() == "1") || (dt.Rows[n]["Release"].ToString().ToLower() == "true"))
                        {
                            model.Release = true;
                        }
                        else
                        {
                            model.Release = false;
                        }
                    }
                    if (dt.Rows[n]["IsAllowPriceName"].ToString() != "")
                    {
                        // Read by the same rule; the column must exist in the table, or the row
                        // indexer throws ArgumentException.
                        if ((dt.Rows[n]["IsAllowPriceName"].ToString() == "1") || (dt.Rows[n]["IsAllowPriceName"].ToString().ToLower() == "true"))
                        {
                            model.IsAllowPriceName = true;
                        }
                        else
                        {
                            model.IsAllowPriceName = false;
                        }
                    }

                    modelList.Add(model);
                }
            }
            // The list keeps the table's row order.
            return modelList;
        }


        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual DataTable GetAllList()
        {
            // Passes an empty condition through the virtual GetList(string), so an override of
            // that method changes this one too.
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
            // Adds fldName in front of the paging arguments; it is forwarded unchanged.
            return dal.GetList(fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
        }

        /// <summary>
        /// 获得分页数据
        /// </summary>
        public virtual BraveRel.Model.PageData<BraveRel.Model.Product_customer_mid> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            // Fills one page result with converted rows plus the count reported through the out
            // parameter.
            BraveRel.Model.PageData<BraveRel.Model.Product_customer_mid> pg = new PageData<BraveRel.Model.Product_customer_mid>();
            int counts = 0;
            // Calls the virtual paged GetList, so an override supplies both the rows and the
            // count.
            DataTable dt = this.GetList(strWhere, orderBy, pageSize, pageIndex, out counts);

            List<BraveRel.Model.Product_customer_mid> models = this.DataTableToList(dt);
            foreach (BraveRel.Model.Product_customer_mid sup in models)
            {
                // Rows go into pg.Items in table order; Items is used as PageData creates it.
                pg.Items.Add(sup);
            }
            // Taken from the out value, not models.Count, so the two are set separately.
            pg.RecordCount = counts;
            return pg;
        }

        #endregion  BasicMethod
    }
}
