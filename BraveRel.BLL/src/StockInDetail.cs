/*
 * Business-layer wrapper for stock-in detail lines. All storage work goes through one
 * BraveRel.DAL.StockInDetail object made in the constructor; methods forward to it with or without
 * a SqlTransaction, and Save picks Update or Add after checking Exists for the model's Id.
 * Model-returning reads pass the data layer's DataTable through DataTableToList, which treats
 * IsCustomized, CustomContent and CustomeOutQty as optional columns while every other column must
 * be present. GetModel(string), GetAllList and GetPageData are built on this class's own list
 * methods, all of which are virtual.
 */
using System;
using System.Data;
using System.Collections.Generic;
using BraveRel.Model;

namespace BraveRel.BLL
{
    /// <summary>
    /// 业务逻辑类:StockInDetail 的摘要说明
    /// </summary>
    public class StockInDetail
    {
        /// <summary>
        /// Data-access object behind every method; readonly, so it stays the one set by the
        /// constructor.
        /// </summary>
        private readonly BraveRel.DAL.StockInDetail dal = null;
        #region 构造函数
        public StockInDetail()
        {
            this.dal = new BraveRel.DAL.StockInDetail();
        }

        public StockInDetail(string dbName)
        {
            // Hands dbName to the data-layer constructor; the parameterless overload gives no
            // name.
            this.dal = new BraveRel.DAL.StockInDetail(dbName);
        }
        #endregion


        /// <summary>
        /// 是否已存在相同数据
        /// </summary>
        public virtual bool Exists(System.Guid Id, System.Data.SqlClient.SqlTransaction tran = null)
        {
            // tran defaults to null, so this serves both Save, which passes its own tran, and
            // callers outside a transaction.
            return dal.Exists(Id, tran);
        }
        /// <summary>
        /// 是否已存在相同数据
        /// </summary>
        public virtual bool Exists(string where)
        {
            return dal.Exists(where);
        }

        /// <summary>
        /// 增加一条数据或更新一条数据
        /// </summary>
        public virtual bool Save(BraveRel.Model.StockInDetail model)
        {
            // Runs the upsert with no transaction.
            return Save(model, null);
        }

        /// <summary>
        /// 增加一条数据或更新一条数据
        /// </summary>
        public virtual bool Save(BraveRel.Model.StockInDetail model, System.Data.SqlClient.SqlTransaction tran)
        {
            // An Id already stored leads to Update and a new Id to Add; the check and the write
            // share tran but are two separate data-layer calls.
            if (Exists(model.Id, tran))
            {
                return Update(model, tran);
            }
            else
            {
                return Add(model, tran);
            }
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.StockInDetail model)
        {
            return dal.Add(model);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.StockInDetail model, System.Data.SqlClient.SqlTransaction tran)
        {
            // Forwards the model and transaction and returns the data layer's flag.
            return dal.Add(model, tran);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.StockInDetail model)
        {
            return dal.Update(model);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.StockInDetail model, System.Data.SqlClient.SqlTransaction tran)
        {
            return dal.Update(model, tran);
        }

        /// <summary>
        /// 更新一个或多个字段的内容
        /// </summary>
        public virtual bool Update(string setAttSql, string where)
        {
            // Both strings are raw text forwarded unchanged to the data layer.
            return dal.Update(setAttSql, where);
        }

