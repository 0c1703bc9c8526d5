/*
 * Forwards every call for floor article type records to one DAL.FloorArticleType held per
 * instance: Exists, Add, Update and the deletes pass straight through, most accepting a
 * SqlTransaction, and Save checks Exists on the model's Id to pick Update or Add. Read methods
 * hand back the DAL's DataTable or turn it into Model.FloorArticleType objects through
 * DataTableToList, which maps Id, ManufacturersId, Name, OrderIndex, CreateTime and Release from
 * each row. GetModel(string) returns the first converted row, and GetPageData wraps a converted
 * page with the DAL's count.
 */
using System;
using System.Data;
using System.Collections.Generic;
using BraveRel.Model;
using System.Data.SqlClient;
namespace BraveRel.BLL
{
    /// <summary>
    /// FloorArticleType
    /// </summary>
    public class FloorArticleType
    {
        /// <summary>
        /// Assigned only in the constructors, so each instance talks to one DAL object for its
        /// whole life.
        /// </summary>
        private readonly BraveRel.DAL.FloorArticleType dal;
        public FloorArticleType()
        {
            dal = new BraveRel.DAL.FloorArticleType();
        }
        /// <summary>
        /// dbName is passed on to the DAL constructor as is.
        /// </summary>
        public FloorArticleType(string dbName)
        {
            dal = new BraveRel.DAL.FloorArticleType(dbName);
        }
        #region 基本方法
        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public virtual bool Exists(long Id, System.Data.SqlClient.SqlTransaction tran = null)
        {
            // tran defaults to null, the value that Save(model) passes down.
            return dal.Exists(Id, tran);
        }

