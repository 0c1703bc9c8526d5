/*
 * Read-only access to the stock-out view. Every query goes to the DAL class of the same name. The
 * model-returning methods pass the resulting DataTable to DataTableToList, which builds one
 * View_StockOut per row, column by column. GetModel(string) and GetPageData are built on top of
 * those list methods. Unlike the other business classes here, it inherits from nothing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using BraveRel.Comm;
using BraveRel.DAL;
using BraveRel.Model;

namespace BraveRel.BLL
{
    /// <summary>
    /// View_StockOut
    /// </summary>
    public class View_StockOut
    {
        /// <summary>
        /// Built with the database name when one is given; every member reads through it.
        /// </summary>
        private readonly BraveRel.DAL.View_StockOut dal;
        public View_StockOut()
        {
            dal = new BraveRel.DAL.View_StockOut();
        }

        public View_StockOut(string dbName)
        {
            dal = new BraveRel.DAL.View_StockOut(dbName);
        }

        #region 基本方法
        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public virtual bool Exists(Guid Id)
        {
            return dal.Exists(Id);
        }

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public virtual bool Exists(string where)
        {
            // where is raw condition text passed to the DAL unchanged.
            return dal.Exists(where);
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual BraveRel.Model.View_StockOut GetModel(Guid Id)
        {
            return dal.GetModel(Id);
        }

        /// <summary>
        /// 得到一个对象实体,带条件查询可直接返回第一个实体
        /// </summary>
        public virtual BraveRel.Model.View_StockOut GetModel(string strWhere)
        {
            // Runs the full list query and returns the first row's model, or null when nothing
            // matches. Which row is first depends on the order the DAL returns.
            List<BraveRel.Model.View_StockOut> models = GetModelList(strWhere);
            if (models.Count <= 0)
            {
                return null;
            }
            else
            {
                return models[0];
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
        /// 获得视图数据列表
        /// </summary>
        public virtual List<BraveRel.Model.View_StockOut> GetModelList()
        {
            // An empty where string is passed, so every row of the view is read.
            DataTable dt = dal.GetList("");
            return DataTableToList(dt);
        }

        /// <summary>
        /// 获得视图数据列表
        /// </summary>
        public virtual List<BraveRel.Model.View_StockOut> GetModelList(string strWhere)
        {
            DataTable dt = dal.GetList(strWhere);
            return DataTableToList(dt);
        }

        /// <summary>
        /// 获得视图前几行数据
        /// </summary>
        public virtual List<BraveRel.Model.View_StockOut> GetModelList(int top, string fileNames, string strWhere, string orderBy)
        {
            DataTable dt = dal.GetList(top, fileNames, strWhere, orderBy);
            return DataTableToList(dt);
        }

        /// <summary>
        /// 获得视图分页数据集合
        /// </summary>
        /// <param name="strWhere">条件</param>
        /// <param name="orderBy">排序</param>
        /// <param name="pageSize">每页数量</param>
        /// <param name="pageIndex">页码</param>
        /// <param name="Counts">满足条件的总行数</param>
        /// <returns>视图分页数据集合</returns>
        public virtual List<BraveRel.Model.View_StockOut> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // Counts is the DAL's total of matching rows, not the length of the returned page.
            DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            return DataTableToList(dt);
        }

        /// <summary>
        /// 数据行转列表
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public virtual List<BraveRel.Model.View_StockOut> DataTableToList(DataTable dt)
        {
            // dt must not be null, because Rows is read before any check. Zero rows give an empty
            // list, never null.
            List<BraveRel.Model.View_StockOut> modelList = new List<BraveRel.Model.View_StockOut>();
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                BraveRel.Model.View_StockOut model;
                for (int n = 0; n < rowsCount; n++)
                {
                    model = new BraveRel.Model.View_StockOut();
                    // Guid, date and number columns are parsed only when their text is not empty,
                    // so an empty or DBNull value leaves the property at its default. Non-empty
                    // text that does not parse, such as a malformed Guid, throws and stops the
                    // whole conversion.
                    if (dt.Rows[n]["Id"].ToString() != "")
                    {
                        model.Id = Guid.Parse(dt.Rows[n]["Id"].ToString());
                    }
                    model.BillStatusName = dt.Rows[n]["BillStatusName"].ToString();
                    if (dt.Rows[n]["RoomId"].ToString() != "")
                    {
                        model.RoomId = Guid.Parse(dt.Rows[n]["RoomId"].ToString());
                    }
                    model.RoomName = dt.Rows[n]["RoomName"].ToString();
                    // Text columns are copied as strings, and DBNull becomes "". Every column read
                    // without a Contains check must exist in the table, or the indexer throws.
                    model.RoomIds=dt.Rows[n]["RoomIds"].ToString();
                    if (dt.Rows[n]["SupplierId"].ToString() != "")
                    {
                        model.SupplierId = Guid.Parse(dt.Rows[n]["SupplierId"].ToString());
                    }
                    model.SupplierName = dt.Rows[n]["SupplierName"].ToString();
                    model.Remark = dt.Rows[n]["Remark"].ToString();
                    model.CreateMan = dt.Rows[n]["CreateMan"].ToString();
                    if (dt.Rows[n]["CreateTime"].ToString() != "")
                    {
                        // DateTime.Parse reads the text with the current culture.
                        model.CreateTime = DateTime.Parse(dt.Rows[n]["CreateTime"].ToString());
                    }
                    if (dt.Rows[n]["Release"].ToString() != "")
                    {
                        // "1" or "true" in any letter case gives true. Any other non-empty text,
                        // such as "0" or "False", gives false. An empty value leaves Release at
                        // its default.
                        if ((dt.Rows[n]["Release"].ToString() == "1") || (dt.Rows[n]["Release"].ToString().ToLower() == "true"))
                        {
                            model.Release = true;
                        }
                        else
                        {
                            model.Release = false;
                        }
                    }
                    if (dt.Rows[n]["ManufacturersId"].ToString() != "")
                    {
                        model.ManufacturersId = Guid.Parse(dt.Rows[n]["ManufacturersId"].ToString());
                    }
                    if (dt.Rows[n]["OrderId"].ToString() != "")
                    {
                        // OrderId is parsed as a long, unlike the Guid ids around it.
                        model.OrderId = long.Parse(dt.Rows[n]["OrderId"].ToString());
                    }
                    if (dt.Rows[n]["CustomerId"].ToString() != "")
                    {
                        model.CustomerId = Guid.Parse(dt.Rows[n]["CustomerId"].ToString());
                    }
                    if (dt.Rows[n]["BillId"].ToString() != "")
                    {
                        model.BillId = Guid.Parse(dt.Rows[n]["BillId"].ToString());
                    }
                    model.BillNo = dt.Rows[n]["BillNo"].ToString();
                    if (dt.Rows[n]["BillDate"].ToString() != "")
                    {
                        model.BillDate = DateTime.Parse(dt.Rows[n]["BillDate"].ToString());
                    }
                    if (dt.Rows[n]["BillTypeId"].ToString() != "")
                    {
                        model.BillTypeId = int.Parse(dt.Rows[n]["BillTypeId"].ToString());
                    }
                    model.BillTypeName = dt.Rows[n]["BillTypeName"].ToString();
                    if (dt.Rows[n]["BillStatusId"].ToString() != "")
                    {
                        model.BillStatusId = int.Parse(dt.Rows[n]["BillStatusId"].ToString());
                    }
                    // CustomContent and StaffName are optional: they are read only when the table
                    // has those columns, so views that lack them still convert.
                    if (dt.Columns.Contains("CustomContent"))
                    {
                        model.CustomContent = dt.Rows[n]["CustomContent"].ToString();
                    }
                    if (dt.Columns.Contains("StaffName"))
                    {
                        model.StaffName = dt.Rows[n]["StaffName"].ToString();
                    }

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
            // Same as GetList with an empty where, returning all rows as a DataTable.
            return GetList("");
        }
        #endregion

        #region 扩展方法

        /// <summary>
        /// 获得视图分页数据集合
        /// </summary>
        /// <param name="strWhere">条件</param>
        /// <param name="orderBy">排序</param>
        /// <param name="pageSize">每页数量</param>
        /// <param name="pageIndex">页码</param>
        /// <param name="Counts">满足条件的总行数</param>
        /// <returns>视图分页数据集合</returns>
        public virtual DataTable GetList(string strWhere,string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // The where and order texts are passed to the DAL unchanged, with Counts set to the
            // total of matching rows.
            return dal.GetList(strWhere,orderBy, pageSize, pageIndex,out Counts);
        }

        /// <summary>
        /// 获得视图分页数据集合，并获取相关改变字段名
        /// </summary>
        /// <param name="fldName"></param>
        /// <param name="strWhere">条件</param>
        /// <param name="orderBy">排序</param>
        /// <param name="pageSize">每页数量</param>
        /// <param name="pageIndex">页码</param>
        /// <param name="Counts">满足条件的总行数</param>
        /// <returns></returns>
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // Differs from the overload above only by fldName, which is passed to the DAL with the
            // other arguments.
            return dal.GetList(fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
        }

        /// <summary>
        /// 获得分页数据集合
        /// </summary>
        /// <param name="strWhere">条件</param>
        /// <param name="orderBy">排序</param>
        /// <param name="pageSize">每页数量</param>
        /// <param name="pageIndex">页码</param>
        /// <returns>分页数据集</returns>
        public virtual PageData<BraveRel.Model.View_StockOut> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            var pdata = new PageData<BraveRel.Model.View_StockOut>();
            int Counts = 0;
            // Counts is filled by the paged query and becomes RecordCount, the total across all
            // pages, while Items holds only this page's rows.
            DataTable dt = GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            foreach (var item in DataTableToList(dt))
            {
                pdata.Items.Add(item);
            }
            pdata.RecordCount = Counts;
            return pdata;
        }

        #endregion
    }
}
