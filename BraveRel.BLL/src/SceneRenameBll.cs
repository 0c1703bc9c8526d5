/*
 * Business layer for SceneRename records that forwards almost every call to a SceneRenameDal,
 * built either with the default connection or with a named database. Read methods get DataTables
 * from the data layer and turn them into SceneRename lists through DataTableToList.
 * GetModel(string) and GetPageData both build on that conversion. Save chooses between insert and
 * update by checking whether the Id is already stored, and passes the same transaction to both
 * steps. Rename looks up the row for a manufacturer and scene pair, then either inserts a new row
 * with a fresh Id or hands the new values and the found row's Id to the data layer.
 */
using System;
using System.Collections.Generic;
using BraveRel.Model;
using BraveRel.DAL;
namespace BraveRel.BLL
{
	/// <summary>
	/// SceneRename
	/// </summary>
	public class SceneRenameBll
	{
		/// <summary>
		/// The data-access object every method delegates to. It is readonly, so it stays the one
		/// set by whichever constructor ran.
		/// </summary>
		private readonly SceneRenameDal dal;
		/// <summary>
		/// Uses the data layer's parameterless constructor, and _dbName keeps its empty-string
		/// initializer.
		/// </summary>
		public SceneRenameBll()
		{
            dal = new SceneRenameDal();
        }

