/*
 * Wraps WholeHouseProductArea storage in a business layer that forwards each call to one
 * data-access object chosen when the instance is built. Writes come in pairs, with and without a
 * SqlTransaction, and Save checks Exists before choosing Update or Add. Reads that produce models
 * all pass through DataTableToList, which creates a fresh model per row and parses the numeric and
 * date columns. GetPageData combines one paged query, that conversion and the total the query
 * reports. All members are virtual, and internal calls go through them, so a subclass override
 * affects the callers too.
 */
namespace BraveRel.BLL
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;
    using BraveRel.Model;

    //WholeHouseProductArea
    public class WholeHouseProductArea
    {
        /// <summary>
        /// Never reassigned after construction, so all database access for an instance uses the
        /// same data-access object and its target.
        /// </summary>
        private readonly BraveRel.DAL.WholeHouseProductArea dal;
        public WholeHouseProductArea()
        {
            this.dal = new BraveRel.DAL.WholeHouseProductArea();
        }

        /// <summary>
        /// The dbName string is handed to the data-access constructor as is; nothing here validates
        /// it.
        /// </summary>
        public WholeHouseProductArea(string dbName)
        {
            this.dal = new BraveRel.DAL.WholeHouseProductArea(dbName);
        }


        #region  基本方法

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public virtual bool Exists(long Id, SqlTransaction tran = null)
        {
            // Passing no transaction forwards null, which Save(model) relies on.
            return dal.Exists(Id, tran);
        }

        /// <summary>
        /// 是否存在带条件的数据
        /// </summary>
        /// <param name="where">条件</param>
        /// <returns></returns>
        public virtual bool Exists(string where)
        {
            return dal.Exists(where);
        }

        /// <summary>
        /// 保存：当数据库存在则更新，不存在则新增[建议使用Save方法进行新增修改数据]
        /// </summary>
        public virtual bool Save(BraveRel.Model.WholeHouseProductArea model)
        {
            // Forwards a null transaction, so Exists and the later Add or Update share no
            // transaction supplied at this layer.
            return Save(model, null);
        }
        /// <summary>
        /// 保存：当数据库存在则更新，不存在则新增[建议使用Save方法进行新增修改数据]
        /// </summary>
        public virtual bool Save(BraveRel.Model.WholeHouseProductArea model, SqlTransaction tran)
        {
            // Save chooses between Update and Add only by whether a row with model.Id is found.
            // Exists runs as its own call in the transaction. Exists, Update and Add are virtual,
            // so overriding any of them changes this choice.
            if (Exists(model.Id, tran))
            {
                return Update(model, tran);
            }
            else
            {
                // Reached when model.Id matches no row, which includes an unset Id of 0 unless a
                // row with Id 0 exists; a null model throws earlier, when Id is read.
                return Add(model, tran);
            }
        }

        /// <summary>
        /// 增加一条数据[建议使用Save方法进行新增修改数据]
        /// </summary>
        public virtual bool Add(BraveRel.Model.WholeHouseProductArea model)
        {
            // Save does not use this overload; it always calls the transaction form, even with
            // null.
            return dal.Add(model);
        }
        /// <summary>
        /// 增加一条数据[建议使用Save方法进行新增修改数据]
        /// </summary>
        public virtual bool Add(BraveRel.Model.WholeHouseProductArea model, SqlTransaction tran)
        {
            return dal.Add(model, tran);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.WholeHouseProductArea model)
        {
            // Save's found branch uses the two-argument overload instead of this one.
            return dal.Update(model);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.WholeHouseProductArea model, SqlTransaction tran)
        {
            return dal.Update(model, tran);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(string setAttSql, string where)
        {
            // Both strings go to the data-access object verbatim; their syntax is not checked
            // here.
            return dal.Update(setAttSql, where);
        }
        /// <summary>
        /// 更新一条数据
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
            // The ids string is forwarded as a single value, with no splitting or checks at this
            // layer.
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
        /// 根据where条件删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where)
        {
            // Returns the int from the data-access layer, in contrast to the bool results of
            // Delete and DeleteList.
            return dal.DeleteByWhere(where);
        }
        /// <summary>
        /// 批量删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            return dal.DeleteByWhere(where, tran);
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual BraveRel.Model.WholeHouseProductArea GetModel(long Id)
        {
            // Bypasses DataTableToList, so overriding that method does not change what this
            // returns.
            return dal.GetModel(Id);
        }
        /// <summary>
        /// 根据where语句获取一个实体
        /// </summary>
        public virtual BraveRel.Model.WholeHouseProductArea GetModel(string strWhere)
        {
            // Converts every row that matches and then returns only the first; no orderBy is
            // given, so which row comes first depends on the query's returned order.
            List<BraveRel.Model.WholeHouseProductArea> modelList = GetModelList(strWhere);
            if (modelList.Count > 0)
            {
                return modelList[0];
            }
            else
            {
                // No match returns null, so callers must check the result before using it.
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
        public virtual List<BraveRel.Model.WholeHouseProductArea> GetModelList()
        {
            // Goes to dal.GetList directly, skipping the virtual GetList(string), so overrides of
            // GetList do not reach this list.
            DataTable dt = dal.GetList("");
            return DataTableToList(dt);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.WholeHouseProductArea> GetModelList(string strWhere)
        {
            DataTable dt = dal.GetList(strWhere);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 获得前几行数据
        /// </summary>
        public virtual List<BraveRel.Model.WholeHouseProductArea> GetModelList(int top, string fileNames, string strWhere, string orderBy)
        {
            DataTable dt = dal.GetList(top, fileNames, strWhere, orderBy);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.WholeHouseProductArea> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // Counts comes back from the data-access call untouched; this layer only converts the
            // returned rows.
            DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            return DataTableToList(dt);
        }


        /// <summary>
        ///  DataTable转换成实体
        /// </summary>
        public virtual List<BraveRel.Model.WholeHouseProductArea> DataTableToList(DataTable dt)
        {
            // dt must be non-null, since dt.Rows.Count is read at once; zero rows give an empty
            // list rather than null.
            List<BraveRel.Model.WholeHouseProductArea> modelList = new List<BraveRel.Model.WholeHouseProductArea>();
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                BraveRel.Model.WholeHouseProductArea model;
                for (int n = 0; n < rowsCount; n++)
                {
                    model = new BraveRel.Model.WholeHouseProductArea();
                    // DBNull prints as "", so a NULL Id leaves the default 0 instead of reaching
                    // long.Parse; a missing column throws ArgumentException and non-numeric text
                    // throws FormatException.
                    if (dt.Rows[n]["Id"].ToString() != "")
                    {
                        model.Id = long.Parse(dt.Rows[n]["Id"].ToString());
                    }
                    // WId follows the same NULL rule as Id; a value outside the long range makes
                    // long.Parse throw OverflowException.
                    if (dt.Rows[n]["WId"].ToString() != "")
                    {
                        model.WId = long.Parse(dt.Rows[n]["WId"].ToString());
                    }
                    // Name is copied without the empty check, so NULL becomes "" on the model, not
                    // null.
                    model.Name = dt.Rows[n]["Name"].ToString();
                    if (dt.Rows[n]["PackageType"].ToString() != "")
                    {
                        // int.Parse throws OverflowException for a value beyond the int range, for
                        // example 3000000000.
                        model.PackageType = int.Parse(dt.Rows[n]["PackageType"].ToString());
                    }
                    if (dt.Rows[n]["OrderIndex"].ToString() != "")
                    {
                        model.OrderIndex = int.Parse(dt.Rows[n]["OrderIndex"].ToString());
                    }
                    if (dt.Rows[n]["CreateTime"].ToString() != "")
                    {
                        // The date round-trips through ToString and DateTime.Parse in the current
                        // culture, so sub-second precision does not survive.
                        model.CreateTime = DateTime.Parse(dt.Rows[n]["CreateTime"].ToString());
                    }

                    // One model per row, added in the table's row order.
                    modelList.Add(model);
                }
            }
            return modelList;
        }

        /// <summary>
        /// 获得所有数据记录
        /// </summary>
        public virtual DataTable GetAllList()
        {
            // Routes through the virtual GetList(string), so an override of it changes this
            // result, unlike GetModelList().
            return GetList("");
        }
        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            return dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
        }
        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // fldName goes to the data-access layer unchanged; this class attaches no meaning to
            // it.
            return dal.GetList(fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
        }
        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public virtual BraveRel.Model.PageData<BraveRel.Model.WholeHouseProductArea> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            // Built from the virtual paged GetList and DataTableToList, so overrides of either
            // shape the returned page.
            BraveRel.Model.PageData<BraveRel.Model.WholeHouseProductArea> pageData = new BraveRel.Model.PageData<BraveRel.Model.WholeHouseProductArea>();
            // The initial 0 is replaced through the out parameter before anything reads it.
            int counts = 0;
            DataTable ds = GetList(strWhere, orderBy, pageSize, pageIndex, out counts);

            List<BraveRel.Model.WholeHouseProductArea> list = this.DataTableToList(ds);
            foreach (var model in list)
            {
                pageData.Items.Add(model);
            }
            // RecordCount reflects Counts, not Items.Count; for example, Counts 30 with 10 rows
            // returned yields RecordCount 30 and ten Items.
            pageData.RecordCount = counts;

            return pageData;
        }
        #endregion  基本方法
    }
}
