/*
 * Business-layer wrapper for supply-style rows that forwards each call to a private
 * BraveRel.DAL.SupplyStyle instance. It adds little of its own: Save chooses between insert and
 * update, GetModel(string) picks the first match, and DataTableToList turns DataTable rows into
 * model objects. Every method that builds models from a table goes through DataTableToList, so
 * column handling lives in one place, while GetModel(long) takes its model straight from the DAL.
 * Overloads that take a SqlTransaction pass it on unchanged, so callers can group several calls in
 * one transaction. Every member is virtual, so a subclass can replace any step.
 */
using System;
using System.Data;
using System.Collections.Generic;
using BraveRel.Model;
using BraveRel.DAL;
using System.Data.SqlClient;
namespace BraveRel.BLL
{
    /// <summary>
    /// 供求关系表
    /// </summary>
    public class SupplyStyle
    {
        /// <summary>
        /// Created together with this object and never replaced, because it is readonly; every data
        /// call in the class goes through this one instance.
        /// </summary>
        private readonly BraveRel.DAL.SupplyStyle dal=new BraveRel.DAL.SupplyStyle();
        public SupplyStyle()
        { }
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(long Id, SqlTransaction tran = null)
		{
			// The optional transaction lets Save run this check inside the same transaction as the
			// write that follows it.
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
        public virtual bool Save(BraveRel.Model.SupplyStyle model)
        {
            // Passes a null transaction, which flows on unchanged to Exists and then to Update or
            // Add.
            return Save(model, null);
        }

        /// <summary>
        /// 保存
        /// </summary>
        public virtual bool Save(BraveRel.Model.SupplyStyle model, SqlTransaction tran)
        {
            // Chooses insert or update by primary key. With model.Id 5, an existing row 5 sends
            // the model to Update, and otherwise it goes to Add. Exists, Update and Add are
            // virtual, so overriding any of them changes what Save does.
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
		public virtual bool Add(BraveRel.Model.SupplyStyle model)
		{
			return dal.Add(model);
		}

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.SupplyStyle model, SqlTransaction tran)
        {
            return dal.Add(model, tran);
        }

		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.SupplyStyle model)
		{
			return dal.Update(model);
		}

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.SupplyStyle model, SqlTransaction tran)
        {
            return dal.Update(model, tran);
        }

        /// <summary>
        /// 更新指定SQL语句
        /// </summary>
        public virtual bool Update(string setAttSql, string where)
        {
            // Both strings reach the DAL unchanged, and unlike the model overloads, no model
            // object is involved.
            return dal.Update(setAttSql, where);
        }

        /// <summary>
        /// 更新指定SQL语句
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
        public virtual bool Delete(long Id, SqlTransaction tran)
        {
            return dal.Delete(Id, tran);
        }

        /// <summary>
        /// 批量删除数据
        /// </summary>
        public virtual bool DeleteList(string ids)
        {
            // The ids string is passed on whole, and this layer neither splits nor checks it.
            return dal.DeleteList(ids);
        }

        /// <summary>
        /// 批量删除数据
        /// </summary>
        public virtual bool DeleteList(string ids, SqlTransaction tran)
        {
            return dal.DeleteList(ids, tran);
        }

        /// <summary>
        /// 依据条件删除记录
        /// </summary>
        public virtual int DeleteByWhere(string where)
        {
            // Returns the DAL's int result rather than a bool, unlike Delete and DeleteList.
            return dal.DeleteByWhere(where);
        }

