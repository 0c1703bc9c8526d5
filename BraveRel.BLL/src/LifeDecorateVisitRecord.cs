/*
 * Reads and writes visit rows, each tied to a DecorateId, a manufacturer Guid and a customer Guid,
 * through one DAL.LifeDecorateVisitRecord instance. It converts the DAL's DataTable rows into
 * Model.LifeDecorateVisitRecord objects. Each write, delete and query forwards to dal, most with a
 * second overload that takes a SqlTransaction. Save calls Exists and then Update or Add with the
 * same transaction. DataTableToList is shared by the list, single-model and paging reads, and
 * parses long, Guid, int and DateTime columns from text.
 */
using System;
using System.Data;
using System.Collections.Generic;
using BraveRel.Model;

namespace BraveRel.BLL
{
    /// <summary>
    /// LifeDecorateVisitRecord
    /// </summary>
    public class LifeDecorateVisitRecord
    {
        /// <summary>
        /// Readonly and set only by a constructor, so every call on one instance reaches the same
        /// DAL object.
        /// </summary>
        private readonly DAL.LifeDecorateVisitRecord dal;
        public LifeDecorateVisitRecord()
        {
            dal = new DAL.LifeDecorateVisitRecord();
        }
        public LifeDecorateVisitRecord(string dbName)
        {
            // dbName is passed to the DAL constructor and not stored here.
            dal = new DAL.LifeDecorateVisitRecord(dbName);
        }
        #region 基础方法
        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public virtual bool Exists(long Id, System.Data.SqlClient.SqlTransaction tran = null)
        {
            // tran is optional, and when Save calls this it passes its own transaction along.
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
        /// 保存一条数据
        /// </summary>
        public virtual bool Save(BraveRel.Model.LifeDecorateVisitRecord model)
        {
            // With a null tran this runs the two-argument Save, whose Exists, Update and Add calls
            // are virtual and so follow any subclass overrides.
            return this.Save(model, null);
        }
        /// <summary>
        /// 保存一条数据
        /// </summary>
        public virtual bool Save(BraveRel.Model.LifeDecorateVisitRecord model, System.Data.SqlClient.SqlTransaction tran)
        {
            // A visit found by Id is updated, and anything else is added. A new record left at Id
            // zero is added unless Id zero exists. The existence check is given tran too, so it
            // sees rows written earlier in that transaction.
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
        public virtual bool Add(BraveRel.Model.LifeDecorateVisitRecord model)
        {
            // Uses the DAL overload without a transaction rather than passing null to the
            // transactional one.
            return dal.Add(model);
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.LifeDecorateVisitRecord model, System.Data.SqlClient.SqlTransaction tran)
        {
            return dal.Add(model, tran);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.LifeDecorateVisitRecord model)
        {
            return dal.Update(model);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.LifeDecorateVisitRecord model, System.Data.SqlClient.SqlTransaction tran)
        {
            return dal.Update(model, tran);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(string setAttSql, string where)
        {
            // setAttSql and where reach dal unchanged.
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
            // The ids string is forwarded without splitting or checking.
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
            // Returns dal's int, unlike the bool returned by Delete and DeleteList.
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
        public virtual BraveRel.Model.LifeDecorateVisitRecord GetModel(long Id)
        {
            return dal.GetModel(Id);
        }
        public virtual BraveRel.Model.LifeDecorateVisitRecord GetModel(string strWhere)
        {
            // Loads and converts all matching rows before taking the first, so the result depends
            // on dal's row order. No match returns null.
            List<BraveRel.Model.LifeDecorateVisitRecord> list = GetModelList(strWhere);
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
        public virtual List<BraveRel.Model.LifeDecorateVisitRecord> GetModelList()
        {
            // Queries dal directly, so an override of GetList(string) has no effect on this
            // method.
            DataTable dt = dal.GetList("");
            return DataTableToList(dt);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.LifeDecorateVisitRecord> GetModelList(string strWhere)
        {
            DataTable dt = dal.GetList(strWhere);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.LifeDecorateVisitRecord> GetModelList(int top, string fileNames, string strWhere, string orderBy)
        {
            // DataTableToList indexes all eight visit columns by name, so fileNames must keep
            // them, or the DataRow indexer throws.
            DataTable dt = dal.GetList(top, fileNames, strWhere, orderBy);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 获得数据列表(分页)
        /// </summary>
        public virtual List<BraveRel.Model.LifeDecorateVisitRecord> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.LifeDecorateVisitRecord> DataTableToList(DataTable dt)
        {
            List<BraveRel.Model.LifeDecorateVisitRecord> modelList = new List<BraveRel.Model.LifeDecorateVisitRecord>();
            // Rows is read at once, so a null dt throws. Zero rows return an empty list.
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                BraveRel.Model.LifeDecorateVisitRecord model;
                for (int n = 0; n < rowsCount; n++)
                {
                    model = new BraveRel.Model.LifeDecorateVisitRecord();
                    // DBNull.ToString yields an empty string, so null columns are skipped and keep
                    // the model's defaults. "3" parses to 3, and non-numeric text throws.
                    if (dt.Rows[n]["Id"].ToString() != "")
                    {
                        model.Id = long.Parse(dt.Rows[n]["Id"].ToString());
                    }
                    if (dt.Rows[n]["ManufacturersId"].ToString() != "")
                    {
                        // A Guid value's ToString gives the hyphenated form, which Guid.Parse
                        // turns back into the same Guid. Other text throws FormatException.
                        model.ManufacturersId = Guid.Parse(dt.Rows[n]["ManufacturersId"].ToString());
                    }
                    if (dt.Rows[n]["DecorateId"].ToString() != "")
                    {
                        model.DecorateId = long.Parse(dt.Rows[n]["DecorateId"].ToString());
                    }
                    if (dt.Rows[n]["CustomerId"].ToString() != "")
                    {
                        model.CustomerId = Guid.Parse(dt.Rows[n]["CustomerId"].ToString());
                    }
                    // Account and Remark skip the empty check, so a database null ends up as an
                    // empty string rather than null.
                    model.Account = dt.Rows[n]["Account"].ToString();
                    model.Remark = dt.Rows[n]["Remark"].ToString();
                    if (dt.Rows[n]["VisitSource"].ToString() != "")
                    {
                        // VisitSource is kept as the parsed int, and this class does not limit its
                        // range.
                        model.VisitSource = int.Parse(dt.Rows[n]["VisitSource"].ToString());
                    }
                    if (dt.Rows[n]["VisitTime"].ToString() != "")
                    {
                        // DateTime.ToString and DateTime.Parse both use the current culture, so a
                        // DateTime column value reads back with the same date and time to the
                        // second. The default pattern has no fractional seconds, so any
                        // milliseconds are dropped.
                        model.VisitTime = DateTime.Parse(dt.Rows[n]["VisitTime"].ToString());
                    }
                    // Models are appended one per row, in table order.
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
            // Calls the virtual GetList(string) with an empty filter instead of calling dal, so an
            // override changes this too.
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
            // fldName is forwarded as given. The table is returned without going through
            // DataTableToList, so a narrowed column set causes no error here.
            return dal.GetList(fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
        }
        /// <summary>
        /// 获得分页数据
        /// </summary>
        public virtual BraveRel.Model.PageData<BraveRel.Model.LifeDecorateVisitRecord> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            BraveRel.Model.PageData<BraveRel.Model.LifeDecorateVisitRecord> pageData = new BraveRel.Model.PageData<BraveRel.Model.LifeDecorateVisitRecord>();
            int Counts = 0;
            // This call assigns Counts through its out argument, replacing the zero above.
            DataTable dt = GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            foreach (BraveRel.Model.LifeDecorateVisitRecord model in DataTableToList(dt))
            {
                pageData.Items.Add(model);
            }
            // RecordCount is Counts as reported by dal, while Items only has the converted rows of
            // the returned table.
            pageData.RecordCount = Counts;
            return pageData;
        }
        #endregion  成员方法

    }
}
