/*
 * Business-layer wrapper around the data-access object for PowerRoleData rows, keyed by a long Id
 * and holding a ManufacturersId, a Name, an UpdateTime and a Release flag. Most methods forward
 * their arguments unchanged to the private dal. Save chooses Update or Add from an existence
 * check, and the list and paging methods turn the DataTable returned by dal into models through
 * DataTableToList. A SqlTransaction given by the caller is only passed on; its commit or rollback
 * stays with the caller. The methods are virtual and call one another, so overriding Exists, Add,
 * Update or DataTableToList also changes the methods built on them.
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
	///业务逻辑类PowerRoleData
    /// </summary>
	public class PowerRoleData
	{  
        /// <summary>
        /// Readonly and set only by a constructor, so the chosen data-access object serves every
        /// call on the instance.
        /// </summary>
        private readonly BraveRel.DAL.PowerRoleData dal;
		public PowerRoleData()
		{
            dal = new BraveRel.DAL.PowerRoleData();
		}
        /// <summary>
        /// dbName is passed to the data-access constructor exactly as received.
        /// </summary>
        public PowerRoleData(string dbName)
        {
            dal = new BraveRel.DAL.PowerRoleData(dbName);
        }
	
		#region  Method
	
		/// <summary>
		/// 是否存在

        /// </summary>
		public virtual bool Exists(long Id, SqlTransaction tran = null)
		{
			return dal.Exists(Id, tran);
		}

         /// <summary>
         /// There is no transactional form of this overload; where reaches dal unchanged.
         /// </summary>
         public virtual bool Exists(string where)
         {
             return dal.Exists(where);
         }
		/// <summary>
		/// 增加或修改一条数据
		/// </summary>
		public virtual bool Save(BraveRel.Model.PowerRoleData model)
		{
            // The transaction argument is null, so the existence check and the write go through
            // the transactional overloads with tran null.
            return Save(model, null);
		}

        /// <summary>
        /// 增加或修改一条数据
        /// </summary>
        public virtual bool Save(BraveRel.Model.PowerRoleData model, SqlTransaction tran)
        {
			// The existence check is given tran too, so it sees rows written earlier in that
			// transaction.
			if (Exists(model.Id, tran))
			{
                // Runs when a row with model.Id exists, else Add runs; both are virtual, so a
                // subclass's Update or Add is what Save calls.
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
		public virtual bool Add(BraveRel.Model.PowerRoleData model)
		{
            return dal.Add(model);
		}

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.PowerRoleData model, SqlTransaction tran)
        {
            return dal.Add(model, tran);
        }

		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.PowerRoleData model)
		{
            return dal.Update(model);
		}

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.PowerRoleData model, SqlTransaction tran)
        {
            return dal.Update(model,tran);
        }

        public virtual bool Update(string setAttSql, string where)
        {
            return dal.Update(setAttSql, where);
        }

        /// <summary>
        /// setAttSql and where are forwarded as raw text; pass tran when this update must share a
        /// transaction with other writes.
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
		/// 批量删除数据
		/// </summary>
		public virtual bool DeleteList(string ids)
		{
			// ids is forwarded as one string, so its format is whatever dal accepts.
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
		public virtual BraveRel.Model.PowerRoleData GetModel(long Id)
		{
			return dal.GetModel(Id);
		}

        public virtual BraveRel.Model.PowerRoleData GetModel(string strWhere)
        {
            // Every matching row is loaded and converted before the first is taken, so the result
            // depends on dal's row order; null means no match.
            List<BraveRel.Model.PowerRoleData> models = GetModelList(strWhere);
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
		public virtual List<BraveRel.Model.PowerRoleData> GetModelList()
		{
			// Calls dal directly instead of the virtual GetList(string), so an override of GetList
			// does not reach this method.
			DataTable ds = dal.GetList("");
			return DataTableToList(ds);
		}

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.PowerRoleData> GetModelList(string strWhere)
        {
            DataTable ds = dal.GetList(strWhere);
            return DataTableToList(ds);
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.PowerRoleData> GetModelList(int top, string fileNames, string strWhere, string orderBy)
        {
            // DataTableToList reads all five columns by name, so a fileNames selection missing any
            // of them makes the DataRow indexer throw ArgumentException.
            DataTable ds = dal.GetList(top, fileNames, strWhere, orderBy);
            return DataTableToList(ds);
        }

        /// <summary>
        /// 获得数据列表  （可分页与排序）
        /// </summary>
        public virtual List<BraveRel.Model.PowerRoleData> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            DataTable ds = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            return DataTableToList(ds);
        }

        /// <summary>
        /// 转换成数据列表Model方法
        /// </summary>
        public virtual List<BraveRel.Model.PowerRoleData> DataTableToList(DataTable dt)
        {
            // Builds one model per row in table order. dt must not be null because dt.Rows is read
            // at once; an empty table gives an empty list. Database nulls become "" through
            // ToString: guarded fields keep the model's default, and Name becomes an empty string.
            // A parse error throws out with no partial list.
            List<BraveRel.Model.PowerRoleData> modelList = new List<BraveRel.Model.PowerRoleData>();
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                BraveRel.Model.PowerRoleData model;
                for (int i = 0; i < rowsCount; i++)
                {
                    model = new BraveRel.Model.PowerRoleData();
                    if (dt.Rows[i]["Id"].ToString() != "")
                    {
                        model.Id = long.Parse(dt.Rows[i]["Id"].ToString());
                    }
                    if (dt.Rows[i]["ManufacturersId"].ToString() != "")
                    {
                        // Guid.Parse throws FormatException if the non-empty text is not a Guid in
                        // one of its standard forms.
                        model.ManufacturersId = Guid.Parse(dt.Rows[i]["ManufacturersId"].ToString());
                    }
                    // Name is copied without a null check, so a database null gives "" rather than
                    // null.
                    model.Name = dt.Rows[i]["Name"].ToString();
                    if (dt.Rows[i]["UpdateTime"].ToString() != "")
                    {
                        // The value makes a round trip through ToString and DateTime.Parse, both
                        // under the current culture; text that cannot be parsed throws
                        // FormatException.
                        model.UpdateTime = DateTime.Parse(dt.Rows[i]["UpdateTime"].ToString());
                    }
                    if (dt.Rows[i]["Release"].ToString() != "")
                    {
                        // Only "1" or "true" in any case sets true; other non-empty text such as
                        // "0" or "False" sets false. Example: a bit column read as True turns into
                        // "True", which lowers to "true".
                        if ((dt.Rows[i]["Release"].ToString() == "1") || (dt.Rows[i]["Release"].ToString().ToLower() == "true"))
                        {
                            model.Release = true;
                        }
                        else
                        {
                            model.Release = false;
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
   
        public virtual PageData<BraveRel.Model.PowerRoleData> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            PageData<BraveRel.Model.PowerRoleData> result = new PageData<BraveRel.Model.PowerRoleData>();
            // The out argument below overwrites this 0.
            int Counts = 0;
            DataTable dt = GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            List<BraveRel.Model.PowerRoleData> items = DataTableToList(dt);
            // Only Add is called on result.Items, so PageData must expose a non-null Items
            // collection after construction.
            foreach (var item in items)
            {
                result.Items.Add(item);
            }
            // RecordCount takes the count reported through the out argument, not the number of
            // items on this page.
            result.RecordCount = Counts;
            return result;
        }
	}
}
