/*
 * Gives callers typed access to staff rows. Write, delete and query calls go unchanged to the DAL
 * object held in dal, while the list and paging methods turn the DataTable the DAL returns into
 * Model.StaffData objects through DataTableToList. Save picks Update or Add, and GetModel(string)
 * and GetPageData are built from the list methods rather than from calls of their own to the DAL.
 * The dal field is set once in a constructor and is the class's only state, so a constructor is
 * the only call that must come first.
 */
using BraveRel.Model;
using System;
using System.Data;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace BraveRel.BLL
{
    /// <summary>
    /// Business-layer wrapper over BraveRel.DAL.StaffData for staff accounts keyed by a Guid Id.
    /// Every data call goes straight to the single DAL instance held in dal. All methods are
    /// virtual, so a subclass can override any one of them.
    /// </summary>
    public class StaffData
    {
        /// <summary>
        /// Read by every data method. Nothing else in the class holds state.
        /// </summary>
        private readonly BraveRel.DAL.StaffData dal;
        public StaffData()
        {
            dal =new BraveRel.DAL.StaffData();
        }

        /// <summary>
        /// dbName goes to the DAL constructor unchanged. How it selects a database is decided by
        /// the DAL.
        /// </summary>
        public StaffData(string dbName)
        {
            dal =new BraveRel.DAL.StaffData(dbName);
        }

        #region  BasicMethod

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public virtual bool Exists(System.Guid Id)
        {
            return dal.Exists(Id);
        }


        /// <summary>
        /// 是否存在该记录（指定条件）
        /// </summary>
        /// <param name="where"></param>
        /// <returns></returns>
        public virtual bool Exists(string where)
        {
            // The where text goes to the DAL as a condition string, in the "id=1" form the Update
            // overloads describe.
            return dal.Exists(where);
        }

        /// <summary>
        /// 增加或修改一条数据  Id on duplicate key update
        /// </summary>
        public virtual bool Save(BraveRel.Model.StaffData model)
        {
            // This calls the transaction overload below, so both forms share one upsert path,
            // here with a null transaction.
            return Save(model,null);
        }
        /// <summary>
        /// Upsert keyed on model.Id: Update when Exists finds the Id, otherwise Add. The result is
        /// whatever that call returns. With a transaction, Update is tried inside it first and
        /// Add runs when no row was updated, so the check sees rows written earlier in tran.
        /// </summary>
        public virtual bool Save(BraveRel.Model.StaffData model, SqlTransaction tran)
        {
            // The result is true when either call returns true. If Update returns false and Add
            // also returns false, Save returns false.
            if (tran != null)
            {
                return Update(model,tran) || Add(model,tran);
            }
            // Without a transaction, Exists is a separate call from the Update or Add that
            // follows. tran is still null in those calls, so they reach the DAL overloads that
            // take a transaction.
            if (Exists(model.Id))
            {
                return Update(model,tran);
            }
            return Add(model,tran);
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.StaffData model)
        {
            return dal.Add(model);
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.StaffData model, SqlTransaction tran)
        {
            return dal.Add(model,tran);
        }


        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.StaffData model)
        {
            return dal.Update(model);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.StaffData model, SqlTransaction tran)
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
            // setAttSql and where go to the DAL as text, and the bool it returns is passed back
            // unchanged.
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
        public virtual bool Delete(System.Guid Id)
        {
            return dal.Delete(Id);
        }
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public virtual bool Delete(System.Guid Id, SqlTransaction tran)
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
            // Unlike the other delete methods, this returns the DAL's int rather than a bool.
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
        public virtual BraveRel.Model.StaffData GetModel(System.Guid Id)
        {

            // The key lookup goes straight to the DAL and does not use DataTableToList.
            return dal.GetModel(Id);
        }

  
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual BraveRel.Model.StaffData GetModel(string strWhere)
        {
            // Every row matching strWhere is fetched and fully mapped, and then only the first is
            // kept.
            List<BraveRel.Model.StaffData> models = GetModelList(strWhere);
            // No match gives null, not an exception. With two matching rows, models[0] is
            // whichever the DAL returned first.
            if (models.Count <= 0)
            {
                return null;
            }
            return models[0];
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
            // top, fileNames, strWhere and orderBy are passed through unchanged.
            return dal.GetList(top, fileNames, strWhere, orderBy);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.StaffData> GetModelList()
        {
            // Passes an empty condition, the same value GetAllList uses.
            DataTable dt = dal.GetList("");
            return DataTableToList(dt);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.StaffData> GetModelList(string strWhere)
        {
            DataTable dt = dal.GetList(strWhere);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 获得前几行数据
        /// </summary>
        public virtual List<BraveRel.Model.StaffData> GetModelList(int top, string fileNames, string strWhere, string orderBy)
        {
            // DataTableToList reads most columns without checking that they exist, so if this
            // query returns a table lacking one of them, the DataRow indexer throws
            // ArgumentException. Only the last four columns it reads may be absent.
            DataTable dt = dal.GetList(top, fileNames, strWhere, orderBy);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.StaffData> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // Counts is assigned by the DAL and passed straight out to the caller.
            DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 将DataTable的数据转换为这个列表的Model
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public virtual List<BraveRel.Model.StaffData> DataTableToList(DataTable dt)
        {
            // The list is created first, so both a null table and a table with no rows give an
            // empty list rather than null.
            List<BraveRel.Model.StaffData> modelList = new List<BraveRel.Model.StaffData>();
            if (dt==null)
            {
                return modelList;
            }
            // Rows are read by index and each row adds exactly one model, so the list keeps the
            // table's order and row count.
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                BraveRel.Model.StaffData model;
                for (int n = 0; n < rowsCount; n++)
                {
                    model = new BraveRel.Model.StaffData();
                    // A DBNull value prints as an empty string, so this test skips null columns
                    // and leaves the model's default Id. Non-empty text that is not a Guid makes
                    // Guid.Parse throw FormatException.
                    if(dt.Rows[n]["Id"].ToString()!="")
                    {
                        model.Id= System.Guid.Parse(dt.Rows[n]["Id"].ToString());
                    }
                    // String columns are copied without a check, so a null column becomes an empty
                    // string, not null.
                    model.QQ= dt.Rows[n]["QQ"].ToString();
                    if(dt.Rows[n]["Isban"].ToString()!="")
                    {
                        // "1", or "true" in any letter case, gives true, and every other non-empty
                        // text gives false. For example, a bit column holding true prints as
                        // "True", which lowers to "true", while "0" or "False" gives false.
                        if((dt.Rows[n]["Isban"].ToString()=="1")||(dt.Rows[n]["Isban"].ToString().ToLower()=="true"))
                        {
                            model.Isban=true;
                        }
                        else
                        {
                            model.Isban=false;
                        }
                    }
                    if(dt.Rows[n]["CreateTime"].ToString()!="")
                    {
                        // The column's text is parsed with the current culture. A DateTime column
                        // prints through its default format, which has no fractional seconds, so
                        // 10:15:30.750 comes back as 10:15:30.
                        model.CreateTime=DateTime.Parse(dt.Rows[n]["CreateTime"].ToString());
                    }
                    model.CustomerIds= dt.Rows[n]["CustomerIds"].ToString();
                    if(dt.Rows[n]["Release"].ToString()!="")
                    {
                        if((dt.Rows[n]["Release"].ToString()=="1")||(dt.Rows[n]["Release"].ToString().ToLower()=="true"))
                        {
                            model.Release=true;
                        }
                        else
                        {
                            model.Release=false;
                        }
                    }
                    if(dt.Rows[n]["ParentId"].ToString()!="")
                    {
                        model.ParentId= System.Guid.Parse(dt.Rows[n]["ParentId"].ToString());
                    }
                    if(dt.Rows[n]["Parent"].ToString()!="")
                    {
                        // Parent and DepartmentId are parsed as long, and AccountType and LevelNum
                        // as int. Text out of range for the type makes Parse throw
                        // OverflowException.
                        model.Parent=long.Parse(dt.Rows[n]["Parent"].ToString());
                    }
                    if(dt.Rows[n]["AccountType"].ToString()!="")
                    {
                        model.AccountType=int.Parse(dt.Rows[n]["AccountType"].ToString());
                    }
                    if(dt.Rows[n]["LevelNum"].ToString()!="")
                    {
                        model.LevelNum=int.Parse(dt.Rows[n]["LevelNum"].ToString());
                    }
                    if(dt.Rows[n]["ManufacturersId"].ToString()!="")
                    {
                        model.ManufacturersId= System.Guid.Parse(dt.Rows[n]["ManufacturersId"].ToString());
                    }
                    model.DepartmentIds= dt.Rows[n]["DepartmentIds"].ToString();
                    model.LevelIds= dt.Rows[n]["LevelIds"].ToString();
                    model.Account= dt.Rows[n]["Account"].ToString();
                    model.Password= dt.Rows[n]["Password"].ToString();
                    model.Name= dt.Rows[n]["Name"].ToString();
                    if(dt.Rows[n]["DepartmentId"].ToString()!="")
                    {
                        model.DepartmentId=long.Parse(dt.Rows[n]["DepartmentId"].ToString());
                    }
                    model.Position= dt.Rows[n]["Position"].ToString();
                    model.Phone= dt.Rows[n]["Phone"].ToString();
                    model.Email= dt.Rows[n]["Email"].ToString();
                    model.HeadImg= dt.Rows[n]["HeadImg"].ToString();
                    // These last four columns are read only when the table has them, so a table
                    // without them still maps and those properties keep the model's defaults.
                    if (dt.Columns.Contains("IsCustomerService") && dt.Rows[n]["IsCustomerService"].ToString() != "")
                    {
                        if((dt.Rows[n]["IsCustomerService"].ToString()=="1")||(dt.Rows[n]["IsCustomerService"].ToString().ToLower()=="true"))
                        {
                            model.IsCustomerService=true;
                        }
                        else
                        {
                            model.IsCustomerService=false;
                        }
                    }
                    if(dt.Columns.Contains("CustomerServiceName"))
                    {
                        model.CustomerServiceName= dt.Rows[n]["CustomerServiceName"].ToString();
                    }
                    if (dt.Columns.Contains("WxCardQR"))
                    {
                        model.WxCardQR = dt.Rows[n]["WxCardQR"].ToString();
                    }
                    if (dt.Columns.Contains("KFUrl"))
                    {
                        model.KFUrl = dt.Rows[n]["KFUrl"].ToString();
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
        public virtual PageData<BraveRel.Model.StaffData> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            // The page is filled from GetList and DataTableToList, both virtual, so a subclass
            // overriding either one changes what GetPageData returns.
            PageData<BraveRel.Model.StaffData> pageData =new PageData<Model.StaffData>();
            int Counts = 0;
            var dt = GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            foreach (Model.StaffData model in DataTableToList(dt))
            {
                pageData.Items.Add(model);
            }
            // RecordCount takes the value the DAL set through Counts, not Items.Count.
            pageData.RecordCount = Counts;
            return pageData;
        }

        #endregion  DataGrid==
    }
}
