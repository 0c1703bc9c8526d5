/*
 * Gives callers access to BillOperationLog records keyed by a Guid Id through a single
 * BraveRel.DAL.BillOperationLog instance made in the constructor. Calls are forwarded one to one,
 * and writes are offered both with and without a SqlTransaction. Save runs Exists first to choose
 * between Add and Update. Reads return the DAL's DataTable or a model list built by
 * DataTableToList, and GetModel(string) and GetPageData are built on top of those list and paging
 * methods.
 */
using System;
using System.Data;
using System.Collections.Generic;
using BraveRel.Model;
using System.Data.SqlClient;
namespace BraveRel.BLL
{
    /// <summary>
    /// 代收金额操作日志表
    /// </summary>
    public class BillOperationLog
    {
        /// <summary>
        /// Set only in a constructor, so all calls on an instance share this one DAL object.
        /// </summary>
        private readonly BraveRel.DAL.BillOperationLog dal;
        public BillOperationLog()
        {
            dal = new BraveRel.DAL.BillOperationLog();
        }
        public BillOperationLog(string dbName)
        {
            // dbName is passed straight to the DAL constructor.
            dal = new BraveRel.DAL.BillOperationLog(dbName);
        }

        #region  Method

        /// <summary>
        /// 指定Id记录是否存在
        /// </summary>
        public virtual bool Exists(Guid Id, SqlTransaction tran = null)
        {
            // tran defaults to null, the value Save uses when it is called without a transaction.
            return dal.Exists(Id, tran);
        }
        /// <summary>
        /// 指定条件记录是否存在
        /// </summary>
        public virtual bool Exists(string where)
        {
            // The condition text goes to the DAL unchanged, and there is no transaction parameter
            // here.
            return dal.Exists(where);
        }
        /// <summary>
        /// 检测组件是否存在，不存在则增加，存在则修改
        /// </summary>
        public virtual bool Save(BraveRel.Model.BillOperationLog model)
        {
            // Supplies null as the transaction for both the existence check and the write that
            // follows.
            return Save(model, null);
        }
        /// <summary>
        /// 检测组件是否存在，不存在则增加，存在则修改
        /// </summary>
        public virtual bool Save(BraveRel.Model.BillOperationLog model, SqlTransaction tran)
        {
            // Insert or update is chosen by Id alone. The existence check is given tran too, so it
            // sees rows written earlier in that transaction.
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
        public virtual bool Add(BraveRel.Model.BillOperationLog model)
        {
            return dal.Add(model);
        }
        public virtual bool Add(BraveRel.Model.BillOperationLog model, SqlTransaction tran)
        {
            return dal.Add(model, tran);
        }

        /// <summary>
        /// 更新组件
        /// </summary>
        public virtual bool Update(BraveRel.Model.BillOperationLog model)
        {
            return dal.Update(model);
        }
        public virtual bool Update(BraveRel.Model.BillOperationLog model, SqlTransaction tran)
        {
            return dal.Update(model, tran);
        }

        /// <summary>
        /// 更新符合条件的记录
        /// </summary>
        public virtual bool Update(string setAttSql, string where)
        {
            // Both strings are forwarded as raw text, so they must already be in the form the DAL
            // places into its statement.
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
            // ids is forwarded as one string, and the DAL decides how it is split.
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
            // Gives back the DAL's int result, whereas the other deletes return bool.
            return dal.DeleteByWhere(where);
        }
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            return dal.DeleteByWhere(where, tran);
        }

