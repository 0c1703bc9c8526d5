/*
 * Links decorate records with products through one DAL.LifeDecorateProduct instance and maps its
 * DataTable rows to Model.LifeDecorateProduct objects. Writes, deletes and table reads are
 * one-line forwards to dal, most with an overload that takes a SqlTransaction. Save decides
 * between insert and update by calling Exists first, then hands the same transaction to Update or
 * Add. List, single-model and page reads all share DataTableToList, which parses each column from
 * its text form.
 */
using System;
using System.Data;
using System.Collections.Generic;
using BraveRel.Model;

namespace BraveRel.BLL
{
    /// <summary>
    /// LifeDecorateProduct
    /// </summary>
    public class LifeDecorateProduct
    {
        /// <summary>
        /// Assigned only in the constructors. Because it is readonly, the DAL object an instance
        /// uses cannot change after construction.
        /// </summary>
        private readonly DAL.LifeDecorateProduct dal;
        public LifeDecorateProduct()
        {
            dal = new DAL.LifeDecorateProduct();
        }
        public LifeDecorateProduct(string dbName)
        {
            // dbName goes to the DAL constructor and is not kept by this class.
            dal = new DAL.LifeDecorateProduct(dbName);
        }
        #region 基础方法
        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public virtual bool Exists(long Id, System.Data.SqlClient.SqlTransaction tran = null)
        {
            // With tran left null, the check runs outside any transaction.
            return dal.Exists(Id, tran);
        }
        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public virtual bool Exists(string where)
        {
            // where is handed to dal unchanged, and this form has no transaction overload.
            return dal.Exists(where);
        }