        /// <summary>
        /// 更新一个或多个字段的内容
        /// </summary>
        public virtual bool Update(string setAttSql, string where, System.Data.SqlClient.SqlTransaction tran)
        {
            return dal.Update(setAttSql, where, tran);
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public virtual bool Delete(System.Guid Id)
        {
            return dal.Delete(Id);
        }
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public virtual bool Delete(System.Guid Id, System.Data.SqlClient.SqlTransaction tran)
        {
            return dal.Delete(Id, tran);
        }
        /// <summary>
        /// 批量删除:根据多个标识编号
        /// </summary>
        public virtual bool DeleteList(string ids)
        {
            // ids carries several identifiers in one string, in the form the data layer parses.
            return dal.DeleteList(ids);
        }
        /// <summary>
        /// 批量删除:根据多个标识编号
        /// </summary>
        public virtual bool DeleteList(string ids, System.Data.SqlClient.SqlTransaction tran)
        {
            return dal.DeleteList(ids, tran);
        }

        /// <summary>
        /// 根据where条件实施删除
        /// </summary>
        public virtual int DeleteByWhere(string where)
        {
            // Returns the data layer's int rather than a success flag.
            return dal.DeleteByWhere(where);
        }

        /// <summary>
        /// 根据where条件实施删除
        /// </summary>
        public virtual int DeleteByWhere(string where, System.Data.SqlClient.SqlTransaction tran)
        {
            return dal.DeleteByWhere(where, tran);
        }

        /// <summary>
        /// 得到一个实体对象
        /// </summary>
        public virtual BraveRel.Model.StockInDetail GetModel(System.Guid Id)
        {
            return dal.GetModel(Id);
        }
        /// <summary>
        /// 得到一个实体对象
        /// </summary>
        public virtual BraveRel.Model.StockInDetail GetModel(string strWhere)
        {
            // Every matching row is mapped before the first is taken, so the cost grows with the
            // number of matches.
            List<BraveRel.Model.StockInDetail> modelList = GetModelList(strWhere);
            if (modelList.Count>0)
            {
                return modelList[0];
            }
            // Null when nothing matches; callers must check.
            return null;
            
        }
     

        public virtual System.Data.DataTable GetList(string strWhere)
        {
            return dal.GetList(strWhere);
        }
        /// <summary>
        /// Returns rows for a query shaped by top, fileNames, strWhere and orderBy as a DataTable,
        /// without mapping.
        /// </summary>
        public virtual System.Data.DataTable GetList(int top, string fileNames, string strWhere, string orderBy)
        {

            return dal.GetList( top,  fileNames,  strWhere,  orderBy);
        }   
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.StockInDetail> GetModelList()
        {
            // Sends the same empty filter string GetAllList uses, then maps the rows.
            DataTable dt = dal.GetList("");
            return DataTableToList(dt);
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.StockInDetail> GetModelList(string strWhere)
        {
            DataTable dt = dal.GetList(strWhere);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.StockInDetail> GetModelList(int top,string fileNames,string strWhere,string orderBy)
        {
            DataTable dt = dal.GetList(top,fileNames, strWhere, orderBy);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public virtual List<BraveRel.Model.StockInDetail> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // The data layer writes Counts through the out parameter; the rows are then mapped.
            DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 从DataTable中得到实体类对象
        /// </summary>
        public virtual List<BraveRel.Model.StockInDetail> DataTableToList(DataTable dt)
        {
            List<BraveRel.Model.StockInDetail> modelList = new List<BraveRel.Model.StockInDetail>();
            // dt is read with no null check, so a null table raises NullReferenceException; zero
            // rows give an empty list.
            int rowsCount = dt.Rows.Count;
                     
            if (rowsCount > 0)
            {
                BraveRel.Model.StockInDetail model;
                for (int n = 0; n < rowsCount; n++)
                {
                    model = new BraveRel.Model.StockInDetail();

                    // NULL columns read as "" and are skipped, leaving model defaults; non-empty
                    // text that does not parse throws FormatException and stops the mapping. These
                    // columns must exist, or the row indexer throws.
                    if (dt.Rows[n]["Id"].ToString() != "")
                    {
                        model.Id = System.Guid.Parse(dt.Rows[n]["Id"].ToString());
                    }
                    if (dt.Rows[n]["BillId"].ToString()!="")
                    {
                        model.BillId = System.Guid.Parse(dt.Rows[n]["BillId"].ToString());
                    }
                    if (dt.Rows[n]["RowNo"].ToString()!="")
                    {
                        model.RowNo = int.Parse(dt.Rows[n]["RowNo"].ToString());
                    }
                    if (dt.Rows[n]["RoomId"].ToString()!="")
                    {
                        model.RoomId = System.Guid.Parse(dt.Rows[n]["RoomId"].ToString());
                    }
                    if (dt.Rows[n]["ProductId"].ToString()!="")
                    {
                        // ProductId and OrderId are parsed as long; values beyond that range throw
                        // OverflowException.
                        model.ProductId = long.Parse(dt.Rows[n]["ProductId"].ToString());
                    }
                    if (dt.Rows[n]["OrderId"].ToString()!="")
                    {
                        model.OrderId = long.Parse(dt.Rows[n]["OrderId"].ToString());
                    }
                    if (dt.Rows[n]["Qty"].ToString()!="")
                    {
                        // Qty and Price round-trip through current-culture decimal text, which
                        // keeps the value.
                        model.Qty = decimal.Parse(dt.Rows[n]["Qty"].ToString());
                    }
                    if (dt.Rows[n]["Price"].ToString()!="")
                    {
                        model.Price = decimal.Parse(dt.Rows[n]["Price"].ToString());
                    }
                    // Copied as text, so NULL becomes an empty string.
                    model.Remark= dt.Rows[n]["Remark"].ToString();
                    // The column check comes first, so a table without IsCustomized maps without
                    // error and leaves the default. When it is present, "1" or "true" in any
                    // casing is true and other non-empty text such as "0" is false.
                    if (dt.Columns.Contains("IsCustomized")&&dt.Rows[n]["IsCustomized"].ToString()!="")
                    {
                        if ((dt.Rows[n]["IsCustomized"].ToString()=="1")||(dt.Rows[n]["IsCustomized"].ToString().ToLower()=="true"))
                        {
                        model.IsCustomized = true;
                        }
                        else
                        {
                            model.IsCustomized = false;
                        }
                    }

                    // Copied only when the column exists; then NULL becomes an empty string, and
                    // without the column the model keeps its default.
                    if (dt.Columns.Contains("CustomContent") )
                    {
                        model.CustomContent = dt.Rows[n]["CustomContent"].ToString();

                    }
                    // Optional like IsCustomized: skipped when the column is missing or the value
                    // is NULL, otherwise parsed as decimal.
                    if (dt.Columns.Contains("CustomeOutQty") && dt.Rows[n]["CustomeOutQty"].ToString() != "")
                    {
                        model.CustomeOutQty =decimal.Parse( dt.Rows[n]["CustomeOutQty"].ToString());
                    }

                    // One model per row, added in table order.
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
            // Goes through this class's GetList(string), so overriding it also changes this
            // method.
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
        /// 分页获取数据列表
        /// </summary>
        public virtual System.Data.DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // fldName travels to the data layer with the paging arguments and the out count.
            return dal.GetList(fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
        }
        /// <summary>
        /// 返回分页数据对象
        /// </summary>
        public virtual BraveRel.Model.PageData<BraveRel.Model.StockInDetail> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            // Builds one page: mapped rows go into Items and the total from the out parameter into
            // RecordCount.
            BraveRel.Model.PageData<BraveRel.Model.StockInDetail> page = new BraveRel.Model.PageData<BraveRel.Model.StockInDetail>();
            int recordCount = 0;
            // Calls this.GetList, so an override of the paged GetList feeds the page.
            var dt = this.GetList(strWhere, orderBy, pageSize, pageIndex, out recordCount);
            var temp = DataTableToList(dt);
            foreach (BraveRel.Model.StockInDetail item in temp)
            {
                page.Items.Add(item);
            }
            // The count comes from the data layer, not from the number of items mapped.
            page.RecordCount = recordCount;
            return page;

        }
    }
}
