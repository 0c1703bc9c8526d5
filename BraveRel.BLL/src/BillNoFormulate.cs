/*
 * Wraps the BillNoFormulate table for callers by forwarding each existence check, insert, update,
 * delete and query to a BraveRel.DAL.BillNoFormulate object created once in the constructor. Most
 * write operations come in pairs: one runs alone and one takes a SqlTransaction. Save chooses
 * between Add and Update by calling Exists first. Reads return either the DAL's DataTable as it is
 * or, through DataTableToList, a list of model objects built row by row. GetModel(string) and
 * GetPageData are built on the list and paging calls of this class, not on the DAL directly.
 */
using System;
using System.Data;
using System.Collections.Generic;
using BraveRel.Model;
using System.Data.SqlClient;
namespace BraveRel.BLL
{
	
	public class BillNoFormulate
	{
        /// <summary>
        /// Set only in a constructor and never replaced, so every call on one instance reaches the
        /// same DAL object, and with the second constructor the same dbName.
        /// </summary>
        private readonly BraveRel.DAL.BillNoFormulate dal;
        public BillNoFormulate()
        {
            dal = new BraveRel.DAL.BillNoFormulate();
        }
        public BillNoFormulate(string dbName)
        {
            // dbName is handed to the DAL constructor unchanged, and what it selects is decided
            // there.
            dal = new BraveRel.DAL.BillNoFormulate(dbName);
        }

        #region  Method

        /// <summary>
        /// 指定Id记录是否存在
        /// </summary>
        public virtual bool Exists(long Id, SqlTransaction tran = null)
        {
            // tran defaults to null, which is also what the one-argument Save ends up passing
            // here.
            return dal.Exists(Id, tran);
        }
        /// <summary>
        /// 指定条件记录是否存在
        /// </summary>
        public virtual bool Exists(string where)
        {
            // The where text goes to the DAL unchanged, and no transaction can be given to this
            // overload.
            return dal.Exists(where);
        }
        /// <summary>
        /// 检测组件是否存在，不存在则增加，存在则修改
        /// </summary>
        public virtual bool Save(BraveRel.Model.BillNoFormulate model)
        {
            // Passes null as tran, so both the existence check and the chosen write receive a null
            // transaction.
            return Save(model, null);
        }
        /// <summary>
        /// 检测组件是否存在，不存在则增加，存在则修改
        /// </summary>
        public virtual bool Save(BraveRel.Model.BillNoFormulate model, SqlTransaction tran)
        {
            // The choice between insert and update rests on Id alone. The existence check is given
            // tran too, so it sees rows written earlier in that transaction.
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
        public virtual bool Add(BraveRel.Model.BillNoFormulate model)
        {
            return dal.Add(model);
        }
        public virtual bool Add(BraveRel.Model.BillNoFormulate model, SqlTransaction tran)
        {
            return dal.Add(model, tran);
        }

        /// <summary>
        /// 更新组件
        /// </summary>
        public virtual bool Update(BraveRel.Model.BillNoFormulate model)
        {
            return dal.Update(model);
        }
        public virtual bool Update(BraveRel.Model.BillNoFormulate model, SqlTransaction tran)
        {
            return dal.Update(model, tran);
        }

        /// <summary>
        /// 更新符合条件的记录
        /// </summary>
        public virtual bool Update(string setAttSql, string where)
        {
            // Both strings pass to the DAL untouched, so the caller must write the assignment text
            // and the condition text in the form the DAL expects.
            return dal.Update(setAttSql, where);
        }
        public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
        {
            return dal.Update(setAttSql, where, tran);
        }

        /// <summary>
        /// 根据Id删除记录
        /// </summary>
        public virtual bool Delete(long Id)
        {
            return dal.Delete(Id);
        }
        public virtual bool Delete(long Id, SqlTransaction tran)
        {
            return dal.Delete(Id, tran);
        }

        /// <summary>
        /// 批量删除数据
        /// </summary>
        public virtual bool DeleteList(string ids)
        {
            // ids is one string passed through as it is, and how it is split into single Ids is up
            // to the DAL.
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
            // Unlike the other deletes, this returns the int the DAL gives back rather than a
            // bool.
            return dal.DeleteByWhere(where);
        }
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            return dal.DeleteByWhere(where, tran);
        }

