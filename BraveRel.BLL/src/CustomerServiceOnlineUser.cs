/*
 * Exposes online customer service user rows through a BraveRel.DAL.CustomerServiceOnlineUser held
 * in the dal field, passing most calls straight through. Reads return DataTable rows, which
 * DataTableToList maps column by column to BraveRel.Model.CustomerServiceOnlineUser objects for
 * the model-list, GetModel(string) and GetPageData paths. Save decides between Add and Update with
 * an Exists check, and every overload that takes a SqlTransaction hands it on unchanged so the
 * steps can run in one transaction.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using BraveRel.Model;
using System.Collections.Generic;
namespace BraveRel.BLL
{
    /// <summary>
    /// 在线客服表
    /// </summary>
    public class CustomerServiceOnlineUser
    {
        #region 构造函数
        /// <summary>
        /// Assigned only in the constructors; all members share this one data access object for the
        /// life of the instance.
        /// </summary>
        private readonly BraveRel.DAL.CustomerServiceOnlineUser dal;
        /// <summary>
        /// 构造函数
        /// </summary>
        public CustomerServiceOnlineUser()
        {
            // The parameterless form builds the data access object with no arguments; the other
            // constructor passes dbName on without reading it.
            this.dal = new BraveRel.DAL.CustomerServiceOnlineUser();
        }
        /// <summary>
        /// 构造函数
        /// </summary>
        public CustomerServiceOnlineUser(string dbName)
        {
            this.dal = new BraveRel.DAL.CustomerServiceOnlineUser(dbName);
        }
        #endregion

        #region 公共方法
        #region Exists是否存在
        /// <summary>
        /// 是否存在
        /// </summary>
        public virtual bool Exists(Int64 Id, SqlTransaction tran = null)
        {
            // With tran left null, the check is not tied to any caller transaction.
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
        public virtual bool Save(BraveRel.Model.CustomerServiceOnlineUser model)
        {
            // Delegates with a null transaction, so Exists and the chosen write each run outside
            // any caller transaction.
            return Save(model, null);
        }

        /// <summary>
        /// 添加或更新
        /// </summary>
        public virtual bool Save(BraveRel.Model.CustomerServiceOnlineUser model, SqlTransaction tran)
        {
            // Only the existence of model.Id decides between Add and Update, and that check is
            // given tran too. Because the called members are virtual, a subclass that overrides
            // them also reshapes Save.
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
        public virtual bool Add(BraveRel.Model.CustomerServiceOnlineUser model)
        {
            return dal.Add(model);
        }

        /// <summary>
        /// 添加一条数据（事务）
        /// </summary>
        public virtual bool Add(BraveRel.Model.CustomerServiceOnlineUser model, SqlTransaction tran)
        {
            return dal.Add(model, tran);
        }
        #endregion

        #region Update更新
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.CustomerServiceOnlineUser model)
        {
            return dal.Update(model);
        }

        /// <summary>
        /// 更新一条数据（事务）
        /// </summary>
        public virtual bool Update(BraveRel.Model.CustomerServiceOnlineUser model, SqlTransaction tran)
        {
            return dal.Update(model, tran);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(string setAttSql, string where)
        {
            // The caller writes both setAttSql and where; they reach dal exactly as given.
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
            // Returns dal's int unchanged, whereas the Id-based deletes return bool.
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
        public virtual BraveRel.Model.CustomerServiceOnlineUser GetModel(Int64 Id)
        {
            return dal.GetModel(Id);
        }

        /// <summary>
        /// 得到模型实体by条件
        /// </summary>
        public virtual BraveRel.Model.CustomerServiceOnlineUser GetModel(string strWhere)
        {
            // The whole match set is read and mapped before element 0 is taken, so a broad
            // strWhere costs a full load to get one object.
            List<BraveRel.Model.CustomerServiceOnlineUser> modelList = GetModelList(strWhere);
            if (modelList.Count > 0)
            {
                return modelList[0];
            }
            else
            {
                // No match returns null.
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
        public virtual List<BraveRel.Model.CustomerServiceOnlineUser> GetModelList()
        {
            // Reads through dal directly and bypasses the virtual GetList(string), whereas
            // GetAllList goes through it.
            DataTable dt = dal.GetList("");
            return DataTableToList(dt);
        }
        /// <summary>
        /// 得到模型实体列表by条件
        /// </summary>
        public virtual List<BraveRel.Model.CustomerServiceOnlineUser> GetModelList(string strWhere)
        {
            DataTable dt = dal.GetList(strWhere);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 得到模型实体列表by条件
        /// </summary>
        public virtual List<BraveRel.Model.CustomerServiceOnlineUser> GetModelList(int top, string fileNames, string strWhere, string orderBy)
        {
            DataTable dt = dal.GetList(top, fileNames, strWhere, orderBy);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 得到模型实体列表by查询条数、条件、排序
        /// </summary>
        public virtual List<BraveRel.Model.CustomerServiceOnlineUser> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 得到模型实体列表
        /// </summary>
        public virtual List<BraveRel.Model.CustomerServiceOnlineUser> DataTableToList(DataTable dt)
        {
            List<BraveRel.Model.CustomerServiceOnlineUser> modelList = new List<BraveRel.Model.CustomerServiceOnlineUser>();
            // A table with no rows gives an empty list; a null table fails here with
            // NullReferenceException.
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                BraveRel.Model.CustomerServiceOnlineUser model;
                for (int n = 0; n < rowsCount; n++)
                {
                    model = new BraveRel.Model.CustomerServiceOnlineUser();
                    // DBNull converts to "" under ToString, so null columns are skipped and their
                    // properties keep their defaults. Columns are looked up by name, so a table
                    // missing any of them throws.
                    if (dt.Rows[n]["Id"].ToString() != "")
                    {
                        model.Id = Int64.Parse(dt.Rows[n]["Id"].ToString());
                    }
                    if (dt.Rows[n]["QuarazoDataId"].ToString() != "")
                    {
                        // Guid.Parse takes the standard text forms, such as 32 hex digits with or
                        // without hyphens; any other non-empty text throws FormatException and
                        // stops the whole conversion.
                        model.QuarazoDataId = Guid.Parse(dt.Rows[n]["QuarazoDataId"].ToString());
                    }
                    if (dt.Rows[n]["UserId"].ToString() != "")
                    {
                        model.UserId = Guid.Parse(dt.Rows[n]["UserId"].ToString());
                    }
                    if (dt.Rows[n]["ConnectionId"].ToString() != "")
                    {
                        model.ConnectionId = Guid.Parse(dt.Rows[n]["ConnectionId"].ToString());
                    }
                    // UserName and Role are copied without the empty check, so a null in either
                    // becomes "" rather than null.
                    model.UserName = dt.Rows[n]["UserName"].ToString();
                    model.Role = dt.Rows[n]["Role"].ToString();
                    if (dt.Rows[n]["Time"].ToString() != "")
                    {
                        // Round-trips through current-culture text, which drops fractions of a
                        // second: 08:00:05.250 comes back as 08:00:05.
                        model.Time = DateTime.Parse(dt.Rows[n]["Time"].ToString());
                    }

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
            // Uses the virtual GetList(string) with an empty condition, so overriding that
            // overload changes this too.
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
        public virtual PageData<BraveRel.Model.CustomerServiceOnlineUser> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            PageData<BraveRel.Model.CustomerServiceOnlineUser> pageData = new PageData<BraveRel.Model.CustomerServiceOnlineUser>();
            int Counts = 0; ;
            // Counts is set through this call's out parameter, replacing the zero above.
            DataTable dt = GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);

            List<BraveRel.Model.CustomerServiceOnlineUser> modelList = DataTableToList(dt);
            foreach (BraveRel.Model.CustomerServiceOnlineUser model in modelList)
            {
                pageData.Items.Add(model);
            }
            // RecordCount is the count dal reports, separate from the rows on this page: if dal
            // returns 20 rows and reports 42, Items holds 20 while RecordCount is 42.
            pageData.RecordCount = Counts;
            return pageData;
        }
        #endregion
        #endregion
    }
}
