/*
 * Business-layer wrapper for LifeSlideShow records. Most calls go straight to a
 * BraveRel.DAL.LifeSlideShow instance that the constructor creates and the object keeps for its
 * lifetime. This layer adds a little logic of its own. Save picks Update or Add after asking
 * Exists inside the same transaction. The GetModelList overloads and GetPageData turn the DAL's
 * DataTable into typed models through DataTableToList, and GetModel(string) keeps the first of
 * them. Transactions pass through unchanged, and every member is virtual, so a subclass can
 * replace any step.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Data.SqlClient;
using BraveRel.Model;
namespace BraveRel.BLL
{
	/// <summary>
	/// LifeSlideShow
	/// </summary>
	public class LifeSlideShow
	{
		/// <summary>
		/// Assigned once by a constructor and readonly, so the DAL target cannot change after
		/// construction.
		/// </summary>
		private readonly BraveRel.DAL.LifeSlideShow dal;
		public LifeSlideShow()
		{
			dal=new BraveRel.DAL.LifeSlideShow();
		}
		/// <summary>
		/// dbName goes to the DAL constructor as is; what it selects is decided there, not here.
		/// </summary>
		public LifeSlideShow(string dbName)
		{
			dal=new BraveRel.DAL.LifeSlideShow(dbName);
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
		public virtual bool Save(BraveRel.Model.LifeSlideShow model)
		{
			return Save(model,null);
		}
		/// <summary>
		/// 增加或添加一条数据
		/// </summary>
		public virtual bool Save(BraveRel.Model.LifeSlideShow model, SqlTransaction tran)
		{
			// The existence check and the write share tran, so both run in the same transaction.
			// If Id 5 is found, the row is updated; if no row has Id 5, a new one is added.
			// Save(model) reaches here with tran null, which Exists also takes as its default.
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
		public virtual bool Add(BraveRel.Model.LifeSlideShow model)
		{
			return dal.Add(model);
		}
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.LifeSlideShow model, SqlTransaction tran)
		{
			return dal.Add(model,tran);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.LifeSlideShow model)
		{
			return dal.Update(model);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.LifeSlideShow model, SqlTransaction tran)
		{
			return dal.Update(model,tran);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(string setAttSql, string where){
			// setAttSql and where are forwarded unchanged; this layer neither builds nor checks
			// them.
			return dal.Update(setAttSql,where);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(string setAttSql, string where, SqlTransaction tran){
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
		public virtual BraveRel.Model.LifeSlideShow GetModel(long Id)
		{
			
			return dal.GetModel(Id);
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public virtual BraveRel.Model.LifeSlideShow GetModel(string strWhere)
		{
			// Converts every matching row and keeps the first one, so which row is chosen depends
			// on the order the DAL returns. An empty list gives null.
			List<BraveRel.Model.LifeSlideShow> modelList = GetModelList(strWhere);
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
		public virtual List<BraveRel.Model.LifeSlideShow> GetModelList()
		{
			DataTable dt = dal.GetList("");
			return DataTableToList(dt);
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public virtual List<BraveRel.Model.LifeSlideShow> GetModelList(string strWhere)
		{
			DataTable dt = dal.GetList(strWhere);
			return DataTableToList(dt);
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public virtual List<BraveRel.Model.LifeSlideShow> GetModelList(int top, string fileNames, string strWhere, string orderBy)
		{
			DataTable dt = dal.GetList(top,fileNames,strWhere,orderBy);
			return DataTableToList(dt);
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public virtual List<BraveRel.Model.LifeSlideShow> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
		{
			DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
			return DataTableToList(dt);
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public virtual List<BraveRel.Model.LifeSlideShow> DataTableToList(DataTable dt)
		{
			// The list is returned even when the table has no rows, so callers get an empty list
			// rather than null; GetModel(string) relies on this for its Count check.
			List<BraveRel.Model.LifeSlideShow> modelList = new List<BraveRel.Model.LifeSlideShow>();
			// dt must not be null and must carry every column read below. Asking a DataRow for a
			// column the table lacks throws.
			int rowsCount = dt.Rows.Count;
			if (rowsCount > 0)
			{
				BraveRel.Model.LifeSlideShow model;
				for (int n = 0; n < rowsCount; n++)
				{
					model = new BraveRel.Model.LifeSlideShow();
					// DBNull.ToString() is an empty string, so non-string columns are parsed only
					// when non-empty and otherwise keep the model default. Malformed text makes
					// the Parse call throw.
					if(dt.Rows[n]["Id"].ToString()!="")
					{
						model.Id=long.Parse(dt.Rows[n]["Id"].ToString());
					}
					if(dt.Rows[n]["ManufacturersId"].ToString()!="")
					{
						model.ManufacturersId= Guid.Parse(dt.Rows[n]["ManufacturersId"].ToString());
					}
					// String columns are copied without a check, so a DBNull SlideImg becomes an
					// empty string, not null.
					model.SlideImg=dt.Rows[n]["SlideImg"].ToString();
					if(dt.Rows[n]["IsLink"].ToString()!="")
					{
						// The flag is true for "1" or for "True" in any letter case. Any other
						// non-empty text, such as "0" or "False", gives false.
						if((dt.Rows[n]["IsLink"].ToString()=="1")||(dt.Rows[n]["IsLink"].ToString().ToLower()=="true"))
						{
						model.IsLink=true;
						}
						else
						{
							model.IsLink=false;
						}
					}
					model.MaterialTitle=dt.Rows[n]["MaterialTitle"].ToString();
					model.MaterialDescription=dt.Rows[n]["MaterialDescription"].ToString();
					model.Creater=dt.Rows[n]["Creater"].ToString();
					if(dt.Rows[n]["CreateTime"].ToString()!="")
					{
						// DateTime.Parse reads the text using the current culture's date formats.
						model.CreateTime=DateTime.Parse(dt.Rows[n]["CreateTime"].ToString());
					}
					if(dt.Rows[n]["UpdateTime"].ToString()!="")
					{
						model.UpdateTime=DateTime.Parse(dt.Rows[n]["UpdateTime"].ToString());
					}
					if(dt.Rows[n]["Release"].ToString()!="")
					{
						if((dt.Rows[n]["Release"].ToString()=="1")||(dt.Rows[n]["Release"].ToString().ToLower()=="true"))
						{
						model.Release=true;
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
		/// 获得数据列表
		/// </summary>
		public virtual DataTable GetAllList()
		{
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
        /// Fetches one page, converts its rows and copies them into page.Items. RecordCount takes
        /// the Counts value the DAL reports, which can differ from the number of rows in Items.
        /// </summary>
        public virtual PageData<BraveRel.Model.LifeSlideShow> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            PageData<BraveRel.Model.LifeSlideShow> page = new PageData<BraveRel.Model.LifeSlideShow>();
            int m_Counts = 0;
            DataTable dt = this.GetList(strWhere, orderBy, pageSize, pageIndex, out m_Counts);

            List<BraveRel.Model.LifeSlideShow> m_List = this.DataTableToList(dt);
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
