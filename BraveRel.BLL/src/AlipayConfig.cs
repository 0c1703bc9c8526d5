/*
 * Business-layer wrapper for AlipayConfig rows, which are keyed by a Guid AlipayConfigId. Every
 * operation is handed to a single DAL.AlipayConfig created in the constructor, and optional
 * SqlTransaction arguments are passed through as given. Save chooses between update and insert
 * after an existence check made in the same transaction. Reads come back as DataTables, which
 * DataTableToList maps column by column into Model.AlipayConfig objects. Because the members are
 * virtual and Save, GetModel(string), GetAllList and GetPageData call other virtual members, an
 * override in a subclass also changes the behaviour of those four.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using BraveRel.Model;

namespace BraveRel.BLL
{
    /// <summary>
    /// 业务逻辑类AlipayConfig ///
    /// </summary>
    public class AlipayConfig
    {
        /// <summary>
        /// The single DAL object shared by all methods. It is readonly and assigned only by a
        /// constructor.
        /// </summary>
        private readonly DAL.AlipayConfig dal;

        public AlipayConfig()
        {
            dal = new DAL.AlipayConfig();
        }

        /// <summary>
        /// Passes dbName through to the DAL, which decides what it refers to.
        /// </summary>
        public AlipayConfig(string dbName)
        {
            dal = new DAL.AlipayConfig(dbName);
        }
        #region  BasicMethod

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public virtual bool Exists(Guid AlipayConfigId, SqlTransaction tran = null)
        {
            // The default null tran lets a caller test for a row outside any transaction; Save
            // supplies its own tran explicitly.
            return dal.Exists(AlipayConfigId, tran);
        }

        /// <summary>
        /// 是否存在记录 ///
        /// </summary>
        /// <param name="where"></param>
        /// <returns></returns>
        public virtual bool Exists(string where)
        {
            return dal.Exists(where);
        }

        /// <summary>
        /// 增加或更新一条数据 ///
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public virtual bool Save(Model.AlipayConfig model)
        {
            // Forwards to the transactional overload with a null transaction.
            return Save(model, null);
        }

        /// <summary>
        /// 增加或更新一条数据 ///
        /// </summary>
        /// <param name="model"></param>
        /// <param name="tran"></param>
        /// <returns></returns>
        public virtual bool Save(Model.AlipayConfig model, SqlTransaction tran)
        {
            // Upsert keyed on AlipayConfigId: an existing id updates, anything else inserts. The
            // existence check is given tran too, so it sees rows written earlier in that
            // transaction.
            if (Exists(model.AlipayConfigId, tran))
            {
                return Update(model, tran);
            }
            return Add(model, tran);
        }

        /// <summary>
        /// 增加一条数据 ///
        /// </summary>
        /// <param name="model"></param>
        public virtual bool Add(Model.AlipayConfig model)
        {
            return dal.Add(model);
        }

        /// <summary>
        /// 增加一条数据 ///
        /// </summary>
        /// <param name="model"></param>
        /// <param name="tran"></param>
        /// <returns></returns>
        public virtual bool Add(Model.AlipayConfig model, SqlTransaction tran)
        {
            return dal.Add(model, tran);
        }

        /// <summary>
        /// 更新一条数据 ///
        /// </summary>
        /// <param name="model"></param>
        public virtual bool Update(Model.AlipayConfig model)
        {
            return dal.Update(model);
        }

        /// <summary>
        /// 更新一条数据 ///
        /// </summary>
        /// <param name="model"></param>
        /// <param name="tran"></param>
        /// <returns></returns>
        public virtual bool Update(Model.AlipayConfig model, SqlTransaction tran)
        {
            return dal.Update(model, tran);
        }

        /// <summary>
        /// 更新一条数据 ///
        /// </summary>
        /// <param name="setAttSql"></param>
        /// <param name="where"></param>
        public virtual bool Update(string setAttSql, string where)
        {
            return dal.Update(setAttSql, where);
        }

        /// <summary>
        /// 更新一条数据 ///
        /// </summary>
        /// <param name="setAttSql"></param>
        /// <param name="where"></param>
        /// <param name="tran"></param>
        /// <returns></returns>
        public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
        {
            return dal.Update(setAttSql, where, tran);
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public virtual bool Delete(Guid AlipayConfigId)
        {
            return dal.Delete(AlipayConfigId);
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public virtual bool Delete(Guid AlipayConfigId, SqlTransaction tran)
        {
            return dal.Delete(AlipayConfigId, tran);
        }

        /// <summary>
        /// 批量删除数据 ///
        /// </summary>
        /// <param name="ids">ID列表</param>
        /// <returns></returns>
        public virtual bool DeleteList(string ids)
        {
            return dal.DeleteList(ids);
        }

        /// <summary>
        /// 批量删除数据 ///
        /// </summary>
        /// <param name="ids">ID列表</param>
        /// <param name="tran"></param>
        /// <returns></returns>
        public virtual bool DeleteList(string ids, SqlTransaction tran)
        {
            return dal.DeleteList(ids, tran);
        } /// <summary>
          /// 删除数据 ///
          /// </summary>
          /// <param name="where"></param>
          /// <returns></returns>
        public virtual int DeleteByWhere(string where)
        {
            return dal.DeleteByWhere(where);
        }

        /// <summary>
        /// 删除数据 ///
        /// </summary>
        /// <param name="where"></param>
        /// <param name="tran"></param>
        /// <returns></returns>
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            return dal.DeleteByWhere(where, tran);
        }

        /// <summary>
        /// 得到一个对象实体 ///
        /// </summary>
        public virtual Model.AlipayConfig GetModel(Guid AlipayConfigId)
        {
            return dal.GetModel(AlipayConfigId);
        }

        /// <summary>
        /// 得到一个对象实体 ///
        /// </summary>
        /// <param name="strWhere"></param>
        /// <returns></returns>
        public virtual Model.AlipayConfig GetModel(string strWhere)
        {
            // Returns the first converted row in the order the DAL supplied, or null when the
            // filter matches nothing. Because DataTableToList is virtual, an override of it also
            // shapes this result.
            List<Model.AlipayConfig> ls = GetModelList(strWhere);
            if (ls.Count > 0)
                return ls[0];
            return null;
        }

        /// <summary>
        /// 获得数据列表 ///
        /// </summary>
        public virtual DataTable GetList(string strWhere)
        {
            return dal.GetList(strWhere);
        }

        /// <summary>
        /// 获得前几行数据 ///
        /// </summary>
        public virtual DataTable GetList(int top, string fileNames, string strWhere, string orderBy)
        {
            return dal.GetList(top, fileNames, strWhere, orderBy);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<Model.AlipayConfig> GetModelList()
        {
            // Asks the DAL for all rows with an empty filter, bypassing the virtual
            // GetList(string).
            DataTable dt = dal.GetList("");
            return DataTableToList(dt);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<Model.AlipayConfig> GetModelList(string strWhere)
        {
            DataTable dt = dal.GetList(strWhere);
            return DataTableToList(dt);
        }

        /// <summary>
        /// 获得前几行数据
        /// </summary>
        public virtual List<Model.AlipayConfig> GetModelList(int top, string fileNames, string strWhere, string orderBy)
        {
            // The projection in fileNames has to cover every column DataTableToList reads, from
            // AlipayConfigId through Sign_type. Otherwise DataRow's string indexer throws
            // ArgumentException on the first missing one.
            DataTable dt = dal.GetList(top, fileNames, strWhere, orderBy);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<Model.AlipayConfig> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // Counts is filled by the DAL through its out parameter; it is not the number of
            // models returned.
            DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            return DataTableToList(dt);
        }
        /// <param name="dt"></param>
        /// <returns></returns>
        public virtual List<Model.AlipayConfig> DataTableToList(DataTable dt)
        {
            List<Model.AlipayConfig> modelList = new List<Model.AlipayConfig>();
            int rowsCount = 0;
            // A null table, or one with no rows, leaves rowsCount at 0, so the method returns an
            // empty list instead of touching dt.Rows.
            if (dt != null && dt.Rows.Count > 0)
            {
                rowsCount= dt.Rows.Count;
            }
           
            if (rowsCount > 0)
            {
                Model.AlipayConfig model;
                for (int n = 0; n < rowsCount; n++)
                {
                    model = new Model.AlipayConfig();
                    // The Guid, date and int columns are parsed only when their text is non-empty.
                    // DBNull becomes "" under ToString, so a null cell leaves the property at the
                    // model's default. Text that cannot be parsed makes Guid.Parse, DateTime.Parse
                    // or int.Parse throw, and the whole call fails.
                    if (dt.Rows[n]["AlipayConfigId"].ToString() != "")
                    {
                        model.AlipayConfigId = Guid.Parse(dt.Rows[n]["AlipayConfigId"].ToString());
                    }
                    // String columns are copied as they are, so a DBNull value comes through as an
                    // empty string rather than null.
                    model.Anti_phishing_key = dt.Rows[n]["Anti_phishing_key"].ToString();
                    model.Exter_invoke_ip = dt.Rows[n]["Exter_invoke_ip"].ToString();
                    model.Remark = dt.Rows[n]["Remark"].ToString();
                    if (dt.Rows[n]["CreateDate"].ToString() != "")
                    {
                        // A DateTime cell is turned into text with the current culture's general
                        // format and parsed back with the same culture. It therefore keeps the
                        // date and the time to the second but loses fractional seconds:
                        // 10:15:30.250 comes back as 10:15:30.
                        model.CreateDate = DateTime.Parse(dt.Rows[n]["CreateDate"].ToString());
                    }
                    model.Creater = dt.Rows[n]["Creater"].ToString();
                    if (dt.Rows[n]["Iseffective"].ToString() != "")
                    {
                        // Example: an Iseffective cell holding 1 yields "1" and then the int 1; an
                        // empty cell skips the assignment entirely.
                        model.Iseffective = int.Parse(dt.Rows[n]["Iseffective"].ToString());
                    }
                    if (dt.Rows[n]["Type"].ToString() != "")
                    {
                        model.Type = int.Parse(dt.Rows[n]["Type"].ToString());
                    }
                    if (dt.Rows[n]["ManufacturersId"].ToString() != "")
                    {
                        model.ManufacturersId = Guid.Parse(dt.Rows[n]["ManufacturersId"].ToString());
                    }
                    model.Pid = dt.Rows[n]["Pid"].ToString();
                    model.AppId = dt.Rows[n]["AppId"].ToString();
                    model.Seller_id = dt.Rows[n]["Seller_id"].ToString();
                    model.Private_key = dt.Rows[n]["Private_key"].ToString();
                    model.Alipay_public_key = dt.Rows[n]["Alipay_public_key"].ToString();
                    model.MD5_key = dt.Rows[n]["MD5_key"].ToString();
                    model.Sign_type = dt.Rows[n]["Sign_type"].ToString();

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
            // Reaches the DAL through the virtual GetList(string) with an empty filter, so an
            // override of GetList applies here.
            return GetList("");
        }

        /// <summary>
        /// 分页获取数据列表 ///
        /// </summary>
        public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            return dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
        }

        /// <summary>
        /// 分页获取数据列表 ///
        /// </summary>
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            return dal.GetList(fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
        }

        /// <summary>
        /// 分页获取数据
        /// </summary>
        /// <returns></returns>
        public virtual PageData<Model.AlipayConfig> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            // Builds a page result. Items holds only the converted rows of the requested page, and
            // RecordCount takes the count the DAL reported through the out argument, which
            // replaces the initial zero.
            PageData<Model.AlipayConfig> pageData = new PageData<Model.AlipayConfig>();
            int Counts = 0;
            DataTable dt = GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            foreach (var item in DataTableToList(dt))
            {
                pageData.Items.Add(item);
            }
            pageData.RecordCount = Counts;
            return pageData;
        }

        #endregion  BasicMethod
    }
}
