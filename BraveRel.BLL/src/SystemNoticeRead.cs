/*
 * Business layer for notice-read records keyed by Guid, passing each call to one data-layer object
 * and optionally carrying a SqlTransaction through. Save checks the model's Id inside the given
 * transaction and then chooses Update or Add with that same transaction. List and single-record
 * reads arrive as DataTables and are mapped to models by DataTableToList, which returns an empty
 * list both for a null table and for a table with no rows. GetPageData combines the paged read
 * with that mapping and the data layer's out count. Conditions, set-clauses and id lists are plain
 * strings passed on unchanged.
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
	/// 业务逻辑类SystemNoticeRead 的摘要说明。
	/// </summary>
   public class SystemNoticeRead
    {
        /// <summary>
        /// Assigned only in a constructor, so all calls on an instance share this one data-layer
        /// object.
        /// </summary>
        private readonly BraveRel.DAL.SystemNoticeRead dal;
        public SystemNoticeRead()
        { dal = new BraveRel.DAL.SystemNoticeRead(); }

        /// <summary>
        /// dbName goes to the data layer as given; the parameterless constructor relies on the data
        /// layer's default database.
        /// </summary>
        public SystemNoticeRead(string dbName)
           { dal = new BraveRel.DAL.SystemNoticeRead(dbName); }
        #region  BasicMethod

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public virtual bool Exists(Guid Id, SqlTransaction tran = null)
        {
            // Id is a Guid here, and the optional tran lets Save run the check inside its own
            // transaction.
            return dal.Exists(Id, tran);
        }

           //是否在特定条件下存在
           public virtual bool Exists(string where)
           {
               // This condition overload takes no transaction, so it cannot see uncommitted rows
               // from one.
               return dal.Exists(where);
           }
        /// <summary>
        /// 增加或者更新一条记录
        /// </summary>
        public virtual bool Save(BraveRel.Model.SystemNoticeRead model)
        {
            // Passes a null transaction, matching the default Exists uses.
            return Save(model,null);
        }

           /// <summary>
           /// 增加或者更新一条记录
           /// </summary>
           public virtual bool Save(BraveRel.Model.SystemNoticeRead model, SqlTransaction tran)
           {
               // The existence check is given tran too, so it sees rows written earlier in that
               // transaction. A found Id means update, otherwise the record is inserted.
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
        public virtual bool Add(BraveRel.Model.SystemNoticeRead model)
        {
            return dal.Add(model);
        }

           /// <summary>
           /// 增加一条数据
           /// </summary>
           public virtual bool Add(BraveRel.Model.SystemNoticeRead model, SqlTransaction tran)
           {
               return dal.Add(model,tran);
           }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.SystemNoticeRead model)
        {
            return dal.Update(model);
        }

           /// <summary>
           /// 更新一条数据
           /// </summary>
           public virtual bool Update(BraveRel.Model.SystemNoticeRead model, SqlTransaction tran)
           {
               return dal.Update(model,tran);
           }
           //更新一条数据
           public virtual bool Update(string setAttSql, string where)
           {
               // setAttSql and where reach the data layer exactly as supplied; nothing here
               // inspects them.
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
        public virtual bool Delete(Guid Id)
        {
            return dal.Delete(Id);
        }

           /// <summary>
           /// 删除一条数据
           /// </summary>
           public virtual bool Delete(Guid Id, SqlTransaction tran)
           {
               return dal.Delete(Id, tran);
           }
           /// <summary>
        /// 批量删除数据
        /// </summary>
        public virtual bool DeleteList(string ids)
        {
            // ids is one string forwarded untouched; how it is split is left to the data layer.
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
               // Returns the data layer's int directly, unlike the bool returned by Delete.
               return dal.DeleteByWhere(where);
           }

           //删除数据
           public virtual int DeleteByWhere(string where, SqlTransaction tran)
           {
               return dal.DeleteByWhere(where, tran);
           }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual BraveRel.Model.SystemNoticeRead GetModel(Guid Id)
        {
            return dal.GetModel(Id);
        }
            //得到一个对象实体
           public virtual BraveRel.Model.SystemNoticeRead GetModel(string strWhere)
           {
               // Every matching row is mapped before the first is taken, so the result depends on
               // the data layer's row order; null if the list is empty.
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
        public virtual List<BraveRel.Model.SystemNoticeRead> GetModelList()
        {
            // An empty filter string means no condition, the same read GetAllList asks for.
            DataTable dt = dal.GetList("");
            return DataTableToList(dt);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.SystemNoticeRead> GetModelList(string strWhere)
        {
            DataTable dt = dal.GetList(strWhere);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 获得前几行数据
        /// </summary>
        public virtual List<BraveRel.Model.SystemNoticeRead> GetModelList(int top, string fileNames, string strWhere, string orderBy)
        {
            // The table must hold each column DataTableToList reads, or indexing by that name
            // throws ArgumentException.
            DataTable dt = dal.GetList(top,fileNames,strWhere,orderBy);
            return DataTableToList(dt);
        }
           
        /// <summary>
        /// 获得分页数据列表
        /// </summary>
        public virtual List<BraveRel.Model.SystemNoticeRead> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // Counts is set by the data layer through out and not changed here.
            DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 将表数据转换为实体数据列表
        /// </summary>
        public virtual List<BraveRel.Model.SystemNoticeRead> DataTableToList(DataTable dt)
        {
            List<BraveRel.Model.SystemNoticeRead> modelList = new List<BraveRel.Model.SystemNoticeRead>();
            // A null table gives an empty list instead of an exception, so callers always get a
            // list.
            if (dt == null)
            {
                return modelList;
            }
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                BraveRel.Model.SystemNoticeRead model;
                for (int n = 0; n < rowsCount; n++)
                {
                    model = new BraveRel.Model.SystemNoticeRead();
                    // DBNull turns into an empty string through ToString, so null cells leave the
                    // model's default value in place.
                    if (dt.Rows[n]["Id"].ToString() != "")
                    {
                        // Text that is not a valid Guid makes Guid.Parse throw FormatException;
                        // the same holds for SysNoticeId and CustomerId below.
                        model.Id = Guid.Parse(dt.Rows[n]["Id"].ToString());
                    }
                    if (dt.Rows[n]["SysNoticeId"].ToString() != "")
                    {
                        model.SysNoticeId = Guid.Parse(dt.Rows[n]["SysNoticeId"].ToString());
                    }
                    if (dt.Rows[n]["CustomerId"].ToString() != "")
                    {
                        model.CustomerId = Guid.Parse(dt.Rows[n]["CustomerId"].ToString());
                    }
                    if (dt.Rows[n]["CreateTime"].ToString() != "")
                    {
                        // DateTime.Parse reads the text with the current culture's format rules
                        // and throws FormatException if it cannot.
                        model.CreateTime = DateTime.Parse(dt.Rows[n]["CreateTime"].ToString());
                    }
                    if (dt.Rows[n]["Type"].ToString() != "")
                    {
                        // int.Parse throws FormatException for non-numeric text and
                        // OverflowException for values beyond the int range.
                        model.Type = int.Parse(dt.Rows[n]["Type"].ToString());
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
            // Uses the virtual GetList(string), so an override of it takes effect here, whereas
            // GetModelList() goes straight to the data layer.
            return GetList("");
        }

        //获取数据列表
        public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            return dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
        }

        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // fldName and the paging arguments go to the data layer untouched, and Counts is
            // returned through out.
            return dal.GetList(fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
        }

        public virtual PageData<BraveRel.Model.SystemNoticeRead> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            var page = new PageData<BraveRel.Model.SystemNoticeRead>();
            int counts = 0;
            // Runs through the virtual GetList and DataTableToList, so a null table from an
            // override still becomes an empty page.
            var dt = GetList(strWhere, orderBy, pageSize, pageIndex, out counts);
            var list = DataTableToList(dt);
            // Items is filled by adding into the collection PageData already holds rather than by
            // assigning a new list.
            foreach (var item in list) page.Items.Add(item);
            // RecordCount is the data layer's out count, set separately from the number of items
            // added above.
            page.RecordCount = counts;
            return page;
        }
        #endregion  BasicMethod
    }
}
