/*
 * Business layer for floor material records. Each call is relayed to one DAL FloorMaterial
 * instance, chosen when the object is built. The class adds its own logic in only three places:
 * Save chooses between insert and update, GetModel(string) picks the first match, and
 * DataTableToList maps rows to Model.FloorMaterial. Queries flow from a DAL GetList overload into
 * that mapping, and paged calls also carry the DAL's count out through an out parameter into
 * PageData. Transaction overloads pass the SqlTransaction straight through.
 */
using System;
using System.Collections.Generic;
using System.Data;
using BraveRel.Model;

namespace BraveRel.BLL
{
	/// <summary>
	/// 业务逻辑类FloorMaterial 的摘要说明。
	/// </summary>
	public partial class FloorMaterial
	{
		/// <summary>
		/// Fixed by a constructor; every method uses it, so an instance talks to one database for
		/// its lifetime.
		/// </summary>
		private readonly BraveRel.DAL.FloorMaterial dal;
		public FloorMaterial()
		{
			// The parameterless DAL constructor selects the database.
			dal=new BraveRel.DAL.FloorMaterial();
		}

        public FloorMaterial(string dbName)
        {
            // Binds this instance to the database named by dbName.
            dal = new BraveRel.DAL.FloorMaterial(dbName);
        }

        #region  BasicMethod

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public virtual bool Exists(long Id, System.Data.SqlClient.SqlTransaction tran = null)
		{
			// tran is optional and is forwarded as given.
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
        /// 增加或更新一条数据
        /// </summary>
        public virtual bool Save(BraveRel.Model.FloorMaterial model)
        {
            // Uses a null transaction, so the check and the write are separate DAL calls.
            return Save(model, null);
        }

        /// <summary>
        /// 增加或更新一条数据
        /// </summary>
        public virtual bool Save(BraveRel.Model.FloorMaterial model, System.Data.SqlClient.SqlTransaction tran)
        {
            // Upsert by Id: Exists and the chosen Update or Add share the same tran, so a caller's
            // transaction covers both steps. An unknown Id goes to Add.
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
		public virtual bool Add(BraveRel.Model.FloorMaterial model)
		{
			return dal.Add(model);
		}

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.FloorMaterial model, System.Data.SqlClient.SqlTransaction tran)
		{
            return dal.Add(model, tran);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.FloorMaterial model)
		{
			return dal.Update(model);
		}

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.FloorMaterial model, System.Data.SqlClient.SqlTransaction tran)
        {
            return dal.Update(model, tran);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(string setAttSql, string where)
        {
            // The SET text and the filter are forwarded verbatim; the DAL defines what they must
            // contain.
            return dal.Update(setAttSql, where);
        }

        /// <summary>
        /// 更新一条数据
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
			// ids is passed as one string in the format the DAL expects.
			return dal.DeleteList(ids);
		}

        /// <summary>
        /// 批量删除数据
        /// </summary>
        public virtual bool DeleteList(string ids, System.Data.SqlClient.SqlTransaction tran)
		{
            return dal.DeleteList(ids, tran);
		}

		/// <summary>
        /// 根据条件批量删除数据
		/// </summary>
		public virtual int DeleteByWhere(string where)
		{
			// Returns the DAL's int instead of a bool.
			return dal.DeleteByWhere(where);
		}

