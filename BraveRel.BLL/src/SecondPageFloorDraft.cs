/*
 * Handles floor drafts in the business layer. Queries, inserts, updates and deletes go to a single
 * data-access instance, and the DataTable rows that come back are mapped into floor-draft models.
 * The transaction overloads pass a caller's SqlTransaction through. The key existence check also
 * accepts a transaction, and Save uses it before choosing Update or Add. The list, single-model
 * and paged readers share DataTableToList, which parses numbers, a Guid, a date and two flag
 * columns from their text form. GetPageData combines a paged table with the reported count into a
 * PageData.
 */
using System;
using System.Data;
using System.Collections.Generic;
using BraveRel.Model;
using System.Data.SqlClient;
namespace BraveRel.BLL
{
    /// <summary>
    /// 业务逻辑SecondPageFloorDraft
    /// </summary>
    public class SecondPageFloorDraft
    {
        /// <summary>
        /// Assigned by one of the two constructors and readonly afterwards; every database call
        /// below goes through it.
        /// </summary>
        private readonly BraveRel.DAL.SecondPageFloorDraft dal;
        public SecondPageFloorDraft()
        {
            // Without a name, the data-access class picks its own default database.
            dal=new BraveRel.DAL.SecondPageFloorDraft();
        }

        /// <summary>
        /// 数据库类构造函数，可以选择不同的数据库
        /// </summary>
        /// <param name="dbName">数据库参数名称</param>
        public SecondPageFloorDraft(string dbName)
        {
            // dbName is forwarded untouched; its meaning is defined by the data layer.
            dal = new BraveRel.DAL.SecondPageFloorDraft(dbName);
        }
        #region  BasicMethod

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public virtual bool Exists(long Id, SqlTransaction tran = null)
        {
            // tran defaults to null so callers can omit it; Save passes its own transaction here
            // so the check and the write share it.
            return dal.Exists(Id, tran);
        }
        /// <summary>
        /// 是否存在该记录
        /// </summary>
        /// <param name="where">查询条件，不包含where</param>
        public virtual bool Exists(string where)
        {
            // Takes a raw condition without the where keyword and has no transaction overload.
            return dal.Exists(where);
        }
        /// <summary>
        /// 存在更新，不存在插入
        /// </summary>
        public virtual bool Save(BraveRel.Model.SecondPageFloorDraft model)
        {
            // Delegates with a null transaction, so the existence check and the write run without
            // one.
            return Save(model, null);
        }