        /// <summary>
        /// 保存一条数据
        /// </summary>
        public virtual bool Save(BraveRel.Model.LifeDecorateProduct model)
        {
            // A null tran sends this through the two-argument Save. Since Exists, Update and Add
            // are virtual, a subclass can change either branch.
            return this.Save(model, null);
        }
        /// <summary>
        /// 保存一条数据
        /// </summary>
        public virtual bool Save(BraveRel.Model.LifeDecorateProduct model, System.Data.SqlClient.SqlTransaction tran)
        {
            // Only model.Id decides between Update and Add. A link with Id zero is added unless a
            // row with Id zero exists. The existence check is given tran too, so it sees rows
            // written earlier in that transaction.
            if (Exists(model.Id, tran))
            {
                //更新其它字段
                return Update(model, tran);
            }
            //执行添加操作
            return Add(model, tran);
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.LifeDecorateProduct model)
        {
            // Calls the DAL overload that has no transaction parameter, not the transactional one
            // with null.
            return dal.Add(model);
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.LifeDecorateProduct model, System.Data.SqlClient.SqlTransaction tran)
        {
            return dal.Add(model, tran);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.LifeDecorateProduct model)
        {
            return dal.Update(model);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.LifeDecorateProduct model, System.Data.SqlClient.SqlTransaction tran)
        {
            return dal.Update(model, tran);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(string setAttSql, string where)
        {
            // Both strings are forwarded verbatim to dal.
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
        /// 批量删除
        /// </summary>
        public virtual bool DeleteList(string ids)
        {
            // ids arrives as one string and is not split or checked before reaching dal.
            return dal.DeleteList(ids);
        }
        /// <summary>
        /// 批量删除
        /// </summary>
        public virtual bool DeleteList(string ids, System.Data.SqlClient.SqlTransaction tran)
        {
            return dal.DeleteList(ids, tran);
        }
        /// <summary>
        /// 按条件删除
        /// </summary>
        public virtual int DeleteByWhere(string where)
        {
            // Returns the int from dal, whereas Delete and DeleteList return a bool.
            return dal.DeleteByWhere(where);
        }
        /// <summary>
        /// 按条件删除
        /// </summary>
        public virtual int DeleteByWhere(string where, System.Data.SqlClient.SqlTransaction tran)
        {
            return dal.DeleteByWhere(where, tran);
        }
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual BraveRel.Model.LifeDecorateProduct GetModel(long Id)
        {
            return dal.GetModel(Id);
        }
        public virtual BraveRel.Model.LifeDecorateProduct GetModel(string strWhere)
        {
            // Every matching row is loaded and converted, then only the first is kept. With none,
            // null is returned instead of an exception.
            List<BraveRel.Model.LifeDecorateProduct> list = GetModelList(strWhere);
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
        public virtual List<BraveRel.Model.LifeDecorateProduct> GetModelList()
        {
            // Calls dal directly with an empty filter, while GetAllList reaches the same query
            // through the virtual GetList(string).
            DataTable dt = dal.GetList("");
            return DataTableToList(dt);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.LifeDecorateProduct> GetModelList(string strWhere)
        {
            DataTable dt = dal.GetList(strWhere);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.LifeDecorateProduct> GetModelList(int top, string fileNames, string strWhere, string orderBy)
        {
            // DataTableToList reads all seven product-link columns by name, so fileNames must
            // leave them in the table or the DataRow indexer throws.
            DataTable dt = dal.GetList(top, fileNames, strWhere, orderBy);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 获得数据列表(分页)
        /// </summary>
        public virtual List<BraveRel.Model.LifeDecorateProduct> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.LifeDecorateProduct> DataTableToList(DataTable dt)
        {
            List<BraveRel.Model.LifeDecorateProduct> modelList = new List<BraveRel.Model.LifeDecorateProduct>();
            // A null dt fails on Rows, and an empty table gives back an empty list.
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                BraveRel.Model.LifeDecorateProduct model;
                for (int n = 0; n < rowsCount; n++)
                {
                    model = new BraveRel.Model.LifeDecorateProduct();
                    if (dt.Rows[n]["Id"].ToString() != "")
                    {
                        // An empty string, which is what DBNull.ToString returns, skips the parse
                        // and keeps the model's own default. "15" gives 15, and text that is not
                        // an integer throws.
                        model.Id = long.Parse(dt.Rows[n]["Id"].ToString());
                    }
                    if (dt.Rows[n]["DecorateId"].ToString() != "")
                    {
                        model.DecorateId = long.Parse(dt.Rows[n]["DecorateId"].ToString());
                    }
                    if (dt.Rows[n]["ProductId"].ToString() != "")
                    {
                        model.ProductId = long.Parse(dt.Rows[n]["ProductId"].ToString());
                    }
                    if (dt.Rows[n]["UnitId"].ToString() != "")
                    {
                        // UnitId follows the same rule as the other ids: an empty value keeps the
                        // default, and anything else must parse as a long.
                        model.UnitId = long.Parse(dt.Rows[n]["UnitId"].ToString());
                    }
                    // Remark has no empty check, so a database null is stored as an empty string.
                    model.Remark = dt.Rows[n]["Remark"].ToString();
                    if (dt.Rows[n]["IsTop"].ToString() != "")
                    {
                        // A bool value's ToString is "True", which only matches after ToLower, and
                        // a stored 1 matches the first test. "0", "False" and any other text give
                        // false, while an empty value skips IsTop altogether.
                        if ((dt.Rows[n]["IsTop"].ToString() == "1") || (dt.Rows[n]["IsTop"].ToString().ToLower() == "true"))
                        {
                            model.IsTop = true;
                        }
                        else
                        {
                            model.IsTop = false;
                        }
                    }
                    if (dt.Rows[n]["OrderIndex"].ToString() != "")
                    {
                        // int.Parse rejects values outside the int range as well as non-numeric
                        // text.
                        model.OrderIndex = int.Parse(dt.Rows[n]["OrderIndex"].ToString());
                    }
                    modelList.Add(model);
                }
            }
            return modelList;
        }

        /// <summary>
        /// 获得自定义数据列表(不分页)
        /// </summary>
        public virtual DataTable GetAllList()
        {
            // Uses the virtual GetList(string), so a subclass override of it also changes this
            // result.
            return GetList("");
        }
        /// <summary>
        /// 获得自定义数据列表(分页)
        /// </summary>
        public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            return dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
        }
        /// <summary>
        /// 获得自定义数据列表(分页)
        /// </summary>
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            return dal.GetList(fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
        }
        /// <summary>
        /// 获得分页数据
        /// </summary>
        public virtual BraveRel.Model.PageData<BraveRel.Model.LifeDecorateProduct> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            BraveRel.Model.PageData<BraveRel.Model.LifeDecorateProduct> pageData = new BraveRel.Model.PageData<BraveRel.Model.LifeDecorateProduct>();
            int Counts = 0;
            // The out argument of this call fills Counts, replacing the zero above.
            DataTable dt = GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            foreach (BraveRel.Model.LifeDecorateProduct model in DataTableToList(dt))
            {
                // Items receives one model per row, in table order.
                pageData.Items.Add(model);
            }
            // RecordCount takes Counts from dal and is set apart from Items, which holds only the
            // converted rows of the returned table.
            pageData.RecordCount = Counts;
            return pageData;
        }
        #endregion  成员方法

    }
}
