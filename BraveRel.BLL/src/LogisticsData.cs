/*
 * Wraps one data-access object in a business layer for LogisticsData records, and nearly every
 * method forwards its arguments, including any SqlTransaction, straight to that object. Save first
 * calls Exists on the model's Id and then calls either Update or Add. The methods that return
 * models fetch a DataTable through the data-access object and pass it to DataTableToList, which
 * turns each row into a model by parsing its columns. GetModel(string) and GetPageData both build
 * on that conversion. The only shared state is the readonly dal field, which is fixed when the
 * instance is constructed.
 */
using System;
using System.Data;
using BraveRel.Model;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace BraveRel.BLL
{
    /// <summary>
    /// 物流表 业务逻辑类
    /// </summary>
    public class LogisticsData
    {
        /// <summary>
        /// Every call on this instance goes through this one data-access object; it is readonly, so
        /// it is set once in a constructor and then shared by all later calls.
        /// </summary>
        private readonly DAL.LogisticsData dal;
        public LogisticsData()
        {
            dal = new DAL.LogisticsData();
        }
        /// <summary>
        /// Passes dbName on to the data-access constructor, while the parameterless constructor
        /// builds the data-access object without one.
        /// </summary>
        public LogisticsData(string dbName)
        {
            dal = new DAL.LogisticsData(dbName);
        }
        #region  Method

        /// <summary>
        /// 是否存在（根据主键判断）
        /// </summary>
        public virtual bool Exists(Int64 Id, SqlTransaction tran = null)
        {
            return dal.Exists(Id, tran);
        }

        /// <summary>
        /// 是否存在（根据条件判断）
        /// </summary>
        public virtual bool Exists(string where)
        {
            return dal.Exists(where);
        }


        /// <summary>
        /// 保存,根据ID判断是新增还是修改
        /// </summary>
        public virtual bool Save(BraveRel.Model.LogisticsData model)
        {
            // Delegates with a null transaction, and Save then passes that null unchanged to both
            // Exists and the write it chooses.
            return Save(model, null);
        }

        /// <summary>
        /// 保存,根据ID判断是新增还是修改，使用事务
        /// </summary>
        public virtual bool Save(BraveRel.Model.LogisticsData model, SqlTransaction tran)
        {
            // An Id that Exists reports as present leads to Update, and any other Id leads to Add.
            // Exists is virtual, so an override changes this choice. For example, model.Id 42 with
            // a matching row goes to Update(model, tran), and otherwise Add(model, tran) receives
            // the same tran.
            if (Exists(model.Id, tran))
            {
                //修改
                return Update(model, tran);
            }
            else
            {
                //新增
                return Add(model, tran);
            }
        }



        /// <summary>
        /// 新增
        /// </summary>
        public virtual bool Add(BraveRel.Model.LogisticsData model)
        {
            return dal.Add(model);
        }

        /// <summary>
        /// 新增,使用事务
        /// </summary>
        public virtual bool Add(BraveRel.Model.LogisticsData model, SqlTransaction tran)
        {
            return dal.Add(model, tran);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.LogisticsData model)
        {
            return dal.Update(model);
        }

        /// <summary>
        /// 更新一条数据,使用事务
        /// </summary>
        public virtual bool Update(BraveRel.Model.LogisticsData model, SqlTransaction tran)
        {
            return dal.Update(model, tran);
        }
        /// <summary>
        /// 更新一条或多条数据
        /// </summary>
        public virtual bool Update(string setAttSql, string where)
        {
            return dal.Update(setAttSql, where);
        }

        /// <summary>
        /// 更新一条或多条数据,使用事务
        /// </summary>
        public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
        {
            return dal.Update(setAttSql, where, tran);
        }

        /// <summary>
        /// 删除数据
        /// </summary>
        public virtual bool Delete(Int64 Id)
        {
            return dal.Delete(Id);
        }

        /// <summary>
        /// 删除数据,使用事务
        /// </summary>
        public virtual bool Delete(Int64 Id, SqlTransaction tran)
        {
            return dal.Delete(Id, tran);
        }

        /// <summary>
        /// 批量删除数据
        /// </summary>
        public virtual bool DeleteList(string ids)
        {
            return dal.DeleteList(ids);
        }

        /// <summary>
        /// 批量删除数据,使用事务
        /// </summary>
        public virtual bool DeleteList(string ids, SqlTransaction tran)
        {
            return dal.DeleteList(ids, tran);
        }

        /// <summary>
        /// 条件删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where)
        {
            return dal.DeleteByWhere(where);
        }

        /// <summary>
        /// 条件删除数据,使用事务
        /// </summary>
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            return dal.DeleteByWhere(where, tran);
        }

        /// <summary>
        /// 获得数据实体
        /// </summary>
        public virtual BraveRel.Model.LogisticsData GetModel(Int64 Id)
        {
            return dal.GetModel(Id);
        }
        /// <summary>
        /// 获得数据实体
        /// </summary>
        public virtual BraveRel.Model.LogisticsData GetModel(string strWhere)
        {
            // Fetches and converts every row that matches strWhere before keeping only the first,
            // so the cost grows with the number of matches. Which row comes first depends on the
            // order in which the data-access query returns rows.
            List<BraveRel.Model.LogisticsData> modelList = GetModelList(strWhere);
            if (modelList.Count > 0)
            {
                return modelList[0];
            }
            else
            {
                // When nothing matches, the result is null rather than an exception, so callers
                // must check it.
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
        public virtual List<BraveRel.Model.LogisticsData> GetModelList()
        {
            // Calls the data-access GetList directly with an empty condition string rather than
            // this class's virtual GetList, so an override of GetList does not affect this list.
            DataTable dt = dal.GetList("");
            return DataTableToList(dt);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.LogisticsData> GetModelList(string strWhere)
        {
            DataTable dt = dal.GetList(strWhere);
            return DataTableToList(dt);
        }

        /// <summary>
        /// 获得前几行数据
        /// </summary>
        public virtual List<BraveRel.Model.LogisticsData> GetModelList(int top, string fileNames, string strWhere, string orderBy)
        {
            // The returned table must still hold every column that DataTableToList reads; a
            // fileNames list that leaves one out makes the DataRow indexer throw
            // ArgumentException.
            DataTable dt = dal.GetList(top, fileNames, strWhere, orderBy);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public virtual List<BraveRel.Model.LogisticsData> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // Counts is assigned by the data-access call before any conversion, so it is set even
            // when the page itself holds no rows.
            DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 将DataTable转成List
        /// </summary>
        public virtual List<BraveRel.Model.LogisticsData> DataTableToList(DataTable dt)
        {
            // The list starts empty, so zero rows give an empty list and never null. dt itself
            // must not be null, because dt.Rows is read next.
            List<BraveRel.Model.LogisticsData> modelList = new List<BraveRel.Model.LogisticsData>();
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                BraveRel.Model.LogisticsData model;
                for (int n = 0; n < rowsCount; n++)
                {
                    model = new BraveRel.Model.LogisticsData();
                    // A database NULL arrives as DBNull, whose ToString is an empty string, so
                    // each guarded field keeps the model's default when its column is NULL.
                    // Non-numeric text makes Int64.Parse throw FormatException.
                    if (dt.Rows[n]["Id"].ToString() != "")
                    {
                        model.Id = Int64.Parse(dt.Rows[n]["Id"].ToString());
                    }
                    if (dt.Rows[n]["OrderId"].ToString() != "")
                    {
                        model.OrderId = Int64.Parse(dt.Rows[n]["OrderId"].ToString());
                    }
                    if (dt.Rows[n]["WarehouseId"].ToString() != "")
                    {
                        model.WarehouseId = Int64.Parse(dt.Rows[n]["WarehouseId"].ToString());
                    }
                    // Text columns are copied without a guard, so a NULL here becomes an empty
                    // string rather than null.
                    model.OutputNo = dt.Rows[n]["OutputNo"].ToString();
                    if (dt.Rows[n]["LogisticsCompany"].ToString() != "")
                    {
                        model.LogisticsCompany = Int64.Parse(dt.Rows[n]["LogisticsCompany"].ToString());
                    }
                    model.LogisticsNo = dt.Rows[n]["LogisticsNo"].ToString();
                    model.Remark = dt.Rows[n]["Remark"].ToString();
                    if (dt.Rows[n]["State"].ToString() != "")
                    {
                        model.State = int.Parse(dt.Rows[n]["State"].ToString());
                    }
                    // Both the cell's ToString and DateTime.Parse use the current culture, so the
                    // round trip holds only if the culture stays the same in between. The default
                    // text form shows whole seconds only, so any fractional seconds are dropped.
                    if (dt.Rows[n]["OutputTime"].ToString() != "")
                    {
                        model.OutputTime = DateTime.Parse(dt.Rows[n]["OutputTime"].ToString());
                    }
                    if (dt.Rows[n]["ShipmentsTime"].ToString() != "")
                    {
                        model.ShipmentsTime = DateTime.Parse(dt.Rows[n]["ShipmentsTime"].ToString());
                    }
                    if (dt.Rows[n]["Release"].ToString() != "")
                    {
                        // Accepts both forms that a bit column can produce as text: "1" or any
                        // casing of "true" gives true, for example "True" lowers to "true". "0",
                        // "False" or any other non-empty text gives false.
                        if ((dt.Rows[n]["Release"].ToString() == "1") || (dt.Rows[n]["Release"].ToString().ToLower() == "true"))
                        {
                            model.Release = true;
                        }
                        else
                        {
                            model.Release = false;
                        }
                    }
                    if (dt.Rows[n]["StockRoomId"].ToString() != "")
                    {
                        // Guid.Parse accepts the standard text forms of a Guid and throws
                        // FormatException for anything else.
                        model.StockRoomId = Guid.Parse(dt.Rows[n]["StockRoomId"].ToString());
                    }
                    if (dt.Rows[n]["Volume"].ToString() != "")
                    {
                        // decimal.Parse also follows the current culture. For example, 12.5
                        // printed as "12,5" under a comma-separator culture parses back only under
                        // that same culture.
                        model.Volume = decimal.Parse(dt.Rows[n]["Volume"].ToString());
                    }
                    if (dt.Rows[n]["PrintCount"].ToString() != "")
                    {
                        model.PrintCount = int.Parse(dt.Rows[n]["PrintCount"].ToString());
                    }
                    if (dt.Rows[n]["MergeOutputId"].ToString() != "")
                    {
                        model.MergeOutputId = Guid.Parse(dt.Rows[n]["MergeOutputId"].ToString());
                    }
                    if (dt.Rows[n]["BatchNumberId"].ToString() != "")
                    {
                        model.BatchNumberId = Int64.Parse(dt.Rows[n]["BatchNumberId"].ToString());
                    }
                    if (dt.Rows[n]["PackageCount"].ToString() != "")
                    {
                        model.PackageCount = decimal.Parse(dt.Rows[n]["PackageCount"].ToString());
                    }
                    if (dt.Rows[n]["ReceiveTime"].ToString() != "")
                    {
                        model.ReceiveTime = DateTime.Parse(dt.Rows[n]["ReceiveTime"].ToString());
                    }
                    if (dt.Rows[n]["SupplierOrderId"].ToString() != "")
                    {
                        model.SupplierOrderId = Int64.Parse(dt.Rows[n]["SupplierOrderId"].ToString());
                    }
                    model.ShipmentVoucherImg = dt.Rows[n]["ShipmentVoucherImg"].ToString();
                    // Rows are appended in table order, so each list position matches its dt.Rows
                    // position.
                    modelList.Add(model);
                }
            }
            return modelList;
        }

        /// <summary>
        /// 获得所有数据列表
        /// </summary>
        public virtual DataTable GetAllList()
        {
            // Goes through the virtual GetList(string) with an empty condition, unlike
            // GetModelList(), which calls the data-access object directly.
            return GetList("");
        }
        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            return dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
        }

        /// <summary>
        /// 分页获取自定义字段数据列表
        /// </summary>
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            return dal.GetList(fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
        }
        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public virtual PageData<BraveRel.Model.LogisticsData> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            PageData<BraveRel.Model.LogisticsData> pageData = new PageData<BraveRel.Model.LogisticsData>();
            int Counts = 0;
            // Uses this class's virtual paged GetList and DataTableToList, so an override of
            // either one changes what the page contains.
            DataTable dt = GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            List<BraveRel.Model.LogisticsData> lists = DataTableToList(dt);
            foreach (BraveRel.Model.LogisticsData model in lists)
            {
                // Copies each converted model into Items in table order. Items must already exist
                // on a new PageData, because this method never creates it.
                pageData.Items.Add(model);
            }
            // RecordCount is taken from the Counts out value of the data-access call and not from
            // Items.Count, so the two values are set independently.
            pageData.RecordCount = Counts;
            return pageData;
        }
        #endregion  Method
    }
}
