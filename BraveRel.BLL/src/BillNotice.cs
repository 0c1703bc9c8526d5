/*
 * Gives callers access to BillNotice records keyed by a Guid Id by passing every call to one
 * BraveRel.DAL.BillNotice object created in the constructor. The write methods come in pairs, with
 * and without a SqlTransaction, and Save picks Add or Update according to Exists. Query methods
 * either hand back the DAL's DataTable or run it through DataTableToList to get model objects.
 * DataTableToList returns an empty list for a null table, so the list-returning methods do not
 * throw when a null table comes back.
 */
using System;
using System.Data;
using System.Collections.Generic;
using BraveRel.Model;
using System.Data.SqlClient;
namespace BraveRel.BLL
{
	
	public class BillNotice
	{
        /// <summary>
        /// Assigned once in a constructor, so the instance keeps using one DAL object for its whole
        /// life.
        /// </summary>
        private readonly BraveRel.DAL.BillNotice dal;
        public BillNotice()
        {
            dal = new BraveRel.DAL.BillNotice();
        }
        public BillNotice(string dbName)
        {
            // dbName goes to the DAL constructor as it is, and its meaning is set there.
            dal = new BraveRel.DAL.BillNotice(dbName);
        }

        #region  Method

        /// <summary>
        /// 指定Id记录是否存在
        /// </summary>
        public virtual bool Exists(Guid Id, SqlTransaction tran = null)
        {
            // The default null is what Save passes when called without a transaction.
            return dal.Exists(Id, tran);
        }
        /// <summary>
        /// 指定条件记录是否存在
        /// </summary>
        public virtual bool Exists(string where)
        {
            // This overload takes no transaction, so it cannot see rows that an open
            // SqlTransaction has not yet committed unless the DAL arranges that.
            return dal.Exists(where);
        }
        /// <summary>
        /// 检测组件是否存在，不存在则增加，存在则修改
        /// </summary>
        public virtual bool Save(BraveRel.Model.BillNotice model)
        {
            // Uses null for tran, so Exists and the chosen Add or Update are all called with a
            // null transaction.
            return Save(model, null);
        }
        /// <summary>
        /// 检测组件是否存在，不存在则增加，存在则修改
        /// </summary>
        public virtual bool Save(BraveRel.Model.BillNotice model, SqlTransaction tran)
        {
            // Only Id decides between insert and update. The existence check is given tran too, so
            // it sees rows written earlier in that transaction.
            bool falg = Exists(model.Id, tran);
            if (falg == false)
            {
                return Add(model, tran);
            }
            else
            {
                return Update(model, tran);
            }
        }

        /// <summary>
        /// 增加组件
        /// </summary>
        public virtual bool Add(BraveRel.Model.BillNotice model)
        {
            return dal.Add(model);
        }
        public virtual bool Add(BraveRel.Model.BillNotice model, SqlTransaction tran)
        {
            return dal.Add(model, tran);
        }

        /// <summary>
        /// 更新组件
        /// </summary>
        public virtual bool Update(BraveRel.Model.BillNotice model)
        {
            return dal.Update(model);
        }
        public virtual bool Update(BraveRel.Model.BillNotice model, SqlTransaction tran)
        {
            return dal.Update(model, tran);
        }

        /// <summary>
        /// 更新符合条件的记录
        /// </summary>
        public virtual bool Update(string setAttSql, string where)
        {
            // setAttSql and where reach the DAL as raw text, so their form must match what the DAL
            // builds into its statement.
            return dal.Update(setAttSql, where);
        }
        public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
        {
            return dal.Update(setAttSql, where, tran);
        }

        /// <summary>
        /// 根据Id删除记录
        /// </summary>
        public virtual bool Delete(Guid Id)
        {
            return dal.Delete(Id);
        }
        public virtual bool Delete(Guid Id, SqlTransaction tran)
        {
            return dal.Delete(Id, tran);
        }

