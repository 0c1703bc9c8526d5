/*
 * Business-layer wrapper for records keyed by a long Id. Nearly every method passes its arguments
 * unchanged to the matching method on the dal field, sometimes inside a SqlTransaction the caller
 * supplies. Only a few methods add logic. Save chooses Update or Add from an Exists check.
 * GetModel(string) keeps the first entry of GetModelList. DataTableToList turns each DataRow into
 * a Model.GetuiConfig. The GetModelList overloads and GetPageData fetch a DataTable from the dal
 * and run it through DataTableToList, so their rows must carry every column that method reads.
 */
using System;
using System.Data;
using System.Collections.Generic;
using BraveRel.DAL;
using BraveRel.Model;
using System.Data.SqlClient;
namespace BraveRel.BLL
{
    /// <summary>
    /// GetuiConfig
    /// </summary>
    public class GetuiConfig
    {
        /// <summary>
        /// The field initializer builds this default before any constructor body runs. The dbName
        /// constructor then replaces it, which a readonly field allows only inside a constructor.
        /// After construction an instance keeps the same DAL object for every call.
        /// </summary>
        private readonly BraveRel.DAL.GetuiConfig dal=new BraveRel.DAL.GetuiConfig();
        public GetuiConfig()
        { }
        public GetuiConfig(string dbName)
        {
            // The parameterless DAL created by the field initializer is discarded here, and every
            // later call on this instance goes through the one built from dbName.
            dal = new BraveRel.DAL.GetuiConfig(dbName);
        }

        #region  BasicMethod
        /// <summary>
        ///  是否存在该记录
        /// </summary>
        public  virtual bool Exists(long Id, SqlTransaction tran = null)
        {
            // tran defaults to null, so callers that are not in a transaction can pass just the
            // Id.
            return dal.Exists(Id, tran);
        }

