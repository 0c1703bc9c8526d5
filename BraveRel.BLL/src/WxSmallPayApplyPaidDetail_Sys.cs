/*
 * Wraps the data layer for pay-apply paid-detail rows keyed by a long Id. Most members forward
 * straight to the DAL object built in the constructor. Its own logic is choosing Update or Add in
 * Save, taking the first match in GetModel(string), turning DataTables into models in
 * DataTableToList and filling a page in GetPageData. Overloads taking a SqlTransaction pass it to
 * the DAL unchanged and never commit or roll it back. Every method is virtual and internal calls
 * go through this, so an override also changes the paths built on it.
 */
using System;
using System.Data;
using BraveRel.Model;
using System.Data.SqlClient;
using System.Collections.Generic;
namespace BraveRel.BLL {
	public class WxSmallPayApplyPaidDetail_Sys {
		/// <summary>
		/// Readonly and created once in the constructor, so each business object keeps the same DAL
		/// object for its whole life.
		/// </summary>
		private readonly BraveRel.DAL.WxSmallPayApplyPaidDetail_Sys dal;
        public WxSmallPayApplyPaidDetail_Sys()
		{
			dal = new BraveRel.DAL.WxSmallPayApplyPaidDetail_Sys();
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
		/// Takes raw where-clause text and has no transaction parameter, unlike the key overload
		/// above.
		/// </summary>
		public virtual bool Exists(string @where){
		    return dal.Exists(@where);
		}


        /// <summary>
		/// 增加或更新一条记录
		/// </summary>
		public virtual bool Save(BraveRel.Model.WxSmallPayApplyPaidDetail_Sys model)
		{
		    // Passes null as the transaction, which flows on to Exists and to whichever of Update
		    // or Add is chosen.
		    return Save(model, null);
		}
        public virtual bool Save(BraveRel.Model.WxSmallPayApplyPaidDetail_Sys model, SqlTransaction tran)
        {
            // Chooses the write by whether a row with this Id already exists: an existing row is
            // updated, any other is added. The existence check is given tran too, so it sees rows
            // written earlier in that transaction.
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
		public virtual bool Add(BraveRel.Model.WxSmallPayApplyPaidDetail_Sys model)
		{
		    return dal.Add(model);
		}
        public virtual bool Add(BraveRel.Model.WxSmallPayApplyPaidDetail_Sys model, SqlTransaction tran)
        {
            return dal.Add(model, tran);
        }


		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.WxSmallPayApplyPaidDetail_Sys model)
		{
            
			return dal.Update(model);
		}
        public virtual bool Update(BraveRel.Model.WxSmallPayApplyPaidDetail_Sys model, SqlTransaction tran)
        {

            return dal.Update(model, tran);
        }
        /// <summary>
        /// setAttSql and where are text fragments handed to the DAL as they stand; this layer
        /// neither checks nor changes them.
        /// </summary>
        public virtual bool Update(string setAttSql, string where)
        {

            return dal.Update(setAttSql, where);
        }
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
        /// Unlike Delete and DeleteList, which return bool, this returns the int the DAL gives
        /// back.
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
		public virtual BraveRel.Model.WxSmallPayApplyPaidDetail_Sys GetModel(long Id)
		{
			
			return dal.GetModel(Id);
		}
        /// <summary>
        /// Runs the filter through GetModelList and keeps only element 0, returning null when
        /// nothing matches. No order is passed, so when several rows match, which one comes first
        /// is left to the DAL query.
        /// </summary>
        public virtual BraveRel.Model.WxSmallPayApplyPaidDetail_Sys GetModel(string strWhere)
        {
            List<BraveRel.Model.WxSmallPayApplyPaidDetail_Sys> lst = this.GetModelList(strWhere);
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
		public virtual List<BraveRel.Model.WxSmallPayApplyPaidDetail_Sys> GetModelList()
		{
			// Sends an empty filter string, the same call GetAllList makes through GetList.
			DataTable dt= dal.GetList("");
			return DataTableToList(dt);
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public virtual List<BraveRel.Model.WxSmallPayApplyPaidDetail_Sys> GetModelList(string strWhere)
		{
		    DataTable dt = dal.GetList(strWhere);
			return DataTableToList(dt);
		}
        /// <summary>
        /// If fileNames narrows the selected columns, it must still name every column
        /// DataTableToList reads, because the DataRow name indexer throws ArgumentException for a
        /// column the table lacks.
        /// </summary>
        public virtual List<BraveRel.Model.WxSmallPayApplyPaidDetail_Sys> GetModelList(int top, string fileNames, string strWhere, string orderBy)
        {
            DataTable dt = dal.GetList(top, fileNames, strWhere, orderBy);
            return DataTableToList(dt);
        }
        public virtual List<BraveRel.Model.WxSmallPayApplyPaidDetail_Sys> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            return DataTableToList(dt);
        }
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public virtual List<BraveRel.Model.WxSmallPayApplyPaidDetail_Sys> DataTableToList(DataTable dt)
		{
			// Turns rows into models in table order. A table with no rows gives an empty list,
			// never null; a null dt throws when Rows is read.
			List<BraveRel.Model.WxSmallPayApplyPaidDetail_Sys> modelList = new List<BraveRel.Model.WxSmallPayApplyPaidDetail_Sys>();
			int rowsCount = dt.Rows.Count;
			if (rowsCount > 0)
			{
				BraveRel.Model.WxSmallPayApplyPaidDetail_Sys model;
				for (int n = 0; n < rowsCount; n++)
				{
					model = new BraveRel.Model.WxSmallPayApplyPaidDetail_Sys();
					// Typed columns are read through ToString. A database null (DBNull) yields ""
					// and is skipped, so the property keeps the value the new model started with.
					// Non-empty text must parse, or long.Parse, new Guid, int.Parse,
					// DateTime.Parse and decimal.Parse throw FormatException and the whole call
					// fails.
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
					if(dt.Rows[n]["ApplyId"].ToString()!="")
					{
						model.ApplyId=long.Parse(dt.Rows[n]["ApplyId"].ToString());
					}
					if(dt.Rows[n]["PaymentTime"].ToString()!="")
					{
						model.PaymentTime=DateTime.Parse(dt.Rows[n]["PaymentTime"].ToString());
					}
					if(dt.Rows[n]["PaymentAmount"].ToString()!="")
					{
						// decimal.Parse keeps the scale, so a cell holding 12.50 becomes the text
						// "12.50" and parses back to 12.50m.
						model.PaymentAmount=decimal.Parse(dt.Rows[n]["PaymentAmount"].ToString());
					}
					// Text columns skip the empty check, so a database null becomes "" on the
					// model, not null.
					model.LinkmanPhone= dt.Rows[n]["LinkmanPhone"].ToString();
					model.LinkmanName= dt.Rows[n]["LinkmanName"].ToString();
					model.PaymentRemark= dt.Rows[n]["PaymentRemark"].ToString();
					if(dt.Rows[n]["SettlementState"].ToString()!="")
					{
						model.SettlementState=int.Parse(dt.Rows[n]["SettlementState"].ToString());
					}
					if(dt.Rows[n]["SettlementAmount"].ToString()!="")
					{
						model.SettlementAmount=decimal.Parse(dt.Rows[n]["SettlementAmount"].ToString());
					}
					if(dt.Rows[n]["SignedSate"].ToString()!="")
					{
						model.SignedSate=int.Parse(dt.Rows[n]["SignedSate"].ToString());
					}
					if(dt.Rows[n]["EffectiveTimeEnd"].ToString()!="")
					{
						model.EffectiveTimeEnd=DateTime.Parse(dt.Rows[n]["EffectiveTimeEnd"].ToString());
					}
					if(dt.Rows[n]["SettingTime"].ToString()!="")
					{
						model.SettingTime=DateTime.Parse(dt.Rows[n]["SettingTime"].ToString());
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
			// Goes through this object's virtual GetList(string), so overriding that method also
			// changes GetAllList.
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
            // fldName is handed to the DAL with the paging arguments; this layer does not read it.
            return dal.GetList(fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
        }
        public virtual PageData<BraveRel.Model.WxSmallPayApplyPaidDetail_Sys> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            // Builds a page from one paged query. Rows become Items through DataTableToList in
            // table order, and RecordCount takes the Counts the DAL reported.
            PageData<BraveRel.Model.WxSmallPayApplyPaidDetail_Sys> model = new PageData<BraveRel.Model.WxSmallPayApplyPaidDetail_Sys>();
            int Counts = 0;
            DataTable dt = this.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            foreach (BraveRel.Model.WxSmallPayApplyPaidDetail_Sys item in this.DataTableToList(dt))
            {
                model.Items.Add(item);
            }
            model.RecordCount = Counts;
            return model;
        }
		#endregion  BasicMethod
	}
}
