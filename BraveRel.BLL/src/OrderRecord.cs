/*
 * Business-layer wrapper for order-record rows keyed by Guid. These rows carry old and new
 * quantity and price values along with who changed them. Each call is delegated to one data-layer
 * object, and writes usually offer a plain and a SqlTransaction overload. Save checks existence
 * when no transaction is given and otherwise tries Update before Add on that transaction. Reads
 * either return raw DataTables or go through DataTableToList, which the list, single-model and
 * paged methods share.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using BraveRel.Model;

namespace BraveRel.BLL
{
    /// <summary>
	/// OrderRecordBLL
	/// </summary>
	public class OrderRecord
	{
        #region BasicMethod

        /// <summary>
        /// Set once by a constructor and shared by every data method; the instance keeps no other
        /// state.
        /// </summary>
        private readonly BraveRel.DAL.OrderRecord dal;

        public OrderRecord()
		{
            dal = new BraveRel.DAL.OrderRecord();
		}
        public OrderRecord(string dbName)
        {
            // dbName is handed to the data layer unchanged.
            dal = new BraveRel.DAL.OrderRecord(dbName);
        }
        /// <summary>
        /// 是否存在该记录
        /// </summary>
		public virtual bool Exists(Guid Id)
		{
			// Takes only a Guid and no transaction, so Save uses it only on its non-transactional
			// path.
			return dal.Exists(Id);
		}
        public virtual bool Exists(string where)
        {
            return dal.Exists(where);
        }
        /// <summary>
        /// 保存一条数据（存在则更新）
        /// </summary>
        public virtual bool Save(BraveRel.Model.OrderRecord model)
        {
            // Null sends Save through its Exists check, then Update or Add, all without a
            // transaction.
            return Save(model,null);
        }
        public virtual bool Save(BraveRel.Model.OrderRecord model, SqlTransaction tran)
        {
            // Update when model.Id already exists, otherwise Add. Within a transaction the update
            // itself serves as the existence check, so every statement runs on tran.
            if (tran != null)
            {
                return Update(model, tran) || Add(model, tran);
            }
            if (Exists(model.Id))
            {
                // tran is null here, so the update is also sent to the data layer without a
                // transaction.
                return Update(model, tran);
            }
            else
            {
                // Runs when Exists found no row with model.Id, so the record is inserted.
                return Add(model,tran);
            }
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.OrderRecord model)
        {
            return dal.Add(model);
        }
        public virtual bool Add(BraveRel.Model.OrderRecord model ,SqlTransaction tran)
        {
            return dal.Add(model, tran);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.OrderRecord model)
        {
            return dal.Update(model);
        }
        public virtual bool Update(BraveRel.Model.OrderRecord model, SqlTransaction tran)
        {
            return dal.Update(model, tran);
        }
        public virtual bool Update(string setAttSql, string where)
        {
            // setAttSql and where are forwarded as text, so the data layer decides their syntax.
            // The bool it returns is passed back.
            return dal.Update(setAttSql, where);
        }
        public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
        {
            return dal.Update(setAttSql, where, tran);
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public virtual bool Delete(Guid Id)
        {
            // The Guid key matches the Guid parsed into model.Id by DataTableToList, so a model
            // read from a table can be deleted by its own Id.
            return dal.Delete(Id);
        }
        public virtual bool Delete(Guid Id, SqlTransaction tran)
        {
            return dal.Delete(Id, tran);
        }
        /// <summary>
        /// 批量删除数据
        /// </summary>
        public virtual bool DeleteList(string ids)
        {
            // ids stays one string, and the data layer decides how it is split.
            return dal.DeleteList(ids);
        }
        public virtual bool DeleteList(string ids,SqlTransaction tran)
        {
            return dal.DeleteList(ids, tran);
        }
        /// <summary>
        /// 根据条件删除
        /// </summary>
        public virtual int DeleteByWhere(string where)
        {
            // Returns the data layer's int, while Delete and DeleteList return bool.
            return dal.DeleteByWhere(where);
        }
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            return dal.DeleteByWhere(where, tran);
        }
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual BraveRel.Model.OrderRecord GetModel(Guid Id)
        {
            return dal.GetModel(Id);
        }

        public virtual BraveRel.Model.OrderRecord GetModel(string strWhere)
        {
            // All rows matching strWhere are converted before the first is kept, and null is
            // returned when there are none. The first row depends on the data layer's result
            // order.
            var list = GetModelList(strWhere);
            if (list.Count > 0)
                return list[0];
            return null;
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual DataTable GetList(string strWhere)
        {
            return dal.GetList(strWhere);
        }
        public virtual DataTable GetList(int top, string fileNames, string strWhere, string orderBy)
        {
            return dal.GetList(top, fileNames, strWhere, orderBy);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.OrderRecord> GetModelList()
        {
            // An empty condition string selects every row, as GetAllList also does.
            DataTable dt = dal.GetList("");
            return DataTableToList(dt);
        }
        public virtual List<BraveRel.Model.OrderRecord> GetModelList(string strWhere)
        {
            DataTable dt = dal.GetList(strWhere);
            return DataTableToList(dt);
        }
        public virtual List<BraveRel.Model.OrderRecord> GetModelList(int top, string fileNames, string strWhere, string orderBy)
        {
            // DataTableToList reads each record column by name. If the table for fileNames lacks
            // one, the DataRow indexer throws ArgumentException.
            DataTable dt = dal.GetList(top, fileNames, strWhere, orderBy);
            return DataTableToList(dt);
        }
        public virtual List<BraveRel.Model.OrderRecord> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            return DataTableToList(dt);
        }

        /// <summary>
        /// Turns each row into one model, in row order, and returns an empty list rather than null
        /// when there are no rows; dt must not be null. DBNull becomes empty text through ToString,
        /// so Guid, numeric and date fields are parsed only when non-empty and otherwise keep the
        /// model's default. A non-empty value that fails to parse throws and no list is returned.
        /// </summary>
        public virtual List<BraveRel.Model.OrderRecord> DataTableToList(System.Data.DataTable dt)
        {
            List<BraveRel.Model.OrderRecord> modelList = new List<BraveRel.Model.OrderRecord>();
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                BraveRel.Model.OrderRecord model;
                for (int n = 0; n < rowsCount; n++)
                {
                    model = new BraveRel.Model.OrderRecord();
                    if (dt.Rows[n]["Id"].ToString() != "")
                    {
                        // new Guid takes the hyphenated text that a uniqueidentifier Id gives
                        // through ToString.
                        model.Id = new Guid(dt.Rows[n]["Id"].ToString());
                    }
                    if (dt.Rows[n]["ManufacturersId"].ToString() != "")
                    {
                        model.ManufacturersId = new Guid(dt.Rows[n]["ManufacturersId"].ToString());
                    }
                    if (dt.Rows[n]["CustomerId"].ToString() != "")
                    {
                        model.CustomerId = new Guid(dt.Rows[n]["CustomerId"].ToString());
                    }
                    if (dt.Rows[n]["OrderId"].ToString() != "")
                    {
                        model.OrderId = long.Parse(dt.Rows[n]["OrderId"].ToString());
                    }
                    if (dt.Rows[n]["ProductId"].ToString() != "")
                    {
                        model.ProductId = long.Parse(dt.Rows[n]["ProductId"].ToString());
                    }
                    if (dt.Rows[n]["UpdateState"].ToString() != "")
                    {
                        model.UpdateState = int.Parse(dt.Rows[n]["UpdateState"].ToString());
                    }
                    if (dt.Rows[n]["OldQty"].ToString() != "")
                    {
                        // decimal.Parse reads text in the current culture. Example: a stored 12.5
                        // that ToString writes as "12.5" parses to 12.5m when '.' is that
                        // culture's decimal separator. The same rule holds for NewQty, OldPrice
                        // and NewPrice.
                        model.OldQty = decimal.Parse(dt.Rows[n]["OldQty"].ToString());
                    }
                    if (dt.Rows[n]["NewQty"].ToString() != "")
                    {
                        model.NewQty = decimal.Parse(dt.Rows[n]["NewQty"].ToString());
                    }
                    if (dt.Rows[n]["OldPrice"].ToString() != "")
                    {
                        model.OldPrice = decimal.Parse(dt.Rows[n]["OldPrice"].ToString());
                    }
                    if (dt.Rows[n]["NewPrice"].ToString() != "")
                    {
                        model.NewPrice = decimal.Parse(dt.Rows[n]["NewPrice"].ToString());
                    }
                    // Text columns bypass the empty check, so NULL becomes "" rather than null.
                    model.UnitName = dt.Rows[n]["UnitName"].ToString();
                    if (dt.Rows[n]["CreateTime"].ToString() != "")
                    {
                        model.CreateTime = DateTime.Parse(dt.Rows[n]["CreateTime"].ToString());
                    }
                    model.Creater = dt.Rows[n]["Creater"].ToString();
                    model.Modifier = dt.Rows[n]["Modifier"].ToString();
                    if (dt.Rows[n]["ModifierDate"].ToString() != "")
                    {
                        // The ModifierDate text is produced and parsed in the same current
                        // culture.
                        model.ModifierDate = DateTime.Parse(dt.Rows[n]["ModifierDate"].ToString());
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
            // Routed through the virtual GetList(string), so an override of it also changes this
            // result.
            return GetList("");
        }

        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            return dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
        }
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // The table is returned without conversion, so fldName may pick any columns.
            return dal.GetList(fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
        }
        public virtual PageData<BraveRel.Model.OrderRecord> GetPageData(string strWhere, string orderBy,int pageSize,int pageIndex)
        {
            // Builds a page from the paged GetList overload above, copying each converted model
            // into Items. RecordCount is set from Counts as the data layer reports it, not from
            // the number of items added. Items must exist once PageData is constructed, because it
            // is used here without being assigned.
            PageData<BraveRel.Model.OrderRecord> pagedata = new PageData<BraveRel.Model.OrderRecord>();
            int Counts = 0;
            DataTable dt = GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            foreach (BraveRel.Model.OrderRecord item in DataTableToList(dt))
            {
                pagedata.Items.Add(item);
            }
            pagedata.RecordCount = Counts;
            return pagedata;
        }
        #endregion
    }
}
