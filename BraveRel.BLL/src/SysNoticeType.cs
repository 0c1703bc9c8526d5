/*
 * Business layer for notice types that forwards each call to one data-layer object, optionally
 * with a SqlTransaction so the work joins a transaction the caller already holds. Save first
 * checks whether the model's Id exists and then routes to Update or Add with the same transaction.
 * Reads come back from the data layer as DataTables and are turned into models by DataTableToList,
 * which GetModel(string), the GetModelList overloads and GetPageData all share. Where-clauses,
 * set-clauses and id lists travel as plain strings and are handed on unchanged.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using BraveRel.DAL;
using System.Collections.Generic;
using BraveRel.Model;

namespace BraveRel.BLL
{
	/// <summary>
	/// 业务逻辑类SysNoticeType 的摘要说明。
	/// </summary>
   public class SysNoticeType
    {
       /// <summary>
       /// Set once in a constructor and never replaced, so every call on an instance goes to the
       /// same data-layer object.
       /// </summary>
       private readonly BraveRel.DAL.SysNoticeType dal;
       public SysNoticeType()
        { dal = new BraveRel.DAL.SysNoticeType(); }

       /// <summary>
       /// dbName is handed to the data layer as it is; the parameterless constructor leaves the
       /// choice of database to the data layer's own default.
       /// </summary>
       public SysNoticeType(string dbName)
           { dal = new BraveRel.DAL.SysNoticeType(dbName); }
        #region  BasicMethod
        /// <summary>
        /// 是否存在该记录
        /// </summary>
       public virtual bool Exists(long Id, SqlTransaction tran = null)
        {
            // tran defaults to null, so callers outside a transaction can leave it out and Save
            // can pass its own tran straight through.
            return dal.Exists(Id, tran);
        }

           //是否在特定条件下存在
           public virtual bool Exists(string where)
           {
               // The condition is a raw string passed on unchanged, and this overload has no
               // transaction parameter.
               return dal.Exists(where);
           }

        /// <summary>
        /// 增加或者更新一条记录
        /// </summary>
        public virtual bool Save(BraveRel.Model.SysNoticeType model)
        {
            // Forwards with a null transaction, the same value Exists uses when none is given.
            return Save(model,null);
        }

           /// <summary>
           /// 增加或者更新一条记录
           /// </summary>
           public virtual bool Save(BraveRel.Model.SysNoticeType model, SqlTransaction tran)
           {
               // The existence check is given tran too, so it sees rows written earlier in that
               // transaction. A stored Id leads to an update, anything else to an insert.
               if (Exists(model.Id, tran))
               {
                   return Update(model, tran);
               }
               else
               {
                   return Add(model,tran);
               }
           }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.SysNoticeType model)
        {
            return dal.Add(model);
        }

           /// <summary>
           /// 增加一条数据
           /// </summary>
           public virtual bool Add(BraveRel.Model.SysNoticeType model, SqlTransaction tran)
           {
               return dal.Add(model,tran);
           }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.SysNoticeType model)
        {
            return dal.Update(model);
        }

           /// <summary>
           /// 更新一条数据
           /// </summary>
           public virtual bool Update(BraveRel.Model.SysNoticeType model, SqlTransaction tran)
           {
               return dal.Update(model,tran);
           }

           //更新一条数据
           public virtual bool Update(string setAttSql, string where)
           {
               // setAttSql and where are fragments given to the data layer without any checking
               // here.
               return dal.Update(setAttSql, where);
           }

           //更新一条数据
           public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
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
           public virtual bool Delete(long Id, SqlTransaction tran)
           {
               return dal.Delete(Id, tran);
           }
           /// <summary>
        /// 批量删除数据
        /// </summary>
        public virtual bool DeleteList(string ids)
        {
            // ids is a single string forwarded as is; its accepted format is whatever the data
            // layer parses.
            return dal.DeleteList(ids);
        }

           /// <summary>
           /// 批量删除数据
           /// </summary>
           public virtual bool DeleteList(string ids, SqlTransaction tran)
           {
               return dal.DeleteList(ids, tran);
           }

           //删除数据
           public virtual int DeleteByWhere(string where)
           {
               // Unlike Delete and DeleteList, this returns the data layer's int rather than a
               // bool.
               return dal.DeleteByWhere(where);
           }

           //删除数据
           public virtual int DeleteByWhere(string where,SqlTransaction tran)
           {
               return dal.DeleteByWhere(where, tran);
           }
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual BraveRel.Model.SysNoticeType GetModel(long Id)
        {
            return dal.GetModel(Id);
        }
            //得到一个对象实体
           public virtual BraveRel.Model.SysNoticeType GetModel(string strWhere)
           {
               // Loads every matching row through GetModelList and keeps only the first, so which
               // row is returned depends on the data layer's ordering; no match gives null.
               var list = GetModelList(strWhere);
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
        //获得前几行数据
           public virtual DataTable GetList(int top, string fileNames, string strWhere, string orderBy)
           {
               return dal.GetList(top, fileNames, strWhere, orderBy);
           }

           /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.SysNoticeType> GetModelList()
        {
            // An empty where string asks the data layer for an unfiltered read, the same string
            // GetAllList uses.
            DataTable dt = dal.GetList("");
            return DataTableToList(dt);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.SysNoticeType> GetModelList(string strWhere)
        {
            DataTable dt = dal.GetList(strWhere);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 获得前几行数据
        /// </summary>
        public virtual List<BraveRel.Model.SysNoticeType> GetModelList(int top, string fileNames, string strWhere, string orderBy)
        {
            // The table returned must still contain every column DataTableToList reads, or the row
            // indexer throws ArgumentException for the missing name.
            DataTable dt = dal.GetList(top,fileNames,strWhere,orderBy);
            return DataTableToList(dt);
        }
           
        /// <summary>
        /// 获得分页数据列表
        /// </summary>
        public virtual List<BraveRel.Model.SysNoticeType> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // Counts is filled by the data layer through out and returned to the caller untouched.
            DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 将表数据转换为实体数据列表
        /// </summary>
        public virtual List<BraveRel.Model.SysNoticeType> DataTableToList(DataTable dt)
        {
            // An empty table yields an empty list, never null; dt itself must not be null since
            // dt.Rows is read straight away.
            List<BraveRel.Model.SysNoticeType> modelList = new List<BraveRel.Model.SysNoticeType>();
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                BraveRel.Model.SysNoticeType model;
                for (int n = 0; n < rowsCount; n++)
                {
                    model = new BraveRel.Model.SysNoticeType();
                    // A DBNull cell becomes an empty string through ToString, so this test leaves
                    // Id at its default for a null column; non-numeric text would make long.Parse
                    // throw FormatException.
                    if (dt.Rows[n]["Id"].ToString() != "")
                    {
                        model.Id = long.Parse(dt.Rows[n]["Id"].ToString());
                    }
                    if (dt.Rows[n]["QuarazoDataId"].ToString() != "")
                    {
                        // Non-empty text that is not a Guid makes Guid.Parse throw
                        // FormatException.
                        model.QuarazoDataId = Guid.Parse(dt.Rows[n]["QuarazoDataId"].ToString());
                    }
                    // Name is copied without a check, so a DBNull value becomes an empty string
                    // rather than null.
                    model.Name = dt.Rows[n]["Name"].ToString();
                    if (dt.Rows[n]["OrderIndex"].ToString() != "")
                    {
                        model.OrderIndex = int.Parse(dt.Rows[n]["OrderIndex"].ToString());
                    }
                    if (dt.Rows[n]["Release"].ToString() != "")
                    {
                        // Release is true for "1" or any casing of "true" (for example "True"
                        // lowers to "true"); other non-empty text such as "0" or "False" gives
                        // false, and an empty cell keeps the default.
                        if ((dt.Rows[n]["Release"].ToString() == "1") || (dt.Rows[n]["Release"].ToString().ToLower() == "true"))
                        {
                            model.Release = true;
                        }
                        else
                        {
                            model.Release = false;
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
            // Goes through the virtual GetList(string), so a subclass override of it applies here,
            // while GetModelList() calls the data layer directly.
            return GetList("");
        }

        //获取数据列表
        public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            return dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
        }

        /// <summary>
        /// fldName is passed with the paging arguments unchanged, and Counts comes back from the
        /// data layer.
        /// </summary>
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            return dal.GetList(fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
        }

        public virtual PageData<BraveRel.Model.SysNoticeType> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            var page = new PageData<BraveRel.Model.SysNoticeType>();
            int counts = 0;
            // Calls the virtual GetList and then DataTableToList, so overrides of either shape the
            // page built here.
            var dt = GetList(strWhere, orderBy, pageSize, pageIndex, out counts);
            var list = DataTableToList(dt);
            // Items is filled by adding into the collection PageData already holds rather than by
            // assigning a new list.
            foreach (var item in list) page.Items.Add(item);
            // RecordCount takes the out count from the data layer, not Items.Count.
            page.RecordCount = counts;
            return page;
        }
#endregion  BasicMethod
    }
}
