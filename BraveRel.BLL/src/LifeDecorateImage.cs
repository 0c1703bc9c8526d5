/*
 * Reads and writes decorate-image rows through one DAL.LifeDecorateImage instance held in dal, and
 * turns its DataTable results into Model.LifeDecorateImage objects. Nearly every method passes its
 * arguments unchanged to the matching dal method. Save asks Exists first and then calls Update or
 * Add. The list, single-model and paging reads all pass their tables through DataTableToList. All
 * public methods are virtual and call one another through this, so a subclass that overrides one
 * also changes the methods that use it.
 */
using System;
using System.Data;
using System.Collections.Generic;
using BraveRel.Model;

namespace BraveRel.BLL
{
    /// <summary>
    /// LifeDecorateImage
    /// </summary>
    public class LifeDecorateImage
    {
        /// <summary>
        /// Set once in a constructor and never replaced, so every read and write on one instance
        /// reaches the same DAL object.
        /// </summary>
        private readonly DAL.LifeDecorateImage dal;
        public LifeDecorateImage()
        {
            dal = new DAL.LifeDecorateImage();
        }
        public LifeDecorateImage(string dbName)
        {
            // dbName is handed to the DAL constructor as is, and this class does nothing else with
            // it.
            dal = new DAL.LifeDecorateImage(dbName);
        }
        #region 基础方法
        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public virtual bool Exists(long Id, System.Data.SqlClient.SqlTransaction tran = null)
        {
            // tran defaults to null, so callers outside a transaction can pass only the Id. Save
            // passes its own tran here.
            return dal.Exists(Id, tran);
        }
        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public virtual bool Exists(string where)
        {
            // The where string goes to dal untouched, and this overload has no transaction
            // parameter.
            return dal.Exists(where);
        }

        /// <summary>
        /// 保存一条数据
        /// </summary>
        public virtual bool Save(BraveRel.Model.LifeDecorateImage model)
        {
            // Passing null routes this through the two-argument Save. The Exists, Update and Add
            // steps then run with no transaction, and any subclass overrides of them still apply.
            return this.Save(model, null);
        }
        /// <summary>
        /// 保存一条数据
        /// </summary>
        public virtual bool Save(BraveRel.Model.LifeDecorateImage model, System.Data.SqlClient.SqlTransaction tran)
        {
            // Insert or update is decided only by whether a row with model.Id is found. An unset Id
            // stays at zero and is added unless a row with Id zero exists. The check is made on
            // tran too when one is passed.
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
        public virtual bool Add(BraveRel.Model.LifeDecorateImage model)
        {
            // Calls the one-argument DAL overload rather than passing null to the transaction
            // overload.
            return dal.Add(model);
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.LifeDecorateImage model, System.Data.SqlClient.SqlTransaction tran)
        {
            return dal.Add(model, tran);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.LifeDecorateImage model)
        {
            return dal.Update(model);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.LifeDecorateImage model, System.Data.SqlClient.SqlTransaction tran)
        {
            return dal.Update(model, tran);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(string setAttSql, string where)
        {
            // setAttSql and where are forwarded as raw strings, and the bool result is the one dal
            // returns.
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
            // ids is a single string holding the keys, passed through without parsing or checks
            // here.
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
            // Unlike Delete and DeleteList, this returns an int from dal rather than a bool.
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
        public virtual BraveRel.Model.LifeDecorateImage GetModel(long Id)
        {
            return dal.GetModel(Id);
        }
        public virtual BraveRel.Model.LifeDecorateImage GetModel(string strWhere)
        {
            // Loads and converts every row that matches strWhere, then keeps only the first, so
            // which row wins depends on the order dal returns them in. With no match it returns
            // null rather than throwing.
            List<BraveRel.Model.LifeDecorateImage> list = GetModelList(strWhere);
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
        public virtual List<BraveRel.Model.LifeDecorateImage> GetModelList()
        {
            // Reads dal directly with an empty filter, so an override of GetList(string) is not
            // used here, unlike in GetAllList.
            DataTable dt = dal.GetList("");
            return DataTableToList(dt);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.LifeDecorateImage> GetModelList(string strWhere)
        {
            DataTable dt = dal.GetList(strWhere);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.LifeDecorateImage> GetModelList(int top, string fileNames, string strWhere, string orderBy)
        {
            // fileNames picks the columns, but DataTableToList reads every column by name. The
            // table must still hold Id, DecorateId, SaveName, OldName, Remark, IsTop and
            // OrderIndex, or the row indexer throws.
            DataTable dt = dal.GetList(top, fileNames, strWhere, orderBy);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 获得数据列表(分页)
        /// </summary>
        public virtual List<BraveRel.Model.LifeDecorateImage> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.LifeDecorateImage> DataTableToList(DataTable dt)
        {
            List<BraveRel.Model.LifeDecorateImage> modelList = new List<BraveRel.Model.LifeDecorateImage>();
            // A null dt throws here. An empty table skips the loop and yields an empty list, never
            // null.
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                BraveRel.Model.LifeDecorateImage model;
                for (int n = 0; n < rowsCount; n++)
                {
                    model = new BraveRel.Model.LifeDecorateImage();
                    // DBNull.ToString gives an empty string, so a null column is skipped and the
                    // model keeps its constructor value. A value such as "42" parses to 42, while
                    // text that is not a whole number makes long.Parse throw.
                    if (dt.Rows[n]["Id"].ToString() != "")
                    {
                        model.Id = long.Parse(dt.Rows[n]["Id"].ToString());
                    }
                    if (dt.Rows[n]["DecorateId"].ToString() != "")
                    {
                        model.DecorateId = long.Parse(dt.Rows[n]["DecorateId"].ToString());
                    }
                    // Text columns are copied without the empty check, so a database null becomes
                    // an empty string, not null.
                    model.SaveName = dt.Rows[n]["SaveName"].ToString();
                    model.OldName = dt.Rows[n]["OldName"].ToString();
                    model.Remark = dt.Rows[n]["Remark"].ToString();
                    if (dt.Rows[n]["IsTop"].ToString() != "")
                    {
                        // A bool value's ToString gives "True", which matches only after ToLower,
                        // and "1" covers numeric storage. Any other non-empty text, such as "0" or
                        // "False", sets false, and an empty value leaves IsTop untouched.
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
            // Goes through the virtual GetList(string) with an empty filter, so it returns the
            // same table as GetList("").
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
        public virtual BraveRel.Model.PageData<BraveRel.Model.LifeDecorateImage> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            BraveRel.Model.PageData<BraveRel.Model.LifeDecorateImage> pageData = new BraveRel.Model.PageData<BraveRel.Model.LifeDecorateImage>();
            int Counts = 0;
            // Counts comes back from dal through the out parameter, and this call overwrites its
            // initial zero.
            DataTable dt = GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            foreach (BraveRel.Model.LifeDecorateImage model in DataTableToList(dt))
            {
                pageData.Items.Add(model);
            }
            // RecordCount takes the Counts value from dal, while Items holds only the rows of the
            // returned table.
            pageData.RecordCount = Counts;
            return pageData;
        }
        #endregion  成员方法

    }
}