        /// <summary>
        /// 批量删除数据
        /// </summary>
        public virtual bool DeleteList(string ids)
        {
            // The ids string is forwarded unchanged, and the DAL decides how it is read.
            return dal.DeleteList(ids);
        }
        public virtual bool DeleteList(string ids, SqlTransaction tran)
        {
            return dal.DeleteList(ids, tran);
        }

        /// <summary>
        /// 删除满足条件的所有记录
        /// </summary>
        public virtual int DeleteByWhere(string where)
        {
            // Returns the DAL's int, not a bool like Delete and DeleteList.
            return dal.DeleteByWhere(where);
        }
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            return dal.DeleteByWhere(where, tran);
        }

        /// <summary>
        /// 根据id得到一个对象实体
        /// </summary>
        public virtual BraveRel.Model.BillNotice GetModel(Guid Id)
        {
            // Looks the record up through the DAL directly, while GetModel(string) goes through
            // GetModelList and DataTableToList.
            return dal.GetModel(Id);
        }
        /// <summary>
        /// 根据表达式得到一个对象实体
        /// </summary>
        public virtual BraveRel.Model.BillNotice GetModel(string strWhere)
        {
            // Loads and converts every matching row, then returns the first. With no orderBy the
            // first row is whatever the DAL puts first.
            List<BraveRel.Model.BillNotice> li = GetModelList(strWhere);
            if (li.Count > 0)
            {
                return li[0];
            }
            else
            {
                // An empty result gives null, not an exception.
                return null;
            }
        }

        /// <summary>
        /// 列表
        /// </summary>
        public virtual DataTable GetList(string strWhere)
        {
            return dal.GetList(strWhere);
        }