        /// <summary>
        /// This check has no transaction overload and sends the where text unchanged.
        /// </summary>
        public virtual bool Exists(string where)
        {
            return dal.Exists(where);
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Save(BraveRel.Model.FloorArticleType model)
        {
            // Delegates with a null transaction, so the Exists check and the chosen write both get
            // tran as null.
            return Save(model, null);
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Save(BraveRel.Model.FloorArticleType model, System.Data.SqlClient.SqlTransaction tran)
        {
            // Only the Id picks update or insert: a row with this Id is updated, otherwise one is
            // added. The existence check is given tran too, so it sees rows written earlier in that
            // transaction.
            if (Exists(model.Id, tran))
            {
                return this.Update(model, tran);
            }
            else
            {
                return this.Add(model, tran);
            }
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.FloorArticleType model)
        {
            return dal.Add(model);
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.FloorArticleType model, System.Data.SqlClient.SqlTransaction tran)
        {
            return dal.Add(model, tran);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.FloorArticleType model)
        {
            return dal.Update(model);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.FloorArticleType model, System.Data.SqlClient.SqlTransaction tran)
        {
            return dal.Update(model, tran);
        }

        /// <summary>
        /// The SQL fragments come from the caller and reach the DAL untouched.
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
            // ids is one string handed to the DAL without any parsing here.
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
        /// 动态条件删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where)
        {
            // Returns the DAL's int result rather than a bool.
            return dal.DeleteByWhere(where);
        }
        /// <summary>
        /// 动态条件删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where, System.Data.SqlClient.SqlTransaction tran)
        {
            return dal.DeleteByWhere(where, tran);
        }
        #endregion

        #region 简单方法
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual BraveRel.Model.FloorArticleType GetModel(long Id)
        {

            // The DAL builds the model directly, so the conversion rules in DataTableToList don't
            // apply.
            return dal.GetModel(Id);
        }
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual BraveRel.Model.FloorArticleType GetModel(string strWhere)
        {
            // Converts all matching rows before keeping the first one, so the row order of the
            // DAL's table decides which model is returned.
            List<BraveRel.Model.FloorArticleType> list = GetModelList(strWhere);
            // Only Count is tested because DataTableToList here never returns null; it either
            // throws or returns a list.
            if (list.Count > 0)
            { return list[0]; }
            return null;
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual System.Data.DataTable GetList(string strWhere)
        {
            return dal.GetList(strWhere);
        }
        /// <summary>
        /// 获得前几行数据
        /// </summary>
        public virtual System.Data.DataTable GetList(int top, string fileNames, string strWhere, string orderBy)
        {
            return dal.GetList(top, fileNames, strWhere, orderBy);
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual System.Collections.Generic.List<BraveRel.Model.FloorArticleType> GetModelList()
        {
            // Goes to the DAL directly, bypassing any override of GetList(string).
            System.Data.DataTable ds = dal.GetList("");
            return
              DataTableToList(ds);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual System.Collections.Generic.List<BraveRel.Model.FloorArticleType> GetModelList(string strWhere)
        {
            System.Data.DataTable ds = dal.GetList(strWhere);
            return
              DataTableToList(ds);
        }
        /// <summary>
        /// 获得前几行数据
        /// </summary>
        public virtual System.Collections.Generic.List<BraveRel.Model.FloorArticleType> GetModelList(int top, string fileNames, string strWhere, string orderBy)
        {
            // A table missing any column that DataTableToList reads makes the conversion throw
            // ArgumentException, so the arguments must keep all of those columns in the result.
            System.Data.DataTable ds = dal.GetList(top, fileNames, strWhere, orderBy);

            return
              DataTableToList(ds);
        }
        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public virtual System.Collections.Generic.List<BraveRel.Model.FloorArticleType> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // Counts is filled by the DAL call; the list has only the rows of that call's table.
            System.Data.DataTable ds = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            return
              DataTableToList(ds);
        }

        /// <summary>
        /// Reads dt.Rows right away, so dt must not be null; zero rows give an empty list, and
        /// otherwise there is one model per row, in order.
        /// </summary>
        public virtual System.Collections.Generic.List<BraveRel.Model.FloorArticleType> DataTableToList(System.Data.DataTable dt)
        {
            System.Collections.Generic.List<BraveRel.Model.FloorArticleType> modelList = new System.Collections.Generic.List<Model.FloorArticleType>();
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                Model.FloorArticleType model;
                for (int n = 0; n < rowsCount; n++)
                {
                    model = new BraveRel.Model.FloorArticleType();
                    // An empty string here comes from DBNull, so the Id stays at its default;
                    // non-numeric text throws FormatException and ends the conversion.
                    if (dt.Rows[n]["Id"].ToString() != "")
                    {
                        model.Id = long.Parse(dt.Rows[n]["Id"].ToString());
                    }
                    if (dt.Rows[n]["ManufacturersId"].ToString() != "")
                    {
                        // Non-GUID text makes Guid.Parse throw, and no partial list comes back.
                        model.ManufacturersId = System.Guid.Parse(dt.Rows[n]["ManufacturersId"].ToString());
                    }
                    // Name takes ToString directly, so a NULL Name becomes "" instead of null.
                    model.Name = dt.Rows[n]["Name"].ToString();
                    if (dt.Rows[n]["OrderIndex"].ToString() != "")
                    {
                        // OrderIndex must fit in an int; larger values throw OverflowException.
                        model.OrderIndex = int.Parse(dt.Rows[n]["OrderIndex"].ToString());
                    }
                    if (dt.Rows[n]["CreateTime"].ToString() != "")
                    {
                        // DateTime.Parse reads this text under the current culture.
                        model.CreateTime = DateTime.Parse(dt.Rows[n]["CreateTime"].ToString());
                    }
                    if (dt.Rows[n]["Release"].ToString() != "")
                    {
                        // Only "1" or "true" in any casing gives true; "True" from a bit column
                        // matches after ToLower, and any other non-empty value gives false.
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

        public virtual System.Data.DataTable GetAllList()
        {
            // Calls the virtual GetList(string) with an empty filter string, so an override of it
            // changes this result too.
            return GetList("");
        }

        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public virtual System.Data.DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            return dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
        }
        /// <summary>
        /// 分页获取列表数据
        /// </summary>
        public virtual System.Data.DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // Same as the five-argument overload, with fldName forwarded as the first argument.
            return dal.GetList(fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
        }
        public virtual BraveRel.Model.PageData<BraveRel.Model.FloorArticleType> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            BraveRel.Model.PageData<BraveRel.Model.FloorArticleType> pageData = new Model.PageData<Model.FloorArticleType>();
            // Starting value only; the out argument of GetList overwrites it.
            int count = 0;
            // Builds on the virtual GetList and DataTableToList, so overrides of either reshape
            // this page.
            System.Data.DataTable ds = GetList(strWhere, orderBy, pageSize, pageIndex, out count);
            foreach (BraveRel.Model.FloorArticleType model in DataTableToList(ds))
            {
                pageData.Items.Add(model);
            }
            // The count is the DAL's figure, not the number of items just added.
            pageData.RecordCount = count;
            return pageData;
        }

        #endregion
    }
}
