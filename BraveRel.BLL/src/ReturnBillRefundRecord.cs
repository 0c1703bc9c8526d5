/*
 * Handles refund records for return bills by passing existence checks, inserts, updates, deletes
 * and queries to a DAL object, and turns the DataTables it gets back into model lists. Each
 * instance builds its own DAL object in its constructor, and every method goes through that one
 * readonly field. Save picks Update or Add by first asking Exists about the model's Guid Id, and
 * passes the same transaction to each step. Query methods either return the DAL's DataTable
 * unchanged or send it through DataTableToList, which maps each row column by column.
 * GetModel(string) and GetPageData are built on those list methods, and every member is virtual so
 * a subclass can replace single steps.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Data.SqlClient;
using BraveRel.Model;
namespace BraveRel.BLL
{
	/// <summary>
	/// 业务逻辑类ReturnBillRefundRecord 的摘要说明。
	/// </summary>
	public class ReturnBillRefundRecord
	{
		/// <summary>
		/// Set once by whichever constructor runs and never replaced afterwards; every method here
		/// reaches the database only through this object.
		/// </summary>
		private readonly BraveRel.DAL.ReturnBillRefundRecord dal;
		public ReturnBillRefundRecord()
		{
			dal=new BraveRel.DAL.ReturnBillRefundRecord();
		}
		 public  ReturnBillRefundRecord(string dbName)
        {
             // dbName goes unchanged to the DAL constructor, which decides what it selects.
             dal=new BraveRel.DAL.ReturnBillRefundRecord( dbName);
        }
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(Guid Id, SqlTransaction tran = null)
		{
			// If tran is left at its default, null is what the DAL receives as the transaction.
			return dal.Exists(Id, tran);
		}
		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(string @where)
		{
			return dal.Exists(@where);
		}
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Save(BraveRel.Model.ReturnBillRefundRecord model)
		{
			// Calls the two-argument Save with a null transaction, so the Exists check and the
			// chosen write are both called with null.
			return Save(model, null);
		}
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Save(BraveRel.Model.ReturnBillRefundRecord model, SqlTransaction tran)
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
		public virtual bool Add(BraveRel.Model.ReturnBillRefundRecord model)
		{
			return dal.Add(model);
		}
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.ReturnBillRefundRecord model, SqlTransaction tran)
		{
			return dal.Add(model, tran);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual  bool Update(BraveRel.Model.ReturnBillRefundRecord model)
		{
			return dal.Update(model);
		}
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.ReturnBillRefundRecord model, SqlTransaction tran)
        {
            return dal.Update(model, tran);
        }
           /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(string setAttSql, string where)
        {
            // setAttSql and where are forwarded as given; nothing at this layer checks or builds
            // them.
            return dal.Update(setAttSql, where);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
        {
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
		public virtual bool DeleteList(string ids )
		{
			// ids is one string handed on as is; splitting it into separate Ids happens in the
			// DAL.
			return dal.DeleteList(ids);
		}
        /// <summary>
        /// 批量删除数据
        /// </summary>
        public virtual bool DeleteList(string ids, SqlTransaction tran)
        {
            return dal.DeleteList(ids , tran);
        }
        /// <summary>
        /// 根据where删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where)
        {
            // Returns the DAL's int result, while Delete and DeleteList return bool.
            return dal.DeleteByWhere(where);
        }

        /// <summary>
        /// 根据where删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            return dal.DeleteByWhere(where, tran);
        }

        
      
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public virtual BraveRel.Model.ReturnBillRefundRecord GetModel(Guid Id)
		{
			
			return dal.GetModel(Id);
		}

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual BraveRel.Model.ReturnBillRefundRecord GetModel(string strWhere)
        {
            // Loads every matching row through the virtual GetModelList and then keeps only the
            // first. With several matches the rest are dropped, and which one comes first depends
            // on the order the DAL returns.
            List<BraveRel.Model.ReturnBillRefundRecord> list = this.GetModelList(strWhere);
            if (list.Count > 0)
            {
                return list[0];
            }
            // No match gives null rather than an exception, so callers must check for null before
            // using the result.
            return null;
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
		public virtual DataTable GetList(int top,string fileNames,string strWhere,string orderBy)
		{
			return dal.GetList(top,fileNames,strWhere,orderBy);
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public virtual List<BraveRel.Model.ReturnBillRefundRecord> GetModelList()
		{
			// Calls the DAL directly with an empty filter, so an override of GetList(string) has
			// no effect here; GetAllList, by contrast, goes through the virtual GetList.
			DataTable dt = dal.GetList("");
			return DataTableToList(dt);
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public virtual List<BraveRel.Model.ReturnBillRefundRecord> GetModelList(string strWhere)
		{
			DataTable dt = dal.GetList(strWhere);
			return DataTableToList(dt);
		}
		/// <summary>
		/// 获得前几行数据
		/// </summary>
		public virtual List<BraveRel.Model.ReturnBillRefundRecord> GetModelList(int top,string fileNames,string strWhere,string orderBy)
		{
			DataTable dt = dal.GetList(top,fileNames,strWhere,orderBy);
			return DataTableToList(dt);
		}
	    /// <summary>
        /// 根据分页获得数据列表
	    /// </summary>
	    public virtual List<BraveRel.Model.ReturnBillRefundRecord> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
	    {
            // Counts is filled straight from the DAL's out value, and only the rows the DAL
            // returns are mapped.
            DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            return DataTableToList(dt);
	    }

        /// <summary>
        /// Builds one model per row, in table order. An empty table gives an empty list, never
        /// null, and a null dt throws at dt.Rows. Each column is read by name, so a table that
        /// lacks any column used below makes the row indexer throw ArgumentException.
        /// </summary>
        public virtual List<BraveRel.Model.ReturnBillRefundRecord> DataTableToList(DataTable dt)
        {
            List<BraveRel.Model.ReturnBillRefundRecord> modelList = new List<BraveRel.Model.ReturnBillRefundRecord>();
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                for (int n = 0; n < rowsCount; n++)
                {
                    BraveRel.Model.ReturnBillRefundRecord model = new BraveRel.Model.ReturnBillRefundRecord();
                    // A database NULL comes back as DBNull, whose ToString is the empty string, so
                    // NULL columns are skipped and the property keeps whatever value the model's
                    // constructor gave it.
                    if (dt.Rows[n]["Id"].ToString() != "")
                    {
                        // Guid.Parse throws FormatException on text that is not a Guid, and that
                        // stops the whole conversion, not just this row.
                        model.Id = Guid.Parse(dt.Rows[n]["Id"].ToString());
                    }
                    if (dt.Rows[n]["ReturnBillId"].ToString() != "")
                    {
                        // The cell is parsed from its text form, so 12345 becomes "12345" and then
                        // 12345L again; text beyond the long range throws OverflowException.
                        model.ReturnBillId = long.Parse(dt.Rows[n]["ReturnBillId"].ToString());
                    }
                    if (dt.Rows[n]["ProceedsId"].ToString() != "")
                    {
                        model.ProceedsId = long.Parse(dt.Rows[n]["ProceedsId"].ToString());
                    }
                    // Text columns skip the empty check, so a NULL becomes an empty string, not
                    // null.
                    model.PaymentNo = dt.Rows[n]["PaymentNo"].ToString();
                    if (dt.Rows[n]["RefundType"].ToString() != "")
                    {
                        model.RefundType = int.Parse(dt.Rows[n]["RefundType"].ToString());
                    }
                    model.BankName = dt.Rows[n]["BankName"].ToString();
                    model.BankAccountName = dt.Rows[n]["BankAccountName"].ToString();
                    model.BankAccount = dt.Rows[n]["BankAccount"].ToString();
                    model.LinkmanName = dt.Rows[n]["LinkmanName"].ToString();
                    model.LinkmanPhone = dt.Rows[n]["LinkmanPhone"].ToString();
                    if (dt.Rows[n]["RefundPrice"].ToString() != "")
                    {
                        // ToString and decimal.Parse both use the current culture, so a value such
                        // as 12.50 survives the round trip only if the culture is the same for
                        // both calls.
                        model.RefundPrice = decimal.Parse(dt.Rows[n]["RefundPrice"].ToString());
                    }
                    if (dt.Rows[n]["RefundDate"].ToString() != "")
                    {
                        // The date is converted through its default text form, which shows whole
                        // seconds only, so 10:15:30.250 comes back as 10:15:30.
                        model.RefundDate = DateTime.Parse(dt.Rows[n]["RefundDate"].ToString());
                    }
                    model.Remark = dt.Rows[n]["Remark"].ToString();
                    if (dt.Rows[n]["PaymentState"].ToString() != "")
                    {
                        model.PaymentState = int.Parse(dt.Rows[n]["PaymentState"].ToString());
                    }
                    if (dt.Rows[n]["CreateId"].ToString() != "")
                    {
                        model.CreateId = Guid.Parse(dt.Rows[n]["CreateId"].ToString());
                    }
                    model.CreateName = dt.Rows[n]["CreateName"].ToString();
                    if (dt.Rows[n]["CreateDate"].ToString() != "")
                    {
                        model.CreateDate = DateTime.Parse(dt.Rows[n]["CreateDate"].ToString());
                    }
                    if (dt.Rows[n]["InvalidId"].ToString() != "")
                    {
                        model.InvalidId = Guid.Parse(dt.Rows[n]["InvalidId"].ToString());
                    }
                    model.InvalidName = dt.Rows[n]["InvalidName"].ToString();
                    if (dt.Rows[n]["InvalidDate"].ToString() != "")
                    {
                        model.InvalidDate = DateTime.Parse(dt.Rows[n]["InvalidDate"].ToString());
                    }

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
			// Goes through the virtual GetList(string) with an empty filter, so an override of
			// that method changes what this method returns.
			return GetList("");
		}
        /// <summary>
        /// 分页查询数据
        /// </summary>
        public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            return dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
        }

        /// <summary>
        /// Does the same paged call as the overload above, with an extra fldName argument passed on
        /// unchanged.
        /// </summary>
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            return dal.GetList(fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
        }
        /// <summary>
        /// 分页查询数据
        /// </summary>
        public virtual  PageData<BraveRel.Model.ReturnBillRefundRecord> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            // Items are added to the collection that a new PageData exposes as Items, so PageData
            // must create that collection itself or Add will fail.
            PageData<BraveRel.Model.ReturnBillRefundRecord> pd = new PageData<BraveRel.Model.ReturnBillRefundRecord>();
            int totalCount = 0;
            // Uses the virtual paged GetList instead of the DAL, so overrides of it apply here;
            // the paged GetModelList calls the DAL directly and skips them.
            DataTable dt = GetList(strWhere, orderBy, pageSize, pageIndex, out totalCount);
            List<BraveRel.Model.ReturnBillRefundRecord> items = DataTableToList(dt);
            foreach (BraveRel.Model.ReturnBillRefundRecord item in items)
            {
                pd.Items.Add(item);
            }
            // RecordCount is taken from the count the DAL reports through the out parameter, not
            // from items.Count.
            pd.RecordCount = totalCount;
            return pd;
        }
		#endregion  BasicMethod
	}
}