        /// <summary>
        /// 指定列Top列表
        /// </summary>
        public virtual DataTable GetList(int top, string fileNames, string strWhere, string orderBy)
        {
            return dal.GetList(top, fileNames, strWhere, orderBy);
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.BillNotice> GetModelList()
        {
            // Asks the DAL itself for all rows, so an override of this class's GetList(string) has
            // no effect here.
            DataTable ds = dal.GetList("");
            return DataTableToList(ds);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.BillNotice> GetModelList(string strWhere)
        {
            DataTable ds = dal.GetList(strWhere);
            return DataTableToList(ds);
        }
        /// <summary>
        /// 指定列Top获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.BillNotice> GetModelList(int top, string fileNames, string strWhere, string orderBy)
        {
            // A fileNames list that drops a column read without a check below, such as Title or
            // IsRead, makes the conversion throw once any row exists.
            DataTable ds = dal.GetList(top, fileNames, strWhere, orderBy);
            return DataTableToList(ds);
        }
        /// <summary>
        /// 根据分页获取数据列表
        /// </summary>
        public virtual List<BraveRel.Model.BillNotice> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // Counts is set by the DAL and passed out unchanged.
            DataTable ds = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            return DataTableToList(ds);
        }

        /// <summary>
        /// 将DataTable转换为List
        /// </summary>
        public virtual List<BraveRel.Model.BillNotice> DataTableToList(DataTable dt)
        {
            List<BraveRel.Model.BillNotice> modelList = new List<BraveRel.Model.BillNotice>();
            // Returning the empty list here means a null table gives an empty result instead of a
            // NullReferenceException at dt.Rows.
            if (dt == null)
            {
                return modelList;
            }
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                BraveRel.Model.BillNotice model;
                for (int n = 0; n < rowsCount; n++)
                {
                    model = new BraveRel.Model.BillNotice();
                    // A NULL cell becomes an empty string through ToString, so each check like
                    // this keeps the model default for that property. Text that does not parse
                    // throws and ends the whole conversion.
                    if (dt.Rows[n]["Id"].ToString() != "")
                    {
                        model.Id = Guid.Parse(dt.Rows[n]["Id"].ToString());
                    }
                    if (dt.Rows[n]["IsRead"].ToString() != "")
                    {
                        // True for "1" or any casing of "true", such as "True" from a bit column.
                        // Any other non-empty text, for example "0", gives false.
                        if ((dt.Rows[n]["IsRead"].ToString() == "1") || (dt.Rows[n]["IsRead"].ToString().ToLower() == "true"))
                        {
                            model.IsRead = true;
                        }
                        else
                        {
                            model.IsRead = false;
                        }
                    }
                    // Text columns are copied without a check, so NULL Remark, ActionCode,
                    // ActionName, Title or Content arrive as empty strings, not as null.
                    model.Remark = dt.Rows[n]["Remark"].ToString();
                    model.ActionCode = dt.Rows[n]["ActionCode"].ToString();
                    model.ActionName = dt.Rows[n]["ActionName"].ToString();
                    if (dt.Rows[n]["IsCustomerMs"].ToString() != "")
                    {
                        // Follows the same rule as IsRead: "1" or "true" in any casing gives true,
                        // and other non-empty text gives false.
                        if ((dt.Rows[n]["IsCustomerMs"].ToString() == "1") || (dt.Rows[n]["IsCustomerMs"].ToString().ToLower() == "true"))
                        {
                            model.IsCustomerMs = true;
                        }
                        else
                        {
                            model.IsCustomerMs = false;
                        }
                    }
                    if (dt.Rows[n]["QuarazoDataId"].ToString() != "")
                    {
                        model.QuarazoDataId = Guid.Parse(dt.Rows[n]["QuarazoDataId"].ToString());
                    }
                    model.Title = dt.Rows[n]["Title"].ToString();
                    model.Content = dt.Rows[n]["Content"].ToString();
                    if (dt.Rows[n]["CreateTime"].ToString() != "")
                    {
                        // The DateTime becomes culture-formatted text and is parsed back under the
                        // same culture. The default format shows whole seconds, so any fraction of
                        // a second does not survive.
                        model.CreateTime = DateTime.Parse(dt.Rows[n]["CreateTime"].ToString());
                    }
                    if (dt.Rows[n]["AccountType"].ToString() != "")
                    {
                        // int.Parse throws on text that is not an integer or is outside the int
                        // range.
                        model.AccountType = int.Parse(dt.Rows[n]["AccountType"].ToString());
                    }
                    if (dt.Rows[n]["TargetUserId"].ToString() != "")
                    {
                        // Guid.Parse throws on non-empty text that is not a valid Guid form.
                        model.TargetUserId = Guid.Parse(dt.Rows[n]["TargetUserId"].ToString());
                    }
                    if (dt.Rows[n]["SendUserId"].ToString() != "")
                    {
                        model.SendUserId = Guid.Parse(dt.Rows[n]["SendUserId"].ToString());
                    }
                    if (dt.Rows[n]["OrderId"].ToString() != "")
                    {
                        // OrderId is read as a long, so values above the int range load without
                        // overflow.
                        model.OrderId = long.Parse(dt.Rows[n]["OrderId"].ToString());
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
            // Calls the virtual GetList(string), so overriding that method changes this one too.
            return GetList("");
        }
        /// <summary>
        /// 根据分页获取数据列表
        /// </summary>
        public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            return dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
        }
        /// <summary>
        /// 根据某字段分页获取数据列表
        /// </summary>
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // fldName is forwarded as it is, and how it affects the paging is set by the DAL.
            return dal.GetList(fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
        }

        /// <summary>
        /// 得到一个PageData对象
        /// </summary>
        public virtual PageData<BraveRel.Model.BillNotice> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            PageData<BraveRel.Model.BillNotice> pd = new PageData<BraveRel.Model.BillNotice>();
            // Only an initial value, replaced by the out argument of the following call.
            int Counts=0;
            DataTable dt= GetList(strWhere,orderBy,pageSize,pageIndex,out Counts);
            // The converted rows are added to pd.Items one at a time, and RecordCount then takes
            // the count the DAL reported.
            foreach (var item in DataTableToList(dt))
            {
                pd.Items.Add(item);
            }
            pd.RecordCount = Counts;
            return pd;
        }
        #endregion
    }
}
