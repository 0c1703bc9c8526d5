/*
 * Business-layer wrapper for stock-in records. Each query and write method forwards to one
 * BraveRel.DAL.StockIn object made in the constructor, optionally with a caller's SqlTransaction.
 * Save decides between Update and Add by first asking Exists for the model's Id. Read methods take
 * a DataTable from the data layer and, where a typed result is wanted, pass it through
 * DataTableToList, which turns each row into a Model.StockIn. GetModel(string), GetAllList and
 * GetPageData are built on this class's own list methods, and every member is virtual, so an
 * override of one step changes the methods that call it.
 */
using System;
using System.Data;
using System.Collections.Generic;
using BraveRel.Model;

namespace BraveRel.BLL
{
    /// <summary>
    /// 业务逻辑类:StockIn 的摘要说明
    /// </summary>
    public class StockIn
    {
        /// <summary>
        /// Data-access object used by every method; it is set once by a constructor and, being
        /// readonly, never replaced afterwards.
        /// </summary>
        private readonly BraveRel.DAL.StockIn dal = null;
        #region 构造函数
        public StockIn()
        {
            this.dal = new BraveRel.DAL.StockIn();
        }

        public StockIn(string dbName)
        {
            // Hands dbName to the data-layer constructor; the parameterless overload builds the
            // data layer without a name.
            this.dal = new BraveRel.DAL.StockIn(dbName);
        }
        #endregion


        /// <summary>
        /// 是否已存在相同数据
        /// </summary>
        public virtual bool Exists(System.Guid Id, System.Data.SqlClient.SqlTransaction tran = null)
        {
            // tran defaults to null, so callers outside a transaction can use this overload; Save
            // passes its own tran through here.
            return dal.Exists(Id, tran);
        }
        /// <summary>
        /// 是否已存在相同数据
        /// </summary>
        public virtual bool Exists(string where)
        {
            // The where text reaches the data layer unchanged.
            return dal.Exists(where);
        }

        /// <summary>
        /// 增加一条数据或更新一条数据
        /// </summary>
        public virtual bool Save(BraveRel.Model.StockIn model)
        {
            // Delegates with a null transaction, so both the existence check and the write run
            // without one.
            return Save(model, null);
        }