        /// <summary>
        /// 依据条件删除记录
        /// </summary>
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            return dal.DeleteByWhere(where, tran);
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual BraveRel.Model.SupplyStyle GetModel(long Id)
        {
            return dal.GetModel(Id);

        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual BraveRel.Model.SupplyStyle GetModel(string strWhere)
        {
            // All rows matching strWhere are fetched and converted before the first one is taken.
            // An empty result gives null, so callers must check for it, and which row counts as
            // first depends on the order the DAL returns.
            List<BraveRel.Model.SupplyStyle> modelList = GetModelList(strWhere);
            if (modelList.Count > 0)
            {
                return modelList[0];
            }
            else
            {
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
        public virtual List<BraveRel.Model.SupplyStyle> GetModelList()
        {
            // Calls the DAL directly with an empty condition, so an override of this class's
            // GetList(string) does not reach here, unlike GetAllList.
            DataTable page = dal.GetList("");
            return DataTableToList(page);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.SupplyStyle> GetModelList(string strWhere)
        {
            DataTable page = dal.GetList(strWhere);
            return DataTableToList(page);
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.SupplyStyle> GetModelList(int top, string fileNames, string strWhere, string orderBy)
        {
            DataTable page = dal.GetList(top, fileNames, strWhere, orderBy);
            return DataTableToList(page);
        }
        /// <summary>
        /// 获得分页数据列表
        /// </summary>
        public virtual List<BraveRel.Model.SupplyStyle> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {

            // The DAL sets Counts, and it is handed back untouched while the page rows are
            // converted.
            DataTable page = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            return DataTableToList(page);
        }

        /// <summary>
        /// 语句形式返回泛型
        /// </summary>
        public virtual List<BraveRel.Model.SupplyStyle> DataTableToList(DataTable dt)
        {
            List<BraveRel.Model.SupplyStyle> modelList = new List<BraveRel.Model.SupplyStyle>();
            // A null table yields an empty list instead of an exception.
            if (dt == null)
            {
                return modelList;
            }
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                BraveRel.Model.SupplyStyle model;
                for (int n = 0; n < rowsCount; n++)
                {
                    model = new BraveRel.Model.SupplyStyle();
                    // DBNull converts to an empty string, so a null column is skipped and the
                    // property keeps whatever value a new model has. A non-numeric value makes
                    // long.Parse throw, which aborts the whole conversion. Every column read below
                    // must exist in the table, or the DataRow indexer throws.
                    if (dt.Rows[n]["Id"].ToString() != "")
                    {
                        model.Id = long.Parse(dt.Rows[n]["Id"].ToString());
                    }
                    // Text columns are copied even when empty, so a database null becomes an empty
                    // string rather than null.
                    model.Name = dt.Rows[n]["Name"].ToString();
                    if (dt.Rows[n]["Parent"].ToString() != "")
                    {
                        model.Parent = long.Parse(dt.Rows[n]["Parent"].ToString());
                    }
                    if (dt.Rows[n]["LevelNum"].ToString() != "")
                    {
                        model.LevelNum = int.Parse(dt.Rows[n]["LevelNum"].ToString());
                    }
                    model.ImgName = dt.Rows[n]["ImgName"].ToString();
                    if (dt.Rows[n]["OrderIndex"].ToString() != "")
                    {
                        model.OrderIndex = int.Parse(dt.Rows[n]["OrderIndex"].ToString());
                    }
                    if (dt.Rows[n]["Release"].ToString() != "")
                    {
                        // "1" or any casing of "true" gives true. Any other non-empty value, such
                        // as "0" or "False", gives false.
                        if ((dt.Rows[n]["Release"].ToString() == "1") || (dt.Rows[n]["Release"].ToString().ToLower() == "true"))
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
            // Goes through this class's virtual GetList, so a subclass that overrides
            // GetList(string) changes this result too.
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
            return dal.GetList(fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
        }

        /// <summary>
        /// 获得数据分页接口格式
        /// </summary>
        public virtual PageData<BraveRel.Model.SupplyStyle> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            PageData<BraveRel.Model.SupplyStyle> data = new PageData<BraveRel.Model.SupplyStyle>();
            int Counts = 0;
            // Reads through the virtual GetList rather than the DAL directly, then converts the
            // rows with DataTableToList.
            DataTable page = GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            foreach (BraveRel.Model.SupplyStyle item in DataTableToList(page))
            {
                data.Items.Add(item);
            }
            // RecordCount comes from the count the DAL reports through the out parameter, not from
            // the number of items added above.
            data.RecordCount = Counts;
            return data;
        }
		#endregion  BasicMethod
    }
}
