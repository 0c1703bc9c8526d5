using System;
using System.Data;
using System.Collections.Generic;
using BraveRel.Model;
namespace BraveRel.BLL
{
	/// <summary>
	/// Business-layer wrapper over BraveRel.DAL.ShortUrl. Data calls are forwarded to dal, and rows
	/// are mapped to BraveRel.Model.ShortUrl here.
	/// </summary>
	public class ShortUrl
	{
		private readonly BraveRel.DAL.ShortUrl dal=new BraveRel.DAL.ShortUrl();
		public ShortUrl()
		{}
        /// <summary>
        /// Field initializers run before this body, so a default DAL is created first and then
        /// swapped for one bound to dbName.
        /// </summary>
        public ShortUrl(string dbName)
        {
            dal = new BraveRel.DAL.ShortUrl(dbName);
        }
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(long Id, System.Data.SqlClient.SqlTransaction tran = null)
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
		public virtual bool Save(BraveRel.Model.ShortUrl model)
		{
			// A null tran is handed down, so whether the write is transactional is decided by the
			// DAL.
			return Save(model, null);
		}
		
		/// <summary>
		/// 保存
		/// </summary>
		public virtual bool Save(BraveRel.Model.ShortUrl model, System.Data.SqlClient.SqlTransaction tran)
		{
			// The existence check is given tran too, so it sees rows written earlier in that
			// transaction. Because these members are virtual, an override can redirect Save.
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
		public virtual bool Add(BraveRel.Model.ShortUrl model)
		{
			return dal.Add(model);
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.ShortUrl model, System.Data.SqlClient.SqlTransaction tran)
		{
			return dal.Add(model,tran);
		}

		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.ShortUrl model)
		{
			return dal.Update(model);
		}

		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.ShortUrl model, System.Data.SqlClient.SqlTransaction tran)
		{
			return dal.Update(model,tran);
		}



        /// <summary>
        /// 更新一列数据
        /// setAttSql -- 如：update [Product] set Num=5,IsShow=1
        ///            -- update [Product] set Num=Num+5
        ///            -- update [Product] set Num=Num-5
        /// where     -- 属性之间必须用and相连
        /// </summary>
        public virtual bool Update(string setAttSql, string where)
        {
            return dal.Update(setAttSql, where);
        }

        /// <summary>
        /// 更新一列数据
        /// setAttSql -- 如：update [Product] set Num=5,IsShow=1
        ///            -- update [Product] set Num=Num+5
        ///            -- update [Product] set Num=Num-5
        /// where     -- 属性之间必须用and相连
        /// </summary>
        public virtual bool Update(string setAttSql, string where, System.Data.SqlClient.SqlTransaction tran)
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
        public virtual bool Delete(long Id, System.Data.SqlClient.SqlTransaction tran)
		{
			return dal.Delete(Id, tran);
		}


		/// <summary>
		/// 批量删除数据
		/// </summary>
		public virtual bool DeleteList(string ids)
		{
			return dal.DeleteList(ids );
		}
		

		/// <summary>
		/// 批量删除数据
		/// </summary>
		public virtual bool DeleteList(string ids, System.Data.SqlClient.SqlTransaction tran)
		{
			return dal.DeleteList(ids, tran);
		}


        /// <summary>
        /// 通过条件删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where)
        {
            return dal.DeleteByWhere(where);
        }

        /// <summary>
        /// 通过条件删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where, System.Data.SqlClient.SqlTransaction tran)
        {
            return dal.DeleteByWhere(where, tran);
        }

		/// <summary>
		/// 根据ID得到一个对象实体
		/// </summary>
		public virtual BraveRel.Model.ShortUrl GetModel(long Id)
		{
			
			return dal.GetModel(Id);
		}

