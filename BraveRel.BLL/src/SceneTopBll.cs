/*
 * Business layer for SceneTop records with the same layout as SceneRenameBll. Most methods forward
 * to a SceneTopDal chosen by the constructor, reads convert DataTables through DataTableToList,
 * and Save picks Add or Update by whether the Id exists. SetTop is the one custom step. It looks
 * up the row for a manufacturer, scene and parent triple. It inserts a new row stamped with the
 * current time when none exists, and otherwise only refreshes UpdateTime on the row it found.
 */
using System;
using System.Collections.Generic;
using BraveRel.Model;
using BraveRel.DAL;
namespace BraveRel.BLL
{
	/// <summary>
	/// 小区楼栋单元列表置顶表
	/// </summary>
	public class SceneTopBll
	{
		/// <summary>
		/// Readonly data-access object that every basic method forwards to, set once by a
		/// constructor.
		/// </summary>
		private readonly SceneTopDal dal;
		public SceneTopBll()
		{
            dal = new SceneTopDal();
        }

		/// <summary>
		/// All queries from this instance target dbName. The name is also stored in _dbName.
		/// </summary>
		public SceneTopBll(string dbName)
        {
            _dbName = dbName;
            dal = new SceneTopDal(dbName);
        }
        /// <summary>
        /// Initializers run before constructor bodies, so the dbName constructor's assignment wins
        /// over this empty string.
        /// </summary>
        private string _dbName = "";

      	
		#region  BasicMethod
		
		
		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(long Id, System.Data.SqlClient.SqlTransaction tran = null)
		{
			// With a null tran, the check runs outside any transaction.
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
		/// 增加或者修改一条数据
		/// </summary>
		public virtual bool Save(SceneTop model)
		{
            // Passes a null transaction, so the existence check and the write are not grouped.
            return Save(model, null);
		}
        /// <summary>
        /// 增加或者修改一条数据
        /// </summary>
        public virtual bool Save(SceneTop model, System.Data.SqlClient.SqlTransaction tran)
        {
            // The decision looks only at Id. A model with an unknown Id is inserted even when a
            // row with the same manufacturer, scene and parent already exists.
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
		public virtual bool Add(SceneTop model)
		{
			return dal.Add(model);
		}
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(SceneTop model,System.Data.SqlClient.SqlTransaction tran)
        {
            return dal.Add(model,tran);
        }
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(SceneTop model)
		{
			return dal.Update(model);
		}
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(SceneTop model, System.Data.SqlClient.SqlTransaction tran)
        {
            return dal.Update(model,tran);
        }

        /// <summary>
        /// Raw assignment text and raw condition text go to the data layer unchanged.
        /// </summary>
        public virtual bool Update(string setAttSql, string where)
        {
            return dal.Update(setAttSql, where);
        }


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

        public virtual bool Delete(long Id,System.Data.SqlClient.SqlTransaction tran)
        {
            return dal.Delete(Id,tran);
        }
		/// <summary>
		/// 批量删除数据
		/// </summary>
		public virtual bool DeleteList(string ids)
		{
			// ids holds several ids in one string, in the format the data layer expects.
			return dal.DeleteList(ids);
		}
        /// <summary>
        /// 批量删除数据
        /// </summary>
        public virtual bool DeleteList(string ids,System.Data.SqlClient.SqlTransaction tran)
        {
            return dal.DeleteList(ids,tran);
        }

        /// <summary>
        /// 批量删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where)
        {
            // Returns the data layer's int result rather than a bool.
            return dal.DeleteByWhere(where);
        }
        /// <summary>
        /// 批量删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where, System.Data.SqlClient.SqlTransaction tran)
        {
            return dal.DeleteByWhere(where, tran);
        }
        
        /// <summary>
        /// 小区楼栋单元列表置顶
        /// </summary>
		public virtual SceneTop GetModel(long Id)
		{
			return dal.GetModel(Id);
		}

        /// <summary>
        /// 小区楼栋单元列表置顶
        /// </summary>
        public virtual SceneTop GetModel(string strWhere)
        {
            // Loads all matches and keeps the first, so the query's row order decides which one is
            // returned when there are several. With no match, the result is null.
            List<SceneTop> list = this.GetModelList(strWhere);
            return (list.Count > 0) ? list[0] : null;
        }
        
        /// <summary>
        /// 得到一个对象实体，从视图中查询
        /// </summary>
        public virtual System.Data.DataTable GetList(string strWhere)
        {
            return dal.GetList(strWhere);
        }

        /// <summary>
        /// 得到一个对象实体，从视图中查询
        /// </summary>
        public virtual System.Data.DataTable GetList(int top,string fileNames,string strWhere,string orderBy)
        {
            return dal.GetList(top, fileNames, strWhere, orderBy);
        }

        /// <summary>
        /// 得到一个对象实体，从视图中查询
        /// </summary>
        public virtual List<SceneTop> GetModelList()
        {
            // An empty condition requests every row.
            System.Data.DataTable dt = dal.GetList("");
            return DataTableToList(dt);
        }

        /// <summary>
        /// 得到一个对象实体，从视图中查询
        /// </summary>
        public virtual List<SceneTop> GetModelList(string strWhere)
        {

            System.Data.DataTable dt = dal.GetList(strWhere);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 得到一个对象实体，从视图中查询
        /// </summary>
        public virtual List<SceneTop> GetModelList(int top, string fileNames, string strWhere, string orderBy)
        {
            System.Data.DataTable dt = dal.GetList(top, fileNames, strWhere, orderBy);
            return DataTableToList(dt);
        }

        /// <summary>
        /// 得到一个对象实体，从视图中查询
        /// </summary>
        public virtual List<SceneTop> GetModelList(string strWhere,
            string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // Counts is filled by the data layer together with the page.
            System.Data.DataTable dt = dal.GetList(strWhere,
            orderBy, pageSize, pageIndex, out  Counts);
            return DataTableToList(dt);
        }
		/// <summary>
		/// 对象实体绑定数据
		/// </summary>
        public virtual List<SceneTop> DataTableToList(System.Data.DataTable dt)
		{
            // Created before the null check, so a null table returns an empty list.
            List<SceneTop> modelList = new List<SceneTop>();
			if(dt == null)
            {
                return modelList;
            }
			int rowsCount = dt.Rows.Count; 
			if (rowsCount > 0)
			{
                SceneTop model;
				for (int n = 0; n < rowsCount; n++)
				{
					// Columns skipped below leave the model's default values in place.
					model = new SceneTop();
					// DBNull.ToString() gives an empty string, so null cells are skipped.
					// Malformed text makes the Parse call throw and aborts the whole list.
					if(dt.Rows[n]["Id"].ToString()!="")
					{
                        model.Id = long.Parse(dt.Rows[n]["Id"].ToString());
					}
					if(dt.Rows[n]["ManufacturersId"].ToString()!="")
					{
					model.ManufacturersId=System.Guid.Parse( dt.Rows[n]["ManufacturersId"].ToString());
					}
					if(dt.Rows[n]["SceneId"].ToString()!="")
					{
					model.SceneId=System.Guid.Parse( dt.Rows[n]["SceneId"].ToString());
					}
					// Parent is read the same way as SceneId, and an empty cell leaves its
					// default.
					if(dt.Rows[n]["Parent"].ToString()!="")
					{
					model.Parent=System.Guid.Parse( dt.Rows[n]["Parent"].ToString());
					}
					if(dt.Rows[n]["UpdateTime"].ToString()!="")
					{
					// When the cell holds a DateTime, ToString and DateTime.Parse both use the
					// current culture. The round trip keeps the value only to the second, because
					// the default format drops fractions.
					model.UpdateTime=DateTime.Parse( dt.Rows[n]["UpdateTime"].ToString());
					}
					
                    modelList.Add(model);
				}
			}
			return modelList;
		}
        /// <summary>
        /// 获得列表 没有分页
        /// </summary>
        /// <returns></returns>
        public virtual System.Data.DataTable GetAllList()
        {
            // Same as GetList(""), the unfiltered DataTable.
            return GetList("");
        }
        /// <summary>
        /// 获得data分页数据
        /// </summary>
        public virtual System.Data.DataTable GetList(string strWhere,
            string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            return dal.GetList(strWhere,
            orderBy, pageSize, pageIndex, out  Counts);
        }
        /// <summary>
        /// 获得data分页数据
        /// </summary>
        public virtual System.Data.DataTable GetList(string fldName, string strWhere,
            string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            return dal.GetList(fldName, strWhere,
            orderBy, pageSize, pageIndex, out  Counts);
        }

        /// <summary>
        /// 获得data分页数据
        /// </summary>
        public virtual PageData<SceneTop> GetPageData(string strWhere,
            string orderBy, int pageSize, int pageIndex)
        {
            // Page rows go into Items, and the total from the out parameter goes into RecordCount.
            PageData<SceneTop> res = new PageData<SceneTop>();
            int rows = 0;
            System.Data.DataTable dt = this.GetList(strWhere, orderBy, pageSize, pageIndex, out rows);
            List<SceneTop> xList = this.DataTableToList(dt);
            foreach (var item in xList)
            {
                res.Items.Add(item);
            }
            // RecordCount is the query's total and can exceed the page size, unlike Items.Count.
            res.RecordCount = rows;
            return res;

        }

		#endregion  BasicMethod

        /// <summary>
        /// Calling this again for the same manufacturer, scene and parent keeps the existing row
        /// and only moves its UpdateTime to now.
        /// </summary>
        public bool SetTop(Guid ManufacturersId, Guid SceneId, Guid Parent)
        {
            // Built before the lookup but used only when no row matches, so its random Id and
            // timestamp are dropped otherwise.
            SceneTop model = new SceneTop()
            {
                Id = Comm.GetRandomId.CreateModelId(),
                ManufacturersId = ManufacturersId,
                Parent = Parent,
                SceneId = SceneId,
                UpdateTime = DateTime.Now,
            };
            // All three Guids are embedded as quoted text. GetModel(string) returns the first
            // match or null.
            SceneTop stp = GetModel(string.Format(" ManufacturersId='{0}' AND SceneId='{1}' AND Parent='{2}' ", ManufacturersId, SceneId, Parent));
            if (stp == null)
            {
                // First pin for this triple, so the new record is inserted.
                return Add(model);
            }
            // Only UpdateTime changes, and the found row keeps its Id and other columns.
            stp.UpdateTime = DateTime.Now;
            // Returns the data layer's result for the full-model update.
            return Update(stp);
        }
	}
}
