/*
 * Business-layer access to payment-configuration records keyed by the Guid WxPayId, forwarding
 * each call to one DAL object set in the constructor. Save upserts by WxPayId, handing tran to
 * both the existence check and the write so they run in the same transaction. Reads either return
 * the DAL's DataTable or are mapped to models by DataTableToList, which parses Guid, date and int
 * columns and copies the rest as text. The single-model, list and paging reads share that mapping.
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
    /// WxSmallPayConfig
    /// </summary>
    public class WxSmallPayConfig
    {
        /// <summary>
        /// Assigned once by the constructor and used by every method; there is no other state.
        /// </summary>
        private readonly BraveRel.DAL.WxSmallPayConfig dal = null;
        public WxSmallPayConfig()
        {
            dal = new BraveRel.DAL.WxSmallPayConfig();
        }
        public WxSmallPayConfig(string dbName)
        {
            // dbName is handed to the DAL unchanged.
            dal = new BraveRel.DAL.WxSmallPayConfig(dbName);
        }
        #region  BasicMethod

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public virtual bool Exists(Guid WxPayId, SqlTransaction tran = null)
        {
            // tran is optional; Save passes its own so the check shares the transaction with the
            // write that follows.
            return dal.Exists(WxPayId, tran);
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
        public virtual bool Save(BraveRel.Model.WxSmallPayConfig model)
        {
            // The bool is whichever of Update or Add ran, so the caller cannot tell inserts from
            // updates.
            return Save(model, null);
        }
        /// <summary>
        /// 增加一条数据，存在则更新
        /// </summary>
        public virtual bool Save(BraveRel.Model.WxSmallPayConfig model, SqlTransaction tran)
        {
            // Upsert by WxPayId. The existence check is given tran too, so it sees rows written
            // earlier in that transaction.
            return Exists(model.WxPayId, tran) ? Update(model, tran) : Add(model, tran);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.WxSmallPayConfig model)
		{
			return dal.Add(model);
		}

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.WxSmallPayConfig model, SqlTransaction tran)
        {
            // No key check happens here; a repeated WxPayId is left to the DAL and the database.
            return dal.Add(model, tran);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.WxSmallPayConfig model)
		{
			return dal.Update(model);
		}
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.WxSmallPayConfig model, SqlTransaction tran)
        {
            // Save calls this only after Exists found the WxPayId within the same tran.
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
            // Both strings pass to the DAL as given.
            return dal.Update(setAttSql, where, tran);
        }
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public virtual bool Delete(Guid WxPayId)
        {
            return dal.Delete(WxPayId);
        }
        public virtual bool Delete(Guid WxPayId, SqlTransaction tran)
        {
            // The Guid key is forwarded with tran; the outcome is the DAL's bool.
            return dal.Delete(WxPayId, tran);
        }
        /// <summary>
        /// 批量删除数据
        /// </summary>
        public virtual bool DeleteList(string ids)
        {
            return dal.DeleteList(ids);
        }
        /// <summary>
        /// 批量删除数据
        /// </summary>
        public virtual bool DeleteList(string ids, SqlTransaction tran)
        {
            // ids is a single string in whatever format the DAL expects.
            return dal.DeleteList(ids, tran);
        }
        /// <summary>
        /// 批量删除
        /// </summary>
        public virtual int DeleteByWhere(string where)
        {
            return dal.DeleteByWhere(where);
        }
        /// <summary>
        /// 批量删除
        /// </summary>
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            // Returns an int from the DAL, not a bool as Delete and DeleteList do.
            return dal.DeleteByWhere(where, tran);
        }
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual BraveRel.Model.WxSmallPayConfig GetModel(Guid WxPayId)
        {
            // Uses the DAL's GetModel directly rather than DataTableToList.
            return dal.GetModel(WxPayId);
        }
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual BraveRel.Model.WxSmallPayConfig GetModel(string strWhere)
        {
            // All matches are loaded and only the first is returned, so the DAL's order decides
            // which one. No match gives null.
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
        public virtual List<BraveRel.Model.WxSmallPayConfig> GetModelList()
        {
            // An empty where string is passed; what it selects is decided by the DAL.
            DataTable dt = dal.GetList("");
            return DataTableToList(dt);
        }

        public virtual List<BraveRel.Model.WxSmallPayConfig> GetModelList(string strWhere)
        {
            DataTable dt = dal.GetList(strWhere);
            return DataTableToList(dt);
        }

        public virtual List<BraveRel.Model.WxSmallPayConfig> GetModelList(int top, string fileNames, string strWhere, string orderBy)
        {
            DataTable dt = dal.GetList(top, fileNames, strWhere, orderBy);
            return DataTableToList(dt);
        }

        public virtual List<BraveRel.Model.WxSmallPayConfig> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // Counts is set by the DAL; the returned list covers one page only.
            DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            return DataTableToList(dt);
        }
        /// <summary>
        /// Maps rows to models by column name. Each named column must exist in dt, or the DataRow
        /// indexer throws. Empty or DBNull cells leave Guid, date and int properties at their
        /// defaults, and text properties get an empty string. Malformed text throws: State "on"
        /// makes int.Parse fail.
        /// </summary>
        public virtual List<BraveRel.Model.WxSmallPayConfig> DataTableToList(DataTable dt)
        {
            List<BraveRel.Model.WxSmallPayConfig> modelList = new List<BraveRel.Model.WxSmallPayConfig>();
            // dt must not be null, because Rows is read at once without a check.
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                BraveRel.Model.WxSmallPayConfig model;
                for (int n = 0; n < rowsCount; n++)
                {
                    model = new BraveRel.Model.WxSmallPayConfig();
                    if (dt.Rows[n]["WxPayId"].ToString() != "")
                    {
                        // Guid.Parse throws a FormatException if the text is not a GUID.
                        model.WxPayId = Guid.Parse(dt.Rows[n]["WxPayId"].ToString());
                    }
                    if (dt.Rows[n]["CreateDate"].ToString() != "")
                    {
                        // CreateDate and UpdateDate are parsed with the current culture's date
                        // format.
                        model.CreateDate = DateTime.Parse(dt.Rows[n]["CreateDate"].ToString());
                    }
                    model.Creater = dt.Rows[n]["Creater"].ToString();
                    if (dt.Rows[n]["UpdateDate"].ToString() != "")
                    {
                        model.UpdateDate = DateTime.Parse(dt.Rows[n]["UpdateDate"].ToString());
                    }
                    model.Updater = dt.Rows[n]["Updater"].ToString();
                    if (dt.Rows[n]["State"].ToString() != "")
                    {
                        model.State = int.Parse(dt.Rows[n]["State"].ToString());
                    }
                    if (dt.Rows[n]["MchType"].ToString() != "")
                    {
                        model.MchType = int.Parse(dt.Rows[n]["MchType"].ToString());
                    }
                    if (dt.Rows[n]["Type"].ToString() != "")
                    {
                        model.Type = int.Parse(dt.Rows[n]["Type"].ToString());
                    }
                    if (dt.Rows[n]["ManufacturersId"].ToString() != "")
                    {
                        model.ManufacturersId = Guid.Parse(dt.Rows[n]["ManufacturersId"].ToString());
                    }
                    // These columns are copied as text with no parsing, so an empty cell simply
                    // becomes an empty string.
                    model.AppId = dt.Rows[n]["AppId"].ToString();
                    model.MCHID = dt.Rows[n]["MCHID"].ToString();
                    model.Appkey = dt.Rows[n]["Appkey"].ToString();
                    model.AppSecret = dt.Rows[n]["AppSecret"].ToString();
                    model.Sub_mch_id = dt.Rows[n]["Sub_mch_id"].ToString();
                    model.Sub_appid = dt.Rows[n]["Sub_appid"].ToString();
                    model.Sub_appsecret = dt.Rows[n]["Sub_appsecret"].ToString();

                    modelList.Add(model);
                }
            }
            return modelList;
        }
        public virtual DataTable GetAllList()
        {
            // The same empty-where query as GetModelList(), returned as a DataTable.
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
        public virtual PageData<BraveRel.Model.WxSmallPayConfig> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            var pageData = new PageData<BraveRel.Model.WxSmallPayConfig>();
            Int32 recordCount = 0;
            var dt = this.GetList(strWhere, orderBy, pageSize, pageIndex, out recordCount);
            // Uses the same mapping as the other model reads, so a malformed row makes the whole
            // page fail.
            var models = DataTableToList(dt);
            foreach (var item in models)
            {
                pageData.Items.Add(item);
            }
            // RecordCount comes from the query's out value, not from the number of items copied.
            pageData.RecordCount = recordCount;
            return pageData;
        }
        #endregion
    }
}