		/// <summary>
		/// Passes dbName to the data layer so every query from this instance goes to that database.
		/// The name is also kept in _dbName.
		/// </summary>
		public SceneRenameBll(string dbName)
        {
            _dbName = dbName;
            dal = new SceneRenameDal(dbName);
        }
        /// <summary>
        /// Field initializers run before constructor bodies, so the value assigned in the dbName
        /// constructor replaces this empty string.
        /// </summary>
        private string _dbName = "";

      	
		#region  BasicMethod
		
		
		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(long Id, System.Data.SqlClient.SqlTransaction tran = null)
		{
			// tran defaults to null, so callers outside a transaction use the same overload.
			return dal.Exists(Id, tran);
		}
        
		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(string where)
		{
			// where is handed over as raw condition text, so it must already be valid inside the
			// query the data layer builds.
			return dal.Exists(where);
		}
		/// <summary>
		/// 增加或者修改一条数据
		/// </summary>
		public virtual bool Save(SceneRename model)
		{
            // Delegates with a null transaction, so the existence check and the write each run
            // without one.
            return Save(model, null);
		}
        /// <summary>
        /// 增加或者修改一条数据
        /// </summary>
        public virtual bool Save(SceneRename model, System.Data.SqlClient.SqlTransaction tran)
        {
            // The choice rests only on Id: a model whose Id is not stored yet is inserted even if
            // another row holds the same other values. Running the check and the write on the same
            // tran keeps both inside one transaction when one is supplied.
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
		public virtual bool Add(SceneRename model)
		{
			return dal.Add(model);
		}
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(SceneRename model,System.Data.SqlClient.SqlTransaction tran)
        {
            return dal.Add(model,tran);
        }
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(SceneRename model)
		{
			return dal.Update(model);
		}
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(SceneRename model, System.Data.SqlClient.SqlTransaction tran)
        {
            return dal.Update(model,tran);
        }

        /// <summary>
        /// setAttSql is the text of the assignments and where is the condition; both are passed to
        /// the data layer unchanged.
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
			// ids carries several ids in one string, in whatever format the data layer expects.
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
            // Returns the data layer's int result, unlike DeleteList, which returns a bool.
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
        /// 区域表信息
        /// </summary>
		public virtual SceneRename GetModel(long Id)
		{
			return dal.GetModel(Id);
		}

        /// <summary>
        /// 区域表信息
        /// </summary>
        public virtual SceneRename GetModel(string strWhere)
        {
            // Loads every matching row and keeps only the first. With several matches, the one
            // returned depends on the row order of the query. With no match, the result is null.
            List<SceneRename> list = this.GetModelList(strWhere);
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
        public virtual List<SceneRename> GetModelList()
        {
            // An empty condition string asks the data layer for the unfiltered list.
            System.Data.DataTable dt = dal.GetList("");
            return DataTableToList(dt);
        }

        /// <summary>
        /// 得到一个对象实体，从视图中查询
        /// </summary>
        public virtual List<SceneRename> GetModelList(string strWhere)
        {

            System.Data.DataTable dt = dal.GetList(strWhere);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 得到一个对象实体，从视图中查询
        /// </summary>
        public virtual List<SceneRename> GetModelList(int top, string fileNames, string strWhere, string orderBy)
        {
            System.Data.DataTable dt = dal.GetList(top, fileNames, strWhere, orderBy);
            return DataTableToList(dt);
        }

        /// <summary>
        /// 得到一个对象实体，从视图中查询
        /// </summary>
        public virtual List<SceneRename> GetModelList(string strWhere,
            string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // The data layer fills Counts alongside the page of rows.
            System.Data.DataTable dt = dal.GetList(strWhere,
            orderBy, pageSize, pageIndex, out  Counts);
            return DataTableToList(dt);
        }
		/// <summary>
		/// 对象实体绑定数据
		/// </summary>
        public virtual List<SceneRename> DataTableToList(System.Data.DataTable dt)
		{
            // The list is created first, so a null table still yields an empty list and never
            // null.
            List<SceneRename> modelList = new List<SceneRename>();
			if(dt == null)
            {
                return modelList;
            }
			int rowsCount = dt.Rows.Count; 
			if (rowsCount > 0)
			{
                SceneRename model;
				for (int n = 0; n < rowsCount; n++)
				{
					// Each row gets a new model, and columns skipped below keep the model's
					// defaults.
					model = new SceneRename();
					// DBNull.ToString() returns an empty string, so null cells are skipped.
					// Non-numeric text makes long.Parse throw, which ends the whole conversion.
					if(dt.Rows[n]["Id"].ToString()!="")
					{
                        model.Id = long.Parse(dt.Rows[n]["Id"].ToString());
					}
					if(dt.Rows[n]["ManufacturersId"].ToString()!="")
					{
					// Guid.Parse throws on text that is not a GUID.
					model.ManufacturersId=System.Guid.Parse( dt.Rows[n]["ManufacturersId"].ToString());
					}
					if(dt.Rows[n]["SceneId"].ToString()!="")
					{
					model.SceneId=System.Guid.Parse( dt.Rows[n]["SceneId"].ToString());
					}
					// Copied with no empty check, so a null cell becomes an empty string rather
					// than null.
					model.Rename=dt.Rows[n]["Rename"].ToString();
					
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
            // Same as GetList(""), returning the unfiltered DataTable.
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
            // fldName is passed through together with the paging arguments.
            return dal.GetList(fldName, strWhere,
            orderBy, pageSize, pageIndex, out  Counts);
        }

        /// <summary>
        /// 获得data分页数据
        /// </summary>
        public virtual PageData<SceneRename> GetPageData(string strWhere,
            string orderBy, int pageSize, int pageIndex)
        {
            // RecordCount comes from the query's out count and not from Items.Count, so it can be
            // larger than the number of items on one page.
            PageData<SceneRename> res = new PageData<SceneRename>();
            int rows = 0;
            System.Data.DataTable dt = this.GetList(strWhere, orderBy, pageSize, pageIndex, out rows);
            List<SceneRename> xList = this.DataTableToList(dt);
            foreach (var item in xList)
            {
                res.Items.Add(item);
            }
            res.RecordCount = rows;
            return res;

        }

		#endregion  BasicMethod

        /// <summary>
        /// 使用名称
        /// </summary>
        public bool Rename(Guid ManufacturersId, Guid SceneId, string rename)
        {
            // A fresh Id is generated up front, but it is stored only when no row exists yet for
            // this pair.
            var modelId = Comm.GetRandomId.CreateModelId();
            SceneRename srm = new SceneRename()
            {
                Id = modelId,
                ManufacturersId = ManufacturersId,
                Rename = rename,
                SceneId = SceneId
            };
            // Both Guids are embedded as quoted text. GetModel(string) returns the first match or
            // null.
            SceneRename rm = GetModel(string.Format(" ManufacturersId='{0}' AND SceneId='{1}' ", ManufacturersId, SceneId));
            if (rm == null)
            {
                // No row for this manufacturer and scene yet, so the new record with the generated
                // Id is inserted.
                return Add(srm);
            }
            // The existing row's Id goes to the data layer together with the new values. The data
            // layer's result is not read, so this branch returns true.
            dal.Rename(srm, rm.Id);
            return true;
        }

	}
}
