/*
 * Wraps the data-access object for records that tie a SupplierOrderId to delivery text fields
 * (ManuOrderNo, CustomerName, ReceiveConsignee, ReceiveAddress, ReceivePhone, ReceiveTelephone)
 * plus a Release flag. Writes, deletes and raw DataTable queries pass straight through to the dal
 * instance built in the constructor, optionally inside a caller's SqlTransaction. Reads that
 * return models fetch a table from dal and turn each row into a model with DataTableToList.
 * GetModel(string) and GetPageData are built on those list calls, and Save picks Update or Add by
 * checking Exists first.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Data.SqlClient;
using BraveRel.Model;
namespace BraveRel.BLL
{ 
	/// <summary>
	/// 供应商订单关联发货信息对应表
	/// </summary>
	public class SupplierOrderConnectInfo
	{
   		/// <summary>
   		/// Assigned once in the constructor; every method in this class ends in a call on it,
   		/// directly or through another method here.
   		/// </summary>
   		private readonly BraveRel.DAL.SupplierOrderConnectInfo dal;
		public SupplierOrderConnectInfo()
		{
			dal=new BraveRel.DAL.SupplierOrderConnectInfo();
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
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(string where)
		{
			return dal.Exists(where);
		}

		/// <summary>
		/// 保存
		/// </summary>
		public virtual bool Save(BraveRel.Model.SupplierOrderConnectInfo model)
		{
			return Save(model, null);
		}

		/// <summary>
		/// 保存
		/// </summary>
		public virtual bool Save(BraveRel.Model.SupplierOrderConnectInfo model, SqlTransaction tran)
		{
			// Upsert by Id: if row 42 exists, a model with Id 42 is updated, otherwise it is
			// inserted. Exists and the chosen write share tran, so when one is given both run
			// inside that transaction.
			if (Exists(model.Id, tran))
			{
				return Update(model, tran);
			}
			return Add(model, tran);
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.SupplierOrderConnectInfo model)
		{
			return dal.Add(model);
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.SupplierOrderConnectInfo model, SqlTransaction tran)
		{
			return dal.Add(model,tran);
		}

		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.SupplierOrderConnectInfo model)
		{
			return dal.Update(model);
		}

		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.SupplierOrderConnectInfo model, SqlTransaction tran)
		{
			return dal.Update(model,tran);
		}

		/// <summary>
		/// 更新特殊字段
		/// </summary>
		/// <param name="setAttSql">更新后字段及值</param>
		/// <param name="where">where条件（不含 where）</param>
		/// <returns></returns>
		public virtual bool Update(string setAttSql, string where)
		{
		// The SET and condition strings go to dal unchanged; this class adds no validation of its
		// own.
		return dal.Update( setAttSql, where);
		}
		/// <summary>
		/// 更新特殊字段
		/// </summary>
		/// <param name="setAttSql">更新后字段及值</param>
		/// <param name="where">where条件（不含 where）</param>
		/// <returns></returns>
		public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
		{
		return dal.Update( setAttSql, where,tran);
		}
		/// <summary>
		/// 删除一条数据
		/// </summary>
		public virtual bool Delete(long Id)
		{
			return dal.Delete(Id);
		}
		/// <summary>
		/// 删除一条数据
		/// </summary>
		public virtual bool Delete(long Id, SqlTransaction tran)
		{
			return dal.Delete(Id, tran);
		}

		/// <summary>
		/// 批量删除数据
		/// </summary>
		public virtual bool DeleteList(string ids)
		{
			// The ids string is forwarded as one value, without parsing.
			return dal.DeleteList(ids );
		}

		/// <summary>
		/// 批量删除数据
		/// </summary>
		public virtual bool DeleteList(string ids, SqlTransaction tran)
		{
			return dal.DeleteList(ids, tran);
		}

		/// <summary>
		/// 根据条件删除数据
		/// </summary>
		public virtual int DeleteByWhere(string where)
		{
			return dal.DeleteByWhere(where);
		}

		/// <summary>
		/// 根据条件删除数据
		/// </summary>
		public virtual int DeleteByWhere(string where, SqlTransaction tran)
		{
			return dal.DeleteByWhere(where, tran);
		}
		#endregion  BasicMethod

		/// <summary>
		/// 得到模型
		/// </summary>
		public virtual BraveRel.Model.SupplierOrderConnectInfo GetModel(long Id)
		{
			return dal.GetModel(Id);
		}

		/// <summary>
		/// 得到模型
		/// </summary>
		public virtual BraveRel.Model.SupplierOrderConnectInfo GetModel(string strWhere)
		{
			// All rows matching strWhere are converted, then only the first is kept; with no match
			// the method returns null, so callers must check for it.
			List<BraveRel.Model.SupplierOrderConnectInfo> ls=GetModelList(strWhere);
			if (ls.Count<=0)
			{
				 return null;
			}
			return ls[0];
		}
		
		/// <summary>
		/// 获得列表
		/// </summary>
		public virtual DataTable GetList(string strWhere)
		{
			return dal.GetList(strWhere);
		}

		/// <summary>
		/// 获得列表
		/// </summary>
		public virtual DataTable GetList(int top,string fileNames,string strWhere,string orderBy)
		{
			// A narrowed fileNames list is fine for a DataTable, but the model-list overload that
			// uses it needs every column DataTableToList reads.
			return dal.GetList(top,fileNames,strWhere,orderBy);
		}

		/// <summary>
		/// 获得列表
		/// </summary>
		public virtual List<BraveRel.Model.SupplierOrderConnectInfo> GetModelList()
		{
			DataTable dt = dal.GetList("");
			return DataTableToList(dt);
		}

		/// <summary>
		/// 获得列表
		/// </summary>
		public virtual List<BraveRel.Model.SupplierOrderConnectInfo> GetModelList(string strWhere)
		{
			DataTable dt = dal.GetList(strWhere);
			return DataTableToList(dt);
		}

		/// <summary>
		/// 获得列表
		/// </summary>
		public virtual List<BraveRel.Model.SupplierOrderConnectInfo> GetModelList(int top,string fileNames,string strWhere,string orderBy)
		{
			DataTable dt = dal.GetList(top,fileNames,strWhere,orderBy);
			return DataTableToList(dt);
		}

		/// <summary>
		/// 获得列表 带总数
		/// </summary>
		public virtual List<BraveRel.Model.SupplierOrderConnectInfo> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
		{
			// Counts comes from dal's out parameter, separate from how many models the list ends
			// up holding.
			DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
			return DataTableToList(dt);
		}

		/// <summary>
		/// 数据表转List
		/// </summary>
		public virtual List<BraveRel.Model.SupplierOrderConnectInfo> DataTableToList(DataTable dt)
		{
			// Always returns a non-null list: zero rows give an empty one, and a null dt throws
			// NullReferenceException at dt.Rows.
			List<BraveRel.Model.SupplierOrderConnectInfo> modelList = new List<BraveRel.Model.SupplierOrderConnectInfo>();
			int rowsCount = dt.Rows.Count; 
			if(rowsCount>0)
			{
				BraveRel.Model.SupplierOrderConnectInfo model;
				for (int n = 0; n < rowsCount; n++)
				{					
                    // A new model per row, so a skipped empty column never keeps the value of the
                    // row before it.
                    model = new BraveRel.Model.SupplierOrderConnectInfo();					
					// Numeric columns are parsed only when their text is non-empty, so DBNull,
					// which prints as an empty string, leaves the default; other non-numeric text
					// throws FormatException. Every column named in this loop must be present in
					// dt, or the DataRow indexer throws ArgumentException.
					if(dt.Rows[n]["Id"].ToString()!="")
					{
					    model.Id=long.Parse(dt.Rows[n]["Id"].ToString());
					}
					if(dt.Rows[n]["SupplierOrderId"].ToString()!="")
					{
					    model.SupplierOrderId=long.Parse(dt.Rows[n]["SupplierOrderId"].ToString());
					}
					// The six text fields are copied as strings without a null check, so a DBNull
					// value becomes an empty string instead of null.
					model.ManuOrderNo=dt.Rows[n]["ManuOrderNo"].ToString();
					model.CustomerName=dt.Rows[n]["CustomerName"].ToString();
					model.ReceiveConsignee=dt.Rows[n]["ReceiveConsignee"].ToString();
					model.ReceiveAddress=dt.Rows[n]["ReceiveAddress"].ToString();
					model.ReceivePhone=dt.Rows[n]["ReceivePhone"].ToString();
					model.ReceiveTelephone=dt.Rows[n]["ReceiveTelephone"].ToString();
					if(dt.Rows[n]["Release"].ToString()!="")
					{
						 // True only for "1" or "true" in any letter case, e.g. "True"; other
						 // non-empty text such as "0" or "N" gives false, and an empty value
						 // leaves Release at its default.
						 if((dt.Rows[n]["Release"].ToString()=="1")||(dt.Rows[n]["Release"].ToString().ToLower()=="true"))
						{
						model.Release= true;
						}
						else
						{
						model.Release=false;
						}
					}

					modelList.Add(model);
				}
			}
			return modelList;
		}

		/// <summary>
		/// 获得列表
		/// </summary>
		public virtual DataTable GetAllList()
		{
			return GetList("");
		}
		
        /// <summary>
		/// 获得列表 带总数
		/// </summary>
		public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
		{
			return dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
		}

        /// <summary>
        /// 获得列表 带总数
        /// </summary>
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            return dal.GetList(fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
        }
        /// <summary>
        /// 获得分页数据
        /// </summary>
        public virtual PageData<BraveRel.Model.SupplierOrderConnectInfo> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            PageData<BraveRel.Model.SupplierOrderConnectInfo> pd = new PageData<BraveRel.Model.SupplierOrderConnectInfo>();
            int rowCount = 0;
            // rowCount is filled by dal through out and becomes RecordCount, while Items holds
            // just the converted rows of dt.
            DataTable dt = GetList(strWhere, orderBy, pageSize, pageIndex, out rowCount);
            List<BraveRel.Model.SupplierOrderConnectInfo> ls = DataTableToList(dt);
            foreach(BraveRel.Model.SupplierOrderConnectInfo model in ls)
            {
                pd.Items.Add(model);
            }
            pd.RecordCount = rowCount;
            return pd;
        }
	} 
}
