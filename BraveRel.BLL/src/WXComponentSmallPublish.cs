/*
 * Business-layer access to publish records keyed by an integer Id, each carrying company, agent,
 * app, media and audit fields. Every persistence call goes to one DAL object in a readonly field,
 * and overloads with a SqlTransaction pass it through unchanged. Save checks the Id to choose
 * between Update and Add. Reads either return the DAL's DataTable directly or convert it through
 * DataTableToList. That method accepts a null table and any subset of columns, so reduced-column
 * and paged reads can both feed it. GetPageData joins the paged read, that conversion and the
 * DAL's out count into one PageData.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Data.SqlClient;
using BraveRel.Model;
namespace BraveRel.BLL
{
    /// <summary>
    /// 小程序发布
    /// </summary>
    public class WXComponentSmallPublish
    {
        /// <summary>
        /// One DAL instance is created per object and shared by every method. It is the only state
        /// the class keeps.
        /// </summary>
        private readonly BraveRel.DAL.WXComponentSmallPublish dal = new BraveRel.DAL.WXComponentSmallPublish();
        #region 【基本方法】
        #region 增、删、改、查
        /// <summary>
        /// 是否存在记录
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        public virtual bool Exists(int Id, SqlTransaction tran = null) { return dal.Exists(Id, tran); }
        /// <summary>
        /// 是否存在记录
        /// </summary>
        /// <param name="where"></param>
        /// <returns></returns>
        public virtual bool Exists(string where) { return dal.Exists(where); }
        /// <summary>
        /// 保存记录
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public virtual bool Save(BraveRel.Model.WXComponentSmallPublish model)
        {
            // A null transaction runs the check and the chosen write through the transaction
            // overloads, but with no open transaction.
            return Save(model, null);
        }
        /// <summary>
        /// 保存记录
        /// </summary>
        /// <param name="model"></param>
        /// <param name="tran"></param>
        /// <returns></returns>
        public virtual bool Save(BraveRel.Model.WXComponentSmallPublish model, SqlTransaction tran)
        {
            // The integer Id alone picks the path: an existing row is updated, otherwise a new one
            // is added. The existence check is given tran too, so it sees rows written earlier in
            // that transaction.
            if (Exists(model.Id, tran))
            {
                //如果已经存在记录，则执行update操作
                return Update(model, tran);
            }
            else
            {
                // The bool from Add or Update goes back unchanged, so Save's result is whatever
                // the chosen write reported.
                return Add(model, tran);
            }
        }
        /// <summary>
        /// 增加记录
        /// </summary>
        public virtual bool Add(BraveRel.Model.WXComponentSmallPublish model)
        {
            // Without a transaction argument, the DAL's plain Add runs; use the overload that
            // takes tran to join a caller's transaction.
            return dal.Add(model);
        }
        /// <summary>
        /// 增加记录
        /// </summary>
        public virtual bool Add(BraveRel.Model.WXComponentSmallPublish model, SqlTransaction tran)
        {
            return dal.Add(model, tran);
        }
        /// <summary>
        /// 修改记录
        /// </summary>
        public virtual bool Update(BraveRel.Model.WXComponentSmallPublish model)
        {
            // The integer Id inside the model is what the DAL update works from; this layer
            // neither checks it nor changes it.
            return dal.Update(model);
        }
        /// <summary>
        /// 修改记录
        /// </summary>
        public virtual bool Update(BraveRel.Model.WXComponentSmallPublish model, SqlTransaction tran)
        {
            return dal.Update(model, tran);
        }
        /// <summary>
        /// 修改记录
        /// </summary>
        /// <param name="setAttSql">要修改的属性集，如：Age=30,Name='tom'</param>
        /// <param name="where">修改条件，如：Id=12</param>
        /// <returns></returns>
        public virtual bool Update(string setAttSql, string where)
        {
            // Both arguments are SQL text passed on unchanged. Nothing here checks, quotes or
            // trims them, so the caller is responsible for their correctness.
            return dal.Update(setAttSql, where);
        }
        /// <summary>
        /// 修改记录
        /// </summary>
        /// <param name="setAttSql">要修改的属性集，如：Age=30,Name='tom'</param>
        /// <param name="where">修改条件，如：Id=12</param>
        /// <returns></returns>
        public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
        {
            return dal.Update(setAttSql, where, tran);
        }
        /// <summary>
        /// 删除记录
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        public virtual bool Delete(int Id) { return dal.Delete(Id); }
        /// <summary>
        /// 删除记录
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        public virtual bool Delete(int Id, SqlTransaction tran) { return dal.Delete(Id, tran); }
        /// <summary>
        /// 批量删除数据
        /// </summary>
        /// <param name="ids">ID数组</param>
        /// <returns></returns>
        public virtual bool DeleteList(string ids)
        {
            // The ids value is a single string handed on unchanged. Its layout is whatever the
            // DAL's delete expects.
            return dal.DeleteList(ids);
        }
        /// <summary>
        /// 批量删除数据
        /// </summary>
        /// <param name="ids">ID数组</param>
        /// <returns></returns>
        public virtual bool DeleteList(string ids, SqlTransaction tran)
        {
            return dal.DeleteList(ids, tran);
        }
        /// <summary>
        /// 删除指定条件的数据
        /// </summary>
        public virtual int DeleteByWhere(string where)
        {
            // This returns the DAL's int rather than a bool, unlike the other delete methods.
            return dal.DeleteByWhere(where);
        }
        /// <summary>
        /// 删除指定条件的数据
        /// </summary>
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            return dal.DeleteByWhere(where, tran);
        }

        /// <summary>
        /// 获取实体
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        public virtual BraveRel.Model.WXComponentSmallPublish GetModel(int Id)
        {
            // The DAL performs this integer Id lookup directly, without DataTableToList.
            return dal.GetModel(Id);
        }
        /// <summary>
        /// 获取实体
        /// </summary>
        /// <param name="strWhere">查询条件</param>
        /// <returns></returns>
        public virtual BraveRel.Model.WXComponentSmallPublish GetModel(string strWhere)
        {
            // All matching rows are fetched and mapped. Because no ordering is given, several
            // matches yield the DAL's first row; for 2 matches, 2 models are built and one is
            // discarded.
            List<BraveRel.Model.WXComponentSmallPublish> modelList = GetModelList(strWhere);
            // When no row matches, the result is null, not an exception.
            return modelList.Count > 0 ? modelList[0] : null;
        }
        /// <summary>
        /// 获取记录列表
        /// </summary>
        /// <param name="strWhere"></param>
        /// <returns></returns>
        public virtual DataTable GetList(string strWhere)
        {
            return dal.GetList(strWhere);
        }
        /// <summary>
        /// 获取记录列表
        /// </summary>
        /// <param name="top">Top条数</param>
        /// <param name="fileNames">返回列名，为空返回所有列名</param>
        /// <param name="strWhere">查询条件</param>
        /// <param name="orderBy">排序</param>
        /// <returns></returns>
        public virtual DataTable GetList(int top, string fileNames, string strWhere, string orderBy)
        {
            return dal.GetList(top, fileNames, strWhere, orderBy);
        }
        /// <summary>
        /// 获取记录列表
        /// </summary>
        public virtual List<BraveRel.Model.WXComponentSmallPublish> GetModelList()
        {
            // This uses the same empty condition that GetAllList passes, and maps every returned
            // row.
            DataTable dt = dal.GetList("");
            return DataTableToList(dt);
        }
        /// <summary>
        /// 获取记录列表
        /// </summary>
        public virtual List<BraveRel.Model.WXComponentSmallPublish> GetModelList(string strWhere)
        {
            // Whatever columns the DAL's table holds are mapped. Properties whose columns are
            // absent keep the new model's values.
            DataTable dt = dal.GetList(strWhere);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 获取记录列表
        /// </summary>
        /// <param name="top">Top条数</param>
        /// <param name="fileNames">返回列名，为空返回所有列名</param>
        /// <param name="strWhere">查询条件</param>
        /// <param name="orderBy">排序</param>
        /// <returns></returns>
        public virtual List<BraveRel.Model.WXComponentSmallPublish> GetModelList(int top, string fileNames, string strWhere, string orderBy)
        {
            // Columns left out of fileNames keep their defaults in the models. Per the parameter
            // note, an empty fileNames returns all columns.
            DataTable dt = dal.GetList(top, fileNames, strWhere, orderBy);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public virtual List<BraveRel.Model.WXComponentSmallPublish> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // The DAL sets Counts, and it is passed out as is. The pageSize and pageIndex values
            // reach the DAL unchecked.
            DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 数据表DataTable转对象实体
        /// </summary>
        public virtual List<BraveRel.Model.WXComponentSmallPublish> DataTableToList(DataTable dt)
        {
            // A column that dt lacks, as from the top/fileNames query with a reduced column list,
            // leaves its property at the default.
            List<BraveRel.Model.WXComponentSmallPublish> modelList = new List<BraveRel.Model.WXComponentSmallPublish>();
            // A null table yields an empty list instead of an exception, so this method never
            // returns null.
            if (dt == null)
            {
                return modelList;
            }
            // An empty table skips the loop and returns the same empty list.
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                BraveRel.Model.WXComponentSmallPublish model;
                for (int n = 0; n < rowsCount; n++)
                {
                    model = new BraveRel.Model.WXComponentSmallPublish();
                    // The Columns.Contains test comes first, and && stops before the row read. A
                    // missing column therefore never reaches the indexer, which would throw.
                    if (dt.Columns.Contains("Id") && dt.Rows[n]["Id"].ToString() != "")
                    {
                        // The Id is parsed with int.Parse. Text outside Int32 range, such as
                        // 3000000000, throws OverflowException and stops the whole conversion.
                        model.Id = int.Parse(dt.Rows[n]["Id"].ToString());
                    }
                    if (dt.Columns.Contains("ManufacturersId") && dt.Rows[n]["ManufacturersId"].ToString() != "")
                    {
                        // A NULL prints as empty and is skipped, leaving the new model's value in
                        // place. Text that is not a GUID makes new Guid throw FormatException.
                        model.ManufacturersId = new Guid(dt.Rows[n]["ManufacturersId"].ToString());
                    }
                    // Text columns need only the presence check. A NULL becomes an empty string,
                    // while a missing column leaves the property as the new model had it.
                    if (dt.Columns.Contains("ManufacturersName")) model.ManufacturersName = dt.Rows[n]["ManufacturersName"].ToString();
                    if (dt.Columns.Contains("AgentId") && dt.Rows[n]["AgentId"].ToString() != "")
                    {
                        model.AgentId = new Guid(dt.Rows[n]["AgentId"].ToString());
                    }
                    if (dt.Columns.Contains("AgentName")) model.AgentName = dt.Rows[n]["AgentName"].ToString();
                    if (dt.Columns.Contains("CompanyName")) model.CompanyName = dt.Rows[n]["CompanyName"].ToString();
                    if (dt.Columns.Contains("CreditCode")) model.CreditCode = dt.Rows[n]["CreditCode"].ToString();
                    if (dt.Columns.Contains("PersonaName")) model.PersonaName = dt.Rows[n]["PersonaName"].ToString();
                    if (dt.Columns.Contains("LegalPersonaWechat")) model.LegalPersonaWechat = dt.Rows[n]["LegalPersonaWechat"].ToString();
                    if (dt.Columns.Contains("ComponentPhone")) model.ComponentPhone = dt.Rows[n]["ComponentPhone"].ToString();
                    if (dt.Columns.Contains("PersonaPhone")) model.PersonaPhone = dt.Rows[n]["PersonaPhone"].ToString();
                    if (dt.Columns.Contains("SmallName")) model.SmallName = dt.Rows[n]["SmallName"].ToString();
                    if (dt.Columns.Contains("HeadImg")) model.HeadImg = dt.Rows[n]["HeadImg"].ToString();
                    if (dt.Columns.Contains("LicenseImg")) model.LicenseImg = dt.Rows[n]["LicenseImg"].ToString();
                    if (dt.Columns.Contains("CreateTime") && dt.Rows[n]["CreateTime"].ToString() != "")
                    {
                        // DateTime.Parse reads the text with the current culture, the same culture
                        // that printed it. That text drops fractional seconds, so 08:30:15.250
                        // comes back as 08:30:15.
                        model.CreateTime = DateTime.Parse(dt.Rows[n]["CreateTime"].ToString());
                    }
                    if (dt.Columns.Contains("State") && dt.Rows[n]["State"].ToString() != "")
                    {
                        // State and Step follow the same presence, NULL and int.Parse rules as Id.
                        model.State = int.Parse(dt.Rows[n]["State"].ToString());
                    }
                    if (dt.Columns.Contains("Step") && dt.Rows[n]["Step"].ToString() != "")
                    {
                        model.Step = int.Parse(dt.Rows[n]["Step"].ToString());
                    }
                    if (dt.Columns.Contains("AppId")) model.AppId = dt.Rows[n]["AppId"].ToString();
                    if (dt.Columns.Contains("UserName")) model.UserName = dt.Rows[n]["UserName"].ToString();
                    if (dt.Columns.Contains("Description")) model.Description = dt.Rows[n]["Description"].ToString();
                    if (dt.Columns.Contains("PublishLog")) model.PublishLog = dt.Rows[n]["PublishLog"].ToString();
                    if (dt.Columns.Contains("ErrorLog")) model.ErrorLog = dt.Rows[n]["ErrorLog"].ToString();
                    if (dt.Columns.Contains("Remark")) model.Remark = dt.Rows[n]["Remark"].ToString();
                    if (dt.Columns.Contains("HeadImgMediaId")) model.HeadImgMediaId = dt.Rows[n]["HeadImgMediaId"].ToString();
                    if (dt.Columns.Contains("LicenseImgMediaId")) model.LicenseImgMediaId = dt.Rows[n]["LicenseImgMediaId"].ToString();
                    if (dt.Columns.Contains("OtherMediaId")) model.OtherMediaId = dt.Rows[n]["OtherMediaId"].ToString();
                    if (dt.Columns.Contains("Signature")) model.Signature = dt.Rows[n]["Signature"].ToString();
                    if (dt.Columns.Contains("Domains")) model.Domains = dt.Rows[n]["Domains"].ToString();
                    if (dt.Columns.Contains("Webviewdomain")) model.Webviewdomain = dt.Rows[n]["Webviewdomain"].ToString();
                    if (dt.Columns.Contains("AuditId")) model.AuditId = dt.Rows[n]["AuditId"].ToString();
                    if (dt.Columns.Contains("Wording")) model.Wording = dt.Rows[n]["Wording"].ToString();
                    if (dt.Columns.Contains("Ver")) model.Ver = dt.Rows[n]["Ver"].ToString();
                    if (dt.Columns.Contains("VerDesc")) model.VerDesc = dt.Rows[n]["VerDesc"].ToString();
                    // This is the last column mapped. Any column in dt that this method does not
                    // name is ignored.
                    if (dt.Columns.Contains("SmallName2")) model.SmallName2 = dt.Rows[n]["SmallName2"].ToString();

                    // Each row gives one model, appended in the table's row order.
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
            // This calls the virtual GetList, so overriding GetList(string) changes this method
            // too.
            return GetList("");
        }
        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // The DAL's paged table is returned unmapped. GetPageData, and any caller that needs
            // models, runs it through DataTableToList.
            return dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
        }
        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // The fldName value is handed to the DAL as the field selection. Because
            // DataTableToList skips absent columns, a table from here can still be mapped.
            return dal.GetList(fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
        }

        /// <summary>
        /// 获取指定页的数据
        /// </summary>
        public virtual PageData<BraveRel.Model.WXComponentSmallPublish> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            PageData<BraveRel.Model.WXComponentSmallPublish> pageData = new PageData<BraveRel.Model.WXComponentSmallPublish>();
            int RecordCount = 0;
            //调用分页方法取得数据
            DataTable dt = GetList(strWhere, orderBy, pageSize, pageIndex, out RecordCount);

            // The page table goes through DataTableToList, so a null table from the DAL gives an
            // empty page rather than an exception here.
            foreach (BraveRel.Model.WXComponentSmallPublish m in DataTableToList(dt))
            {
                pageData.Items.Add(m);
            }
            // RecordCount is the DAL's out value, not Items.Count. Items holds only the rows
            // returned for this page, while RecordCount keeps the DAL's figure.
            pageData.RecordCount = RecordCount;

            return pageData;
        }

        #endregion 增、删、改、查
        #endregion 【基本方法】
    }
}
