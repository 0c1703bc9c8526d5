/*
 * Business-layer wrapper for payment records keyed by a long Id. Almost every method forwards its
 * arguments unchanged to the matching method on the dal field, with an optional SqlTransaction
 * from the caller. Save decides between Update and Add by calling Exists first. GetModel(string)
 * returns the first entry from GetModelList. DataTableToList converts each DataRow into a
 * Model.MergePayRecord, parsing numeric, Guid and date columns from their text. GetModelList and
 * GetPageData both depend on that mapping, so the tables they receive must contain every column it
 * reads.
 */
using System;
using System.Data;
using System.Collections.Generic;
using BraveRel.DAL;
using BraveRel.Model;
using System.Data.SqlClient;
namespace BraveRel.BLL
{
    /// <summary>
    /// MergePayRecord
    /// </summary>
    public class MergePayRecord
    {
        /// <summary>
        /// The initializer creates a default DAL before any constructor body runs. The dbName
        /// constructor can overwrite this readonly field, since that is allowed inside a
        /// constructor, and after construction an instance always uses one DAL object.
        /// </summary>
        private readonly BraveRel.DAL.MergePayRecord dal=new BraveRel.DAL.MergePayRecord();
        public MergePayRecord()
        { }
        public MergePayRecord(string dbName)
        {
            // Replaces the initializer's DAL, so every call on this instance uses the DAL built
            // from dbName.
            dal = new BraveRel.DAL.MergePayRecord(dbName);
        }

        #region  BasicMethod
        /// <summary>
        ///  是否存在该记录
        /// </summary>
        public  virtual bool Exists(long Id, SqlTransaction tran = null)
        {
            // With tran left at its default of null, callers outside a transaction can pass just
            // the Id.
            return dal.Exists(Id, tran);
        }

