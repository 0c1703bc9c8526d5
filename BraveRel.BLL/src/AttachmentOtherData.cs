/*
 * Business-layer wrapper for attachment records with a long Id, a Guid ItemId and a creation time,
 * forwarding each call to one data-access object fixed at construction. Save differs from the
 * other attachment classes: with a transaction it tries Update first and falls back to Add, and
 * without one it checks Exists. Two converters turn DataTables into models. DataTableToList reads
 * every mapped column, reading IsSystem only when that column is present. SysDataTableToList never
 * reads the ManufacturersId, CreateTime or IsSystem columns and fills ManufacturersId and
 * CreateTime itself. The list and page methods here use only DataTableToList.
 */
using System;
using System.Data;
using System.Collections.Generic;
using BraveRel.Model;
using System.Data.SqlClient;


namespace BraveRel.BLL
{
    /// <summary>
    /// AttachmentOtherData
    /// </summary>
    public partial class AttachmentOtherData
    {
        /// <summary>
        /// Readonly and assigned by one of the two constructors, so every call on an instance
        /// reaches the same data-access object.
        /// </summary>
        private readonly BraveRel.DAL.AttachmentOtherData dal;
        public AttachmentOtherData()
        {
            dal = new BraveRel.DAL.AttachmentOtherData();
            
        }
        public AttachmentOtherData(string dbName)
        {
            dal = new BraveRel.DAL.AttachmentOtherData(dbName);
        }
        #region  BasicMethod
        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public virtual bool Exists(long Id)
        {
            // Takes no transaction parameter, which is why Save does not call it when a
            // transaction is given.
            return dal.Exists(Id);
        }

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public virtual bool Exists(string where)
        {
            return dal.Exists(where);
        }



        /// <summary>
        /// 保存一条数据（存在则更新，否则增加）
        /// </summary>
        public virtual bool Save(BraveRel.Model.AttachmentOtherData model)
        {
            // Passes a null tran, so Save takes the Exists branch rather than the update-then-add
            // branch.
            return Save(model,null);
        }

        /// <summary>
        /// 保存一条数据（存在则更新，否则增加）
        /// </summary>
        public virtual bool Save(BraveRel.Model.AttachmentOtherData model, SqlTransaction tran)
        {
            // Id alone decides between Add and Update, both run with the same tran.
            // Inside a transaction the row is looked up by the update itself, so rows written
            // earlier in that transaction are seen.
            if (tran != null)
            {
                // The || short-circuits. Add runs only when Update(model, tran) returns false;
                // when Update returns true, Add is skipped and true is returned. Both calls use
                // the caller's tran.
                return Update(model, tran) || Add(model, tran);
            }
            // tran is null on this path, so Update and Add run through their transaction overloads
            // with a null transaction.
            if (Exists(model.Id))
            {
                return Update(model, tran);
            }
            else
            {
                return Add(model, tran);
            }
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.AttachmentOtherData model)
        {
            return dal.Add(model);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.AttachmentOtherData model, SqlTransaction tran)
        {
            return dal.Add(model, tran);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.AttachmentOtherData model)
        {
            return dal.Update(model);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.AttachmentOtherData model, SqlTransaction tran)
        {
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
            return dal.DeleteList(ids);
        }

        /// <summary>
        /// 批量删除数据事务
        /// </summary>
        public virtual bool DeleteList(string ids, SqlTransaction tran)
        {
            return dal.DeleteList(ids, tran);
        }

        /// <summary>
        /// 根据条件删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where)
        {
            return dal.DeleteByWhere(where);
        }

