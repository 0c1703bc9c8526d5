/*
 * Wraps a data-access object for WholeHouse records and exposes it as virtual business methods
 * that mostly forward each call unchanged, with every write offered both with and without a
 * SqlTransaction. Reads either hand back the DataTable from the data layer or pass it through
 * DataTableToList to build model objects, and GetModel(string), all the GetModelList overloads and
 * GetPageData depend on that conversion. Save combines Exists with Update or Add. The only state
 * is the dal instance fixed at construction, so every call on one object reaches the same
 * data-access object.
 */
using System;
using System.Collections.Generic;
using System.Data;
using BraveRel.DAL;
using BraveRel.Model;

namespace BraveRel.BLL
{
	/// <summary>
	/// 整屋表操作
	/// </summary>
    public class WholeHouse
	{
        /// <summary>
        /// Assigned once in a constructor and never replaced, so all methods of an instance share
        /// this one data-access object.
        /// </summary>
        private readonly BraveRel.DAL.WholeHouse dal;
	    public WholeHouse()
        {
            dal = new BraveRel.DAL.WholeHouse();
        }
        /// <summary>
        /// dbName goes straight to the data-access constructor; what it selects is decided there,
        /// not in this class.
        /// </summary>
        public WholeHouse(string dbName)
        {
            dal = new BraveRel.DAL.WholeHouse(dbName);
        }

		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(long Id, System.Data.SqlClient.SqlTransaction tran = null)
		{
			// With tran left at its default of null, the check is made without a transaction.
			return dal.Exists(Id, tran);
		}

		//是否存在符合条件的记录
        public virtual bool Exists(string where)
        {
            // Unlike Exists(long), this overload has no transaction parameter, and the condition
            // text is forwarded as given.
            return dal.Exists( where);
        }
        //保存一条数据（存在则更新，否则增加）
        public virtual bool Save(BraveRel.Model.WholeHouse model)
        {
            // Delegates with a null transaction, so the same insert-or-update path runs with no
            // transaction of its own.
            return Save(model, null);
        }

        //保存一条数据（存在则更新，否则增加）
        public virtual bool Save(BraveRel.Model.WholeHouse model, System.Data.SqlClient.SqlTransaction tran)
        {
            // The existence check is given tran too, so it sees rows written earlier in that
            // transaction. Id alone picks the branch: an Id that matches no row is inserted.
            // Exists, Update and Add are virtual, so overrides change this path too.
            return Exists(model.Id, tran) ? Update(model, tran) : Add(model, tran);
        }