        /// <summary>
        ///  是否存在该记录
        /// </summary>
        public  virtual bool Exists(string where)
        {
            return dal.Exists(where);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Save(BraveRel.Model.MergePayRecord model)
        {
            // Delegates with a null transaction. The insert branch thus calls Add(model, null),
            // not the one-argument Add, so overriding only the one-argument Add does not change
            // Save.
            return Save(model,null);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Save(BraveRel.Model.MergePayRecord model, SqlTransaction tran)
        {
            // Whether a row exists for model.Id decides between update and insert; an Id of 0 is
            // looked up like any other. The existence check is given tran too, so it sees rows
            // written earlier in that transaction. Exists is virtual, so an override changes this
            // routing too.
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
        public  virtual bool Add(BraveRel.Model.MergePayRecord model)
        {
            return dal.Add(model);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public  virtual bool Add(BraveRel.Model.MergePayRecord model, SqlTransaction tran)
        {
            return dal.Add(model, tran);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public  virtual bool Update(BraveRel.Model.MergePayRecord model)
        {
            return dal.Update(model);
        }


        /// <summary>
        /// 更新一条数据
        /// </summary>
        public  virtual bool Update(BraveRel.Model.MergePayRecord model, SqlTransaction tran)
        {
            return dal.Update(model, tran);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        /// <param name="setAttSql">要修改的属性字段如  "StartTime = @StartTime,UpdateTime = @UpdateTime"</param>
        /// <param name="where">前面不需要 where 关键词 如 "Id = @Id"</param>
        public  virtual bool Update(string setAttSql, string where)
        {
            return dal.Update(setAttSql,where);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        /// <param name="setAttSql">要修改的属性字段如  "StartTime = @StartTime,UpdateTime = @UpdateTime"</param>
        /// <param name="where">前面不需要 where 关键词 如 "Id = @Id"</param>
        public  virtual bool Update(string setAttSql, string where, SqlTransaction tran)
        {
            return dal.Update(setAttSql, where, tran);
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public  virtual bool Delete(long Id)
        {
            return dal.Delete(Id);
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public  virtual bool Delete(long Id, SqlTransaction tran)
        {
            return dal.Delete(Id, tran);
        }
        /// <summary>
        /// 批量删除数据
        /// </summary>
        public  virtual bool DeleteList(string ids)
        {
            return dal.DeleteList(ids);
        }

        /// <summary>
        /// 批量删除数据
        /// </summary>
        public  virtual bool DeleteList(string ids, SqlTransaction tran)
        {
            return dal.DeleteList(ids, tran);
        }
        /// <summary>
        /// 根据条件删除数据
        /// </summary>
        public  virtual int DeleteByWhere(string where)
        {
            return dal.DeleteByWhere(where);
        }

        /// <summary>
        /// 根据条件删除数据
        /// </summary>
        public  virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            return dal.DeleteByWhere(where, tran);
        }
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public  virtual BraveRel.Model.MergePayRecord GetModel(long Id)
        {
            // This overload gets its model from the dal without going through DataTableToList,
            // unlike GetModel(string).
            return dal.GetModel(Id);
        }


        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public  virtual BraveRel.Model.MergePayRecord GetModel(string strWhere)
        {
            // Every row matching strWhere is parsed into a model before the first is taken.
            List<BraveRel.Model.MergePayRecord> models = GetModelList(strWhere);
			if (models.Count > 0)
			{
				// The order comes from the DataTable that dal.GetList returns, since no sort is
				// applied here. With two matching payments, whichever that table lists first is
				// returned.
				return models[0];
			}
			// No match gives null, so callers must check before using the result.
			return null;
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public  virtual DataTable GetList(string strWhere)
        {
            return dal.GetList(strWhere);
        }
        /// <summary>
        /// 获得前几行数据
        /// </summary>
        public  virtual DataTable GetList(int top,string fileNames, string strWhere, string orderBy)
        {
            return dal.GetList(top, fileNames,strWhere, orderBy);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public  virtual List<BraveRel.Model.MergePayRecord> GetModelList()
        {
            // This calls the dal directly with an empty filter, so an override of GetList(string)
            // affects GetAllList but not this method.
            DataTable dt = dal.GetList("");
            return DataTableToList(dt);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public  virtual List<BraveRel.Model.MergePayRecord> GetModelList(string strWhere)
        {
            DataTable dt = dal.GetList(strWhere);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 获得前几行数据
        /// </summary>
        public  virtual List<BraveRel.Model.MergePayRecord> GetModelList(int top, string fileNames, string strWhere, string orderBy)
        {
            DataTable dt = dal.GetList(top, fileNames, strWhere, orderBy);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public  virtual List<BraveRel.Model.MergePayRecord> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out Int32 Counts)
        {
            DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            return DataTableToList(dt);

        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public  virtual List<BraveRel.Model.MergePayRecord> DataTableToList(DataTable dt)
        {
            // Created up front, so an empty table yields an empty list, never null.
            List<BraveRel.Model.MergePayRecord> modelList = new List<BraveRel.Model.MergePayRecord>();
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                BraveRel.Model.MergePayRecord model;
                for (int n = 0; n < rowsCount; n++)
                {
                    model = new BraveRel.Model.MergePayRecord();
                    // DBNull becomes "" through ToString, so the Id is parsed only when present.
                    // "42" becomes 42, and unreadable text throws FormatException.
                    if (dt.Rows[n]["Id"].ToString() != "")
                    {
                        model.Id = long.Parse(dt.Rows[n]["Id"].ToString());
                    }
                    // Transaction_id and the other text columns take ToString directly, so a
                    // DBNull value becomes "" rather than null.
                    model.Transaction_id = dt.Rows[n]["Transaction_id"].ToString();
                    if (dt.Rows[n]["Money"].ToString() != "")
                    {
                        // When the column holds a decimal, its ToString and decimal.Parse both use
                        // the current culture, so a stored 12.50 reads back as 12.50m.
                        model.Money = decimal.Parse(dt.Rows[n]["Money"].ToString());
                    }
                    if (dt.Rows[n]["CustomerId"].ToString() != "")
                    {
                        // The Guid columns are parsed only when non-empty, so a null CustomerId or
                        // ManufacturersId leaves the value the new model set.
                        model.CustomerId = Guid.Parse(dt.Rows[n]["CustomerId"].ToString());
                    }
                    if (dt.Rows[n]["ManufacturersId"].ToString() != "")
                    {
                        model.ManufacturersId = Guid.Parse(dt.Rows[n]["ManufacturersId"].ToString());
                    }
                    if (dt.Rows[n]["CreateTime"].ToString() != "")
                    {
                        // When the column holds a DateTime, its ToString and DateTime.Parse share
                        // the current culture, so the value reads back unchanged.
                        model.CreateTime = DateTime.Parse(dt.Rows[n]["CreateTime"].ToString());
                    }
                    model.PaymentNo = dt.Rows[n]["PaymentNo"].ToString();
                    model.Remark = dt.Rows[n]["Remark"].ToString();
                    model.OrderId = dt.Rows[n]["OrderId"].ToString();
                    model.OrderNo = dt.Rows[n]["OrderNo"].ToString();
                    if (dt.Rows[n]["PaymentType"].ToString() != "")
                    {
                        // int.Parse needs whole-number text, such as "1" becoming 1.
                        model.PaymentType = int.Parse(dt.Rows[n]["PaymentType"].ToString());
                    }
                    if (dt.Rows[n]["BankAccountId"].ToString() != "")
                    {
                        // BankAccountId is parsed as a long, so it accepts values beyond the Int32
                        // range; a DBNull value is skipped like the other optional columns.
                        model.BankAccountId = long.Parse(dt.Rows[n]["BankAccountId"].ToString());
                    }
                    modelList.Add(model);
                }
            }
            return modelList;
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public  virtual DataTable GetAllList()
        {
            // Goes through the virtual GetList(string), so any override of that method applies
            // here.
            return GetList("");
        }
        /// <summary>
        /// 获得查询分页数据
        /// </summary>
        public  virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out Int32 Counts)
        {
            return dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
        }
        /// <summary>
        /// 获得查询分页数据
        /// </summary>
        public  virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out Int32 Counts)
        {
            return dal.GetList(fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
        }

        #endregion  BasicMethod
		
        #region  页面数据

		/// <summary>
        /// 获得分页数据
        /// </summary>
        public virtual PageData<BraveRel.Model.MergePayRecord> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            var pageData = new PageData<BraveRel.Model.MergePayRecord>();

            Int32 counts = 0;
            // counts is filled through the out parameter, which overwrites the 0 set above.
            var dt = GetList(strWhere, orderBy, pageSize, pageIndex, out counts);

            var dtModelList = DataTableToList(dt);

            foreach (var model in dtModelList)
            {
                // One item is added per row of the returned page, in DataTableToList order.
                pageData.Items.Add(model);
            }
            // RecordCount is copied from counts as the paged call set it, separately from the
            // number of items on this page.
            pageData.RecordCount = counts;

            return pageData;
        }

        #endregion
    }
}