		/// <summary>
		/// 根据条件得到一个对象实体
		/// </summary>
		public virtual BraveRel.Model.ShortUrl GetModel(string strWhere)
		{
			// Returns the first row in the order the DAL supplies. Extra matches are ignored, and
			// null is returned when none match.
			List<BraveRel.Model.ShortUrl> model =GetModelList(strWhere);
			if(model.Count>0)
			{
				return model[0];
			}else{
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
		/// 获得前几行数据
		/// </summary>
		public virtual DataTable GetList(int top, string fileNames, string strWhere, string orderBy)
		{
			return dal.GetList(top, fileNames, strWhere, orderBy);
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public virtual List<BraveRel.Model.ShortUrl> GetModelList()
		{
			// Calls dal directly, bypassing any override of the virtual GetList.
			DataTable dt = dal.GetList("");
			return DataTableToList(dt);
		}

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.ShortUrl> GetModelList(string strWhere)
        {
            DataTable dt = dal.GetList(strWhere);
            return DataTableToList(dt);
        }

		/// <summary>
		/// 获得前几行数据
		/// </summary>
		public virtual List<BraveRel.Model.ShortUrl> GetModelList(int top, string fileNames, string strWhere, string orderBy)
		{
			DataTable dt = dal.GetList(top, fileNames, strWhere, orderBy);
			return DataTableToList(dt);
		}

        /// <summary>
        /// 获得数据列表(分页)
        /// </summary>
        public virtual List<BraveRel.Model.ShortUrl> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            return DataTableToList(dt);
        }

		/// <summary>
		/// 把Datatable转成List
		/// </summary>
		public virtual List<BraveRel.Model.ShortUrl> DataTableToList(DataTable dt)
		{
			List<BraveRel.Model.ShortUrl> modelList = new List<BraveRel.Model.ShortUrl>();
			int rowsCount = dt.Rows.Count;
			// With zero rows the result is an empty list rather than null.
			if (rowsCount > 0)
			{
				BraveRel.Model.ShortUrl model;
				for (int n = 0; n < rowsCount; n++)
				{
					model = new BraveRel.Model.ShortUrl();
					// DBNull.ToString returns an empty string, so a NULL Id skips the parse and
					// keeps the model's default.
					if(dt.Rows[n]["Id"].ToString()!="")
					{
						model.Id=long.Parse(dt.Rows[n]["Id"].ToString());
					}
					// A NULL Url ends up as an empty string, never null.
					model.Url=dt.Rows[n]["Url"].ToString();
					if(dt.Rows[n]["Type"].ToString()!="")
					{
						model.Type=int.Parse(dt.Rows[n]["Type"].ToString());
					}
					if(dt.Rows[n]["CreateTime"].ToString()!="")
					{
						// Parsing uses the current culture, matching the culture ToString used to
						// format a DateTime column.
						model.CreateTime=DateTime.Parse(dt.Rows[n]["CreateTime"].ToString());
					}
					// A NULL ExpiringTime leaves the property at its default. Any non-empty text
					// that DateTime.Parse rejects throws and fails the whole call.
					if(dt.Rows[n]["ExpiringTime"].ToString()!="")
					{
						model.ExpiringTime=DateTime.Parse(dt.Rows[n]["ExpiringTime"].ToString());
					}

					modelList.Add(model);
				}
			}
			return modelList;
		}

		/// <summary>
		/// 获得所有数据列表
		/// </summary>
		public virtual DataTable GetAllList()
		{
			// Routed through the virtual GetList, so overriding GetList changes this too.
			return GetList("");
		}

		/// <summary>
		/// 获得数据列表(分页)
		/// </summary>
		public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
		{
			return dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
		}


        /// <summary>
        /// 获得数据列表(分页)
        /// </summary>
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            return dal.GetList(fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
        }

		/// <summary>
		/// 获取分页数据
		/// </summary>
        public virtual PageData<BraveRel.Model.ShortUrl> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            PageData<BraveRel.Model.ShortUrl> page = new PageData<BraveRel.Model.ShortUrl>();
            int Counts;
            DataTable dt = GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            List<BraveRel.Model.ShortUrl> list = DataTableToList(dt);
            foreach (BraveRel.Model.ShortUrl e in list)
            {
                page.Items.Add(e);
            }
            // RecordCount is taken from Counts as reported by the DAL, independent of how many
            // items were added.
            page.RecordCount = Counts;
            return page;
        }

		#endregion  BasicMethod
	}
}
