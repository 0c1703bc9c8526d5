/*
 * Maps SupplierStockOut records between the data-access layer and model objects. Most methods pass
 * their arguments unchanged to one BraveRel.DAL.SupplierStockOut held in the readonly dal field,
 * and the rest build on those calls. Reads go one way: a DAL GetList overload returns a DataTable,
 * DataTableToList turns each row into a BraveRel.Model.SupplierStockOut, and GetModel(string), the
 * GetModelList overloads and GetPageData use that list. Writes come in pairs, with and without a
 * SqlTransaction, and Save calls Exists first to choose between Add and Update. The dal field is
 * the only state and is set once per instance.
 */
using System;
using System.Collections.Generic;
using System.Data;
using BraveRel.Model;

namespace BraveRel.BLL
{
    /// <summary>
    /// 供应商出库表
    /// </summary>
    public class SupplierStockOut
    {
        /// <summary>
        /// Whichever constructor runs creates this once and nothing replaces it, so every call on
        /// this instance uses the same DAL object. With the dbName constructor, every call also
        /// uses the same database name.
        /// </summary>
        private readonly BraveRel.DAL.SupplierStockOut dal;
        public SupplierStockOut()
        {
            dal = new BraveRel.DAL.SupplierStockOut();
        }
		/// <summary>
		/// The dbName string goes unchanged to the DAL constructor. The parameterless constructor
		/// above calls the DAL's parameterless constructor instead.
		/// </summary>
		public SupplierStockOut(string dbName)
        {
            dal = new BraveRel.DAL.SupplierStockOut(dbName);
        }
        #region  BasicMethod



        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public virtual bool Exists(Guid Id, System.Data.SqlClient.SqlTransaction tran = null)
        {
            return dal.Exists(Id, tran);
        }
        /// <summary>
        /// 是否存在该记录
        /// </summary>
        /// <param name="where">条件</param>
        public virtual bool Exists(string where)
        {
            // This overload takes a filter string instead of a key and passes it to the DAL
            // unchanged. Unlike Exists(Guid, tran), it has no transaction parameter.
            return dal.Exists(where);
        }

        public virtual bool Save(BraveRel.Model.SupplierStockOut model)
        {
            // This passes null as the transaction. The call therefore goes through Exists(Id,
            // null) and then the two-argument Update or Add overload with a null tran, never
            // through the single-argument Update(model) or Add(model).
            return Save(model, null);
        }

        public virtual bool Save(BraveRel.Model.SupplierStockOut model, System.Data.SqlClient.SqlTransaction tran)
        {
            // Insert or update is decided by Id alone. The existence check is given tran too, so it
            // sees rows written earlier in that transaction.
            if (Exists(model.Id, tran))
            {
                //存在则更新
                return Update(model, tran);//有事务
            }
            else
            {
                //不存在则添加
                return Add(model, tran);//有事务
            }
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.SupplierStockOut model)
        {
            return dal.Add(model);
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.SupplierStockOut model, System.Data.SqlClient.SqlTransaction tran)
        {
            return dal.Add(model, tran);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.SupplierStockOut model)
        {
            return dal.Update(model);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.SupplierStockOut model, System.Data.SqlClient.SqlTransaction tran)
        {
            return dal.Update(model, tran);
        }

        public virtual bool Update(string setAttSql, string where)
        {
            // Both strings go to the DAL exactly as given, and this layer checks neither of them.
            // The result is the bool the DAL returns.
            return dal.Update(setAttSql, where);
        }

        public virtual bool Update(string setAttSql, string where, System.Data.SqlClient.SqlTransaction tran)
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
        public virtual bool Delete(Guid Id, System.Data.SqlClient.SqlTransaction tran)
        {

            return dal.Delete(Id, tran);
        }
        /// <summary>
        /// 批量删除数据
        /// </summary>
        public virtual bool DeleteList(string ids)
        {
            // The ids string is passed through as a single value, and how it is split or formatted
            // is up to the DAL.
            return dal.DeleteList(ids);
        }
        /// <summary>
        /// 批量删除数据
        /// </summary>
        public virtual bool DeleteList(string ids, System.Data.SqlClient.SqlTransaction tran)
        {
            return dal.DeleteList(ids, tran);
        }
        /// <summary>
        /// 按条件批量删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where)
        {
            // The bool-returning deletes give a success flag, but this method returns the int the
            // DAL produces.
            return dal.DeleteByWhere(where);
        }

