/*
 * Maps SupplierStockRecord entries between the data-access layer and model objects. Unlike the two
 * stock-out wrappers, these entries are keyed by a long Id. Each method either calls one
 * BraveRel.DAL.SupplierStockRecord held in the readonly dal field or works on what it returns.
 * DataTableToList converts DAL rows into BraveRel.Model.SupplierStockRecord objects, which
 * GetModel(string), GetModelList and GetPageData hand back. Save checks Exists(long) and then
 * calls Update or Add, passing the same transaction to both steps.
 */
using System;
using System.Collections.Generic;
using System.Data;
using BraveRel.Model;

namespace BraveRel.BLL
{
    /// <summary>
    /// 供应商出入库流水表
    /// </summary>
    public class SupplierStockRecord
    {
        /// <summary>
        /// The constructors set this once, and all later calls on the instance go through this
        /// single DAL object.
        /// </summary>
        private readonly BraveRel.DAL.SupplierStockRecord dal;
        public SupplierStockRecord()
        {
            dal = new BraveRel.DAL.SupplierStockRecord();
        }
		/// <summary>
		/// dbName is given to the DAL constructor unchanged. The parameterless constructor calls
		/// the DAL's parameterless constructor instead.
		/// </summary>
		public SupplierStockRecord(string dbName)
        {
            dal = new BraveRel.DAL.SupplierStockRecord(dbName);
        }
        #region  BasicMethod



        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public virtual bool Exists(long Id, System.Data.SqlClient.SqlTransaction tran = null)
        {
            return dal.Exists(Id, tran);
        }
        /// <summary>
        /// 是否存在该记录
        /// </summary>
        /// <param name="where">条件</param>
        public virtual bool Exists(string where)
        {
            // The filter string reaches the DAL unaltered. There is no overload that takes a
            // transaction.
            return dal.Exists(where);
        }

        public virtual bool Save(BraveRel.Model.SupplierStockRecord model)
        {
            // This forwards with tran set to null, so the Exists, Update and Add calls all use
            // their transactional overloads with a null transaction.
            return Save(model, null);
        }

