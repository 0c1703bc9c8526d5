/*
 * Gives typed access to rows that pair a StaffId Guid with a PowerRoleId, keyed by a long Id.
 * Write, delete and query calls go unchanged to the DAL object in dal, and list and paging results
 * are turned into Model.Staff_role_mid objects by DataTableToList. Save chooses between Update and
 * Add by calling Exists with the same transaction. GetModel(string) and GetPageData are built from
 * the list methods. The dal field, set once in a constructor, is the only state.
 */
using System;
using System.Data;
using System.Collections.Generic;
using BraveRel.Model;
using System.Data.SqlClient;

namespace BraveRel.BLL
{
    /// <summary>
    /// Business-layer wrapper over BraveRel.DAL.Staff_role_mid, the link rows between a staff Guid
    /// and a role id, keyed by a long Id. Every data call goes straight to the single DAL instance
    /// in dal.
    /// </summary>
    public class Staff_role_mid
    {
        /// <summary>
        /// Read by every data method. The class holds no other state.
        /// </summary>
        private readonly BraveRel.DAL.Staff_role_mid dal;
        public Staff_role_mid()
        {
            dal=new BraveRel.DAL.Staff_role_mid();
        }

        /// <summary>
        /// dbName goes to the DAL constructor unchanged.
        /// </summary>
        public Staff_role_mid(string dbName)
        {
            dal=new BraveRel.DAL.Staff_role_mid(dbName);
        }

        #region  BasicMethod

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public virtual bool Exists(long Id, SqlTransaction tran = null)
        {
            // tran defaults to null, so this one overload serves both transactional and plain
            // checks, including the call from Save.
            return dal.Exists(Id, tran);
        }


        /// <summary>
        /// 是否存在该记录（指定条件）
        /// </summary>
        /// <param name="where"></param>
        /// <returns></returns>
        public virtual bool Exists(string where)
        {
            // The where text goes to the DAL as a condition string.
            return dal.Exists(where);
        }