	    /// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.WholeHouse model)
		{
		    return dal.Add(model);
		}

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.WholeHouse model, System.Data.SqlClient.SqlTransaction tran)
        {
            return dal.Add(model, tran);
        }

		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.WholeHouse model)
		{
		    return dal.Update(model);
		}

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.WholeHouse model, System.Data.SqlClient.SqlTransaction tran)
        {
            return dal.Update(model,tran);
        }
        /// <summary>
        /// setAttSql and where are handed to the data layer as given, so the caller builds both SQL
        /// fragments; this layer adds nothing to them.
        /// </summary>
        public virtual bool Update(string setAttSql, string where)
        { return dal.Update(setAttSql, where); }
        public virtual bool Update(string setAttSql, string where, System.Data.SqlClient.SqlTransaction tran)
        { return dal.Update(setAttSql, where, tran); }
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
        /// 根据条件，删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where)
        {
            return dal.DeleteByWhere(where);
        }
        
        /// <summary>
        /// 根据条件，删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where, System.Data.SqlClient.SqlTransaction tran)
        {
            return dal.DeleteByWhere(where,tran);
        }
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public virtual BraveRel.Model.WholeHouse GetModel(long Id)
		{
			return dal.GetModel( Id);
		}

        //根据条件获取一个对象实体
        public virtual BraveRel.Model.WholeHouse GetModel(string strWhere)
        {
            // Converts every matching row into a model before taking one, so a broad condition
            // pays for a full conversion; which row comes first follows the order the data layer
            // returns.
            List<BraveRel.Model.WholeHouse> list = GetModelList(strWhere);
            // No match gives null rather than an exception, so callers must check the result for
            // null.
            return list.Count > 0 ? list[0] : null;
        }

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public virtual DataTable GetList(string strWhere)
		{
			return dal.GetList(strWhere);
		}
        /// <summary>
        /// top, fileNames, strWhere and orderBy are forwarded unchanged; their meaning and limits
        /// belong to the data layer.
        /// </summary>
        public virtual DataTable GetList(int top, string fileNames, string strWhere, string orderBy)
        {
            return dal.GetList(top, fileNames, strWhere, orderBy);
        }

        public virtual List<BraveRel.Model.WholeHouse> GetModelList()
        {
            // Calls dal directly rather than the virtual GetList, so an override of
            // GetList(string) does not change this result, unlike GetAllList.
            DataTable dt = dal.GetList("");
            return DataTableToList(dt);
        }
        public virtual List<BraveRel.Model.WholeHouse> GetModelList(string strWhere)
        {
            DataTable dt = dal.GetList(strWhere);
            return DataTableToList(dt);
        }
        public virtual List<BraveRel.Model.WholeHouse> GetModelList(int top, string fileNames, string strWhere, string orderBy)
        {
            DataTable dt = dal.GetList(top, fileNames, strWhere, orderBy);
            return DataTableToList(dt);
        }
        /// <summary>
        /// Counts is filled by the data layer and reaches the caller alongside the models converted
        /// from the returned page.
        /// </summary>
        public virtual List<BraveRel.Model.WholeHouse> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            return DataTableToList(dt);
        }

        /// <summary>
        /// 把DataTable转成 List集合, 存在一定的开销, 在大数据量下无优势, 这里只作为辅助功能提供
        /// </summary>
        public virtual List<BraveRel.Model.WholeHouse> DataTableToList(DataTable dt)
        {
            // Created before the row check, so a table with no rows yields an empty list and never
            // null.
            List<BraveRel.Model.WholeHouse> modelList = new List<BraveRel.Model.WholeHouse>();
            // dt must not be null because Rows is read at once, and a missing column such as Id
            // throws from the DataRow indexer.
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                BraveRel.Model.WholeHouse model;
                for (int n = 0; n < rowsCount; n++)
                {
                    model = new BraveRel.Model.WholeHouse();
                                        // DBNull converts to an empty string, so a null column is
                                        // skipped and the property keeps the model's own default;
                                        // non-numeric text still makes long.Parse throw.
                                        if (dt.Rows[n]["Id"].ToString() != "")
                    {
                        model.Id = long.Parse(dt.Rows[n]["Id"].ToString());
                    }
                    if (dt.Rows[n]["ManufacturersId"].ToString() != "")
                    {
                        // The Guid constructor needs text in a GUID format; any other non-empty
                        // text throws FormatException.
                        model.ManufacturersId = new System.Guid(dt.Rows[n]["ManufacturersId"].ToString());
                    }
                    // Text columns are copied with no null check because DBNull becomes an empty
                    // string, so Title is never null after this step.
                    model.Title = dt.Rows[n]["Title"].ToString();
                    if (dt.Rows[n]["StyleId"].ToString() != "")
                    {
                        model.StyleId = long.Parse(dt.Rows[n]["StyleId"].ToString());
                    }
                    model.DesignerName = dt.Rows[n]["DesignerName"].ToString();
                    model.DesignerImg = dt.Rows[n]["DesignerImg"].ToString();
                    model.Describe = dt.Rows[n]["Describe"].ToString();
                    if (dt.Rows[n]["Release"].ToString() != "")
                    {
                        // Accepts the numeric form and the text a bit column gives: "1" or "True"
                        // sets true, while "0", "False" or any other non-empty text sets false.
                        if ((dt.Rows[n]["Release"].ToString() == "1") || (dt.Rows[n]["Release"].ToString().ToLower() == "true"))
                        {
                            model.Release = true;
                        }
                        else
                        {
                            model.Release = false;
                        }
                    }
                    model.Creater = dt.Rows[n]["Creater"].ToString();
                    if (dt.Rows[n]["CreateTime"].ToString() != "")
                    {
                        // Both DataRow's ToString and DateTime.Parse use the current culture, so a
                        // date value read back on the same thread parses; text in another format
                        // throws.
                        model.CreateTime = DateTime.Parse(dt.Rows[n]["CreateTime"].ToString());
                    }
                    model.Modifier = dt.Rows[n]["Modifier"].ToString();
                    if (dt.Rows[n]["UpdateTime"].ToString() != "")
                    {
                        model.UpdateTime = DateTime.Parse(dt.Rows[n]["UpdateTime"].ToString());
                    }
                    model.VRUrl = dt.Rows[n]["VRUrl"].ToString();
                    if (dt.Rows[n]["OrderIndex"].ToString() != "")
                    {
                        // int.Parse throws OverflowException for a value outside the int range,
                        // for example 3000000000.
                        model.OrderIndex = int.Parse(dt.Rows[n]["OrderIndex"].ToString());
                    }

					modelList.Add(model);
				}
			}
			return modelList;
		}
        
        //获得数据列表
		public virtual DataTable GetAllList()
		{
			// Goes through the virtual GetList, so an override of GetList(string) changes this
			// result too.
			return GetList("");
		}

        //分页获取数据列表
        public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // pageSize and pageIndex are passed on unchanged; whether pageIndex starts at 0 or 1
            // is decided by the data layer.
            return dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
        }
        //分组获取数据列表
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex,out int Counts)
        {
            // fldName is an extra argument for the data layer's grouped query and is forwarded as
            // given.
            return dal.GetList(fldName, strWhere, orderBy, pageSize, pageIndex,out Counts);
        }

        //分页获取数据列表
        public virtual BraveRel.Model.PageData<BraveRel.Model.WholeHouse> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            // A new PageData is built on every call, so no page object is shared between callers.
            BraveRel.Model.PageData<BraveRel.Model.WholeHouse> pageData = new BraveRel.Model.PageData<BraveRel.Model.WholeHouse>();
            int out_Counts = 0;
            // Calls the virtual paged GetList, so overriding it also changes what GetPageData
            // returns.
            DataTable dt = GetList(strWhere, orderBy, pageSize, pageIndex,out out_Counts);
            List<BraveRel.Model.WholeHouse> list = DataTableToList(dt);
            foreach (BraveRel.Model.WholeHouse wholehouse in list)
            {
                pageData.Items.Add(wholehouse);
            }
            // RecordCount comes from Counts, not from Items.Count: if the data layer reports 45
            // through Counts while returning 10 rows, Items holds 10 and RecordCount is 45.
            pageData.RecordCount = out_Counts;
            return pageData;
        }
		#endregion  BasicMethod
	}
}
