/*
 * Business-layer access to attachment records, forwarding every operation to one DAL object
 * created by the constructor. Writes come in pairs, one taking a SqlTransaction so a caller can
 * group several writes, and Save chooses Update or Add by first asking whether the Id exists.
 * Reads return either a raw DataTable or models built by DataTableToList, so any change to the
 * column mapping there reaches every model-returning read. GetPageData bundles one page of models
 * with the row count the paged query reports.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Data.SqlClient;
using BraveRel.Comm;
using System.Linq;
using BraveRel.Model;
namespace BraveRel.BLL
{
    /// <summary>
    /// WXSmallAttachment
    /// </summary>
    public class WXSmallAttachment
    {
        /// <summary>
        /// The only state the class holds. It is set once by whichever constructor runs, and every
        /// method uses it, so all calls from one instance go through the same DAL object.
        /// </summary>
        private readonly BraveRel.DAL.WXSmallAttachment dal = null;
        public WXSmallAttachment()
        {
            dal = new BraveRel.DAL.WXSmallAttachment();
        }
        public WXSmallAttachment(string dbName)
        {
            // dbName goes to the DAL unchanged; which database it selects is decided there.
            dal = new BraveRel.DAL.WXSmallAttachment(dbName);
        }
        #region  BasicMethod

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public virtual bool Exists(long Id, SqlTransaction tran = null)
        {
            // tran defaults to null so callers outside a transaction can leave it out. Save passes
            // its own tran here, so the check and the write that follows use the same transaction.
            return dal.Exists(Id, tran);
        }

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public virtual bool Exists(string where)
        {
            return dal.Exists(where);
        }

        /// <summary>
        /// 增加一条数据，存在则更新
        /// </summary>
        public virtual bool Save(BraveRel.Model.WXSmallAttachment model)
        {
            // The bool returned is whatever Update or Add returned, so the caller cannot tell
            // which of the two ran.
            return Save(model, null);
        }
        /// <summary>
        /// 增加一条数据，存在则更新
        /// </summary>
        public virtual bool Save(BraveRel.Model.WXSmallAttachment model, SqlTransaction tran)
        {
            // Upsert by Id. The existence check is given tran too, so it sees rows written earlier
            // in that transaction.
            return Exists(model.Id, tran) ? Update(model, tran) : Add(model, tran);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.WXSmallAttachment model)
		{
			return dal.Add(model);
		}

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.WXSmallAttachment model, SqlTransaction tran)
        {
            // No existence check is made here; adding a model whose Id is already stored is left
            // to the DAL and the database to handle.
            return dal.Add(model, tran);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.WXSmallAttachment model)
		{
			return dal.Update(model);
		}
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.WXSmallAttachment model, SqlTransaction tran)
        {
            // Save reaches this only after Exists has found the Id, inside the same tran.
            return dal.Update(model, tran);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(string setAttSql, string where)
        {
            return dal.Update(setAttSql, where);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
        {
            // Both strings are handed to the DAL as given; nothing is checked at this layer.
            return dal.Update(setAttSql, where, tran);
        }
        /// <summary>
        /// 删除一条数据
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
            // ids is one string holding the set of keys; its format is whatever the DAL expects.
            return dal.DeleteList(ids);
        }
        /// <summary>
        /// 批量删除数据
        /// </summary>
        public virtual bool DeleteList(string ids, SqlTransaction tran)
        {
            return dal.DeleteList(ids, tran);
        }
        /// <summary>
        /// 批量删除
        /// </summary>
        public virtual int DeleteByWhere(string where)
        {
            // Unlike Delete and DeleteList, which return bool, this returns the int the DAL
            // reports.
            return dal.DeleteByWhere(where);
        }
        /// <summary>
        /// 批量删除
        /// </summary>
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            return dal.DeleteByWhere(where, tran);
        }
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual BraveRel.Model.WXSmallAttachment GetModel(long Id)
        {
            // Goes straight to the DAL's own GetModel rather than through DataTableToList.
            return dal.GetModel(Id);
        }
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual BraveRel.Model.WXSmallAttachment GetModel(string strWhere)
        {
            // Every matching row is loaded and only the first is kept, so with several matches the
            // result follows the DAL's row order. No match gives null.
            var models= this.GetModelList(strWhere);
            return models.Count <= 0 ? null : models[0];
        }
        public virtual DataTable GetList(string strWhere)
        {
            return dal.GetList(strWhere);
        }
        public virtual DataTable GetList(int top, string fileNames, string strWhere, string orderBy)
        {
            return dal.GetList(top, fileNames, strWhere, orderBy);
        }
        public virtual List<BraveRel.Model.WXSmallAttachment> GetModelList()
        {
            // Passes an empty where string; which rows that returns is decided by the DAL.
            DataTable dt = dal.GetList("");
            return DataTableToList(dt);
        }

        public virtual List<BraveRel.Model.WXSmallAttachment> GetModelList(string strWhere)
        {
            DataTable dt = dal.GetList(strWhere);
            return DataTableToList(dt);
        }

        public virtual List<BraveRel.Model.WXSmallAttachment> GetModelList(int top, string fileNames, string strWhere, string orderBy)
        {
            DataTable dt = dal.GetList(top, fileNames, strWhere, orderBy);
            return DataTableToList(dt);
        }

        public virtual List<BraveRel.Model.WXSmallAttachment> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // Counts is set by the DAL call, not computed here, while the list holds only the rows
            // of the requested page.
            DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            return DataTableToList(dt);
        }
        /// <summary>
        /// Builds one model per row by column name. Each named column must exist in dt, or the
        /// DataRow indexer throws. An empty cell, including DBNull, whose ToString is empty, leaves
        /// numeric, Guid and date properties at their defaults, while text properties receive an
        /// empty string. A non-empty value that fails to parse throws and ends the whole
        /// conversion: Size "12kb" makes long.Parse throw a FormatException.
        /// </summary>
        public virtual List<BraveRel.Model.WXSmallAttachment> DataTableToList(DataTable dt)
        {
            // A null table gives an empty list, so callers can always iterate the result.
            if (dt == null)
            {
                return new List<BraveRel.Model.WXSmallAttachment>();
            }
            List<BraveRel.Model.WXSmallAttachment> modelList = new List<BraveRel.Model.WXSmallAttachment>();
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                BraveRel.Model.WXSmallAttachment model;
                for (int n = 0; n < rowsCount; n++)
                {
                    model = new BraveRel.Model.WXSmallAttachment();
                    // Example: Id "42" becomes 42; an empty Id leaves the model's default.
                    if (dt.Rows[n]["Id"].ToString() != "")
                    {
                        model.Id = long.Parse(dt.Rows[n]["Id"].ToString());
                    }
                    if (dt.Rows[n]["ManufacturersId"].ToString() != "")
                    {
                        model.ManufacturersId = Guid.Parse(dt.Rows[n]["ManufacturersId"].ToString());
                    }
                    model.SaveName = dt.Rows[n]["SaveName"].ToString();
                    model.OldName = dt.Rows[n]["OldName"].ToString();
                    if (dt.Rows[n]["Size"].ToString() != "")
                    {
                        model.Size = long.Parse(dt.Rows[n]["Size"].ToString());
                    }
                    if (dt.Rows[n]["Type"].ToString() != "")
                    {
                        model.Type = int.Parse(dt.Rows[n]["Type"].ToString());
                    }
                    if (dt.Rows[n]["Category"].ToString() != "")
                    {
                        model.Category = int.Parse(dt.Rows[n]["Category"].ToString());
                    }
                    if (dt.Rows[n]["ItemId"].ToString() != "")
                    {
                        model.ItemId = long.Parse(dt.Rows[n]["ItemId"].ToString());
                    }
                    if (dt.Rows[n]["SortNumber"].ToString() != "")
                    {
                        model.SortNumber = int.Parse(dt.Rows[n]["SortNumber"].ToString());
                    }
                    if (dt.Rows[n]["CreateTime"].ToString() != "")
                    {
                        // DateTime.Parse reads the text using the current culture, so the stored
                        // text form must match it.
                        model.CreateTime = DateTime.Parse(dt.Rows[n]["CreateTime"].ToString());
                    }
                    model.LinkUrl = dt.Rows[n]["LinkUrl"].ToString();
                    model.Describe = dt.Rows[n]["Describe"].ToString();
                    // DetailId stays text, while ItemId above is parsed to long.
                    model.DetailId= dt.Rows[n]["DetailId"].ToString();
                    if (dt.Rows[n]["DetailType"].ToString() != "")
                    {
                        model.DetailType = int.Parse(dt.Rows[n]["DetailType"].ToString());
                    }
                    modelList.Add(model);
                }
            }
            return modelList;
        }
        public virtual DataTable GetAllList()
        {
            // Makes the same empty-where call as GetModelList(), but returns the raw DataTable.
            return GetList("");
        }
        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            return dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
        }
        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            return dal.GetList(fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
        }
        public virtual PageData<BraveRel.Model.WXSmallAttachment> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            var pageData = new PageData<BraveRel.Model.WXSmallAttachment>();
            Int32 recordCount = 0;
            var dt = this.GetList(strWhere, orderBy, pageSize, pageIndex, out recordCount);
            var models = DataTableToList(dt);
            // Models are appended to the existing Items collection in row order. RecordCount is
            // taken from the out value, not from how many items were added.
            foreach (var item in models)
            {
                pageData.Items.Add(item);
            }
            pageData.RecordCount = recordCount;
            return pageData;
        }
        #endregion
    }
}
