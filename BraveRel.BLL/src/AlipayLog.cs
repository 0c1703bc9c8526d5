/*
 * Business-layer wrapper for AlipayLog rows, which are keyed by a Guid AlipayLogId. Each call is
 * forwarded to one DAL.AlipayLog built in the constructor, with any SqlTransaction passed along
 * unchanged so callers can group several writes. Save runs its existence check, update or insert
 * inside the transaction it is given. Query results arrive as DataTables, and DataTableToList
 * converts them into Model.AlipayLog objects, parsing the id, date, long and decimal columns from
 * their text form. The members are virtual, and Save, GetModel(string), GetAllList and GetPageData
 * call other virtual members, so an override also alters those.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using BraveRel.Model;

namespace BraveRel.BLL
{	
	/// <summary>
	/// 业务逻辑类AlipayLog ///
	/// </summary>
	public class AlipayLog
	{
        /// <summary>
        /// The DAL object used by every method. It is readonly and set only in a constructor.
        /// </summary>
        private readonly DAL.AlipayLog dal;
        public AlipayLog()
		{
			dal=new DAL.AlipayLog();
		}
        /// <summary>
        /// Forwards dbName to the DAL constructor; how the name is used is decided inside the DAL.
        /// </summary>
        public AlipayLog(string dbName)
        {
            dal = new DAL.AlipayLog(dbName);
        }
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(Guid AlipayLogId, SqlTransaction tran = null)
		{
			return dal.Exists(AlipayLogId, tran);
		}

        /// <summary>
		/// 是否存在记录 ///
		/// </summary>
		/// <param name="where"></param>
		/// <returns></returns>
		public virtual bool Exists(string where)
		{
			return dal.Exists(where);
		}

		/// <summary>
		/// 增加或更新一条数据 ///
		/// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public virtual bool Save(Model.AlipayLog model)
		{
            // Delegates with a null transaction.
            return Save(model, null);
        }

        /// <summary>
        /// 增加或更新一条数据 ///
        /// </summary>
        /// <param name="model"></param>
        /// <param name="tran"></param>
        /// <returns></returns>
        public virtual bool Save(Model.AlipayLog model, SqlTransaction tran)
		{
			// Upsert keyed on AlipayLogId: an existing id updates the row, otherwise a new one is
			// added. The existence check is given tran too, so it sees rows written earlier in that
			// transaction.
			if (Exists(model.AlipayLogId, tran))
			{
				return Update(model,tran);
			}
			return Add(model, tran);
		}
		/// <summary>
		/// 增加一条数据 ///
		/// </summary>
		/// <param name="model"></param>
        public virtual bool Add(Model.AlipayLog model)
		{
			return dal.Add(model);
		}
		/// <summary>
		/// 增加一条数据 ///
		/// </summary>
		/// <param name="model"></param>
        /// <param name="tran"></param>
        /// <returns></returns>
        public virtual bool Add(Model.AlipayLog model, SqlTransaction tran)
		{
			return dal.Add(model, tran);
		}
		/// <summary>
		/// 更新一条数据 ///
		/// </summary>
		/// <param name="model"></param>
        public virtual bool Update(Model.AlipayLog model)
		{
			return dal.Update(model);
		}
		/// <summary>
		/// 更新一条数据 ///
		/// </summary>
        /// <param name="model"></param>
        /// <param name="tran"></param>
        /// <returns></returns>
        public virtual bool Update(Model.AlipayLog model, SqlTransaction tran)
		{
			return dal.Update(model,tran);
		}        
		/// <summary>
		/// 更新一条数据 ///
		/// </summary>
        /// <param name="setAttSql"></param>
        /// <param name="where"></param>
        public virtual bool Update(string setAttSql,string where)
		{
            return dal.Update(setAttSql, where);
		}
		/// <summary>
		/// 更新一条数据 ///
		/// </summary>
        /// <param name="setAttSql"></param>
        /// <param name="where"></param>
        /// <param name="tran"></param>
        /// <returns></returns>
        public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
		{
            return dal.Update(setAttSql, where,tran);
		}

        /// <summary>
        /// 删除一条数据 
        /// </summary>
        public virtual bool Delete(Guid AlipayLogId)
        { 
			return dal.Delete(AlipayLogId);
		}
        /// <summary>
        /// 删除一条数据 
        /// </summary>
        public virtual bool Delete(Guid AlipayLogId, SqlTransaction tran)
        {
			return dal.Delete(AlipayLogId, tran);
		}
		/// <summary>
		/// 批量删除数据 ///
		/// </summary>
		/// <param name="ids">ID列表</param>
		/// <returns></returns>
		public virtual bool DeleteList(string ids)
		{
			return dal.DeleteList(ids );
		}
        
		/// <summary>
		/// 批量删除数据 ///
		/// </summary>
		/// <param name="ids">ID列表</param>
		/// <param name="tran"></param>
		/// <returns></returns>
        public virtual bool DeleteList(string ids, SqlTransaction tran)
		{
			return dal.DeleteList(ids, tran);
		}/// <summary>
		/// 删除数据 ///
		/// </summary>
		/// <param name="where"></param>
		/// <returns></returns>
		public virtual int DeleteByWhere(string where)
		{
			return dal.DeleteByWhere(where);
		}
		
		/// <summary>
		/// 删除数据 ///
		/// </summary>
		/// <param name="where"></param>
		/// <param name="tran"></param>
		/// <returns></returns>
		public virtual int DeleteByWhere(string where, SqlTransaction tran)
		{
            return dal.DeleteByWhere(where, tran);
		}
		/// <summary>
		/// 得到一个对象实体 ///
		/// </summary>
        public virtual Model.AlipayLog GetModel(Guid AlipayLogId)
		{
			return dal.GetModel(AlipayLogId);
		}
		/// <summary>
		/// 得到一个对象实体 ///
		/// </summary>
		/// <param name="strWhere"></param>
		/// <returns></returns>
        public virtual Model.AlipayLog GetModel(string strWhere)
		{
            // Keeps the first model of the converted list and discards the rest; the order is
            // whatever the DAL returned. No match yields null, so callers must check for null.
            List<Model.AlipayLog> ls = GetModelList(strWhere);
			if (ls.Count > 0)
				return ls[0];
			return null;
		}

		/// <summary>
		/// 获得数据列表 ///
		/// </summary>
        public virtual DataTable GetList(string strWhere)
		{
			return dal.GetList(strWhere);
		}

        /// <summary>
        /// 获得前几行数据 ///
        /// </summary>
        public virtual DataTable GetList(int top, string fileNames, string strWhere, string orderBy)
        {
            return dal.GetList(top, fileNames, strWhere,orderBy);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<Model.AlipayLog> GetModelList()
        {
            // Queries the DAL directly with an empty filter, so an override of GetList(string) is
            // not used here.
            DataTable dt = dal.GetList("");
            return DataTableToList(dt);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<Model.AlipayLog> GetModelList(string strWhere)
        {
            DataTable dt = dal.GetList(strWhere);
            return DataTableToList(dt);
        }

        /// <summary>
        /// 获得前几行数据
        /// </summary>
        public virtual List<Model.AlipayLog> GetModelList(int top, string fileNames, string strWhere, string orderBy)
        {
            // fileNames must include every column DataTableToList reads, such as AlipayLogId,
            // Trade_no and Total_amount. DataRow's string indexer throws ArgumentException for any
            // column missing from the table.
            DataTable dt = dal.GetList(top, fileNames, strWhere,  orderBy);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<Model.AlipayLog> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // Counts comes directly from the DAL's out parameter; it is not the length of the
            // returned list.
            DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            return DataTableToList(dt);
        }
        /// <param name="dt"></param>
        /// <returns></returns>
        public virtual List<Model.AlipayLog> DataTableToList(DataTable dt)
        {
            // Makes one model per row, in table order, and returns an empty list for a table with
            // no rows. dt must not be null, because dt.Rows is read at once.
            List<Model.AlipayLog> modelList = new List<Model.AlipayLog>();
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                Model.AlipayLog model;
                for (int n = 0; n < rowsCount; n++)
                {
                    model = new Model.AlipayLog();
                        // The Guid, date, long and decimal columns are parsed only when their text
                        // is non-empty. A DBNull cell gives "" under ToString, so the property
                        // keeps the model's default. Malformed text is not caught, so one bad
                        // value stops the whole conversion.
                        if(dt.Rows[n]["AlipayLogId"].ToString()!="")
                        {
                        model.AlipayLogId=Guid.Parse(dt.Rows[n]["AlipayLogId"].ToString());
                        }
                        // Text columns are copied without a check, so a null value arrives as an
                        // empty string.
                        model.Trade_no= dt.Rows[n]["Trade_no"].ToString();
                        if(dt.Rows[n]["LogDate"].ToString()!="")
                        {
                            // The date goes through the current culture's general format and back,
                            // so it keeps whole seconds but drops fractions: 08:05:10.900 becomes
                            // 08:05:10.
                            model.LogDate=DateTime.Parse(dt.Rows[n]["LogDate"].ToString());
                        }
                        model.Msg= dt.Rows[n]["Msg"].ToString();
                        model.Code= dt.Rows[n]["Code"].ToString();
                        // Total_fee stays as text, while Buyer_pay_amount and Total_amount below
                        // are parsed to decimal.
                        model.Total_fee= dt.Rows[n]["Total_fee"].ToString();
                        if(dt.Rows[n]["ManufacturersId"].ToString()!="")
                        {
                        model.ManufacturersId=Guid.Parse(dt.Rows[n]["ManufacturersId"].ToString());
                        }
                        model.Buyer_email= dt.Rows[n]["Buyer_email"].ToString();
                        if(dt.Rows[n]["OrderId"].ToString()!="")
                        {
                            model.OrderId=long.Parse(dt.Rows[n]["OrderId"].ToString());
                        }
                        if(dt.Rows[n]["ProceedsId"].ToString()!="")
                        {
                            model.ProceedsId=long.Parse(dt.Rows[n]["ProceedsId"].ToString());
                        }
                        if(dt.Rows[n]["CustomerId"].ToString()!="")
                        {
                        model.CustomerId=Guid.Parse(dt.Rows[n]["CustomerId"].ToString());
                        }
                        if(dt.Rows[n]["Buyer_pay_amount"].ToString()!="")
                        {
                            // decimal.ToString and decimal.Parse both use the current culture and
                            // keep the scale. Example: a cell holding 12.50 becomes "12.50" and
                            // parses back to 12.50m.
                            model.Buyer_pay_amount=decimal.Parse(dt.Rows[n]["Buyer_pay_amount"].ToString());
                        }
                        model.Out_trade_no= dt.Rows[n]["Out_trade_no"].ToString();
                        if(dt.Rows[n]["Total_amount"].ToString()!="")
                        {
                            model.Total_amount=decimal.Parse(dt.Rows[n]["Total_amount"].ToString());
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
            // Uses the virtual GetList(string) with an empty filter, so overrides of GetList
            // apply.
            return GetList("");
        }

		/// <summary>
		/// 分页获取数据列表 ///
		/// </summary>
        public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
		{
			return dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
		}

        /// <summary>
        /// 分页获取数据列表 ///
        /// </summary>
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            return dal.GetList(fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
        }

        /// <summary>
        /// 分页获取数据
        /// </summary>
        /// <returns></returns>
        public virtual PageData<Model.AlipayLog> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            // Items is filled with only this page's converted rows, while RecordCount takes the
            // total the DAL reported through Counts; the initial zero is replaced by the out
            // argument.
            PageData<Model.AlipayLog> pageData = new PageData<Model.AlipayLog>();
            int Counts = 0;
            DataTable dt = GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            foreach (var item in DataTableToList(dt))
            {
                pageData.Items.Add(item);
            }
            pageData.RecordCount = Counts;
            return pageData;
        }

		#endregion  BasicMethod
	}
}
