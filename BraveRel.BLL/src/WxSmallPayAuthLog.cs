/*
 * Wraps the data layer for log rows keyed by a long Id, each carrying a type, creator text,
 * remarks and payment fields. Most members forward to the DAL object the constructor builds. Its
 * own logic picks Update or Add in Save, keeps the first match in GetModel(string), maps DataTable
 * rows to models in DataTableToList and fills a page in GetPageData. A SqlTransaction passed in
 * reaches the DAL unchanged and is never committed or rolled back here. Methods are virtual and
 * internal calls go through this, so an override changes every path that uses it.
 */
using System;
using System.Data;
using BraveRel.Model;
using System.Data.SqlClient;
using System.Collections.Generic;
namespace BraveRel.BLL {
	public class WxSmallPayAuthLog {
		/// <summary>
		/// Readonly and assigned once in the constructor, so each instance talks to its own DAL
		/// object.
		/// </summary>
		private readonly BraveRel.DAL.WxSmallPayAuthLog dal;
        public WxSmallPayAuthLog()
		{
			dal = new BraveRel.DAL.WxSmallPayAuthLog();
		}
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(long Id, SqlTransaction tran = null)
		{
			return dal.Exists(Id, tran);
		}
		/// <summary>
		/// Where-clause overload with no transaction parameter, unlike Exists(long,
		/// SqlTransaction).
		/// </summary>
		public virtual bool Exists(string @where){
		    return dal.Exists(@where);
		}


