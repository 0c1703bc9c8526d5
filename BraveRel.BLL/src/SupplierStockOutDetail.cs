/*
 * Maps SupplierStockOutDetail records between the data-access layer and model objects. Nearly
 * every call is passed to one BraveRel.DAL.SupplierStockOutDetail kept in the readonly dal field.
 * DataTableToList turns the DataTables that the DAL returns into
 * BraveRel.Model.SupplierStockOutDetail objects, and GetModel(string), GetModelList and
 * GetPageData are built on it. Save looks up the Guid Id with Exists and then calls Update or Add
 * with the same transaction. No state besides dal is kept between calls.
 */
using System;
using System.Collections.Generic;
using System.Data;
using BraveRel.Model;

namespace BraveRel.BLL
{
    /// <summary>
    /// 供应商出库单详情表
    /// </summary>
    public class SupplierStockOutDetail
    {
        /// <summary>
        /// Each constructor assigns this exactly once, so every method on an instance shares one
        /// DAL object.
        /// </summary>
        private readonly BraveRel.DAL.SupplierStockOutDetail dal;
        public SupplierStockOutDetail()
        {
            dal = new BraveRel.DAL.SupplierStockOutDetail();
        }
		/// <summary>
		/// The name is forwarded as-is to the DAL constructor and is not checked here.
		/// </summary>
		public SupplierStockOutDetail(string dbName)
        {
            dal = new BraveRel.DAL.SupplierStockOutDetail(dbName);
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
            // The filter text is passed through untouched. No transactional overload exists, so
            // inside a transaction this check runs without tran.
            return dal.Exists(where);
        }

        public virtual bool Save(BraveRel.Model.SupplierStockOutDetail model)
        {
            // This passes a null tran, so the transactional Exists, Update and Add overloads are
            // the ones reached, each with null.
            return Save(model, null);
        }

        public virtual bool Save(BraveRel.Model.SupplierStockOutDetail model, System.Data.SqlClient.SqlTransaction tran)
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
        public virtual bool Add(BraveRel.Model.SupplierStockOutDetail model)
        {
            return dal.Add(model);
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.SupplierStockOutDetail model, System.Data.SqlClient.SqlTransaction tran)
        {
            return dal.Add(model, tran);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.SupplierStockOutDetail model)
        {
            return dal.Update(model);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.SupplierStockOutDetail model, System.Data.SqlClient.SqlTransaction tran)
        {
            return dal.Update(model, tran);
        }

        public virtual bool Update(string setAttSql, string where)
        {
            // This layer neither inspects nor changes either string. The DAL receives them in the
            // same order and its bool is returned.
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
            // The whole ids string goes to the DAL as one argument, and this class does not parse
            // it.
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
            // This returns the DAL's int unchanged, unlike Delete and DeleteList, which return
            // bool.
            return dal.DeleteByWhere(where);
        }

