/*
 * Wraps the data-access ProductEditRecord class so callers can read edit records as DataTables or
 * as lists of models, and can add, update and delete them. Each call is forwarded to one DAL
 * object created in the constructor, with optional SqlTransaction overloads passed through
 * unchanged. Save checks the model's Id to choose between Update and Add. List-returning methods
 * map the DAL's table through DataTableToList, which parses each row's cells into a
 * ProductEditRecord.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using BraveRel.DAL;
using BraveRel.Model;
namespace BraveRel.BLL
{
    /// <summary>
    /// 产品编辑记录
    /// </summary>
    public class ProductEditRecord
    {
        /// <summary>
        /// The only data-access object; it is readonly and set once by a constructor, so all calls
        /// on an instance share it.
        /// </summary>
        private readonly BraveRel.DAL.ProductEditRecord dal;

        #region  构造函数
        public ProductEditRecord()
        {
            dal = new BraveRel.DAL.ProductEditRecord();
        }
        /// <summary>
        /// dbName is passed unchanged to the DAL constructor.
        /// </summary>
        public ProductEditRecord(string dbName)
        {
            dal = new BraveRel.DAL.ProductEditRecord(dbName);
        }
        #endregion

        #region  基本方法

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public virtual bool Exists(long Id, SqlTransaction tran = null)
        {
            // tran defaults to null; it is passed on exactly as given.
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
        /// 增加或修改一条数据
        /// </summary>
        public virtual bool Save(BraveRel.Model.ProductEditRecord model)
        {
            // Delegates with tran null, so neither the existence check nor the write is given a
            // transaction.
            return Save(model, null);
        }
        /// <summary>
        /// 增加或修改一条数据
        /// </summary>
        public virtual bool Save(BraveRel.Model.ProductEditRecord model, SqlTransaction tran)
        {
            // The Id alone decides between update and insert. The existence check is given tran
            // too, so it sees rows written earlier in that transaction.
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
        public virtual bool Add(BraveRel.Model.ProductEditRecord model)
        {
            // Save always uses the two-argument Add, so it never reaches this overload.
            return dal.Add(model);
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.ProductEditRecord model, SqlTransaction tran)
        {
            return dal.Add(model, tran);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.ProductEditRecord model)
        {
            return dal.Update(model);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.ProductEditRecord model, SqlTransaction tran)
        {
            return dal.Update(model, tran);
        }

        /// <summary>
        /// 更新对象字段
        /// </summary>
        public virtual bool Update(string setAttSql, string where)
        {
            // Both strings go to the DAL unchanged; this layer builds neither of them.
            return dal.Update(setAttSql, where);
        }
        /// <summary>
        /// 更新对象字段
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
        /// 删除列表
        /// </summary>
        public virtual bool DeleteList(string ids)
        {
            // ids is a single string whose format is defined by the DAL.
            return dal.DeleteList(ids);
        }
        /// <summary>
        /// 删除列表
        /// </summary>
        public virtual bool DeleteList(string ids, SqlTransaction tran)
        {
            return dal.DeleteList(ids, tran);
        }

        /// <summary>
        /// 根据条件删除
        /// </summary>
        public virtual int DeleteByWhere(string where)
        {
            // Returns the DAL's int result rather than a bool.
            return dal.DeleteByWhere(where);
        }
        /// <summary>
        /// 根据条件删除
        /// </summary>
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            return dal.DeleteByWhere(where, tran);
        }
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual BraveRel.Model.ProductEditRecord GetModel(long Id)
        {
            // Reads by Id directly from the DAL, without going through DataTableToList.
            return dal.GetModel(Id);
        }
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual BraveRel.Model.ProductEditRecord GetModel(string strWhere)
        {
            // Maps all rows that match strWhere and keeps only the first, so the DAL's row order
            // decides which record wins.
            List<BraveRel.Model.ProductEditRecord> modelList = GetModelList(strWhere);
            // When no row matches, the result is null.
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
        public virtual List<BraveRel.Model.ProductEditRecord> GetModelList()
        {
            // Passes an empty condition string, the same call GetAllList makes, and maps whatever
            // table comes back.
            DataTable dt = dal.GetList("");
            return DataTableToList(dt);
        }


        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.ProductEditRecord> GetModelList(string strWhere)
        {
            DataTable dt = dal.GetList(strWhere);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 获得前几行数据
        /// </summary>
        public virtual List<BraveRel.Model.ProductEditRecord> GetModelList(int top, string fileNames, string strWhere, string orderBy)
        {
            // Every column DataTableToList reads by name must be in the returned table, whatever
            // fileNames asks for, or the lookup throws an ArgumentException.
            DataTable dt = dal.GetList(top, fileNames, strWhere, orderBy);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 获得分页数据集合
        /// </summary>
        /// <param name="strWhere">strWhere</param>
        /// <param name="orderBy">orderBy</param>
        /// <param name="pageSize">pageSize</param>
        /// <param name="pageIndex">pageIndex</param>
        /// <param name="Counts">out Counts</param>
        public virtual List<BraveRel.Model.ProductEditRecord> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // Counts is assigned by the DAL's out argument. There is no null check on dt before
            // mapping, unlike the ProductData class above.
            DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 将DataTable转换成List[实体]
        /// </summary>
        /// <param name="dt">数据集</param>
        /// <returns></returns>
        public virtual List<BraveRel.Model.ProductEditRecord> DataTableToList(DataTable dt)
        {
            // A table with zero rows returns this empty list.
            List<BraveRel.Model.ProductEditRecord> modelList = new List<BraveRel.Model.ProductEditRecord>();
            // dt.Rows is read without a null test, so a null table throws NullReferenceException
            // here. Every GetModelList overload and GetPageData pass the DAL's table straight in.
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                BraveRel.Model.ProductEditRecord model;
                for (int n = 0; n < rowsCount; n++)
                {
                    model = new BraveRel.Model.ProductEditRecord();
                    // DBNull's ToString is empty, so NULL cells are skipped and the property keeps
                    // its default. Non-numeric text makes long.Parse throw FormatException, which
                    // ends the whole conversion.
                    if (dt.Rows[n]["Id"].ToString() != "")
                    {
                        model.Id = long.Parse(dt.Rows[n]["Id"].ToString());
                    }
                    if (dt.Rows[n]["ManufacturersId"].ToString() != "")
                    {
                        // Text that is not a valid Guid makes the constructor throw
                        // FormatException.
                        model.ManufacturersId = new Guid(dt.Rows[n]["ManufacturersId"].ToString());
                    }
                    if (dt.Rows[n]["ProductId"].ToString() != "")
                    {
                        model.ProductId = long.Parse(dt.Rows[n]["ProductId"].ToString());
                    }
                    if (dt.Rows[n]["Type"].ToString() != "")
                    {
                        // int.Parse throws on text outside the int range as well as on non-numeric
                        // text.
                        model.Type = int.Parse(dt.Rows[n]["Type"].ToString());
                    }
                    // Text columns are copied without an empty test, so a NULL cell becomes an
                    // empty string rather than null.
                    model.OldContent = dt.Rows[n]["OldContent"].ToString();
                    model.NewContent = dt.Rows[n]["NewContent"].ToString();
                    model.Remark = dt.Rows[n]["Remark"].ToString();
                    if (dt.Rows[n]["CreateTime"].ToString() != "")
                    {
                        // Parsed directly from the cell's text, so it keeps that text's precision
                        // without any millisecond reformatting.
                        model.CreateTime = DateTime.Parse(dt.Rows[n]["CreateTime"].ToString());
                    }
                    model.Creater = dt.Rows[n]["Creater"].ToString();
                    if (dt.Rows[n]["Release"].ToString() != "")
                    {
                        // Only "1" or "true" in any casing gives true. Other non-empty text such
                        // as "0" gives false, and an empty cell leaves the default.
                        if ((dt.Rows[n]["Release"].ToString() == "1") || (dt.Rows[n]["Release"].ToString().ToLower() == "true"))
                        {
                            model.Release = true;
                        }
                        else
                        {
                            model.Release = false;
                        }
                    }
                    // Added only after all columns have been parsed, so a failure on any column
                    // throws out of the method before any list is returned.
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
            // Passes an empty condition to GetList(string) and returns the table unmapped.
            return GetList("");
        }
        /// <summary>
        /// 获得分页数据列表
        /// </summary>
        /// <param name="strWhere">strWhere</param>
        /// <param name="orderBy">orderBy</param>
        /// <param name="pageSize">pageSize</param>
        /// <param name="pageIndex">pageIndex</param>
        /// <param name="Counts">out Counts</param>
        public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // Counts is filled by the DAL; the page comes back as a table.
            return dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
        }
        /// <summary>
        /// 获得分页数据列表
        /// </summary>
        /// <param name="fldName">要显示的字段列表 * 返回所有字段</param>
        /// <param name="strWhere">strWhere</param>
        /// <param name="orderBy">orderBy</param>
        /// <param name="pageSize">pageSize</param>
        /// <param name="pageIndex">pageIndex</param>
        /// <param name="Counts">out Counts</param>
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // The result stays a table. DataTableToList reads every column by name, so a table
            // narrowed by fldName would not map to models.
            return dal.GetList(fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
        }

        /// <summary>
        /// 获得免登录分页数据集合
        /// </summary>
        /// <param name="strWhere">strWhere</param>
        /// <param name="orderBy">orderBy</param>
        /// <param name="pageSize">pageSize</param>
        /// <param name="pageIndex">pageIndex</param>
        public virtual PageData<BraveRel.Model.ProductEditRecord> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            PageData<BraveRel.Model.ProductEditRecord> model = new PageData<BraveRel.Model.ProductEditRecord>();
            int Counts = 0;
            // Counts receives the DAL's total through the out argument, not the number of rows on
            // this page.
            DataTable dt = GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            // There is no ?? fallback here, so a null table from the DAL throws inside
            // DataTableToList instead of giving an empty page.
            List<BraveRel.Model.ProductEditRecord> details = DataTableToList(dt);
            foreach (var item in details)
            {
                model.Items.Add(item);
            }
            // RecordCount takes the DAL's total, which can differ from the number of items just
            // added.
            model.RecordCount = Counts;

            return model;
        }
        #endregion  基本方法
    }
}
