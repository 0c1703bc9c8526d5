/*
 * Serves supplier product record rows by passing nearly every call to a data-access object of the
 * same name, and adds a little logic of its own. Save chooses between update and insert,
 * GetModel(string) returns the first match or null, and the query methods turn the DAL's DataTable
 * results into model lists through DataTableToList. The only state is the readonly DAL set in the
 * constructor. Overloads that take a SqlTransaction hand it on so the work can join a caller's
 * transaction. Most members are virtual and several call one another, so an override reaches
 * further than the method it replaces.
 */
using System;
using System.Data;
using System.Collections.Generic;
using BraveRel.Model;
using System.Data.SqlClient;
namespace BraveRel.BLL
{
    /// <summary>
    /// 供货商产品流水BLL类
    /// </summary>
    public class SupplierProductRecord
    {
        /// <summary>
        /// Assigned once in a constructor and never replaced. Every read and write of this object
        /// goes through it, so the constructor that ran decides where they go.
        /// </summary>
        private readonly BraveRel.DAL.SupplierProductRecord dal;
        public SupplierProductRecord()
        {
            dal = new BraveRel.DAL.SupplierProductRecord();
        }
        /// <summary>
        /// dbName is handed unchanged to the DAL constructor; this class never reads it.
        /// </summary>
        public SupplierProductRecord(string dbName)
        {
            dal = new BraveRel.DAL.SupplierProductRecord(dbName);
        }

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public virtual bool Exists(Guid Id, SqlTransaction tran = null)
        {
            // tran defaults to null, and Save passes its own transaction here, null included.
            return dal.Exists(Id, tran);
        }
        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public virtual bool Exists(string where)
        {
            return dal.Exists(where);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Save(BraveRel.Model.SupplierProductRecord model)
        {
            // Runs the upsert with a null transaction, so the existence check and the write that
            // follows are two separate DAL calls.
            return Save(model, null);
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Save(BraveRel.Model.SupplierProductRecord model, SqlTransaction tran)
        {
            // The existence check is given tran too, so it sees rows written earlier in that
            // transaction. Exists, Update and Add are virtual, so overriding any of them changes
            // what Save does.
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
        public virtual bool Add(BraveRel.Model.SupplierProductRecord model)
        {
            return dal.Add(model);
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.SupplierProductRecord model, SqlTransaction tran)
        {
            return dal.Add(model, tran);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.SupplierProductRecord model)
        {
            return dal.Update(model);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.SupplierProductRecord model, SqlTransaction tran)
        {
            return dal.Update(model, tran);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(string setAttSql, string where)
        {
            return dal.Update(setAttSql, where);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
        {
            // setAttSql and where are forwarded untouched, together with the caller's transaction;
            // this layer neither checks nor changes them.
            return dal.Update(setAttSql, where, tran);
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public virtual bool Delete(Guid Id)
        {
            return dal.Delete(Id);
        }
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public virtual bool Delete(Guid Id, SqlTransaction tran)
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
            return dal.DeleteByWhere(where);
        }
        /// <summary>
        /// 批量删除数据，事务级别
        /// </summary>
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            return dal.DeleteByWhere(where, tran);
        }
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual BraveRel.Model.SupplierProductRecord GetModel(Guid Id)
        {
            return dal.GetModel(Id);
        }
        /// <summary>
        /// 根据条件获得一个对象实体
        /// </summary>
        public virtual BraveRel.Model.SupplierProductRecord GetModel(string strWhere)
        {
            // Converts every matching row and keeps only the first, so with several matches the
            // result depends on the row order the DAL returns.
            List<BraveRel.Model.SupplierProductRecord> list = GetModelList(strWhere);
            if (list.Count > 0)
            {
                return list[0];
            }
            else {
                // No match yields null rather than an exception, so callers must check before use.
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
        /// 获得查询分页数据
        /// </summary>
        public virtual DataTable GetList(int top, string fileNames, string strWhere, string orderBy)
        {
            return dal.GetList(top, fileNames, strWhere, orderBy);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.SupplierProductRecord> GetModelList()
        {
            DataTable dt = dal.GetList("");
            return DataTableToList(dt);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.SupplierProductRecord> GetModelList(string strWhere)
        {
            DataTable dt = dal.GetList(strWhere);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 获得查询分页数据
        /// </summary>
        public virtual List<BraveRel.Model.SupplierProductRecord> GetModelList(int top, string fileNames, string strWhere, string orderBy)
        {
            // DataTableToList reads every column by name, so fileNames must include all of them; a
            // missing one makes the row indexer throw ArgumentException.
            DataTable dt = dal.GetList(top, fileNames, strWhere, orderBy);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 获得数据分页列表
        /// </summary>
        public virtual List<BraveRel.Model.SupplierProductRecord> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // Counts is filled by the DAL and handed back unchanged; this method does not compute
            // it.
            DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 将DataTable转化成集合
        /// </summary>
        public virtual List<BraveRel.Model.SupplierProductRecord> DataTableToList(DataTable dt)
        {
            List<BraveRel.Model.SupplierProductRecord> modelList = new List<BraveRel.Model.SupplierProductRecord>();
            // A null table yields an empty list, not an exception.
            if (dt == null)
            {
                return modelList;
            }
            // Rows are read by index, so the list keeps the DAL's row order.
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                BraveRel.Model.SupplierProductRecord model;
                for (int n = 0; n < rowsCount; n++)
                {
                    // A fresh model is made for each row, so list entries never share an instance
                    // even though the variable is reused.
                    model = new BraveRel.Model.SupplierProductRecord();
                    // DBNull.ToString() returns an empty string, so a null column skips the parse
                    // and leaves the model's default. Non-empty text that is not a GUID makes
                    // Guid.Parse throw FormatException, which abandons the whole conversion.
                    if (dt.Rows[n]["Id"].ToString() != "")
                    {
                        model.Id = Guid.Parse(dt.Rows[n]["Id"].ToString());
                    }
                    if (dt.Rows[n]["ManufacturersId"].ToString() != "")
                    {
                        model.ManufacturersId = Guid.Parse(dt.Rows[n]["ManufacturersId"].ToString());
                    }
                    if (dt.Rows[n]["SupplierId"].ToString() != "")
                    {
                        model.SupplierId = Guid.Parse(dt.Rows[n]["SupplierId"].ToString());
                    }
                    // Copied without a check, so a null column becomes an empty string rather than
                    // null.
                    model.ItemId = dt.Rows[n]["ItemId"].ToString();
                    if (dt.Rows[n]["Category"].ToString() != "")
                    {
                        // int.Parse throws OverflowException for text outside the int range, such
                        // as 3000000000, and FormatException for non-numeric text.
                        model.Category = int.Parse(dt.Rows[n]["Category"].ToString());
                    }
                    if (dt.Rows[n]["OperationType"].ToString() != "")
                    {
                        model.OperationType = int.Parse(dt.Rows[n]["OperationType"].ToString());
                    }
                    if (dt.Rows[n]["CreateTime"].ToString() != "")
                    {
                        // When the column holds a DateTime, ToString and DateTime.Parse both use
                        // the current culture. The default text shows no fractions of a second, so
                        // the value reads back at whole-second precision.
                        model.CreateTime = DateTime.Parse(dt.Rows[n]["CreateTime"].ToString());
                    }
                    model.Remark = dt.Rows[n]["Remark"].ToString();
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
            // Calls this class's virtual GetList(string) with an empty condition, so overriding
            // that method also changes this one.
            return GetList("");
        }
        /// <summary>
        /// 获得分页数据集
        /// </summary>
        public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            return dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
        }
        /// <summary>
        /// 获得分页数据集
        /// </summary>
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // fldName goes to the DAL with the paging arguments, and the table comes back without
            // conversion to models.
            return dal.GetList(fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
        }
        /// <summary>
        /// 分页获取数据
        /// </summary>
        public virtual PageData<BraveRel.Model.SupplierProductRecord> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            PageData<BraveRel.Model.SupplierProductRecord> pagedata = new PageData<BraveRel.Model.SupplierProductRecord>();
            int Counts = 0;
            // Goes through this class's virtual paging GetList and DataTableToList, so overrides
            // of either take effect here.
            DataTable dtlist = GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            List<BraveRel.Model.SupplierProductRecord> modelList = DataTableToList(dtlist);
            foreach (BraveRel.Model.SupplierProductRecord item in modelList)
            {
                pagedata.Items.Add(item);
            }
            // RecordCount takes the total the DAL reported through Counts, not modelList.Count, so
            // it need not equal the number of items on this page.
            pagedata.RecordCount = Counts;
            return pagedata;
        }

    }
}
