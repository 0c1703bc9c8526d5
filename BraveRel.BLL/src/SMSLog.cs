using System;
using System.Data;
using System.Collections.Generic;
using BraveRel.Model;
namespace BraveRel.BLL
{
	/// <summary>
	/// Business-layer wrapper over BraveRel.DAL.SMSLog. Data calls are forwarded to dal, and each
	/// row becomes a BraveRel.Model.SMSLog here.
	/// </summary>
	public class SMSLog
	{
		private readonly BraveRel.DAL.SMSLog dal=new BraveRel.DAL.SMSLog();
		public SMSLog()
		{}
        /// <summary>
        /// The field initializer runs before this body, so a default DAL is built and then replaced
        /// with one bound to dbName.
        /// </summary>
        public SMSLog(string dbName)
        {
            dal = new BraveRel.DAL.SMSLog(dbName);
        }
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(Guid Id, System.Data.SqlClient.SqlTransaction tran = null)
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
		public virtual bool Save(BraveRel.Model.SMSLog model)
		{
			// A null tran is passed on, leaving the untransacted write to the DAL.
			return Save(model, null);
		}
		
		/// <summary>
		/// 保存
		/// </summary>
		public virtual bool Save(BraveRel.Model.SMSLog model, System.Data.SqlClient.SqlTransaction tran)
		{
			// The existence check is given tran too, so it sees rows written earlier in that
			// transaction. All are virtual, so an override alters how Save decides.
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
		public virtual bool Add(BraveRel.Model.SMSLog model)
		{
			return dal.Add(model);
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.SMSLog model, System.Data.SqlClient.SqlTransaction tran)
		{
			return dal.Add(model,tran);
		}

		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.SMSLog model)
		{
			return dal.Update(model);
		}

		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.SMSLog model, System.Data.SqlClient.SqlTransaction tran)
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
		public virtual bool Delete(Guid Id)
		{
			return dal.Delete(Id);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
        public virtual bool Delete(Guid Id, System.Data.SqlClient.SqlTransaction tran)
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
		public virtual BraveRel.Model.SMSLog GetModel(Guid Id)
		{
			
			return dal.GetModel(Id);
		}

		/// <summary>
		/// 根据条件得到一个对象实体
		/// </summary>
		public virtual BraveRel.Model.SMSLog GetModel(string strWhere)
		{
			// The first row returned by the DAL wins and later matches are discarded. Null means
			// no match.
			List<BraveRel.Model.SMSLog> model =GetModelList(strWhere);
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
		public virtual List<BraveRel.Model.SMSLog> GetModelList()
		{
			// Calls dal directly, so it skips any override of GetList.
			DataTable dt = dal.GetList("");
			return DataTableToList(dt);
		}

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.SMSLog> GetModelList(string strWhere)
        {
            DataTable dt = dal.GetList(strWhere);
            return DataTableToList(dt);
        }

		/// <summary>
		/// 获得前几行数据
		/// </summary>
		public virtual List<BraveRel.Model.SMSLog> GetModelList(int top, string fileNames, string strWhere, string orderBy)
		{
			DataTable dt = dal.GetList(top, fileNames, strWhere, orderBy);
			return DataTableToList(dt);
		}

        /// <summary>
        /// 获得数据列表(分页)
        /// </summary>
        public virtual List<BraveRel.Model.SMSLog> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            return DataTableToList(dt);
        }

		/// <summary>
		/// 把Datatable转成List
		/// </summary>
		public virtual List<BraveRel.Model.SMSLog> DataTableToList(DataTable dt)
		{
			List<BraveRel.Model.SMSLog> modelList = new List<BraveRel.Model.SMSLog>();
			int rowsCount = dt.Rows.Count;
			// An empty table gives an empty list, never null.
			if (rowsCount > 0)
			{
				BraveRel.Model.SMSLog model;
				for (int n = 0; n < rowsCount; n++)
				{
					model = new BraveRel.Model.SMSLog();
					// NULL columns read as DBNull, whose ToString is empty. The parse is skipped
					// and the property keeps its default.
					if(dt.Rows[n]["Id"].ToString()!="")
					{
						// Guid.Parse throws FormatException for non-empty text that is not a Guid.
						model.Id=Guid.Parse(dt.Rows[n]["Id"].ToString());
					}
					if(dt.Rows[n]["ManufacturersId"].ToString()!="")
					{
						model.ManufacturersId=Guid.Parse(dt.Rows[n]["ManufacturersId"].ToString());
					}
					if(dt.Rows[n]["CustomerId"].ToString()!="")
					{
						model.CustomerId=Guid.Parse(dt.Rows[n]["CustomerId"].ToString());
					}
					if(dt.Rows[n]["SendTime"].ToString()!="")
					{
						// SendTime is parsed with the current culture, the same culture ToString
						// applied to a DateTime column.
						model.SendTime=DateTime.Parse(dt.Rows[n]["SendTime"].ToString());
					}
					// The text columns SendContent through ActionName are copied as strings, so
					// NULL ones become empty strings, never null.
					model.SendContent=dt.Rows[n]["SendContent"].ToString();
					model.Received=dt.Rows[n]["Received"].ToString();
					model.Result=dt.Rows[n]["Result"].ToString();
					if(dt.Rows[n]["State"].ToString()!="")
					{
						// State and Times parse with int.Parse. For example "2" gives 2, while
						// non-numeric or out-of-range text throws and fails the whole conversion.
						model.State=int.Parse(dt.Rows[n]["State"].ToString());
					}
					if(dt.Rows[n]["Times"].ToString()!="")
					{
						model.Times=int.Parse(dt.Rows[n]["Times"].ToString());
					}
					model.Description=dt.Rows[n]["Description"].ToString();
					model.ActionCode=dt.Rows[n]["ActionCode"].ToString();
					model.ActionName=dt.Rows[n]["ActionName"].ToString();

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
			// Passes through the virtual GetList, so an override there changes this result.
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
        public virtual PageData<BraveRel.Model.SMSLog> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            PageData<BraveRel.Model.SMSLog> page = new PageData<BraveRel.Model.SMSLog>();
            int Counts;
            DataTable dt = GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            List<BraveRel.Model.SMSLog> list = DataTableToList(dt);
            foreach (BraveRel.Model.SMSLog e in list)
            {
                page.Items.Add(e);
            }
            // RecordCount holds the DAL-reported Counts and is not recomputed from Items.
            page.RecordCount = Counts;
            return page;
        }

		#endregion  BasicMethod
	}
}