        public virtual int DeleteByWhere(string where, System.Data.SqlClient.SqlTransaction tran)
        {
            return dal.DeleteByWhere(where, tran);
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual BraveRel.Model.SupplierStockOutDetail GetModel(Guid Id)
        {

            return dal.GetModel(Id);
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual BraveRel.Model.SupplierStockOutDetail GetModel(string strWhere)
        {
            // Every row matching strWhere is mapped through GetModelList before index 0 is taken.
            // Without an order clause, the DAL decides which match is first. No match gives null.
            List<BraveRel.Model.SupplierStockOutDetail> Models = GetModelList(strWhere);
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
        public virtual List<BraveRel.Model.SupplierStockOutDetail> GetModelList()
        {
            // This goes straight to dal.GetList("") and skips this class's virtual
            // GetList(string). Overriding GetList in a subclass leaves this method's rows
            // unchanged.
            System.Data.DataTable dt = dal.GetList("");
            return DataTableToList(dt);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        /// <param name="strWhere">条件</param>
        public virtual List<BraveRel.Model.SupplierStockOutDetail> GetModelList(string strWhere)
        {
            System.Data.DataTable dt = dal.GetList(strWhere);
            return DataTableToList(dt);
        }

        public virtual List<BraveRel.Model.SupplierStockOutDetail> GetModelList(int top, string fileNames, string strWhere, string orderBy)
        {
            System.Data.DataTable dt = dal.GetList(top, fileNames, strWhere, orderBy);
            return DataTableToList(dt);
        }

        public virtual List<BraveRel.Model.SupplierStockOutDetail> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            System.Data.DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 将DataTable转换为list
        /// </summary>
        public virtual List<BraveRel.Model.SupplierStockOutDetail> DataTableToList(System.Data.DataTable dt)
        {
            List<BraveRel.Model.SupplierStockOutDetail> modelList = new List<BraveRel.Model.SupplierStockOutDetail>();
            // A table with no rows returns an empty list. A null table fails here with
            // NullReferenceException.
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                BraveRel.Model.SupplierStockOutDetail model;
                for (int n = 0; n < rowsCount; n++)
                {
                    model = new BraveRel.Model.SupplierStockOutDetail();
                    // A NULL column becomes "" through DBNull's ToString(), so the Id keeps its
                    // default Guid. Malformed text makes Guid.Parse throw and ends the whole
                    // conversion.
                    if (dt.Rows[n]["Id"].ToString() != "")
                    {
                        model.Id = Guid.Parse(dt.Rows[n]["Id"].ToString());
                    }
                    if (dt.Rows[n]["BillId"].ToString() != "")
                    {
                        model.BillId = Guid.Parse(dt.Rows[n]["BillId"].ToString());
                    }
                    if (dt.Rows[n]["RowNo"].ToString() != "")
                    {
                        // int.Parse throws OverflowException for values outside the int range and
                        // FormatException for text with a fraction such as "3.0".
                        model.RowNo = int.Parse(dt.Rows[n]["RowNo"].ToString());
                    }
                    if (dt.Rows[n]["RoomId"].ToString() != "")
                    {
                        model.RoomId = Guid.Parse(dt.Rows[n]["RoomId"].ToString());
                    }
                    if (dt.Rows[n]["OrderId"].ToString() != "")
                    {
                        model.OrderId = long.Parse(dt.Rows[n]["OrderId"].ToString());
                    }
                    if (dt.Rows[n]["ProductId"].ToString() != "")
                    {
                        model.ProductId = long.Parse(dt.Rows[n]["ProductId"].ToString());
                    }
                    if (dt.Rows[n]["SpectId"].ToString() != "")
                    {
                        model.SpectId = long.Parse(dt.Rows[n]["SpectId"].ToString());
                    }
                    if (dt.Rows[n]["Qty"].ToString() != "")
                    {
                        // decimal.Parse follows the current culture, so the decimal separator in
                        // the column text must match it. The same holds for Price below.
                        model.Qty = decimal.Parse(dt.Rows[n]["Qty"].ToString());
                    }
                    if (dt.Rows[n]["Price"].ToString() != "")
                    {
                        model.Price = decimal.Parse(dt.Rows[n]["Price"].ToString());
                    }
                    // Remark is read without the empty check, so a NULL value gives "" rather than
                    // null.
                    model.Remark = dt.Rows[n]["Remark"].ToString();
                    if (dt.Rows[n]["StockInDetailId"].ToString() != "")
                    {
                        // StockInDetailId follows the same rule as the other Guid columns: it is
                        // parsed when non-empty and left at its default when NULL.
                        model.StockInDetailId = Guid.Parse(dt.Rows[n]["StockInDetailId"].ToString());
                    }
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
            // This uses the virtual GetList(string) with an empty filter, so overrides apply, and
            // it returns raw rows rather than models.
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

        public virtual PageData<BraveRel.Model.SupplierStockOutDetail> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            PageData<BraveRel.Model.SupplierStockOutDetail> pageData = new PageData<Model.SupplierStockOutDetail>();
            int totalCount = 0;
            // Counts from the DAL arrives in totalCount. The page's rows are then converted and
            // appended to pageData.Items in table order.
            DataTable dtData = GetList(strWhere, orderBy, pageSize, pageIndex, out totalCount);
            List<BraveRel.Model.SupplierStockOutDetail> models = DataTableToList(dtData);
            foreach (var item in models)
            {
                pageData.Items.Add(item);
            }
            // The total comes from the DAL, not from the items copied. A page call that returns 20
            // rows with Counts of 45 leaves Items.Count at 20 and RecordCount at 45.
            pageData.RecordCount = totalCount;
            return pageData;
        }
        #endregion  BasicMethod
    }
}
