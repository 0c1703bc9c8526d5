/*
 * Business-layer access to LinkmanData rows, which hold a contact's name, Qq, phone, email, WeiXin
 * details and ordering. Most members delegate to one BraveRel.DAL.LinkmanData held in a readonly
 * field. Save chooses between update and insert with an existence check on the same transaction.
 * The list and page methods build typed models from the DAL's DataTable through DataTableToList,
 * which parses each typed column only when its text is non-empty.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Data.SqlClient;
using BraveRel.Model;
namespace BraveRel.BLL
{
	/// <summary>
	/// LinkmanData
	/// </summary>
	public class LinkmanData
	{
		/// <summary>
		/// Created by whichever constructor runs and never replaced, so all calls on one instance
		/// reach the same DAL object.
		/// </summary>
		private readonly BraveRel.DAL.LinkmanData dal;
		public LinkmanData()
		{
			dal=new BraveRel.DAL.LinkmanData();
		}
		public LinkmanData(string dbName)
		{
			dal=new BraveRel.DAL.LinkmanData(dbName);
		}
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(long Id, SqlTransaction tran = null)
		{
			return dal.Exists(Id, tran);
		}
		public virtual bool Exists(string where){
			return dal.Exists(where);
		}
		/// <summary>
		/// 增加或添加一条数据
		/// </summary>
		public virtual bool Save(BraveRel.Model.LinkmanData model)
		{
			return Save(model,null);
		}
		/// <summary>
		/// 增加或添加一条数据
		/// </summary>
		public virtual bool Save(BraveRel.Model.LinkmanData model, SqlTransaction tran)
		{
			// Both the lookup and the chosen write use tran. A model whose Id is not found is
			// inserted, and one whose Id is found is updated.
			if (Exists(model.Id, tran))
			{
				return Update(model,tran);
			}
			else
			{
				return Add(model,tran);
			}
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.LinkmanData model)
		{
			return dal.Add(model);
		}
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.LinkmanData model, SqlTransaction tran)
		{
			return dal.Add(model,tran);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.LinkmanData model)
		{
			return dal.Update(model);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.LinkmanData model, SqlTransaction tran)
		{
			return dal.Update(model,tran);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(string setAttSql, string where){
			return dal.Update(setAttSql,where);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(string setAttSql, string where, SqlTransaction tran){
			// The SET and WHERE fragments are passed through untouched, together with the caller's
			// transaction.
			return dal.Update(setAttSql,where,tran);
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
			return dal.DeleteList(ids,tran);
		}/// <summary>
		/// 根据where条件删除数据
		/// </summary>
		public virtual int DeleteByWhere(string where)
		{
			// Unlike DeleteList, which returns bool, this returns the int the DAL produces.
			return dal.DeleteByWhere(where);
		}
		/// <summary>
		/// 根据where条件删除数据
		/// </summary>
		public virtual int DeleteByWhere(string where, SqlTransaction tran)
		{
			return dal.DeleteByWhere(where,tran);
		}
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public virtual BraveRel.Model.LinkmanData GetModel(long Id)
		{
			
			return dal.GetModel(Id);
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public virtual BraveRel.Model.LinkmanData GetModel(string strWhere)
		{
			// Returns null when nothing matches. Otherwise it returns the first converted row in
			// the DAL's order, after all matching rows have been loaded.
			List<BraveRel.Model.LinkmanData> modelList = GetModelList(strWhere);
			if(modelList.Count>0){
				return modelList[0];
			}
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
		/// 获得数据列表
		/// </summary>
		public virtual DataTable GetList(int top,string fileNames, string strWhere, string orderBy)
		{
			return dal.GetList(top,fileNames,strWhere,orderBy);
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public virtual List<BraveRel.Model.LinkmanData> GetModelList()
		{
			DataTable dt = dal.GetList("");
			return DataTableToList(dt);
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public virtual List<BraveRel.Model.LinkmanData> GetModelList(string strWhere)
		{
			DataTable dt = dal.GetList(strWhere);
			return DataTableToList(dt);
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public virtual List<BraveRel.Model.LinkmanData> GetModelList(int top, string fileNames, string strWhere, string orderBy)
		{
			DataTable dt = dal.GetList(top,fileNames,strWhere,orderBy);
			return DataTableToList(dt);
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public virtual List<BraveRel.Model.LinkmanData> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
		{
			// Counts is filled by the DAL before the conversion runs, so it is set even when the
			// page is empty.
			DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
			return DataTableToList(dt);
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public virtual List<BraveRel.Model.LinkmanData> DataTableToList(DataTable dt)
		{
			// The result is a new list; an empty table yields zero items rather than null.
			List<BraveRel.Model.LinkmanData> modelList = new List<BraveRel.Model.LinkmanData>();
			// The table passed in must be non-null and must contain every column named below, or
			// the row indexer throws.
			int rowsCount = dt.Rows.Count;
			if (rowsCount > 0)
			{
				BraveRel.Model.LinkmanData model;
				for (int n = 0; n < rowsCount; n++)
				{
					model = new BraveRel.Model.LinkmanData();
					// An empty string here means the cell was DBNull; in that case Id is left at
					// the model's default instead of being parsed.
					if(dt.Rows[n]["Id"].ToString()!="")
					{
						model.Id=long.Parse(dt.Rows[n]["Id"].ToString());
					}
					if(dt.Rows[n]["CompanyInfoId"].ToString()!="")
					{
						model.CompanyInfoId=long.Parse(dt.Rows[n]["CompanyInfoId"].ToString());
					}
					// Text fields are assigned directly, so NULL Name, Qq, Phone or Email cells
					// become empty strings.
					model.Name=dt.Rows[n]["Name"].ToString();
					model.Qq=dt.Rows[n]["Qq"].ToString();
					model.Phone=dt.Rows[n]["Phone"].ToString();
					model.Email=dt.Rows[n]["Email"].ToString();
					if(dt.Rows[n]["Release"].ToString()!="")
					{
						// "1" and "true" in any case set Release; other non-empty values clear it;
						// an empty cell leaves it untouched.
						if((dt.Rows[n]["Release"].ToString()=="1")||(dt.Rows[n]["Release"].ToString().ToLower()=="true"))
						{
						model.Release=true;
						}
						else
						{
							model.Release=false;
						}
					}
					model.WeiXin=dt.Rows[n]["WeiXin"].ToString();
					model.WeiXinImgName=dt.Rows[n]["WeiXinImgName"].ToString();
					if(dt.Rows[n]["IsOnlineMan"].ToString()!="")
					{
						if((dt.Rows[n]["IsOnlineMan"].ToString()=="1")||(dt.Rows[n]["IsOnlineMan"].ToString().ToLower()=="true"))
						{
						model.IsOnlineMan=true;
						}
						else
						{
							model.IsOnlineMan=false;
						}
					}
					if(dt.Rows[n]["OrderIndex"].ToString()!="")
					{
						// int.Parse throws on non-numeric text and on values outside the int
						// range.
						model.OrderIndex=int.Parse(dt.Rows[n]["OrderIndex"].ToString());
					}
					if(dt.Rows[n]["StaffId"].ToString()!="")
					{
						// Guid.Parse throws if the text is not a valid GUID.
						model.StaffId= Guid.Parse(dt.Rows[n]["StaffId"].ToString());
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
			// Equivalent to GetList with an empty where string.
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

        /// <summary>
        /// Runs the paged query, converts its rows and adds them one by one to page.Items. It then
        /// stores the DAL's total in RecordCount.
        /// </summary>
        public virtual PageData<BraveRel.Model.LinkmanData> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            PageData<BraveRel.Model.LinkmanData> page = new PageData<BraveRel.Model.LinkmanData>();
            int m_Counts = 0;
            DataTable dt = this.GetList(strWhere, orderBy, pageSize, pageIndex, out m_Counts);

            List<BraveRel.Model.LinkmanData> m_List = this.DataTableToList(dt);
            foreach (var item in m_List)
            {
                page.Items.Add(item);
            }
            page.RecordCount = m_Counts;
            return page;
        }
		#endregion  BasicMethod
	}
}