        /// <summary>
        /// 根据条件删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            return dal.DeleteByWhere(where, tran);
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual BraveRel.Model.AttachmentOtherData GetModel(long Id)
        {
            BraveRel.Model.AttachmentOtherData model = dal.GetModel(Id);
            return model;
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual BraveRel.Model.AttachmentOtherData GetModel(string strWhere)
        {
            // Converts all matching rows and returns the first, or null for no match; with no
            // order given, the first row is whatever the query returns first.
            List<BraveRel.Model.AttachmentOtherData> list = GetModelList(strWhere);
            if (list.Count > 0)
            {
                return list[0];
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual DataTable GetList(string strWhere)
        {
            return dal.GetList(strWhere);
        }
        /// <summary>
        /// 获得前几行数据列表
        /// </summary>
        public virtual DataTable GetList(int top, string fileNames, string strWhere, string orderBy)
        {
            return dal.GetList(top, fileNames, strWhere, orderBy);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.AttachmentOtherData> GetModelList()
        {
            DataTable dt = dal.GetList("");
            return DataTableToList(dt);
        }
        /// <summary>
        /// 获得数据列表,根据条件
        /// </summary>
        public virtual List<BraveRel.Model.AttachmentOtherData> GetModelList(string strWhere)
        {
            DataTable dt = dal.GetList(strWhere);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 获得数据列表，根据条件，直接返回model列表
        /// </summary>
        public virtual List<BraveRel.Model.AttachmentOtherData> GetModelList(int top, string fileNames, string strWhere, string orderBy)
        {
            // The chosen columns must include every column DataTableToList reads, except IsSystem,
            // or the row indexer throws.
            DataTable dt = dal.GetList(top, fileNames, strWhere, orderBy);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 分页获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.AttachmentOtherData> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.AttachmentOtherData> DataTableToList(DataTable dt)
        {
            List<BraveRel.Model.AttachmentOtherData> AttachmentOtherDataList = new List<BraveRel.Model.AttachmentOtherData>();
            // A null table, or one whose Rows is null, counts as zero rows and gives an empty
            // list.
            int rowsCount = dt == null || dt.Rows == null ? 0 : dt.Rows.Count;
            if (rowsCount > 0)
            {
                BraveRel.Model.AttachmentOtherData AttachmentOtherData;
                for (int n = 0; n < rowsCount; n++)
                {
                    AttachmentOtherData = new BraveRel.Model.AttachmentOtherData();
                    // Empty text, which is also what DBNull becomes through ToString, leaves the
                    // field at its default. Non-empty text that does not parse throws and stops
                    // the whole conversion.
                    if (dt.Rows[n]["Id"].ToString() != "")
                    {
                        AttachmentOtherData.Id = long.Parse(dt.Rows[n]["Id"].ToString());
                    }
                    if (dt.Rows[n]["CreateTime"].ToString() != "")
                    {
                        // DateTime.Parse uses the current culture, so the stored text must be in a
                        // form that culture accepts, or it throws.
                        AttachmentOtherData.CreateTime = DateTime.Parse(dt.Rows[n]["CreateTime"].ToString());
                    }
                    AttachmentOtherData.SaveName = dt.Rows[n]["SaveName"].ToString();
                    AttachmentOtherData.OldName = dt.Rows[n]["OldName"].ToString();
                    if (dt.Rows[n]["Size"].ToString() != "")
                    {
                        AttachmentOtherData.Size = long.Parse(dt.Rows[n]["Size"].ToString());
                    }
                    if (dt.Rows[n]["Category"].ToString() != "")
                    {
                        AttachmentOtherData.Category = int.Parse(dt.Rows[n]["Category"].ToString());
                    }
                    if (dt.Rows[n]["ItemId"].ToString() != "")
                    {
                        // ItemId is a Guid in this class, so its text must be a valid GUID, or
                        // Guid.Parse throws.
                        AttachmentOtherData.ItemId = Guid.Parse(dt.Rows[n]["ItemId"].ToString());
                    }
                    if (dt.Rows[n]["OrderIndex"].ToString() != "")
                    {
                        AttachmentOtherData.OrderIndex = int.Parse(dt.Rows[n]["OrderIndex"].ToString());
                    }
                    if (dt.Rows[n]["ManufacturersId"].ToString() != "")
                    {
                        AttachmentOtherData.ManufacturersId = Guid.Parse(dt.Rows[n]["ManufacturersId"].ToString());
                    }
                    if (dt.Rows[n]["IsDefault"].ToString() != "")
                    {
                        // "1", or "true" in any letter case, gives true, and any other non-empty
                        // text gives false. For example "TRUE" gives true and "yes" gives false.
                        if ((dt.Rows[n]["IsDefault"].ToString() == "1") || (dt.Rows[n]["IsDefault"].ToString().ToLower() == "true"))
                        {
                            AttachmentOtherData.IsDefault = true;
                        }
                        else
                        {
                            AttachmentOtherData.IsDefault = false;
                        }
                    }
                    // IsSystem is the only column checked with Columns.Contains. Tables without it
                    // still convert, and isSystem keeps the model's default. Every other column
                    // read here must be present.
                    if (dt.Columns.Contains("IsSystem") && dt.Rows[n]["IsSystem"].ToString() != "")
                    {
                        if ((dt.Rows[n]["IsSystem"].ToString() == "1") || (dt.Rows[n]["IsSystem"].ToString().ToLower() == "true"))
                        {
                            AttachmentOtherData.isSystem= true;
                        }
                        else
                        {
                            AttachmentOtherData.isSystem = false;
                        }
                    }
                    AttachmentOtherDataList.Add(AttachmentOtherData);
                }
            }
            return AttachmentOtherDataList;
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.AttachmentOtherData> SysDataTableToList(DataTable dt)
        {
            List<BraveRel.Model.AttachmentOtherData> AttachmentOtherDataList = new List<BraveRel.Model.AttachmentOtherData>();
            // Same null handling as DataTableToList: a null table or a null Rows gives an empty
            // list.
            int rowsCount = dt == null || dt.Rows == null ? 0 : dt.Rows.Count;
            if (rowsCount > 0)
            {
                BraveRel.Model.AttachmentOtherData AttachmentOtherData;
                for (int n = 0; n < rowsCount; n++)
                {
                    AttachmentOtherData = new BraveRel.Model.AttachmentOtherData();
                    // ManufacturersId and CreateTime are set for every row and never read from the
                    // table. Each model gets Guid.Empty and the local time at which that row is
                    // converted, so CreateTime can differ slightly between rows of one call.
                    AttachmentOtherData.ManufacturersId = Guid.Empty;
                    AttachmentOtherData.CreateTime = DateTime.Now;

                    // Same empty-text rule as DataTableToList: empty Id text leaves Id unset, and
                    // other text goes through long.Parse.
                    if (dt.Rows[n]["Id"].ToString() != "")
                        AttachmentOtherData.Id = long.Parse(dt.Rows[n]["Id"].ToString());

                    AttachmentOtherData.SaveName = dt.Rows[n]["SaveName"].ToString();
                    AttachmentOtherData.OldName = dt.Rows[n]["OldName"].ToString();
                    if (dt.Rows[n]["Size"].ToString() != "")
                    {
                        AttachmentOtherData.Size = long.Parse(dt.Rows[n]["Size"].ToString());
                    }
                    if (dt.Rows[n]["Category"].ToString() != "")
                    {
                        AttachmentOtherData.Category = int.Parse(dt.Rows[n]["Category"].ToString());
                    }
                    // Needs valid GUID text just as in DataTableToList; only Id, SaveName,
                    // OldName, Size, Category, ItemId, OrderIndex and IsDefault are read from the
                    // table here.
                    if (dt.Rows[n]["ItemId"].ToString() != "")
                    {
                        AttachmentOtherData.ItemId = Guid.Parse(dt.Rows[n]["ItemId"].ToString());
                    }
                    if (dt.Rows[n]["OrderIndex"].ToString() != "")
                    {
                        AttachmentOtherData.OrderIndex = int.Parse(dt.Rows[n]["OrderIndex"].ToString());
                    }
                    // IsDefault follows the same "1" or "true" rule. There is no IsSystem handling
                    // in this converter, so isSystem keeps the model's default.
                    if (dt.Rows[n]["IsDefault"].ToString() != "")
                    {
                        if ((dt.Rows[n]["IsDefault"].ToString() == "1") || (dt.Rows[n]["IsDefault"].ToString().ToLower() == "true"))
                        {
                            AttachmentOtherData.IsDefault = true;
                        }
                        else
                        {
                            AttachmentOtherData.IsDefault = false;
                        }
                    }
                    AttachmentOtherDataList.Add(AttachmentOtherData);
                }
            }
            return AttachmentOtherDataList;
        }


        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual DataTable GetAllList()
        {
            // Passes an empty filter string to GetList(string), which forwards it to the
            // data-access object.
            return GetList("");
        }

        /// <summary>
        /// 分页获得数据列表
        /// </summary>
        public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            return dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
        }

        /// <summary>
        /// 分页获得数据列表
        /// </summary>
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            return dal.GetList(fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
        }

        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public virtual PageData<BraveRel.Model.AttachmentOtherData> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            PageData<BraveRel.Model.AttachmentOtherData> pageData = new PageData<Model.AttachmentOtherData>();
            int Counts = 0;
            // Uses DataTableToList, so CreateTime and ManufacturersId come from the table and
            // IsSystem is optional. Counts then becomes RecordCount.
            DataTable dt = GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            List<Model.AttachmentOtherData> attachList = DataTableToList(dt);
            foreach (Model.AttachmentOtherData attachData in attachList)
            {
                pageData.Items.Add(attachData);
            }
            pageData.RecordCount = Counts;
            return pageData;
        }
        #endregion  BasicMethod


    }
}