        public virtual int DeleteByWhere(string where, System.Data.SqlClient.SqlTransaction tran)
        {
            return dal.DeleteByWhere(where, tran);
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual BraveRel.Model.SupplierStockOut GetModel(Guid Id)
        {

            return dal.GetModel(Id);
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual BraveRel.Model.SupplierStockOut GetModel(string strWhere)
        {
            // This goes through GetModelList(strWhere), so every matching row is read and mapped
            // before the first one is taken. No orderBy is passed, so when several rows match, the
            // DAL query decides which comes first. If nothing matches, the result is null.
            List<BraveRel.Model.SupplierStockOut> Models = GetModelList(strWhere);
            if (Models.Count > 0)
            {
                return Models[0];
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        /// <param name="strWhere">条件</param>
        public virtual System.Data.DataTable GetList(string strWhere)
        {
            return dal.GetList(strWhere);
        }

        public virtual System.Data.DataTable GetList(int top, string fileNames, string strWhere, string orderBy)
        {
            return dal.GetList(top, fileNames, strWhere, orderBy);
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.SupplierStockOut> GetModelList()
        {
            // This calls dal.GetList("") directly instead of this class's virtual GetList(string).
            // A subclass override of GetList therefore does not change this method, although it
            // does change GetAllList.
            System.Data.DataTable dt = dal.GetList("");
            return DataTableToList(dt);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        /// <param name="strWhere">条件</param>
        public virtual List<BraveRel.Model.SupplierStockOut> GetModelList(string strWhere)
        {
            System.Data.DataTable dt = dal.GetList(strWhere);
            return DataTableToList(dt);
        }

        public virtual List<BraveRel.Model.SupplierStockOut> GetModelList(int top, string fileNames, string strWhere, string orderBy)
        {
            System.Data.DataTable dt = dal.GetList(top, fileNames, strWhere, orderBy);
            return DataTableToList(dt);
        }

        public virtual List<BraveRel.Model.SupplierStockOut> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            System.Data.DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 将DataTable转换为list
        /// </summary>
        public virtual List<BraveRel.Model.SupplierStockOut> DataTableToList(System.Data.DataTable dt)
        {
            List<BraveRel.Model.SupplierStockOut> modelList = new List<BraveRel.Model.SupplierStockOut>();
            // An empty table skips the loop and yields an empty list, never null. A null dt throws
            // NullReferenceException here.
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                BraveRel.Model.SupplierStockOut model;
                for (int n = 0; n < rowsCount; n++)
                {
                    model = new BraveRel.Model.SupplierStockOut();
                    // ToString() on a DBNull value gives the empty string, so a NULL column fails
                    // this test and the property keeps its default. Non-empty text that is not a
                    // valid Guid makes Guid.Parse throw FormatException.
                    if (dt.Rows[n]["Id"].ToString() != "")
                    {
                        model.Id = Guid.Parse(dt.Rows[n]["Id"].ToString());
                    }
                    if (dt.Rows[n]["ManufacturersId"].ToString() != "")
                    {
                        model.ManufacturersId = Guid.Parse(dt.Rows[n]["ManufacturersId"].ToString());
                    }
                    if (dt.Rows[n]["CustomerId"].ToString() != "")
                    {
                        model.CustomerId = Guid.Parse(dt.Rows[n]["CustomerId"].ToString());
                    }
                    if (dt.Rows[n]["BillId"].ToString() != "")
                    {
                        model.BillId = Guid.Parse(dt.Rows[n]["BillId"].ToString());
                    }
                    // String columns are copied without the empty check, so a NULL BillNo becomes
                    // "" rather than null.
                    model.BillNo = dt.Rows[n]["BillNo"].ToString();
                    if (dt.Rows[n]["BillDate"].ToString() != "")
                    {
                        // DateTime.Parse uses the current culture, so the column's text form must
                        // be readable under the culture the process runs with.
                        model.BillDate = DateTime.Parse(dt.Rows[n]["BillDate"].ToString());
                    }
                    if (dt.Rows[n]["BillTypeId"].ToString() != "")
                    {
                        model.BillTypeId = int.Parse(dt.Rows[n]["BillTypeId"].ToString());
                    }
                    if (dt.Rows[n]["BillStatusId"].ToString() != "")
                    {
                        model.BillStatusId = int.Parse(dt.Rows[n]["BillStatusId"].ToString());
                    }
                    if (dt.Rows[n]["RoomId"].ToString() != "")
                    {
                        model.RoomId = Guid.Parse(dt.Rows[n]["RoomId"].ToString());
                    }
                    if (dt.Rows[n]["SupplierId"].ToString() != "")
                    {
                        model.SupplierId = Guid.Parse(dt.Rows[n]["SupplierId"].ToString());
                    }
                    if (dt.Rows[n]["OrderId"].ToString() != "")
                    {
                        model.OrderId = long.Parse(dt.Rows[n]["OrderId"].ToString());
                    }
                    model.Remark = dt.Rows[n]["Remark"].ToString();
                    model.CreateMan = dt.Rows[n]["CreateMan"].ToString();
                    if (dt.Rows[n]["CreateTime"].ToString() != "")
                    {
                        model.CreateTime = DateTime.Parse(dt.Rows[n]["CreateTime"].ToString());
                    }
                    if (dt.Rows[n]["Release"].ToString() != "")
                    {
                        // Only "1" or a case-insensitive "true" set true. A bit column reads as
                        // "True", which lowercases to "true". Any other non-empty text, such as
                        // "0" or "False", sets false, and NULL leaves Release at its default.
                        if ((dt.Rows[n]["Release"].ToString() == "1") || (dt.Rows[n]["Release"].ToString().ToLower() == "true"))
                        {
                            model.Release = true;
                        }
                        else
                        {
                            model.Release = false;
                        }
                    }
                    if (dt.Rows[n]["LogisticsId"].ToString() != "")
                    {
                        model.LogisticsId = long.Parse(dt.Rows[n]["LogisticsId"].ToString());
                    }
                    model.ErpOutOrderNo = dt.Rows[n]["ErpOutOrderNo"].ToString();
                    modelList.Add(model);
                }
            }
            return modelList;
        }


        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual System.Data.DataTable GetAllList()
        {
            // This calls this class's virtual GetList(string) with an empty filter. It returns a
            // DataTable rather than models, and a subclass override of GetList applies.
            return GetList("");
        }

        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public virtual System.Data.DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            return dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
        }

        public virtual System.Data.DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            return dal.GetList(fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
        }

        public virtual PageData<BraveRel.Model.SupplierStockOut> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            PageData<BraveRel.Model.SupplierStockOut> pageData = new PageData<Model.SupplierStockOut>();
            int totalCount = 0;
            // The DAL paging call fills totalCount through its out parameter. The returned rows
            // are then mapped and copied one by one into pageData.Items.
            DataTable dtData = GetList(strWhere, orderBy, pageSize, pageIndex, out totalCount);
            List<BraveRel.Model.SupplierStockOut> models = DataTableToList(dtData);
            foreach (var item in models)
            {
                pageData.Items.Add(item);
            }
            // RecordCount is the total the DAL reports, not Items.Count. For example, if Counts
            // comes back as 45 and the page table holds 20 rows, Items has 20 entries and
            // RecordCount is 45.
            pageData.RecordCount = totalCount;
            return pageData;
        }
        #endregion  BasicMethod
    }
}
