/*
 * Passes live-session password records between callers and one data access object stored in dal.
 * Each write or lookup forwards to the DAL. Save uses the caller's optional transaction both to
 * test whether the Id exists and to run the resulting Update or Add. Query methods return the
 * DAL's DataTable, or turn it into LivePassword models through DataTableToList, which reads two
 * long ids, a GUID, the password text and a timestamp per row. GetModel(string) and GetPageData
 * build on those converted lists. All members are virtual.
 */
using System;
using System.Data;
using System.Collections.Generic;
using Microsoft.CSharp; 
using System.Data.SqlClient;   
namespace BraveRel.BLL
{
	/// <summary>
	/// 直播口令
	/// </summary>
	public class LivePassword
	{
		/// <summary>
		/// Created inline for the parameterless constructor; the dbName constructor assigns its
		/// own, as readonly permits inside a constructor.
		/// </summary>
		private readonly BraveRel.DAL.LivePassword dal=new BraveRel.DAL.LivePassword();
		public LivePassword()
		{}
        public LivePassword(string dbName)
        {
            dal = new BraveRel.DAL.LivePassword(dbName);
        }
		#region  BasicMethod
		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(long Id, SqlTransaction tran = null)
		{
			// Save supplies its transaction here so the check and its write share it; other
			// callers may omit tran.
			return dal.Exists(Id, tran);
		}	
        /// <summary>
        /// 根据条件判断是否存在该数据
        /// </summary>
        /// <param name="where">条件，注意不要加 WHERE</param>
        /// <returns></returns>
        public virtual bool Exists(string where)
        {
            return dal.Exists(where);
        }
		/// <summary>
		/// 保存记录
		/// </summary>
		public virtual bool Save(BraveRel.Model.LivePassword model)
		{
            // Passes null as the transaction, so the two-argument Exists, Update and Add always
            // run.
            return Save(model, null);
		}