        /// <summary>
        /// 根据id得到一个对象实体
        /// </summary>
        public virtual BraveRel.Model.BillOperationLog GetModel(Guid Id)
        {
            // Fetches through the DAL directly, not through DataTableToList as GetModel(string)
            // does.
            return dal.GetModel(Id);
        }
        /// <summary>
        /// 根据表达式得到一个对象实体
        /// </summary>
        public virtual BraveRel.Model.BillOperationLog GetModel(string strWhere)
        {
            // Converts every matching row and returns only the first. Without an orderBy, that is
            // whichever row the DAL puts first.
            List<BraveRel.Model.BillOperationLog> li = GetModelList(strWhere);
            if (li.Count > 0)
            {
                return li[0];
            }
            else
            {
                // No matching row yields null, so callers must check before use.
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
        public virtual List<BraveRel.Model.BillOperationLog> GetModelList()
        {
            // Uses the DAL's GetList directly, bypassing this class's virtual GetList(string).
            DataTable ds = dal.GetList("");
            return DataTableToList(ds);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.BillOperationLog> GetModelList(string strWhere)
        {
            DataTable ds = dal.GetList(strWhere);
            return DataTableToList(ds);
        }
        /// <summary>
        /// 指定列Top获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.BillOperationLog> GetModelList(int top, string fileNames, string strWhere, string orderBy)
        {
            // fileNames must still include every column that DataTableToList reads without a
            // check, such as Id, Position or Creater, or the conversion throws once a row exists.
            DataTable ds = dal.GetList(top, fileNames, strWhere, orderBy);
            return DataTableToList(ds);
        }
        /// <summary>
        /// 根据分页获取数据列表
        /// </summary>
        public virtual List<BraveRel.Model.BillOperationLog> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // Counts is filled by the DAL and returned as it is.
            DataTable ds = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            return DataTableToList(ds);
        }

        /// <summary>
        /// 将DataTable转换为List
        /// </summary>
        public virtual List<BraveRel.Model.BillOperationLog> DataTableToList(DataTable dt)
        {
            List<BraveRel.Model.BillOperationLog> modelList = new List<BraveRel.Model.BillOperationLog>();
            // There is no null check, so a null table throws here, and a table with no rows gives
            // an empty list.
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                BraveRel.Model.BillOperationLog model;
                for (int n = 0; n < rowsCount; n++)
                {
                    model = new BraveRel.Model.BillOperationLog();
                    // NULL cells turn into empty strings through ToString, and this check then
                    // leaves Id at the model default. Non-empty text that is not a valid Guid
                    // throws and stops the whole conversion.
                    if (dt.Rows[n]["Id"].ToString() != "")
                    {
                        model.Id = Guid.Parse(dt.Rows[n]["Id"].ToString());
                    }
                    if (dt.Rows[n]["ManufacturersId"].ToString() != "")
                    {
                        model.ManufacturersId = Guid.Parse(dt.Rows[n]["ManufacturersId"].ToString());
                    }
                    if (dt.Rows[n]["CustomerId"].ToString() != "")
                    {
                        model.CustomerId = Guid.Parse(dt.Rows[n]["CustomerId"].ToString());
                    }
                    if (dt.Rows[n]["OrderId"].ToString() != "")
                    {
                        // OrderId is parsed as a long, and text outside that range throws an
                        // OverflowException.
                        model.OrderId = long.Parse(dt.Rows[n]["OrderId"].ToString());
                    }
                    // Text columns are copied unconditionally, so NULL values become empty strings
                    // rather than null.
                    model.Position = dt.Rows[n]["Position"].ToString();
                    model.ActionName = dt.Rows[n]["ActionName"].ToString();
                    model.ControllersName = dt.Rows[n]["ControllersName"].ToString();
                    if (dt.Rows[n]["BillType"].ToString() != "")
                    {
                        // int.Parse throws for non-numeric text or numbers beyond the int range,
                        // as it does for OpType below.
                        model.BillType = int.Parse(dt.Rows[n]["BillType"].ToString());
                    }
                    if (dt.Rows[n]["OpType"].ToString() != "")
                    {
                        model.OpType = int.Parse(dt.Rows[n]["OpType"].ToString());
                    }
                    model.OpTypeName = dt.Rows[n]["OpTypeName"].ToString();
                    model.Message = dt.Rows[n]["Message"].ToString();
                    if (dt.Rows[n]["CreateTime"].ToString() != "")
                    {
                        // The value is formatted and parsed under the current culture. The default
                        // format holds whole seconds, so any fraction of a second is dropped.
                        model.CreateTime = DateTime.Parse(dt.Rows[n]["CreateTime"].ToString());
                    }
                    model.Creater = dt.Rows[n]["Creater"].ToString();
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
            // Goes through the virtual GetList(string), so an override of that method changes this
            // result as well.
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
            // fldName is passed on unchanged, and the DAL decides its effect on the paging.
            return dal.GetList(fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
        }

        /// <summary>
        /// 得到一个PageData对象
        /// </summary>
        public virtual PageData<BraveRel.Model.BillOperationLog> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            PageData<BraveRel.Model.BillOperationLog> pd = new PageData<BraveRel.Model.BillOperationLog>();
            // A placeholder value that the out argument of the next call replaces.
            int Counts=0;
            DataTable dt= GetList(strWhere,orderBy,pageSize,pageIndex,out Counts);
            // Each converted row is appended to pd.Items, and RecordCount then receives the count
            // the DAL reported.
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