        /// <summary>
        /// 增加一条数据或更新一条数据
        /// </summary>
        public virtual bool Save(BraveRel.Model.StockIn model, System.Data.SqlClient.SqlTransaction tran)
        {
            // Upsert by Id: the check and the following write receive the same tran, so inside a
            // transaction both steps run within it. Example: a model whose Id is already stored
            // goes to Update, and a new Id goes to Add. They are two separate data-layer calls.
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
        public virtual bool Add(BraveRel.Model.StockIn model)
        {
            return dal.Add(model);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.StockIn model, System.Data.SqlClient.SqlTransaction tran)
        {
            // Returns the data layer's success flag unchanged.
            return dal.Add(model, tran);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.StockIn model)
        {
            return dal.Update(model);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.StockIn model, System.Data.SqlClient.SqlTransaction tran)
        {
            return dal.Update(model, tran);
        }

        /// <summary>
        /// 更新一个或多个字段的内容
        /// </summary>
        public virtual bool Update(string setAttSql, string where)
        {
            // setAttSql and where are passed through as text; the data layer decides how they form
            // the update.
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
            // ids is one string carrying several identifiers; its format is whatever the data
            // layer expects.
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
            // Returns an int from the data layer, unlike the bool results of Delete and
            // DeleteList.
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
        public virtual BraveRel.Model.StockIn GetModel(System.Guid Id)
        {
            return dal.GetModel(Id);
        }
        /// <summary>
        /// 得到一个实体对象
        /// </summary>
        public virtual BraveRel.Model.StockIn GetModel(string strWhere)
        {
            // Maps every row that matches strWhere into models and then keeps only the first, so a
            // broad filter still loads and maps all matching rows; "first" is the order the data
            // layer returns.
            List<BraveRel.Model.StockIn> modelList = GetModelList(strWhere);
            if (modelList.Count>0)
            {
                return modelList[0];
            }
            // No match gives null rather than an exception, so callers must check the result.
            return null;
            
        }
     

        public virtual System.Data.DataTable GetList(string strWhere)
        {
            return dal.GetList(strWhere);
        }
        /// <summary>
        /// Returns the raw DataTable for a query shaped by top, fileNames, strWhere and orderBy,
        /// without mapping to models.
        /// </summary>
        public virtual System.Data.DataTable GetList(int top, string fileNames, string strWhere, string orderBy)
        {

            return dal.GetList( top,  fileNames,  strWhere,  orderBy);
        }   
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.StockIn> GetModelList()
        {
            // Sends the same empty filter string that GetAllList uses, then maps the rows.
            DataTable dt = dal.GetList("");
            return DataTableToList(dt);
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.StockIn> GetModelList(string strWhere)
        {
            DataTable dt = dal.GetList(strWhere);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.StockIn> GetModelList(int top,string fileNames,string strWhere,string orderBy)
        {
            DataTable dt = dal.GetList(top,fileNames, strWhere, orderBy);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public virtual List<BraveRel.Model.StockIn> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // Counts is filled by the data layer through the out parameter before the page rows
            // are mapped.
            DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 从DataTable中得到实体类对象
        /// </summary>
        public virtual List<BraveRel.Model.StockIn> DataTableToList(DataTable dt)
        {
            List<BraveRel.Model.StockIn> modelList = new List<BraveRel.Model.StockIn>();
            // dt is read here without a null check, so a null table raises NullReferenceException;
            // a table with no rows returns an empty list.
            int rowsCount = dt.Rows.Count;
                     
            if (rowsCount > 0)
            {
                BraveRel.Model.StockIn model;
                for (int n = 0; n < rowsCount; n++)
                {
                    model = new BraveRel.Model.StockIn();

                    // A NULL column reads as an empty string through ToString, so each such check
                    // leaves the model's default for missing values. A non-empty value Guid.Parse
                    // cannot read throws FormatException and aborts the whole list, and a column
                    // name absent from the table makes the row indexer throw.
                    if (dt.Rows[n]["Id"].ToString() != "")
                    {
                        model.Id = System.Guid.Parse(dt.Rows[n]["Id"].ToString());
                    }
                    if (dt.Rows[n]["SupplierId"].ToString() != "")
                    {
                        model.SupplierId = System.Guid.Parse(dt.Rows[n]["SupplierId"].ToString());
                    }
                    if (dt.Rows[n]["OrderId"].ToString() != "")
                    {
                        model.OrderId = long.Parse(dt.Rows[n]["OrderId"].ToString());
                    }
                    // Text columns are copied without a check, so NULL becomes an empty string
                    // rather than null.
                    model.Remark = dt.Rows[n]["Remark"].ToString();
                    model.CreateMan = dt.Rows[n]["CreateMan"].ToString();
                    if (dt.Rows[n]["CreateTime"].ToString() != "")
                    {
                        // The value round-trips through the current culture's default string form;
                        // DateTime.ToString() leaves out fractional seconds, so they are lost.
                        model.CreateTime = DateTime.Parse(dt.Rows[n]["CreateTime"].ToString());
                    }
                    if (dt.Rows[n]["Release"].ToString() != "")
                    {
                        // Only "1" or "true" in any casing gives true; every other non-empty
                        // value, such as "0" or "False", gives false.
                        if ((dt.Rows[n]["Release"].ToString() == "1") || (dt.Rows[n]["Release"].ToString().ToLower() == "true"))
                        {
                            model.Release = true;
                        }
                        else
                        {
                            model.Release = false;
                        }
                    }
                    if (dt.Rows[n]["ManufacturersId"].ToString()!="")
                    {
                        model.ManufacturersId = System.Guid.Parse(dt.Rows[n]["ManufacturersId"].ToString());
                    }
                    if (dt.Rows[n]["CustomerId"].ToString()!="")
                    {
                        model.CustomerId = System.Guid.Parse(dt.Rows[n]["CustomerId"].ToString());
                    }               
                    if (dt.Rows[n]["BillId"].ToString()!="")
                    {
                        model.BillId = System.Guid.Parse(dt.Rows[n]["BillId"].ToString());
                    }
                    model.BillNo= dt.Rows[n]["BillNo"].ToString();
                    if (dt.Rows[n]["BillDate"].ToString()!="")
                    {
                        model.BillDate = DateTime.Parse(dt.Rows[n]["BillDate"].ToString());
                    }
                    if (dt.Rows[n]["BillTypeId"].ToString() != "")
                    {
                        // Parsed as int, so a stored value outside the int range throws
                        // OverflowException.
                        model.BillTypeId = int.Parse(dt.Rows[n]["BillTypeId"].ToString());
                    }
                    if (dt.Rows[n]["BillStatusId"].ToString() != "")
                    {
                        model.BillStatusId = int.Parse(dt.Rows[n]["BillStatusId"].ToString());
                    }
                    if (dt.Rows[n]["RoomId"].ToString()!="")
                    {
                        model.RoomId = System.Guid.Parse(dt.Rows[n]["RoomId"].ToString());
                    }
                    if(dt.Rows[n]["IsSupplierOrder"].ToString()!="")
                    {
                        // Same rule as Release: "1" or any casing of "true" is true, other
                        // non-empty text is false, and empty leaves the default.
                        if ((dt.Rows[n]["IsSupplierOrder"].ToString()=="1")||(dt.Rows[n]["IsSupplierOrder"].ToString().ToLower()=="true"))
                        {
                            model.IsSupplierOrder = true;
                        }
                        else
                        {
                            model.IsSupplierOrder = false;
                        }
                    }
                    if (dt.Rows[n]["SupplierLogisticId"].ToString() != "")
                    {
                        model.SupplierLogisticId = long.Parse(dt.Rows[n]["SupplierLogisticId"].ToString());
                    }

                    // One model per row, kept in table order.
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
            // Calls this class's GetList(string), so an override of that method changes this one
            // too.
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
            // fldName is passed through to the data layer together with the paging arguments and
            // the out count.
            return dal.GetList(fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
        }
        /// <summary>
        /// 返回分页数据对象
        /// </summary>
        public virtual BraveRel.Model.PageData<BraveRel.Model.StockIn> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            // Builds a page from one paged query: mapped rows go into page.Items and the out count
            // into page.RecordCount.
            BraveRel.Model.PageData<BraveRel.Model.StockIn> page = new BraveRel.Model.PageData<BraveRel.Model.StockIn>();
            int recordCount = 0;
            // Goes through this.GetList, so an override of the paged GetList also feeds this page.
            var dt = this.GetList(strWhere, orderBy, pageSize, pageIndex, out recordCount);
            var temp = DataTableToList(dt);
            foreach (BraveRel.Model.StockIn item in temp)
            {
                page.Items.Add(item);
            }
            // RecordCount comes from the out parameter, not from the number of items mapped.
            page.RecordCount = recordCount;
            return page;

        }
    }
}