        /// <summary>
        /// 存在更新（带事务），不存在插入
        /// </summary>
        public virtual bool Save(BraveRel.Model.SecondPageFloorDraft model, SqlTransaction tran)
        {
            // The existence check is given tran too, so it sees rows written earlier in that
            // transaction. The branch depends only on model.Id, so an Id that matches no row is
            // inserted.
            if (Exists(model.Id, tran))
                return Update(model, tran);
            else
                return Add(model, tran);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.SecondPageFloorDraft model)
        {
            // Returns the data layer's success flag; the model is not checked here.
            return dal.Add(model);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.SecondPageFloorDraft model, SqlTransaction tran)
        {
            // The caller owns tran and is responsible for committing or rolling it back.
            return dal.Add(model,tran);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.SecondPageFloorDraft model)
        {
            // Updates by the model's key, as reported by the data layer's flag.
            return dal.Update(model);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.SecondPageFloorDraft model, SqlTransaction tran)
        {
            // Save's update branch arrives here with the same tran it passed to Exists.
            return dal.Update(model, tran);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        /// <param name="setAttSql">设置的属性sql语句(不用包含set关键字，示例：Name='demo',Description='demo1')</param>
        /// <param name="where">更新条件(不用包含where关键字)</param>
        public virtual bool Update(string setAttSql, string where)
        {
            // The fragments are used as given, for example setAttSql "IsShowFloor=0" with where
            // "Id=3".
            return dal.Update(setAttSql, where);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        /// <param name="setAttSql">设置的属性sql语句(不用包含set关键字，示例：Name='demo',Description='demo1')</param>
        /// <param name="where">更新条件(不用包含where关键字)</param>
        public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
        {
            return dal.Update(setAttSql, where, tran);
        }
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public virtual bool Delete(long Id)
        {

            // Removes one row by key; the flag comes from the data layer.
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
            // ids is passed as a single string; its format is whatever the data layer expects.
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
        /// 按条件删除数据
        /// </summary>
        /// <param name="where">删除条件（不包含where关键字）</param>
        public virtual int DeleteByWhere(string where)
        {
            // Returns an int from the data layer, unlike the flag-returning deletes.
            return dal.DeleteByWhere(where);
        }

        /// <summary>
        /// 按条件删除数据
        /// </summary>
        /// <param name="where">删除条件（不包含where关键字）</param>
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            return dal.DeleteByWhere(where,tran);
        }
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual BraveRel.Model.SecondPageFloorDraft GetModel(long Id)
        {
            // Key lookup goes directly to the data layer and does not use DataTableToList.
            return dal.GetModel(Id);
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        /// <param name="strWhere">查询条件</param>
        public virtual BraveRel.Model.SecondPageFloorDraft GetModel(string strWhere)
        {
            // Only the first mapped row is returned; an empty result gives null, so callers must
            // check for null.
            var list = this.GetModelList(strWhere);
            return list.Count > 0 ? list[0] : null;
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual DataTable GetList(string strWhere)
        {
            // Returns the unmapped table for strWhere.
            return dal.GetList(strWhere);
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual DataTable GetList(int top, string fileNames, string strWhere, string orderBy)
        {
            // If the chosen columns omit one that DataTableToList reads, mapping this table
            // throws, because columns are looked up by name.
            return dal.GetList(top, fileNames, strWhere, orderBy);
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.SecondPageFloorDraft> GetModelList()
        {
            // An empty condition is passed, the same one GetAllList uses.
            DataTable dt = dal.GetList("");
            return DataTableToList(dt);
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.SecondPageFloorDraft> GetModelList(string strWhere)
        {
            // Maps every row returned for strWhere.
            DataTable dt = dal.GetList(strWhere);
            return DataTableToList(dt);
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.SecondPageFloorDraft> GetModelList(int top, string fileNames, string strWhere, string orderBy)
        {
            // top, column list and order are forwarded, and the resulting table is mapped.
            DataTable dt = dal.GetList(top, fileNames, strWhere, orderBy);
            return DataTableToList(dt);
        }


        /// <summary>
        /// 获得数据列表（适合大数据的分页方法）
        /// </summary>
        public virtual List<BraveRel.Model.SecondPageFloorDraft> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // Counts comes back from the data layer alongside the mapped page.
            DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            return DataTableToList(dt);
        }

        /// <summary>
        /// 对象实体绑定数据
        /// </summary>
        public virtual List<BraveRel.Model.SecondPageFloorDraft> DataTableToList(DataTable dt)
        {
            // Starting with an empty list means a table with no rows yields an empty list.
            List<BraveRel.Model.SecondPageFloorDraft> modelList = new List<BraveRel.Model.SecondPageFloorDraft>();
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                BraveRel.Model.SecondPageFloorDraft model;
                for (int n = 0; n < rowsCount; n++)
                {
                    model = new BraveRel.Model.SecondPageFloorDraft();
                    if (dt.Rows[n]["Id"].ToString() != "")
                    {
                        // DBNull reads as "", so a null Id is skipped and keeps the model's
                        // default value.
                        model.Id = long.Parse(dt.Rows[n]["Id"].ToString());
                    }
                    if (dt.Rows[n]["ManufacturersId"].ToString() != "")
                    {
                        // Guid.Parse accepts standard Guid text; any other non-empty text throws a
                        // FormatException.
                        model.ManufacturersId = Guid.Parse(dt.Rows[n]["ManufacturersId"].ToString());
                    }
                    if (dt.Rows[n]["FloorClass"].ToString() != "")
                    {
                        model.FloorClass = int.Parse(dt.Rows[n]["FloorClass"].ToString());
                    }
                    // Plain text columns are copied without the empty check, so DBNull becomes "".
                    model.FloorName = dt.Rows[n]["FloorName"].ToString();
                    model.FloorNameImg = dt.Rows[n]["FloorNameImg"].ToString();
                    if (dt.Rows[n]["IsShowFloorName"].ToString() != "")
                    {
                        // Accepts "1" or "true" in any letter case, so "True" lowercases to "true"
                        // and gives true. Other non-empty text, such as "0" or "False", gives
                        // false. A DBNull skips the whole block and leaves the model's default.
                        if ((dt.Rows[n]["IsShowFloorName"].ToString() == "1") || (dt.Rows[n]["IsShowFloorName"].ToString().ToLower() == "true"))
                        {
                            model.IsShowFloorName = true;
                        }
                        else
                        {
                            model.IsShowFloorName = false;
                        }
                    }
                    model.Alignment = dt.Rows[n]["Alignment"].ToString();
                    if (dt.Rows[n]["IsShowFloor"].ToString() != "")
                    {
                        // Follows the same rule as IsShowFloorName: "1" or any casing of "true"
                        // means true, and other non-empty text means false.
                        if ((dt.Rows[n]["IsShowFloor"].ToString() == "1") || (dt.Rows[n]["IsShowFloor"].ToString().ToLower() == "true"))
                        {
                            model.IsShowFloor = true;
                        }
                        else
                        {
                            model.IsShowFloor = false;
                        }
                    }
                    if (dt.Rows[n]["TemplateId"].ToString() != "")
                    {
                        // TemplateId text such as "4" becomes 4; non-numeric text throws.
                        model.TemplateId = int.Parse(dt.Rows[n]["TemplateId"].ToString());
                    }
                    model.ImgUrl = dt.Rows[n]["ImgUrl"].ToString();
                    model.LinkUrl = dt.Rows[n]["LinkUrl"].ToString();
                    model.Color = dt.Rows[n]["Color"].ToString();
                    if (dt.Rows[n]["ApplyTo"].ToString() != "")
                    {
                        model.ApplyTo = int.Parse(dt.Rows[n]["ApplyTo"].ToString());
                    }
                    if (dt.Rows[n]["SortNumber"].ToString() != "")
                    {
                        model.SortNumber = int.Parse(dt.Rows[n]["SortNumber"].ToString());
                    }
                    if (dt.Rows[n]["CreateTime"].ToString() != "")
                    {
                        // Both the cell's ToString and DateTime.Parse use the current culture, so
                        // the date passes through culture-formatted text on its way into the
                        // model.
                        model.CreateTime = DateTime.Parse(dt.Rows[n]["CreateTime"].ToString());
                    }
                    if (dt.Rows[n]["DisplayNum"].ToString() != "")
                    {
                        model.DisplayNum = int.Parse(dt.Rows[n]["DisplayNum"].ToString());
                    }
                    if (dt.Rows[n]["Type"].ToString() != "")
                    {
                        model.Type = int.Parse(dt.Rows[n]["Type"].ToString());
                    }
                    if (dt.Rows[n]["ActivityId"].ToString() != "")
                    {
                        // ActivityId is parsed as a long, unlike the int columns above it.
                        model.ActivityId = long.Parse(dt.Rows[n]["ActivityId"].ToString());
                    }
                    // One model is added per row, in table order.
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
            // Returns every row as a table through GetList with an empty condition.
            return GetList("");
        }

        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // pageSize and pageIndex are forwarded unchanged; the data layer fills Counts.
            return dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
        }


        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // fldName narrows the returned columns, which matters if the page is later passed to
            // DataTableToList.
            return dal.GetList(fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
        }

        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public virtual PageData<BraveRel.Model.SecondPageFloorDraft> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            // The result object collects the mapped page in Items and the count in RecordCount.
            PageData<BraveRel.Model.SecondPageFloorDraft> pageData = new PageData<BraveRel.Model.SecondPageFloorDraft>();
            int counts = 0;
            // counts takes the value the data layer reports through Counts for this query.
            DataTable dt = this.GetList(strWhere, orderBy, pageSize, pageIndex, out counts);
            List<BraveRel.Model.SecondPageFloorDraft> entitys = DataTableToList(dt);
            foreach (var item in entitys)
            {
                // Copies the mapped models into PageData in the order they were produced.
                pageData.Items.Add(item);
            }
            // Assigned after the copy, so an empty page still carries the reported count.
            pageData.RecordCount = counts;
            return pageData;
        }
        #endregion  BasicMethod
    }
}