        /// <summary>
		/// 增加或更新一条记录
		/// </summary>
		public virtual bool Save(BraveRel.Model.WxSmallPayAuthLog model)
		{
		    // Supplies null as the transaction, which Save hands on to Exists and then to Update
		    // or Add.
		    return Save(model, null);
		}
        public virtual bool Save(BraveRel.Model.WxSmallPayAuthLog model, SqlTransaction tran)
        {
            // Updates when a row with this Id exists, otherwise adds. The existence check is given
            // tran too, so it sees rows written earlier in that transaction.
            if (Exists(model.Id, tran))
            {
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
		public virtual bool Add(BraveRel.Model.WxSmallPayAuthLog model)
		{
		    return dal.Add(model);
		}
        public virtual bool Add(BraveRel.Model.WxSmallPayAuthLog model, SqlTransaction tran)
        {
            return dal.Add(model, tran);
        }


		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.WxSmallPayAuthLog model)
		{
            
			return dal.Update(model);
		}
        public virtual bool Update(BraveRel.Model.WxSmallPayAuthLog model, SqlTransaction tran)
        {

            return dal.Update(model, tran);
        }
        public virtual bool Update(string setAttSql, string where)
        {

            return dal.Update(setAttSql, where);
        }
        /// <summary>
        /// Both fragments go to the DAL verbatim, together with the caller's transaction.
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
			return dal.Delete(Id);
		}
        public virtual bool Delete(long Id, SqlTransaction tran)
        {
            return dal.Delete(Id, tran);
        }
		/// <summary>
		/// 删除多条数据
		/// </summary>
		public virtual bool DeleteList(string ids)
		{
			return dal.DeleteList(ids);
		}
        public virtual bool DeleteList(string ids, SqlTransaction tran)
        {
            return dal.DeleteList(ids, tran);
        }
        /// <summary>
        /// Reports the DAL's int result, while Delete and DeleteList return bool.
        /// </summary>
        public virtual int DeleteByWhere(string where)
        {
            return dal.DeleteByWhere(where);
        }
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            return dal.DeleteByWhere(where, tran);
        }
		

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public virtual BraveRel.Model.WxSmallPayAuthLog GetModel(long Id)
		{
			
			return dal.GetModel(Id);
		}
        /// <summary>
        /// Keeps element 0 of GetModelList and returns null when the list is empty. Without an
        /// order, which of several matches wins depends on the DAL query.
        /// </summary>
        public virtual BraveRel.Model.WxSmallPayAuthLog GetModel(string strWhere)
        {
            List<BraveRel.Model.WxSmallPayAuthLog> lst = this.GetModelList(strWhere);
            if (lst.Count > 0)
            {
                return lst[0];
            }
            else
            {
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
        public virtual DataTable GetList(int top, string fileNames, string strWhere, string orderBy)
        {
            return dal.GetList(top, fileNames, strWhere, orderBy);
        }
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public virtual List<BraveRel.Model.WxSmallPayAuthLog> GetModelList()
		{
			DataTable dt= dal.GetList("");
			return DataTableToList(dt);
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public virtual List<BraveRel.Model.WxSmallPayAuthLog> GetModelList(string strWhere)
		{
		    DataTable dt = dal.GetList(strWhere);
			return DataTableToList(dt);
		}
        /// <summary>
        /// The fileNames passed here must include every column DataTableToList reads, or the
        /// DataRow name indexer throws ArgumentException.
        /// </summary>
        public virtual List<BraveRel.Model.WxSmallPayAuthLog> GetModelList(int top, string fileNames, string strWhere, string orderBy)
        {
            DataTable dt = dal.GetList(top, fileNames, strWhere, orderBy);
            return DataTableToList(dt);
        }
        public virtual List<BraveRel.Model.WxSmallPayAuthLog> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            return DataTableToList(dt);
        }
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public virtual List<BraveRel.Model.WxSmallPayAuthLog> DataTableToList(DataTable dt)
		{
			// Produces one model per row in table order; an empty table yields an empty list, not
			// null.
			List<BraveRel.Model.WxSmallPayAuthLog> modelList = new List<BraveRel.Model.WxSmallPayAuthLog>();
			int rowsCount = dt.Rows.Count;
			if (rowsCount > 0)
			{
				BraveRel.Model.WxSmallPayAuthLog model;
				for (int n = 0; n < rowsCount; n++)
				{
					model = new BraveRel.Model.WxSmallPayAuthLog();
					// An empty ToString result, which is what DBNull gives, skips the assignment
					// and leaves the constructed value. Other text that fails long.Parse, new
					// Guid, DateTime.Parse, int.Parse or decimal.Parse throws FormatException and
					// aborts the whole conversion.
					if(dt.Rows[n]["Id"].ToString()!="")
					{
						model.Id=long.Parse(dt.Rows[n]["Id"].ToString());
					}
					if(dt.Rows[n]["ManufacturersId"].ToString()!="")
					{
						model.ManufacturersId=new Guid(dt.Rows[n]["ManufacturersId"].ToString());
					}
					if(dt.Rows[n]["QuarazoDataId"].ToString()!="")
					{
						model.QuarazoDataId=new Guid(dt.Rows[n]["QuarazoDataId"].ToString());
					}
					if(dt.Rows[n]["CreateTime"].ToString()!="")
					{
						model.CreateTime=DateTime.Parse(dt.Rows[n]["CreateTime"].ToString());
					}
					// Text columns are assigned straight from ToString, so nulls arrive as "" and
					// never as null.
					model.Creater= dt.Rows[n]["Creater"].ToString();
					if(dt.Rows[n]["Type"].ToString()!="")
					{
						// Type and PaymentType stay plain ints; this layer gives their values no
						// meaning.
						model.Type=int.Parse(dt.Rows[n]["Type"].ToString());
					}
					model.Remark= dt.Rows[n]["Remark"].ToString();
					model.AuthRemark= dt.Rows[n]["AuthRemark"].ToString();
					if(dt.Rows[n]["PaymentAmount"].ToString()!="")
					{
						// Example: a cell holding 0.50 gives the text "0.50", which decimal.Parse
						// turns into 0.50m with its scale kept.
						model.PaymentAmount=decimal.Parse(dt.Rows[n]["PaymentAmount"].ToString());
					}
					model.PaymentRemark= dt.Rows[n]["PaymentRemark"].ToString();
					if(dt.Rows[n]["PaymentType"].ToString()!="")
					{
						model.PaymentType=int.Parse(dt.Rows[n]["PaymentType"].ToString());
					}
					model.TransactionId= dt.Rows[n]["TransactionId"].ToString();
					model.PayOrderNo= dt.Rows[n]["PayOrderNo"].ToString();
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
			// Routes through the virtual GetList(string), so an override of it also affects
			// GetAllList.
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
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            return dal.GetList(fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
        }
        public virtual PageData<BraveRel.Model.WxSmallPayAuthLog> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            PageData<BraveRel.Model.WxSmallPayAuthLog> model = new PageData<BraveRel.Model.WxSmallPayAuthLog>();
            int Counts = 0;
            // Both parts of the page come from this one call. Rows become Items via
            // DataTableToList in order, and RecordCount takes the DAL's Counts.
            DataTable dt = this.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            foreach (BraveRel.Model.WxSmallPayAuthLog item in this.DataTableToList(dt))
            {
                model.Items.Add(item);
            }
            model.RecordCount = Counts;
            return model;
        }
		#endregion  BasicMethod
	}
}
