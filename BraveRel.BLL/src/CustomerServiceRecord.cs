/*
 * Gives callers access to customer service chat record rows through the
 * BraveRel.DAL.CustomerServiceRecord object kept in dal, forwarding nearly every call to it.
 * DataTable results are mapped to BraveRel.Model.CustomerServiceRecord objects by DataTableToList,
 * which GetModelList, GetModel(string) and GetPageData all use. Save picks Add or Update from the
 * result of Exists, and the overloads that take a SqlTransaction pass it through so a group of
 * writes can share one transaction.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using BraveRel.Model;
using System.Collections.Generic;
namespace BraveRel.BLL
{
    /// <summary>
    /// 客服聊天记录
    /// </summary>
    public class CustomerServiceRecord
    {
        #region 构造函数
        /// <summary>
        /// Readonly and set only by a constructor, so the data access object cannot change after
        /// the instance is built.
        /// </summary>
        private readonly BraveRel.DAL.CustomerServiceRecord dal;
        /// <summary>
        /// 构造函数
        /// </summary>
        public CustomerServiceRecord()
        {
            this.dal = new BraveRel.DAL.CustomerServiceRecord();
        }
        /// <summary>
        /// 构造函数
        /// </summary>
        public CustomerServiceRecord(string dbName)
        {
            // dbName goes to the data access constructor as given; nothing here inspects it.
            this.dal = new BraveRel.DAL.CustomerServiceRecord(dbName);
        }
        #endregion

        #region 公共方法
        #region Exists是否存在
        /// <summary>
        /// 是否存在
        /// </summary>
        public virtual bool Exists(Int64 Id, SqlTransaction tran = null)
        {
            // The optional tran lets the same method serve both plain calls and calls inside a
            // caller's transaction.
            return dal.Exists(Id, tran);
        }

        /// <summary>
        /// 是否存在
        /// </summary>
        public virtual bool Exists(string where)
        {
            return dal.Exists(where);
        }
        #endregion

        #region Save添加或更新
        /// <summary>
        /// 添加或更新
        /// </summary>
        public virtual bool Save(BraveRel.Model.CustomerServiceRecord model)
        {
            // A null transaction is passed on, so the existence check and the following write are
            // not grouped.
            return Save(model, null);
        }

        /// <summary>
        /// 添加或更新
        /// </summary>
        public virtual bool Save(BraveRel.Model.CustomerServiceRecord model, SqlTransaction tran)
        {
            // The decision rests only on whether a row with model.Id already exists, checked on
            // tran too. Exists, Update and Add are virtual, so their overrides take effect here
            // too.
            if (Exists(model.Id, tran))
            {
                return Update(model, tran);
            }
            else
            {
                return Add(model, tran);
            }
        }
        #endregion

        #region Add添加
        /// <summary>
        /// 添加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.CustomerServiceRecord model)
        {
            return dal.Add(model);
        }

        /// <summary>
        /// 添加一条数据（事务）
        /// </summary>
        public virtual bool Add(BraveRel.Model.CustomerServiceRecord model, SqlTransaction tran)
        {
            return dal.Add(model, tran);
        }
        #endregion

        #region Update更新
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.CustomerServiceRecord model)
        {
            return dal.Update(model);
        }

        /// <summary>
        /// 更新一条数据（事务）
        /// </summary>
        public virtual bool Update(BraveRel.Model.CustomerServiceRecord model, SqlTransaction tran)
        {
            return dal.Update(model, tran);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(string setAttSql, string where)
        {
            // Both strings are forwarded untouched; what they must contain is up to dal.
            return dal.Update(setAttSql, where);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
        {
            return dal.Update(setAttSql, where, tran);
        }
        #endregion

        #region Delete删除
        /// <summary>
        /// 删除数据
        /// </summary>
        public virtual bool Delete(Int64 Id)
        {
            return dal.Delete(Id);
        }

        /// <summary>
        /// 删除数据（事务）
        /// </summary>
        public virtual bool Delete(Int64 Id, SqlTransaction tran)
        {
            return dal.Delete(Id, tran);
        }

        /// <summary>
        /// 删除数据
        /// </summary>
        public virtual bool DeleteList(string ids)
        {
            return dal.DeleteList(ids);
        }

        /// <summary>
        /// 删除数据（事务）
        /// </summary>
        public virtual bool DeleteList(string ids, SqlTransaction tran)
        {
            return dal.DeleteList(ids, tran);
        }

        /// <summary>
        /// 删除数据by条件
        /// </summary>
        public virtual int DeleteByWhere(string where)
        {
            // The returned int comes from dal as is, unlike the bool that Delete and DeleteList
            // return.
            return dal.DeleteByWhere(where);
        }

        /// <summary>
        /// 删除数据by条件（事务）
        /// </summary>
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            return dal.DeleteByWhere(where, tran);
        }
        #endregion

        #region GetModel得到模型实体
        /// <summary>
        /// 得到模型实体
        /// </summary>
        public virtual BraveRel.Model.CustomerServiceRecord GetModel(Int64 Id)
        {
            return dal.GetModel(Id);
        }

        /// <summary>
        /// 得到模型实体by条件
        /// </summary>
        public virtual BraveRel.Model.CustomerServiceRecord GetModel(string strWhere)
        {
            // Every matching row is loaded and converted through the virtual GetModelList before
            // the first is taken; which record is first follows dal's row order.
            List<BraveRel.Model.CustomerServiceRecord> modelList = GetModelList(strWhere);
            if (modelList.Count > 0)
            {
                return modelList[0];
            }
            else
            {
                // With no match, null is returned rather than an exception thrown.
                return null;
            }
        }
        #endregion

        #region GetList得到列表
        /// <summary>
        /// 得到列表by条件
        /// </summary>
        public virtual DataTable GetList(string strWhere)
        {
            return dal.GetList(strWhere);
        }

        /// <summary>
        /// 得到前几行列表by条件
        /// </summary>
        public virtual DataTable GetList(int top, string fileNames, string strWhere, string orderBy)
        {
            return dal.GetList(top, fileNames, strWhere, orderBy);
        }

        /// <summary>
        /// 得到模型实体列表
        /// </summary>
        public virtual List<BraveRel.Model.CustomerServiceRecord> GetModelList()
        {
            // Uses dal.GetList rather than the virtual GetList(string), so an override of that
            // overload does not reach here, though it does reach GetAllList.
            DataTable dt = dal.GetList("");
            return DataTableToList(dt);
        }
        /// <summary>
        /// 得到模型实体列表by条件
        /// </summary>
        public virtual List<BraveRel.Model.CustomerServiceRecord> GetModelList(string strWhere)
        {
            DataTable dt = dal.GetList(strWhere);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 得到模型实体列表by条件
        /// </summary>
        public virtual List<BraveRel.Model.CustomerServiceRecord> GetModelList(int top, string fileNames, string strWhere, string orderBy)
        {
            DataTable dt = dal.GetList(top, fileNames, strWhere, orderBy);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 得到模型实体列表by查询条数、条件、排序
        /// </summary>
        public virtual List<BraveRel.Model.CustomerServiceRecord> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 得到模型实体列表
        /// </summary>
        public virtual List<BraveRel.Model.CustomerServiceRecord> DataTableToList(DataTable dt)
        {
            List<BraveRel.Model.CustomerServiceRecord> modelList = new List<BraveRel.Model.CustomerServiceRecord>();
            // Zero rows give an empty list; a null table throws at this line.
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                BraveRel.Model.CustomerServiceRecord model;
                for (int n = 0; n < rowsCount; n++)
                {
                    model = new BraveRel.Model.CustomerServiceRecord();
                    // ToString turns DBNull into "", so this test leaves the property at its
                    // default for null columns. Text that is not a whole number makes Int64.Parse
                    // throw FormatException, and a table missing a named column throws.
                    if (dt.Rows[n]["Id"].ToString() != "")
                    {
                        model.Id = Int64.Parse(dt.Rows[n]["Id"].ToString());
                    }
                    if (dt.Rows[n]["SenderUserId"].ToString() != "")
                    {
                        // Sender and target ids are parsed separately, so a null in one leaves
                        // only that Guid at its default; malformed Guid text throws
                        // FormatException.
                        model.SenderUserId = Guid.Parse(dt.Rows[n]["SenderUserId"].ToString());
                    }
                    if (dt.Rows[n]["TargetUserId"].ToString() != "")
                    {
                        model.TargetUserId = Guid.Parse(dt.Rows[n]["TargetUserId"].ToString());
                    }
                    // SendContent and Remark are copied with no empty test, so a null becomes "".
                    model.SendContent = dt.Rows[n]["SendContent"].ToString();
                    if (dt.Rows[n]["SendTime"].ToString() != "")
                    {
                        // Parsing the current-culture text loses fractions of a second:
                        // 14:02:09.600 is read as 14:02:09.
                        model.SendTime = DateTime.Parse(dt.Rows[n]["SendTime"].ToString());
                    }
                    // ReceiptTime has its own empty check, so a row with a SendTime but a null
                    // ReceiptTime sets only SendTime and leaves ReceiptTime at the model's
                    // default.
                    if (dt.Rows[n]["ReceiptTime"].ToString() != "")
                    {
                        model.ReceiptTime = DateTime.Parse(dt.Rows[n]["ReceiptTime"].ToString());
                    }
                    if (dt.Rows[n]["IsRead"].ToString() != "")
                    {
                        // "1" or "true" in any casing gives true, which covers a bit column's
                        // "True"; any other non-empty value gives false, and an empty value leaves
                        // IsRead unset.
                        if ((dt.Rows[n]["IsRead"].ToString() == "1") || (dt.Rows[n]["IsRead"].ToString().ToLower() == "true"))
                        {
                            model.IsRead = true;
                        }
                        else
                        {
                            model.IsRead = false;
                        }
                    }
                    model.Remark = dt.Rows[n]["Remark"].ToString();

                    modelList.Add(model);
                }
            }
            return modelList;
        }

        /// <summary>
        /// 得到所有列表
        /// </summary>
        public virtual DataTable GetAllList()
        {
            // Routes through the virtual GetList(string) with no condition, so overrides of that
            // overload take effect.
            return GetList("");
        }
        /// <summary>
        /// GetList by sql where order by pagesize pageindex
        /// </summary>
        public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            return dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
        }

        /// <summary>
        /// 存储过程分页
        /// </summary>
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            return dal.GetList(fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
        }

        /// <summary>
        /// 得到分页数据
        /// </summary>
        public virtual PageData<BraveRel.Model.CustomerServiceRecord> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            PageData<BraveRel.Model.CustomerServiceRecord> pageData = new PageData<BraveRel.Model.CustomerServiceRecord>();
            int Counts = 0; ;
            // The out parameter overwrites the zero set on the previous line.
            DataTable dt = GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);

            List<BraveRel.Model.CustomerServiceRecord> modelList = DataTableToList(dt);
            foreach (BraveRel.Model.CustomerServiceRecord model in modelList)
            {
                pageData.Items.Add(model);
            }
            // The count reported by dal becomes RecordCount regardless of Items.Count: if dal
            // returns 15 rows and reports 60, Items has 15 and RecordCount is 60.
            pageData.RecordCount = Counts;
            return pageData;
        }
        #endregion
        #endregion
    }
}