        public virtual bool Save(BraveRel.Model.SupplierStockRecord model, System.Data.SqlClient.SqlTransaction tran)
        {
            // Insert or update is decided by the long Id alone. The existence check is given tran
            // too, so it sees rows written earlier in that transaction.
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
        public virtual bool Add(BraveRel.Model.SupplierStockRecord model)
        {
            return dal.Add(model);
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.SupplierStockRecord model, System.Data.SqlClient.SqlTransaction tran)
        {
            return dal.Add(model, tran);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.SupplierStockRecord model)
        {
            return dal.Update(model);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.SupplierStockRecord model, System.Data.SqlClient.SqlTransaction tran)
        {
            return dal.Update(model, tran);
        }

        public virtual bool Update(string setAttSql, string where)
        {
            // Both strings are passed through unchanged, and this method returns the DAL's bool.
            return dal.Update(setAttSql, where);
        }

        public virtual bool Update(string setAttSql, string where, System.Data.SqlClient.SqlTransaction tran)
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
        public virtual bool Delete(long Id, System.Data.SqlClient.SqlTransaction tran)
        {

            return dal.Delete(Id, tran);
        }
        /// <summary>
        /// 批量删除数据
        /// </summary>
        public virtual bool DeleteList(string ids)
        {
            // The ids string is forwarded whole, and any splitting of it happens in the DAL.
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
            // This returns the int from the DAL directly, where the other deletes return bool.
            return dal.DeleteByWhere(where);
        }

        public virtual int DeleteByWhere(string where, System.Data.SqlClient.SqlTransaction tran)
        {
            return dal.DeleteByWhere(where, tran);
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual BraveRel.Model.SupplierStockRecord GetModel(long Id)
        {

            return dal.GetModel(Id);
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual BraveRel.Model.SupplierStockRecord GetModel(string strWhere)
        {
            // All rows matching strWhere are read and mapped before the first is returned. No
            // ordering is given, so the DAL fixes which one that is. An empty match yields null.
            List<BraveRel.Model.SupplierStockRecord> Models = GetModelList(strWhere);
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
        public virtual List<BraveRel.Model.SupplierStockRecord> GetModelList()
        {
            // This queries dal.GetList("") directly, so an override of this class's
            // GetList(string) does not reach here, though it does reach GetAllList.
            System.Data.DataTable dt = dal.GetList("");
            return DataTableToList(dt);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        /// <param name="strWhere">条件</param>
        public virtual List<BraveRel.Model.SupplierStockRecord> GetModelList(string strWhere)
        {
            System.Data.DataTable dt = dal.GetList(strWhere);
            return DataTableToList(dt);
        }

        public virtual List<BraveRel.Model.SupplierStockRecord> GetModelList(int top, string fileNames, string strWhere, string orderBy)
        {
            System.Data.DataTable dt = dal.GetList(top, fileNames, strWhere, orderBy);
            return DataTableToList(dt);
        }

        public virtual List<BraveRel.Model.SupplierStockRecord> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            System.Data.DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 将DataTable转换为list
        /// </summary>
        public virtual List<BraveRel.Model.SupplierStockRecord> DataTableToList(System.Data.DataTable dt)
        {
            List<BraveRel.Model.SupplierStockRecord> modelList = new List<BraveRel.Model.SupplierStockRecord>();
            // Zero rows give an empty list, never null. Passing a null dt throws
            // NullReferenceException on this line.
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                BraveRel.Model.SupplierStockRecord model;
                for (int n = 0; n < rowsCount; n++)
                {
                    model = new BraveRel.Model.SupplierStockRecord();
                    // The Id column is parsed as long, and long.Parse throws OverflowException
                    // beyond the long range. NULL reads as "" through DBNull's ToString(), so Id
                    // stays 0.
                    if (dt.Rows[n]["Id"].ToString() != "")
                    {
                        model.Id = long.Parse(dt.Rows[n]["Id"].ToString());
                    }
                    if (dt.Rows[n]["ManufacturersId"].ToString() != "")
                    {
                        model.ManufacturersId = Guid.Parse(dt.Rows[n]["ManufacturersId"].ToString());
                    }
                    if (dt.Rows[n]["CustomerId"].ToString() != "")
                    {
                        model.CustomerId = Guid.Parse(dt.Rows[n]["CustomerId"].ToString());
                    }
                    if (dt.Rows[n]["CreateTime"].ToString() != "")
                    {
                        model.CreateTime = DateTime.Parse(dt.Rows[n]["CreateTime"].ToString());
                    }
                    if (dt.Rows[n]["ProductId"].ToString() != "")
                    {
                        model.ProductId = long.Parse(dt.Rows[n]["ProductId"].ToString());
                    }
                    if (dt.Rows[n]["StockRoomId"].ToString() != "")
                    {
                        model.StockRoomId = Guid.Parse(dt.Rows[n]["StockRoomId"].ToString());
                    }
                    if (dt.Rows[n]["StockQty"].ToString() != "")
                    {
                        // The decimal columns StockQty and OldStockQty are parsed with the current
                        // culture. A NULL in either leaves that property at its default.
                        model.StockQty = decimal.Parse(dt.Rows[n]["StockQty"].ToString());
                    }
                    if (dt.Rows[n]["OldStockQty"].ToString() != "")
                    {
                        model.OldStockQty = decimal.Parse(dt.Rows[n]["OldStockQty"].ToString());
                    }
                    if (dt.Rows[n]["Type"].ToString() != "")
                    {
                        // Type and Source are parsed as int. Non-integer text such as "1.5" throws
                        // FormatException, which stops the conversion of the whole table.
                        model.Type = int.Parse(dt.Rows[n]["Type"].ToString());
                    }
                    model.Remark = dt.Rows[n]["Remark"].ToString();
                    if (dt.Rows[n]["Source"].ToString() != "")
                    {
                        model.Source = int.Parse(dt.Rows[n]["Source"].ToString());
                    }
                    // Creater and OrderNo are copied without the empty check, so NULL values
                    // arrive as "" rather than null.
                    model.Creater = dt.Rows[n]["Creater"].ToString();
                    model.OrderNo = dt.Rows[n]["OrderNo"].ToString();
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
            // This goes through this class's virtual GetList(string) with an empty filter and
            // returns the DataTable without mapping it.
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

        public virtual PageData<BraveRel.Model.SupplierStockRecord> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            PageData<BraveRel.Model.SupplierStockRecord> pageData = new PageData<Model.SupplierStockRecord>();
            int totalCount = 0;
            // The DAL fills totalCount through its out parameter. The page rows are converted
            // afterwards and added to pageData.Items in order.
            DataTable dtData = GetList(strWhere, orderBy, pageSize, pageIndex, out totalCount);
            List<BraveRel.Model.SupplierStockRecord> models = DataTableToList(dtData);
            foreach (var item in models)
            {
                pageData.Items.Add(item);
            }
            // The record count comes from the DAL's total, not from the rows copied. For example,
            // 20 rows returned with Counts of 45 give Items.Count 20 and RecordCount 45.
            pageData.RecordCount = totalCount;
            return pageData;
        }
        #endregion  BasicMethod
    }
}