        /// <summary>
        /// 根据条件批量删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where, System.Data.SqlClient.SqlTransaction tran)
        {
            return dal.DeleteByWhere(where, tran);
        }
        #endregion  BasicMethod
        #region  ExtensionMethod
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual BraveRel.Model.FloorMaterial GetModel(long Id)
        {
            return dal.GetModel(Id);
        }




        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual BraveRel.Model.FloorMaterial GetModel(string strWhere)
        {
            // Returns the first model in the DAL's row order for strWhere, or null when the list
            // is empty.
            List<BraveRel.Model.FloorMaterial> list = GetModelList(strWhere);
            if (list.Count > 0)
            {
                return list[0];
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
        public virtual DataTable GetList(int top, string fileNames, string strWhere, string orderBy)
        {
            return dal.GetList(top, fileNames, strWhere, orderBy);
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.FloorMaterial> GetModelList()
        {
            // Empty filter string, as GetAllList also sends.
            DataTable dt = dal.GetList("");
            return DataTableToList(dt);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.FloorMaterial> GetModelList(string strWhere)
        {
            DataTable dt = dal.GetList(strWhere);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.FloorMaterial> GetModelList(int top, string fileNames, string strWhere, string orderBy)
        {
            DataTable dt = dal.GetList(top, fileNames, strWhere, orderBy);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 获得分页数据列表
        /// </summary>
        public virtual List<BraveRel.Model.FloorMaterial> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // Counts comes from the DAL; only the requested page is converted.
            DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 数据List
        /// </summary>
        public virtual List<BraveRel.Model.FloorMaterial> DataTableToList(DataTable dt)
        {
            // dt must not be null: Rows is read with no null test, so a null table throws
            // NullReferenceException rather than returning null.
            List<BraveRel.Model.FloorMaterial> modelList = new List<BraveRel.Model.FloorMaterial>();
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                BraveRel.Model.FloorMaterial model;
                for (int n = 0; n < rowsCount; n++)
                {
                    model = new BraveRel.Model.FloorMaterial();
                    // Id, ManufacturersId, Title, Description, CreateTime and Release must all be
                    // columns of dt, or the row indexer throws. A NULL cell prints as the empty
                    // string, so the property keeps its default. For example, an Id cell of 15
                    // sets model.Id to 15.
                    if (dt.Rows[n]["Id"].ToString() != "")
                    {
                        model.Id = long.Parse(dt.Rows[n]["Id"].ToString());
                    }
                    if (dt.Rows[n]["ManufacturersId"].ToString() != "")
                    {
                        // Guid.Parse throws FormatException if the text is not a Guid.
                        model.ManufacturersId = Guid.Parse(dt.Rows[n]["ManufacturersId"].ToString());
                    }
                    // Title and Description are copied as text; NULL becomes the empty string.
                    model.Title = dt.Rows[n]["Title"].ToString();
                    model.Description = dt.Rows[n]["Description"].ToString();
                    if (dt.Rows[n]["CreateTime"].ToString() != "")
                    {
                        // DateTime.Parse uses the current culture to read the cell's text.
                        model.CreateTime = DateTime.Parse(dt.Rows[n]["CreateTime"].ToString());
                    }
                    if (dt.Rows[n]["Release"].ToString() != "")
                    {
                        // Release becomes true for "1" or a case-insensitive "true", such as a bit
                        // column printed as "True". Any other non-empty value, such as "0", gives
                        // false, and NULL leaves the default.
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
            // Returns the raw DataTable for an empty filter.
            return GetList("");
        }


        /// <summary>
        /// 获得查询分页数据
        /// </summary>
        public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            return dal.GetList(strWhere,orderBy,pageSize,pageIndex,out Counts);
        }
        /// <summary>
        /// 获得查询分页数据
        /// </summary>
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // fldName is forwarded with the paging arguments; the DAL decides what it selects.
            return dal.GetList(fldName, strWhere,orderBy,pageSize, pageIndex, out Counts);
        }
        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public virtual PageData<BraveRel.Model.FloorMaterial> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            PageData<BraveRel.Model.FloorMaterial> byPage = new PageData<BraveRel.Model.FloorMaterial>();
            int Counts = 0;
            // Counts starts at 0 and is overwritten by GetList's out value.
            DataTable dt = GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            List<BraveRel.Model.FloorMaterial> list = DataTableToList(dt);
            // Copies each mapped model into byPage.Items in row order.
            foreach (BraveRel.Model.FloorMaterial item in list)
            {
                byPage.Items.Add(item);
            }
            // RecordCount is the DAL's count, which is reported separately from the page's rows.
            byPage.RecordCount = Counts;
            return byPage;
        }



        #endregion  ExtensionMethod
    }
}