        /// <summary>
        /// 保存记录（事务专用）
        /// </summary>
        public virtual bool Save(BraveRel.Model.LivePassword model, SqlTransaction tran)
        {
            // For model.Id = 20 found in the table, Update(model, tran) runs; for a missing 20,
            // Add(model, tran) runs. The chosen call's bool is the result.
            if (Exists(model.Id, tran))
            {
                return Update(model, tran);
            }
            return Add(model, tran);
        }
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.LivePassword model)
		{
			return dal.Add(model);
		}
        /// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.LivePassword model,SqlTransaction tran)
		{
			return dal.Add(model,tran);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.LivePassword model)
		{
			return dal.Update(model);
		}
        /// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.LivePassword model,SqlTransaction tran)
		{
			return dal.Update(model,tran);
		}
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(string setAttSql, string where)
        {
            // Both strings are SQL fragments forwarded as written.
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
		public virtual bool Delete(long Id,SqlTransaction tran)
		{
			return dal.Delete(Id,tran);
		}
		/// <summary>
		/// 批量删除数据
		/// </summary>
		public virtual bool DeleteList(string ids)
		{
			// The whole ids string is forwarded; splitting it is the DAL's concern.
			return dal.DeleteList(ids );
		}
        /// <summary>
		/// 批量删除数据
		/// </summary>
		public virtual bool DeleteList(string ids,SqlTransaction tran)
		{
			return dal.DeleteList(ids ,tran);
		}
        /// <summary>
        /// 根据条件批量删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where)
        {
            // Returns the int that the DAL reports.
            return dal.DeleteByWhere(where);
        }
        /// <summary>
        /// 根据条件批量删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            return dal.DeleteByWhere(where, tran);
        }
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public virtual BraveRel.Model.LivePassword GetModel(long Id)
		{
			return dal.GetModel(Id);
		}

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual BraveRel.Model.LivePassword GetModel(string strWhere)
        {
            // Converts all matching rows and returns the first, or null when there are none.
            List<BraveRel.Model.LivePassword> models = this.GetModelList(strWhere);
            if (models.Count > 0)
            {
                return models[0];
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// 获得数据列表
        /// 为了兼容老系统
        /// </summary>
        /// <param name="strWhere">条件，注意不要加 WHERE</param>
        /// <returns></returns>
        public virtual DataTable GetList(string strWhere)
        {
            return dal.GetList(strWhere);
        }
        /// <summary>
        /// 获得数据列表
        /// 为了兼容老系统
        /// </summary>
        /// <returns></returns>
        public virtual DataTable GetList(int top, string fileNames, string strWhere, string orderBy)
        {
            return dal.GetList(top, fileNames, strWhere, orderBy);
        }

		/// <summary>
		/// 获得数据列表
		/// </summary>
        public virtual List<BraveRel.Model.LivePassword> GetModelList()
		{
			// Same empty condition that GetAllList sends, converted to models.
			DataTable dt=dal.GetList("");
			return DataTableToList(dt);
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
        public virtual List<BraveRel.Model.LivePassword> GetModelList(string strWhere)
		{
			DataTable dt=dal.GetList(strWhere);
			return DataTableToList(dt);
		}
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.LivePassword> GetModelList(int top, string fileNames, string strWhere, string orderBy)
        {
            // fileNames must include Id, LiveId, CustomerId, Password and CreateTime, because
            // DataTableToList indexes each by name. A missing column throws ArgumentException.
            DataTable dt = dal.GetList(top, fileNames, strWhere, orderBy);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 获得数据列表(分页)
        /// </summary>
        public virtual List<BraveRel.Model.LivePassword> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // The DAL sets Counts through out; it is returned unchanged.
            DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            return DataTableToList(dt);
        }

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public virtual List<BraveRel.Model.LivePassword> DataTableToList(DataTable dt)
		{
			// No rows yields an empty list, never null.
			List<BraveRel.Model.LivePassword> modelList = new List<BraveRel.Model.LivePassword>();
			int rowsCount = dt.Rows.Count;
			if (rowsCount > 0)
			{
				BraveRel.Model.LivePassword model;
                for (int n = 0; n < rowsCount; n++)
				{
				    model = new BraveRel.Model.LivePassword();
					// DBNull.ToString() is empty, so NULL columns are skipped and keep the model's
					// default. Non-numeric text throws FormatException and ends the conversion.
					if(dt.Rows[n]["Id"].ToString()!="")
					{
						model.Id= long.Parse(dt.Rows[n]["Id"].ToString());
					}
					if(dt.Rows[n]["LiveId"].ToString()!="")
					{
						model.LiveId= long.Parse(dt.Rows[n]["LiveId"].ToString());
					}
					if(dt.Rows[n]["CustomerId"].ToString()!="")
					{
						// Text that is not a GUID makes Guid.Parse throw FormatException.
						model.CustomerId= Guid.Parse(dt.Rows[n]["CustomerId"].ToString());
					}
					// Password is copied unchecked, so a NULL becomes an empty string instead of
					// the model's default.
					model.Password=dt.Rows[n]["Password"].ToString();
					if(dt.Rows[n]["CreateTime"].ToString()!="")
					{
						// Parsed with the current culture's date settings.
						model.CreateTime= DateTime.Parse(dt.Rows[n]["CreateTime"].ToString());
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
           // Calls the virtual GetList so overrides apply.
           return this.GetList("");
        }
        /// <summary>
        /// 获得数据列表（比DataSet效率高，推荐使用）
        /// </summary>
        public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // pageSize and pageIndex are forwarded unchecked.
            return dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
        }
        /// <summary>
        /// 获得数据列表（比DataSet效率高，推荐使用）
        /// </summary>
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            return dal.GetList(fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
        }

        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public virtual BraveRel.Model.PageData<BraveRel.Model.LivePassword> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            BraveRel.Model.PageData<BraveRel.Model.LivePassword> pageData = new BraveRel.Model.PageData<BraveRel.Model.LivePassword>();

            int Counts = 0;
            // Uses this.GetList so overrides apply. Counts starts at 0 and is replaced by the out
            // argument.
            DataTable DT = this.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            List<BraveRel.Model.LivePassword> list = this.DataTableToList(DT);
            foreach (BraveRel.Model.LivePassword model in list)
            {
                // Items must already exist after PageData is constructed, since models are added
                // to it directly.
                pageData.Items.Add(model);
            }

            // RecordCount is the DAL's out value, not list.Count.
            pageData.RecordCount = Counts;
            return pageData;
        }
		#endregion  BasicMethod
	}
}