        /// <summary>
        /// 根据id得到一个对象实体
        /// </summary>
        public virtual BraveRel.Model.BillNoFormulate GetModel(long Id)
        {
            return dal.GetModel(Id);
        }
        /// <summary>
        /// 根据表达式得到一个对象实体
        /// </summary>
        public virtual BraveRel.Model.BillNoFormulate GetModel(string strWhere)
        {
            // Builds models for every matching row and then keeps only the first. No orderBy is
            // given, so which row comes first depends on the order the DAL returns. It calls the
            // virtual GetModelList, so an override of that method changes this one too.
            List<BraveRel.Model.BillNoFormulate> li = GetModelList(strWhere);
            if (li.Count > 0)
            {
                return li[0];
            }
            else
            {
                // No match gives null rather than an exception, so callers must check the result
                // before using it.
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
        public virtual List<BraveRel.Model.BillNoFormulate> GetModelList()
        {
            // Calls the DAL directly instead of this class's virtual GetList(string), so
            // overriding GetList does not change what this method loads.
            DataTable ds = dal.GetList("");
            return DataTableToList(ds);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.BillNoFormulate> GetModelList(string strWhere)
        {
            DataTable ds = dal.GetList(strWhere);
            return DataTableToList(ds);
        }
        /// <summary>
        /// 指定列Top获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.BillNoFormulate> GetModelList(int top, string fileNames, string strWhere, string orderBy)
        {
            // If fileNames leaves out any column that DataTableToList reads without a check, such
            // as Id or Prefix, the conversion throws as soon as there is a row.
            DataTable ds = dal.GetList(top, fileNames, strWhere, orderBy);
            return DataTableToList(ds);
        }
        /// <summary>
        /// 根据分页获取数据列表
        /// </summary>
        public virtual List<BraveRel.Model.BillNoFormulate> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // Counts is filled by the DAL and returned untouched. The list covers only the rows
            // that this call returned.
            DataTable ds = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            return DataTableToList(ds);
        }

        /// <summary>
        /// 将DataTable转换为List
        /// </summary>
        public virtual List<BraveRel.Model.BillNoFormulate> DataTableToList(DataTable dt)
        {
            // Returns an empty list when the table has no rows. A null table throws at dt.Rows,
            // because there is no null check here.
            List<BraveRel.Model.BillNoFormulate> modelList = new List<BraveRel.Model.BillNoFormulate>();
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                BraveRel.Model.BillNoFormulate model;
                for (int n = 0; n < rowsCount; n++)
                {
                    model = new BraveRel.Model.BillNoFormulate();
                    // A DBNull cell becomes an empty string through ToString, so each check like
                    // this leaves the property at its model default when the column is NULL.
                    // Non-empty text that does not parse, or an integer out of range, makes the
                    // Parse call throw and stops the whole conversion.
                    if (dt.Rows[n]["Id"].ToString() != "")
                    {
                        model.Id = long.Parse(dt.Rows[n]["Id"].ToString());
                    }
                    if (dt.Rows[n]["SerialType"].ToString() != "")
                    {
                        model.SerialType = int.Parse(dt.Rows[n]["SerialType"].ToString());
                    }
                    // String columns are copied without a check, so a NULL Split arrives as an
                    // empty string, not as null.
                    model.Split=dt.Rows[n]["Split"].ToString();
                    if (dt.Rows[n]["CreateTime"].ToString() != "")
                    {
                        // The cell is turned into text with the current culture and read back with
                        // DateTime.Parse under the same culture. The default text form shows whole
                        // seconds, so any fraction of a second is lost.
                        model.CreateTime = DateTime.Parse(dt.Rows[n]["CreateTime"].ToString());
                    }
                    if (dt.Rows[n]["UpdateTime"].ToString() != "")
                    {
                        model.UpdateTime = DateTime.Parse(dt.Rows[n]["UpdateTime"].ToString());
                    }
                    if (dt.Rows[n]["release"].ToString() != "")
                    {
                        // Reads "1" or any casing of "true" as true, so a bit column shown as
                        // "True" becomes true. Any other non-empty text, such as "0" or "False",
                        // gives false.
                        if ((dt.Rows[n]["release"].ToString() == "1") || (dt.Rows[n]["release"].ToString().ToLower() == "true"))
                        {
                            model.release = true;
                        }
                        else
                        {
                            model.release = false;
                        }
                    }
                    if (dt.Rows[n]["QuarazoDataId"].ToString() != "")
                    {
                        // Guid.Parse accepts the usual Guid text forms, and any other non-empty
                        // text throws a FormatException.
                        model.QuarazoDataId = Guid.Parse(dt.Rows[n]["QuarazoDataId"].ToString());
                    }
                    if (dt.Rows[n]["BillType"].ToString() != "")
                    {
                        model.BillType = int.Parse(dt.Rows[n]["BillType"].ToString());
                    }
                    model.Prefix = dt.Rows[n]["Prefix"].ToString();
                    if (dt.Rows[n]["DateType"].ToString() != "")
                    {
                        model.DateType = int.Parse(dt.Rows[n]["DateType"].ToString());
                    }
                    if (dt.Rows[n]["SerialDigit"].ToString() != "")
                    {
                        model.SerialDigit = int.Parse(dt.Rows[n]["SerialDigit"].ToString());
                    }
                    if (dt.Rows[n]["SerialInitValue"].ToString() != "")
                    {
                        model.SerialInitValue = int.Parse(dt.Rows[n]["SerialInitValue"].ToString());
                    }
                    if (dt.Rows[n]["SerialIndex"].ToString() != "")
                    {
                        // SerialIndex is parsed as a long, unlike the int serial fields around it,
                        // so values above the int range load here without overflow.
                        model.SerialIndex = long.Parse(dt.Rows[n]["SerialIndex"].ToString());
                    }
                    if (dt.Rows[n]["SerialDate"].ToString() != "")
                    {
                        model.SerialDate = DateTime.Parse(dt.Rows[n]["SerialDate"].ToString());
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
            // Goes through the virtual GetList(string), so an override of that method also changes
            // what this one returns.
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
            // fldName is passed on unchanged, and its role in the paging is decided by the DAL.
            return dal.GetList(fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
        }

        /// <summary>
        /// 得到一个PageData对象
        /// </summary>
        public virtual PageData<BraveRel.Model.BillNoFormulate> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            PageData<BraveRel.Model.BillNoFormulate> pd = new PageData<BraveRel.Model.BillNoFormulate>();
            // The 0 is only a starting value, because the out argument of the next call overwrites
            // it.
            int Counts=0;
            DataTable dt= GetList(strWhere,orderBy,pageSize,pageIndex,out Counts);
            // Copies the converted rows one by one into pd.Items, so pd holds model objects for
            // the returned page, while RecordCount carries the count the DAL reported.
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