        /// <summary>
        ///  是否存在该记录
        /// </summary>
        public  virtual bool Exists(string where)
        {
            return dal.Exists(where);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Save(BraveRel.Model.GetuiConfig model)
        {
            // Routes through the two-argument Save with a null transaction. The insert path
            // therefore calls Add(model, null), not the one-argument Add, and an override of only
            // the one-argument Add is not reached from here.
            return Save(model,null);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Save(BraveRel.Model.GetuiConfig model, SqlTransaction tran)
        {
            // Existence of a row with model.Id picks update over insert, and an Id of 0 is checked
            // the same way. The existence check is given tran too, so it sees rows written earlier
            // in that transaction. An override of the virtual Exists changes this routing.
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
        public  virtual bool Add(BraveRel.Model.GetuiConfig model)
        {
            return dal.Add(model);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public  virtual bool Add(BraveRel.Model.GetuiConfig model, SqlTransaction tran)
        {
            return dal.Add(model, tran);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public  virtual bool Update(BraveRel.Model.GetuiConfig model)
        {
            return dal.Update(model);
        }


        /// <summary>
        /// 更新一条数据
        /// </summary>
        public  virtual bool Update(BraveRel.Model.GetuiConfig model, SqlTransaction tran)
        {
            return dal.Update(model, tran);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        /// <param name="setAttSql">要修改的属性字段如  "StartTime = @StartTime,UpdateTime = @UpdateTime"</param>
        /// <param name="where">前面不需要 where 关键词 如 "Id = @Id"</param>
        public  virtual bool Update(string setAttSql, string where)
        {
            return dal.Update(setAttSql,where);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        /// <param name="setAttSql">要修改的属性字段如  "StartTime = @StartTime,UpdateTime = @UpdateTime"</param>
        /// <param name="where">前面不需要 where 关键词 如 "Id = @Id"</param>
        public  virtual bool Update(string setAttSql, string where, SqlTransaction tran)
        {
            return dal.Update(setAttSql, where, tran);
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public  virtual bool Delete(long Id)
        {
            return dal.Delete(Id);
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public  virtual bool Delete(long Id, SqlTransaction tran)
        {
            return dal.Delete(Id, tran);
        }
        /// <summary>
        /// 批量删除数据
        /// </summary>
        public  virtual bool DeleteList(string ids)
        {
            return dal.DeleteList(ids);
        }

        /// <summary>
        /// 批量删除数据
        /// </summary>
        public  virtual bool DeleteList(string ids, SqlTransaction tran)
        {
            return dal.DeleteList(ids, tran);
        }
        /// <summary>
        /// 根据条件删除数据
        /// </summary>
        public  virtual int DeleteByWhere(string where)
        {
            return dal.DeleteByWhere(where);
        }

        /// <summary>
        /// 根据条件删除数据
        /// </summary>
        public  virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            return dal.DeleteByWhere(where, tran);
        }
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public  virtual BraveRel.Model.GetuiConfig GetModel(long Id)
        {
            // This overload asks the dal for the model directly and does not go through
            // DataTableToList, so an override of DataTableToList does not affect it.
            return dal.GetModel(Id);
        }


        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public  virtual BraveRel.Model.GetuiConfig GetModel(string strWhere)
        {
            // Every matching row is mapped before one is picked, so a where clause that matches
            // many rows still builds a model for each of them.
            List<BraveRel.Model.GetuiConfig> models = GetModelList(strWhere);
			if (models.Count > 0)
			{
				// No ordering is applied here; the first item follows the row order of the
				// DataTable from dal.GetList. For example, if three rows match, whichever row
				// comes first is returned.
				return models[0];
			}
			// When nothing matches, the result is null rather than an exception, so callers must
			// check it.
			return null;
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public  virtual DataTable GetList(string strWhere)
        {
            return dal.GetList(strWhere);
        }
        /// <summary>
        /// 获得前几行数据
        /// </summary>
        public  virtual DataTable GetList(int top,string fileNames, string strWhere, string orderBy)
        {
            return dal.GetList(top, fileNames,strWhere, orderBy);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public  virtual List<BraveRel.Model.GetuiConfig> GetModelList()
        {
            // This calls dal.GetList directly with an empty filter, so an override of the virtual
            // GetList(string) is not used here. GetAllList, by contrast, goes through that
            // override.
            DataTable dt = dal.GetList("");
            return DataTableToList(dt);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public  virtual List<BraveRel.Model.GetuiConfig> GetModelList(string strWhere)
        {
            DataTable dt = dal.GetList(strWhere);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 获得前几行数据
        /// </summary>
        public  virtual List<BraveRel.Model.GetuiConfig> GetModelList(int top, string fileNames, string strWhere, string orderBy)
        {
            DataTable dt = dal.GetList(top, fileNames, strWhere, orderBy);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public  virtual List<BraveRel.Model.GetuiConfig> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out Int32 Counts)
        {
            DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            return DataTableToList(dt);

        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public  virtual List<BraveRel.Model.GetuiConfig> DataTableToList(DataTable dt)
        {
            // The list is created even for an empty table, so callers get an empty list, never
            // null, when no rows come back.
            List<BraveRel.Model.GetuiConfig> modelList = new List<BraveRel.Model.GetuiConfig>();
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                BraveRel.Model.GetuiConfig model;
                for (int n = 0; n < rowsCount; n++)
                {
                    model = new BraveRel.Model.GetuiConfig();
                    // A DBNull column becomes "" through ToString, so this check skips null Ids
                    // and leaves the value the new model set. A value such as "15" is parsed to
                    // 15, and text that long.Parse cannot read throws FormatException.
                    if (dt.Rows[n]["Id"].ToString() != "")
                    {
                        model.Id = long.Parse(dt.Rows[n]["Id"].ToString());
                    }
                    // String columns are copied without a null check, so a DBNull value arrives as
                    // an empty string, not null.
                    model.Token = dt.Rows[n]["Token"].ToString();
                    model.Clientid = dt.Rows[n]["Clientid"].ToString();
                    model.Appid = dt.Rows[n]["Appid"].ToString();
                    model.Appkey = dt.Rows[n]["Appkey"].ToString();
                    if (dt.Rows[n]["LoginUserId"].ToString() != "")
                    {
                        // Guid.Parse accepts the standard textual Guid formats; any other
                        // non-empty text throws.
                        model.LoginUserId = Guid.Parse(dt.Rows[n]["LoginUserId"].ToString());
                    }
                    if (dt.Rows[n]["OS"].ToString() != "")
                    {
                        model.OS = int.Parse(dt.Rows[n]["OS"].ToString());
                    }
                    if (dt.Rows[n]["CreateTime"].ToString() != "")
                    {
                        // When the column holds a DateTime, its ToString and DateTime.Parse both
                        // use the current culture, so the value reads back as the same date and
                        // time.
                        model.CreateTime = DateTime.Parse(dt.Rows[n]["CreateTime"].ToString());
                    }
                    modelList.Add(model);
                }
            }
            return modelList;
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public  virtual DataTable GetAllList()
        {
            // This goes through the virtual GetList(string), so an override of that method also
            // changes what GetAllList returns.
            return GetList("");
        }
        /// <summary>
        /// 获得查询分页数据
        /// </summary>
        public  virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out Int32 Counts)
        {
            return dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
        }
        /// <summary>
        /// 获得查询分页数据
        /// </summary>
        public  virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out Int32 Counts)
        {
            return dal.GetList(fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
        }

        #endregion  BasicMethod
		
        #region  页面数据

		/// <summary>
        /// 获得分页数据
        /// </summary>
        public virtual PageData<BraveRel.Model.GetuiConfig> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            var pageData = new PageData<BraveRel.Model.GetuiConfig>();

            Int32 counts = 0;
            // counts needs no starting value for an out argument; the paged GetList overwrites the
            // 0.
            var dt = GetList(strWhere, orderBy, pageSize, pageIndex, out counts);

            var dtModelList = DataTableToList(dt);

            foreach (var model in dtModelList)
            {
                // Items are added in DataTableToList order, one for each row of the returned
                // table.
                pageData.Items.Add(model);
            }
            // RecordCount takes counts unchanged from the paged call, so it is independent of how
            // many items were added above.
            pageData.RecordCount = counts;

            return pageData;
        }

        #endregion
    }
}
