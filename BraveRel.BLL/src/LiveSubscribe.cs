/*
 * Forwards storage calls for LiveSubscribe records to the dal field and converts the DataTables it
 * returns into models. Save is keyed on Id: it asks Exists with its transaction and then calls
 * Update or Add with that same transaction. Model reads, including GetModel(string) and
 * GetPageData, share DataTableToList, which maps each column and leaves a field at its default
 * where the cell is DBNull. Every public method is virtual, so overriding Exists, Update or Add
 * alters Save as well.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Data.SqlClient;
using BraveRel.Model;
namespace BraveRel.BLL
{
	/// <summary>
	/// LiveSubscribe
	/// </summary>
	public class LiveSubscribe
	{
		/// <summary>
		/// Shared by all methods; the dbName constructor swaps in a DAL built for that name.
		/// </summary>
		private readonly BraveRel.DAL.LiveSubscribe dal=new BraveRel.DAL.LiveSubscribe();
        public LiveSubscribe()
        { }
        public LiveSubscribe(string dbName)
        {
            dal = new BraveRel.DAL.LiveSubscribe(dbName);
        }

		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(long Id, SqlTransaction tran = null)
		{
			// tran defaults to null so plain callers can omit it, while Save passes its own.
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
		public virtual bool Save(BraveRel.Model.LiveSubscribe model)
		{
            // With no transaction, Exists, Update and Add each run outside one.
            return Save(model, null);
		}

        /// <summary>
        /// 保存
        /// </summary>
        public virtual bool Save(BraveRel.Model.LiveSubscribe model, SqlTransaction tran)
        {
            // Upsert by Id: a row with this Id is updated, any other Id is inserted. The existence
            // check is given tran too, so it sees rows written earlier in that transaction.
            if (Exists(model.Id, tran))
            {
                // For example, a model with Id 30 that exists is updated, and Id 31 with no row is
                // added; Save returns that call's bool.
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
		public virtual bool Add(BraveRel.Model.LiveSubscribe model)
		{
			return dal.Add(model);
		}
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.LiveSubscribe model, SqlTransaction tran)
        {
            return dal.Add(model, tran);
        }
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.LiveSubscribe model)
		{
			return dal.Update(model);
		}
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.LiveSubscribe model, SqlTransaction tran)
        {
            return dal.Update(model, tran);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(string setAttSql, string where)
        {
            // setAttSql and where go to the DAL as raw text; the caller writes the assignments and
            // the filter, and nothing here checks either string.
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
        /// 根据条件删除
        /// </summary>
        public virtual int DeleteByWhere(string where)
        {
            // The DAL's int comes back unchanged, unlike the bool from Delete.
            return dal.DeleteByWhere(where);
        }
        /// <summary>
        /// 根据条件删除
        /// </summary>
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            return dal.DeleteByWhere(where, tran);
        }
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public virtual BraveRel.Model.LiveSubscribe GetModel(long Id)
		{
			
			return dal.GetModel(Id);
		}

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual BraveRel.Model.LiveSubscribe GetModel(string strWhere)
        {
            // Only the first converted model is returned; no order is asked for, so which model
            // comes first depends on the order the DAL query yields.
            List<BraveRel.Model.LiveSubscribe> list = GetModelList(strWhere);
            if (list.Count > 0)
            {
                return list[0];
            }
            else
            {
                // Returns null when nothing matches.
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
		/// 获得数据列表
		/// </summary>
        public virtual DataTable GetList(int top, string fileNames, string strWhere, string orderBy)
        {
            return dal.GetList(top,fileNames, strWhere,orderBy);
        }

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public virtual List<BraveRel.Model.LiveSubscribe> GetModelList()
		{
			// An empty filter string is forwarded as is.
			DataTable dt = dal.GetList("");
			return DataTableToList(dt);
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public virtual List<BraveRel.Model.LiveSubscribe> GetModelList(string strWhere)
		{
			DataTable dt = dal.GetList(strWhere);
			return DataTableToList(dt);
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public virtual List<BraveRel.Model.LiveSubscribe> GetModelList(int top, string fileNames, string strWhere, string orderBy)
		{
			DataTable dt = dal.GetList(top, fileNames, strWhere, orderBy);
            return DataTableToList(dt);
		}
		/// <summary>
		/// 获得分页列表
		/// </summary>
		public virtual List<BraveRel.Model.LiveSubscribe> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
		{
			DataTable dt = dal.GetList(strWhere , orderBy, pageSize, pageIndex, out Counts);
			return DataTableToList(dt);
		}

		/// <summary>
		/// 把 DataTable中数据转成List
		/// </summary>
		public virtual List<BraveRel.Model.LiveSubscribe> DataTableToList(DataTable dt)
		{
            // Created first, so an empty table returns an empty list; dt itself must not be null.
            List<BraveRel.Model.LiveSubscribe> modelList = new List<BraveRel.Model.LiveSubscribe>();
			int rowsCount = dt.Rows.Count;
			if (rowsCount > 0)
			{
				BraveRel.Model.LiveSubscribe model;
				for (int n = 0; n < rowsCount; n++)
				{
					model = new BraveRel.Model.LiveSubscribe();
					// A DBNull cell's ToString is "", so such fields keep their defaults. Every
					// column named below must exist in dt, or the indexer throws, and a non-empty
					// value that fails to parse throws and ends the conversion.
					if(dt.Rows[n]["Id"].ToString()!="")
					{
						model.Id=long.Parse(dt.Rows[n]["Id"].ToString());
					}
					if(dt.Rows[n]["LiveId"].ToString()!="")
					{
						model.LiveId=long.Parse(dt.Rows[n]["LiveId"].ToString());
					}
					if(dt.Rows[n]["CustomerId"].ToString()!="")
					{
						model.CustomerId=Guid.Parse(dt.Rows[n]["CustomerId"].ToString());
					}
					// OpenId, SendResult and AppId are copied without the empty check, so DBNull
					// becomes "" rather than null.
					model.OpenId=dt.Rows[n]["OpenId"].ToString();
					if(dt.Rows[n]["IsSubscribe"].ToString()!="")
					{
						// True for "1" or any casing of "true"; other non-empty text, such as "0"
						// or "False", gives false. IsSubMsgSendSuccess follows the same rule.
						if((dt.Rows[n]["IsSubscribe"].ToString()=="1")||(dt.Rows[n]["IsSubscribe"].ToString().ToLower()=="true"))
						{
                            model.IsSubscribe = true;
						}
						else
						{
							model.IsSubscribe=false;
						}
					}
					if(dt.Rows[n]["IsSubMsgSendSuccess"].ToString()!="")
					{
						if((dt.Rows[n]["IsSubMsgSendSuccess"].ToString()=="1")||(dt.Rows[n]["IsSubMsgSendSuccess"].ToString().ToLower()=="true"))
						{
                            model.IsSubMsgSendSuccess = true;
						}
						else
						{
							model.IsSubMsgSendSuccess=false;
						}
					}
					model.SendResult=dt.Rows[n]["SendResult"].ToString();
					if(dt.Rows[n]["CreateTime"].ToString()!="")
					{
						// CreateTime goes to text and back in the current culture; text that will
						// not parse throws and ends the conversion.
						model.CreateTime=DateTime.Parse(dt.Rows[n]["CreateTime"].ToString());
					}
					model.AppId=dt.Rows[n]["AppId"].ToString();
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
			// Same rows as GetList(""), kept as a DataTable.
			return GetList("");
		}

		/// <summary>
		/// 分页查询获得列表
		/// </summary>
		public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
		{
			return dal.GetList(strWhere , orderBy, pageSize, pageIndex, out Counts);
		}

        /// <summary>
        /// 分页查询获得列表
        /// </summary>
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // fldName goes to the DAL unchanged; no model-list overload takes it.
            return dal.GetList(fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
        }

        /// <summary>
        /// 分页查询获得列表
        /// </summary>
        public virtual PageData<BraveRel.Model.LiveSubscribe> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            var pageData = new PageData<BraveRel.Model.LiveSubscribe>();
            var counts = 0;
            // The out argument overwrites counts' starting 0.
            DataTable dt = GetList(strWhere, orderBy, pageSize, pageIndex, out counts);
            List<BraveRel.Model.LiveSubscribe> modelList = DataTableToList(dt);
            foreach (BraveRel.Model.LiveSubscribe live in modelList)
            {
                // Items must be non-null on a new PageData. RecordCount keeps the DAL total, which
                // can be larger than this page: for example, 15 items out of 62.
                pageData.Items.Add(live);
            }
            pageData.RecordCount = counts;
            return pageData;
        }
		#endregion  BasicMethod
	}
}