        /// <summary>
        /// 增加或修改一条数据  Id on duplicate key update
        /// </summary>
        public virtual bool Save(BraveRel.Model.Staff_role_mid model)
        {
            // This calls the transaction overload, so both forms share one upsert path.
            return Save(model,null);
        }
        /// <summary>
        /// Update when Exists finds model.Id, otherwise Add. The existence check is given tran too,
        /// so it sees rows written earlier in that transaction.
        /// </summary>
        public virtual bool Save(BraveRel.Model.Staff_role_mid model, SqlTransaction tran)
        {
            if (Exists(model.Id, tran))
            {
                // The existing row is overwritten through Update, and its bool result is returned
                // as is.
                return Update(model,tran);
            }
            // Reached only when Exists returned false, and the bool from Add is returned
            // unchanged.
            return Add(model,tran);
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.Staff_role_mid model)
        {
            return dal.Add(model);
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.Staff_role_mid model, SqlTransaction tran)
        {
            return dal.Add(model,tran);
        }


        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.Staff_role_mid model)
        {
            return dal.Update(model);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.Staff_role_mid model, SqlTransaction tran)
        {
            return dal.Update(model,tran);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        /// <param name="setAttSql">要更新的属性SQL语句，如"attr1=value1,attr2=value2"</param>
        /// <param name="where">条件SQL语句，如"id=1"</param>
        /// <returns></returns>
        public virtual bool Update(string setAttSql, string where)
        {
            // setAttSql and where go to the DAL as text, and its bool is returned unchanged.
            return dal.Update(setAttSql,where);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        /// <param name="setAttSql">要更新的属性SQL语句，如"attr1=value1,attr2=value2"</param>
        /// <param name="where">条件SQL语句，如"id=1"</param>
        /// <returns></returns>
        public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
        {
            return dal.Update(setAttSql,where,tran);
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
            return dal.Delete(Id,tran);
        }
        /// <summary>
        /// 批量删除数据
        /// </summary>
        public virtual bool DeleteList(string ids)
        {
            // ids is one string. How it is split into keys is decided by the DAL.
            return dal.DeleteList(ids);
        }
        /// <summary>
        /// 批量删除数据
        /// </summary>
        public virtual bool DeleteList(string ids, SqlTransaction tran)
        {
            return dal.DeleteList(ids,tran);
        }
        /// <summary>
        /// 条件删除
        /// </summary>
        /// <param name="where"></param>
        /// <returns></returns>
        public virtual int DeleteByWhere(string where)
        {
            // Returns the DAL's int rather than a bool, unlike the other delete methods.
            return dal.DeleteByWhere(where);
        }
        /// <summary>
        /// 条件删除
        /// </summary>
        /// <param name="where"></param>
        /// <returns></returns>
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            return dal.DeleteByWhere(where,tran);
        }

        #endregion  BasicMethod

        #region  ExtensionMethod

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual BraveRel.Model.Staff_role_mid GetModel(long Id)
        {

            // The key lookup goes straight to the DAL and does not use DataTableToList.
            return dal.GetModel(Id);
        }

  
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual BraveRel.Model.Staff_role_mid GetModel(string strWhere)
        {
            // Every row matching strWhere is fetched and mapped, and then only the first is kept.
            List<BraveRel.Model.Staff_role_mid> lst = GetModelList(strWhere);
            // No match gives null. With several matches, lst[0] is whichever row the DAL returned
            // first.
            if (lst.Count <= 0)
            {
                return null;
            }
            return lst[0];
          }
        #endregion  ExtensionMethod
        #region  获取 == list col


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
        public virtual List<BraveRel.Model.Staff_role_mid> GetModelList()
        {
            // Passes an empty condition, the same value GetAllList uses.
            DataTable dt = dal.GetList("");
            return DataTableToList(dt);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.Staff_role_mid> GetModelList(string strWhere)
        {
            DataTable dt = dal.GetList(strWhere);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 获得前几行数据
        /// </summary>
        public virtual List<BraveRel.Model.Staff_role_mid> GetModelList(int top, string fileNames, string strWhere, string orderBy)
        {
            // The table must contain every column DataTableToList reads, or the DataRow indexer
            // throws ArgumentException.
            DataTable dt = dal.GetList(top, fileNames, strWhere, orderBy);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.Staff_role_mid> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // Counts is set by the DAL and handed straight back to the caller.
            DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 将DataTable的数据转换为这个列表的Model
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public virtual List<BraveRel.Model.Staff_role_mid> DataTableToList(DataTable dt)
        {
            List<BraveRel.Model.Staff_role_mid> modelList = new List<BraveRel.Model.Staff_role_mid>();
            // dt must not be null here, because its Rows are read at once.
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                BraveRel.Model.Staff_role_mid model;
                // Each row adds exactly one model, so the list keeps the table's order and row
                // count.
                for (int n = 0; n < rowsCount; n++)
                {
                    model = new BraveRel.Model.Staff_role_mid();
                    // A DBNull value prints as an empty string, so null columns are skipped and
                    // keep the model's defaults.
                    if(dt.Rows[n]["Id"].ToString()!="")
                    {
                        // Id and PowerRoleId are parsed as long. Text that is not a whole number
                        // throws FormatException, and text beyond long's range throws
                        // OverflowException.
                        model.Id=long.Parse(dt.Rows[n]["Id"].ToString());
                    }
                    if(dt.Rows[n]["StaffId"].ToString()!="")
                    {
                        // Non-empty text that is not a Guid makes Guid.Parse throw
                        // FormatException.
                        model.StaffId= System.Guid.Parse(dt.Rows[n]["StaffId"].ToString());
                    }
                    if(dt.Rows[n]["PowerRoleId"].ToString()!="")
                    {
                        model.PowerRoleId=long.Parse(dt.Rows[n]["PowerRoleId"].ToString());
                    }
                    if(dt.Rows[n]["Release"].ToString()!="")
                    {
                        // "1", or "true" in any letter case, gives true, and any other non-empty
                        // text gives false. For example, a bit column holding true prints "True"
                        // and maps to true.
                        if((dt.Rows[n]["Release"].ToString()=="1")||(dt.Rows[n]["Release"].ToString().ToLower()=="true"))
                        {
                            model.Release=true;
                        }
                        else
                        {
                            model.Release=false;
                        }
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
            // Returns the same table as GetList(""), without turning it into models.
            return GetList("");
        }


        #endregion  获取 == list end



        #region  获取 == 分页==

        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            return dal.GetList(strWhere,orderBy,pageSize,pageIndex,out Counts);
        }

        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // fldName goes to the DAL alongside the paging arguments.
            return dal.GetList(fldName,strWhere,orderBy,pageSize,pageIndex,out Counts);
        }

        /// <summary>
        /// 获取分页列表
        /// </summary>
        public virtual PageData<BraveRel.Model.Staff_role_mid> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            // Built from the virtual GetList and DataTableToList, so a subclass overriding either
            // one changes this result.
            PageData<BraveRel.Model.Staff_role_mid> pageData =new PageData<Model.Staff_role_mid>();
            int Counts = 0;
            var dt = GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            foreach (Model.Staff_role_mid model in DataTableToList(dt))
            {
                pageData.Items.Add(model);
            }
            // RecordCount takes the DAL's Counts value, not Items.Count.
            pageData.RecordCount = Counts;
            return pageData;
        }

        #endregion  DataGrid==
    }
}
