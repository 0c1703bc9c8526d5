/*
 * Business-layer wrapper for AIOPageBackGround rows, which are keyed by a long Id. Each read,
 * write and delete is forwarded to the one DAL.AIOPageBackGround object made in the constructor,
 * and any SqlTransaction argument is passed through unchanged. Save first checks whether the row
 * exists and then updates or inserts it. Every GetModelList overload, GetModel(string) and
 * GetPageData turn the DAL's DataTable into Model.AIOPageBackGround objects through
 * DataTableToList. All members are virtual. Save, GetModel(string), GetAllList and GetPageData
 * call other virtual members, so an override in a subclass also changes what those four do.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using BraveRel.Model;

namespace BraveRel.BLL
{
    /// <summary>
    /// 业务逻辑类AIOPageBackGround ///
    /// </summary>
    public class AIOPageBackGround
    {
        /// <summary>
        /// The DAL handle that every method uses. It is readonly and set only in a constructor, so
        /// an instance keeps the same DAL object for its whole life.
        /// </summary>
        private readonly DAL.AIOPageBackGround dal;

        public AIOPageBackGround()
        {
            dal = new DAL.AIOPageBackGround();
        }

        /// <summary>
        /// Hands dbName to the DAL's constructor; what the name selects is decided there, not in
        /// this class.
        /// </summary>
        public AIOPageBackGround(string dbName)
        {
            dal = new DAL.AIOPageBackGround(dbName);
        }
        #region  BasicMethod

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public virtual bool Exists(long Id, SqlTransaction tran = null)
        {
            return dal.Exists(Id, tran);
        }

        /// <summary>
        /// 是否存在记录 ///
        /// </summary>
        /// <param name="where"></param>
        /// <returns></returns>
        public virtual bool Exists(string where)
        {
            return dal.Exists(where);
        }

        /// <summary>
        /// 增加或更新一条数据 ///
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public virtual bool Save(Model.AIOPageBackGround model)
        {
            // Delegates with a null transaction, so the existence check and the write get no
            // caller-supplied transaction.
            return Save(model, null);
        }

        /// <summary>
        /// 增加或更新一条数据 ///
        /// </summary>
        /// <param name="model"></param>
        /// <param name="tran"></param>
        /// <returns></returns>
        public virtual bool Save(Model.AIOPageBackGround model, SqlTransaction tran)
        {
            // Upsert by primary key: an existing Id leads to Update, any other Id to Add. The
            // existence check is given tran too, so it sees rows written earlier in that
            // transaction.
            if (Exists(model.Id, tran))
            {
                return Update(model, tran);
            }
            return Add(model, tran);
        }

        /// <summary>
        /// 增加一条数据 ///
        /// </summary>
        /// <param name="model"></param>
        public virtual bool Add(Model.AIOPageBackGround model)
        {
            return dal.Add(model);
        }

        /// <summary>
        /// 增加一条数据 ///
        /// </summary>
        /// <param name="model"></param>
        /// <param name="tran"></param>
        /// <returns></returns>
        public virtual bool Add(Model.AIOPageBackGround model, SqlTransaction tran)
        {
            return dal.Add(model, tran);
        }

        /// <summary>
        /// 更新一条数据 ///
        /// </summary>
        /// <param name="model"></param>
        public virtual bool Update(Model.AIOPageBackGround model)
        {
            return dal.Update(model);
        }

        /// <summary>
        /// 更新一条数据 ///
        /// </summary>
        /// <param name="model"></param>
        /// <param name="tran"></param>
        /// <returns></returns>
        public virtual bool Update(Model.AIOPageBackGround model, SqlTransaction tran)
        {
            return dal.Update(model, tran);
        }

        /// <summary>
        /// 更新一条数据 ///
        /// </summary>
        /// <param name="setAttSql"></param>
        /// <param name="where"></param>
        public virtual bool Update(string setAttSql, string where)
        {
            return dal.Update(setAttSql, where);
        }

        /// <summary>
        /// 更新一条数据 ///
        /// </summary>
        /// <param name="setAttSql"></param>
        /// <param name="where"></param>
        /// <param name="tran"></param>
        /// <returns></returns>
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
        /// 批量删除数据 ///
        /// </summary>
        /// <param name="ids">ID列表</param>
        /// <returns></returns>
        public virtual bool DeleteList(string ids)
        {
            return dal.DeleteList(ids);
        }

        /// <summary>
        /// 批量删除数据 ///
        /// </summary>
        /// <param name="ids">ID列表</param>
        /// <param name="tran"></param>
        /// <returns></returns>
        public virtual bool DeleteList(string ids, SqlTransaction tran)
        {
            return dal.DeleteList(ids, tran);
        } /// <summary>
          /// 删除数据 ///
          /// </summary>
          /// <param name="where"></param>
          /// <returns></returns>
        public virtual int DeleteByWhere(string where)
        {
            return dal.DeleteByWhere(where);
        }

        /// <summary>
        /// 删除数据 ///
        /// </summary>
        /// <param name="where"></param>
        /// <param name="tran"></param>
        /// <returns></returns>
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            return dal.DeleteByWhere(where, tran);
        }

        /// <summary>
        /// 得到一个对象实体 ///
        /// </summary>
        public virtual Model.AIOPageBackGround GetModel(long Id)
        {
            return dal.GetModel(Id);
        }

        /// <summary>
        /// 得到一个对象实体 ///
        /// </summary>
        /// <param name="strWhere"></param>
        /// <returns></returns>
        public virtual Model.AIOPageBackGround GetModel(string strWhere)
        {
            // Converts every matching row and keeps only the first, in the order the DAL returned
            // them; the rest are built and dropped. When nothing matches, the result is null
            // rather than an exception, so callers must check for null.
            List<Model.AIOPageBackGround> ls = GetModelList(strWhere);
            if (ls.Count > 0)
                return ls[0];
            return null;
        }

        /// <summary>
        /// 获得数据列表 ///
        /// </summary>
        public virtual DataTable GetList(string strWhere)
        {
            return dal.GetList(strWhere);
        }

        /// <summary>
        /// 获得前几行数据 ///
        /// </summary>
        public virtual DataTable GetList(int top, string fileNames, string strWhere, string orderBy)
        {
            return dal.GetList(top, fileNames, strWhere, orderBy);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<Model.AIOPageBackGround> GetModelList()
        {
            // Calls the DAL directly with an empty filter instead of the virtual GetList(string),
            // so an override of GetList does not reach this overload.
            DataTable dt = dal.GetList("");
            return DataTableToList(dt);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<Model.AIOPageBackGround> GetModelList(string strWhere)
        {
            DataTable dt = dal.GetList(strWhere);
            return DataTableToList(dt);
        }

        /// <summary>
        /// 获得前几行数据
        /// </summary>
        public virtual List<Model.AIOPageBackGround> GetModelList(int top, string fileNames, string strWhere, string orderBy)
        {
            // fileNames must include every column DataTableToList reads (Id, ManufacturersId,
            // Type, ImgName, ImgText). DataRow's string indexer throws ArgumentException for a
            // column the table lacks.
            DataTable dt = dal.GetList(top, fileNames, strWhere, orderBy);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<Model.AIOPageBackGround> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // Counts is whatever the DAL writes to its out parameter; it is not the size of the
            // returned list.
            DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            return DataTableToList(dt);
        }
        /// <param name="dt"></param>
        /// <returns></returns>
        public virtual List<Model.AIOPageBackGround> DataTableToList(DataTable dt)
        {
            // Builds one new model per row, in table order. With zero rows the loop never runs and
            // an empty list, not null, comes back. dt itself must be non-null, because dt.Rows is
            // read straight away.
            List<Model.AIOPageBackGround> modelList = new List<Model.AIOPageBackGround>();
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                Model.AIOPageBackGround model;
                for (int n = 0; n < rowsCount; n++)
                {
                    model = new Model.AIOPageBackGround();
                    // Id, ManufacturersId and Type are parsed only when their text is non-empty.
                    // DBNull turns into "" under ToString, so a null cell leaves the property as
                    // the model's constructor set it. Example: an Id cell holding 42 gives "42"
                    // and then 42L. Malformed text makes long.Parse, Guid.Parse or int.Parse
                    // throw, and the whole list fails.
                    if (dt.Rows[n]["Id"].ToString() != "")
                    {
                        model.Id = long.Parse(dt.Rows[n]["Id"].ToString());
                    }
                    if (dt.Rows[n]["ManufacturersId"].ToString() != "")
                    {
                        model.ManufacturersId = Guid.Parse(dt.Rows[n]["ManufacturersId"].ToString());
                    }
                    if (dt.Rows[n]["Type"].ToString() != "")
                    {
                        model.Type = int.Parse(dt.Rows[n]["Type"].ToString());
                    }
                    // Text columns are copied without a check, so a DBNull value arrives as an
                    // empty string, never as null.
                    model.ImgName = dt.Rows[n]["ImgName"].ToString();
                    model.ImgText = dt.Rows[n]["ImgText"].ToString();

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
            // Goes through the virtual GetList(string) with an empty filter, unlike
            // GetModelList(), which asks the DAL directly.
            return GetList("");
        }

        /// <summary>
        /// 分页获取数据列表 ///
        /// </summary>
        public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            return dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
        }

        /// <summary>
        /// 分页获取数据列表 ///
        /// </summary>
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            return dal.GetList(fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
        }

        /// <summary>
        /// 分页获取数据
        /// </summary>
        /// <returns></returns>
        public virtual PageData<Model.AIOPageBackGround> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            PageData<Model.AIOPageBackGround> pageData = new PageData<Model.AIOPageBackGround>();
            // This zero is overwritten by the out argument on the next line.
            int Counts = 0;
            DataTable dt = GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            // Items receives only the converted rows of the requested page, while RecordCount
            // receives the total the DAL reported through Counts. The two differ whenever the
            // filter matches more rows than one page holds.
            foreach (var item in DataTableToList(dt))
            {
                pageData.Items.Add(item);
            }
            pageData.RecordCount = Counts;
            return pageData;
        }

        #endregion  BasicMethod
    }
}
