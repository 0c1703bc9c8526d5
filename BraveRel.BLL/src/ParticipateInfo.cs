/*
 * Business-layer wrapper around a data-access object for participant records keyed by a Guid. Most
 * methods pass their arguments unchanged to the private dal instance. The exceptions are Save,
 * which picks Update or Add after an existence check, and the list and paging methods, which take
 * a DataTable from dal and turn each row into a model through DataTableToList. Overloads that take
 * a SqlTransaction only pass it along; nothing here commits or rolls it back. The methods are
 * virtual and call one another, so an override of one, such as Exists, Add or Update, changes the
 * methods that call it, such as Save.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using BraveRel.Model;
using BraveRel.DAL;
namespace BraveRel.BLL
{
	/// <summary>
	///业务逻辑类ParticipateInfo
    /// </summary>
	public class ParticipateInfo
	{  
        /// <summary>
        /// Assigned only in a constructor and shared by every call on the instance, so one object
        /// always works through the same data-access instance.
        /// </summary>
        private readonly BraveRel.DAL.ParticipateInfo dal;
		public ParticipateInfo()
		{
            dal = new BraveRel.DAL.ParticipateInfo();
		}
        /// <summary>
        /// dbName goes to the data-access constructor as given; this class does not check it.
        /// </summary>
        public ParticipateInfo(string dbName)
        {
            dal = new BraveRel.DAL.ParticipateInfo(dbName);
        }
	
		#region  Method
	
		/// <summary>
		/// 是否存在

        /// </summary>
		public virtual bool Exists(Guid Id, SqlTransaction tran = null)
		{
			return dal.Exists(Id, tran);
		}

         /// <summary>
         /// This overload has no transactional form here; the where text reaches dal unchanged.
         /// </summary>
         public virtual bool Exists(string where)
         {
             return dal.Exists(where);
         }
		/// <summary>
		/// 增加或修改一条数据
		/// </summary>
		public virtual bool Save(BraveRel.Model.ParticipateInfo model)
		{
            // The transaction argument is null here, so the check and the write still go through
            // the transactional overloads, each handing dal a null tran.
            return Save(model, null);
		}

        /// <summary>
        /// 增加或修改一条数据
        /// </summary>
        public virtual bool Save(BraveRel.Model.ParticipateInfo model, SqlTransaction tran)
        {
			// The existence check is given tran too, so it sees rows written earlier in that
			// transaction.
			if (Exists(model.Id, tran))
			{
                // A model whose Id matches a stored row takes this branch, otherwise Add runs;
                // both calls are virtual, so subclass overrides of Update or Add are what Save
                // uses.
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
		public virtual bool Add(BraveRel.Model.ParticipateInfo model)
		{
            return dal.Add(model);
		}

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.ParticipateInfo model, SqlTransaction tran)
        {
            return dal.Add(model, tran);
        }

		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.ParticipateInfo model)
		{
            return dal.Update(model);
		}

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.ParticipateInfo model, SqlTransaction tran)
        {
            return dal.Update(model,tran);
        }

        /// <summary>
        /// setAttSql and where are handed to dal as raw text without any change or check in this
        /// class.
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
		public virtual bool Delete(Guid Id)
		{			
			return dal.Delete(Id);
		}

        public virtual bool Delete(Guid Id, SqlTransaction tran)
        {
            return dal.Delete(Id, tran);
        }

		/// <summary>
		/// 批量删除数据
		/// </summary>
		public virtual bool DeleteList(string ids)
		{
			// ids is a single string rather than a collection and is forwarded as is, so its
			// format is whatever dal accepts.
			return dal.DeleteList(ids );
		}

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
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            return dal.DeleteByWhere(where, tran);
        }
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public virtual BraveRel.Model.ParticipateInfo GetModel(Guid Id)
		{
			return dal.GetModel(Id);
		}

        public virtual BraveRel.Model.ParticipateInfo GetModel(string strWhere)
        {
            // Every row matching strWhere is loaded and converted before the first is taken, so
            // the pick depends on the order dal returns; with no match the result is null.
            List<BraveRel.Model.ParticipateInfo> models = GetModelList(strWhere);
            if (models.Count > 0)
                return models[0];
            else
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
        ///  获得数据列表
        /// </summary>
        public virtual DataTable GetList(int top, string fileNames, string strWhere, string orderBy)
        {
            return dal.GetList(top, fileNames, strWhere, orderBy);
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
		public virtual List<BraveRel.Model.ParticipateInfo> GetModelList()
		{
			// Calls dal.GetList directly rather than the virtual GetList(string), so an override
			// of GetList does not change what this returns.
			DataTable ds = dal.GetList("");
			return DataTableToList(ds);
		}

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.ParticipateInfo> GetModelList(string strWhere)
        {
            DataTable ds = dal.GetList(strWhere);
            return DataTableToList(ds);
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.ParticipateInfo> GetModelList(int top, string fileNames, string strWhere, string orderBy)
        {
            // DataTableToList reads every model column by name, so if the fileNames selection
            // leaves one out, the DataRow indexer throws ArgumentException.
            DataTable ds = dal.GetList(top, fileNames, strWhere, orderBy);
            return DataTableToList(ds);
        }

        /// <summary>
        /// 获得数据列表  （可分页与排序）
        /// </summary>
        public virtual List<BraveRel.Model.ParticipateInfo> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            DataTable ds = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            return DataTableToList(ds);
        }

        /// <summary>
        /// 转换成数据列表Model方法
        /// </summary>
        public virtual List<BraveRel.Model.ParticipateInfo> DataTableToList(DataTable dt)
        {
            // One new model is built per row, in table order. dt must not be null because dt.Rows
            // is read at once; an empty table gives an empty list. A database null becomes ""
            // through ToString, so guarded fields keep the model's default and unguarded string
            // fields become empty strings. A parse failure throws out of the method, and no
            // partial list comes back.
            List<BraveRel.Model.ParticipateInfo> modelList = new List<BraveRel.Model.ParticipateInfo>();
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                BraveRel.Model.ParticipateInfo model;
                for (int i = 0; i < rowsCount; i++)
                {
                    model = new BraveRel.Model.ParticipateInfo();
                    // Guid.Parse accepts the standard Guid text forms and throws FormatException
                    // on any other non-empty text.
                    if (dt.Rows[i]["Id"].ToString() != "")
                    {
                        model.Id = Guid.Parse(dt.Rows[i]["Id"].ToString());
                    }
                    if (dt.Rows[i]["Mobile"].ToString() != "")
                    {
                        // A value that does not parse leaves Mobile at the model's default for that
                        // row, and the conversion goes on.
                        long mobile;
                        if (long.TryParse(dt.Rows[i]["Mobile"].ToString(), out mobile))
                        {
                            model.Mobile = mobile;
                        }
                    }
                    // The text columns are copied without a check, so a database null gives an
                    // empty string, never null.
                    model.CompanyName = dt.Rows[i]["CompanyName"].ToString();
                    model.Email = dt.Rows[i]["Email"].ToString();
                    model.Linkman = dt.Rows[i]["Linkman"].ToString();
                    model.Job = dt.Rows[i]["Job"].ToString();
                    model.Address = dt.Rows[i]["Address"].ToString();
                    model.JoinCause = dt.Rows[i]["JoinCause"].ToString();
                    model.Remark = dt.Rows[i]["Remark"].ToString();
                    model.CompanyWebsite = dt.Rows[i]["CompanyWebsite"].ToString();
                    if (dt.Rows[i]["CreateTime"].ToString() != "")
                    {
                        // The value goes through ToString and back through DateTime.Parse, both
                        // under the current culture; unparsable text throws FormatException.
                        model.CreateTime = DateTime.Parse(dt.Rows[i]["CreateTime"].ToString());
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
            // Goes through the virtual GetList(string), unlike GetModelList(), which calls dal
            // directly.
            return GetList("");
        }

        /// <summary>
        /// 获得分页数据列表
        /// </summary>
        public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            return dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
        }

        /// <summary>
        /// 获得分页数据列表
        /// </summary>
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            return dal.GetList(fldName, strWhere, orderBy, pageSize, pageIndex, out  Counts);
        }

		#endregion
   
        public virtual PageData<BraveRel.Model.ParticipateInfo> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            PageData<BraveRel.Model.ParticipateInfo> result = new PageData<BraveRel.Model.ParticipateInfo>();
            // The out argument below overwrites this starting 0.
            int Counts = 0;
            DataTable dt = GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            List<BraveRel.Model.ParticipateInfo> items = DataTableToList(dt);
            // Only Add is called on result.Items, so PageData must provide a non-null Items
            // collection once constructed.
            foreach (var item in items)
            {
                result.Items.Add(item);
            }
            // RecordCount is the count reported through the paged query's out argument, not the
            // number of items added above.
            result.RecordCount = Counts;
            return result;
        }
	}
}
