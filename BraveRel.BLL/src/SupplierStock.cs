/*
 * Serves supplier stock rows by passing nearly every call to a data-access object of the same
 * name. On top of that it adds an update-or-insert Save, a first-match-or-null GetModel(string),
 * and DataTableToList, which turns the DAL's DataTable results into model lists with quantity,
 * price, state and flag fields. The only state is the readonly DAL set in the constructor.
 * Overloads taking a SqlTransaction hand it on so several calls can share a caller's transaction.
 * Most members are virtual, and overriding DataTableToList also changes GetModel(string), every
 * GetModelList overload and GetPageData, which all route through it.
 */
using System;
using System.Data;
using System.Collections.Generic;
using BraveRel.Model;
using System.Data.SqlClient;
namespace BraveRel.BLL
{
    /// <summary>
    /// 供货商库存BLL类
    /// </summary>
    public class SupplierStock
    {
        /// <summary>
        /// Fixed at construction; all reads and writes of this object go through it.
        /// </summary>
        private readonly BraveRel.DAL.SupplierStock dal;
        public SupplierStock()
        {
            dal = new BraveRel.DAL.SupplierStock();
        }
        /// <summary>
        /// dbName goes unchanged to the DAL constructor and is not kept here.
        /// </summary>
        public SupplierStock(string dbName)
        {
            dal = new BraveRel.DAL.SupplierStock(dbName);
        }

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public virtual bool Exists(Guid Id, SqlTransaction tran = null)
        {
            // tran defaults to null; Save passes its own transaction here, null included.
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
        /// 增加一条数据
        /// </summary>
        public virtual bool Save(BraveRel.Model.SupplierStock model)
        {
            // Uses a null transaction, so the existence check and the write are two separate DAL
            // calls.
            return Save(model, null);
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Save(BraveRel.Model.SupplierStock model, SqlTransaction tran)
        {
            // The existence check is given tran too, so it sees rows written earlier in that
            // transaction. All three are virtual, so an override of any of them changes what Save
            // does.
            if (Exists(model.Id, tran))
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
        public virtual bool Add(BraveRel.Model.SupplierStock model)
        {
            return dal.Add(model);
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.SupplierStock model, SqlTransaction tran)
        {
            return dal.Add(model, tran);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.SupplierStock model)
        {
            return dal.Update(model);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.SupplierStock model, SqlTransaction tran)
        {
            return dal.Update(model, tran);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(string setAttSql, string where)
        {
            // The set clause and condition are forwarded as given; this layer neither checks nor
            // alters them.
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
            // The id list is one string, and splitting it is left to the DAL.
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
        /// 批量删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where)
        {
            return dal.DeleteByWhere(where);
        }
        /// <summary>
        /// 批量删除数据，事务级别
        /// </summary>
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            // Returns the DAL's integer result as is, whereas Delete and DeleteList return bool.
            return dal.DeleteByWhere(where, tran);
        }
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual BraveRel.Model.SupplierStock GetModel(Guid Id)
        {
            return dal.GetModel(Id);
        }
        /// <summary>
        /// 根据条件获得一个对象实体
        /// </summary>
        public virtual BraveRel.Model.SupplierStock GetModel(string strWhere)
        {
            // Converts all matching rows and keeps the first, so with several matches the result
            // depends on the DAL's row order; no match gives null.
            List<BraveRel.Model.SupplierStock> list = GetModelList(strWhere);
            if (list.Count > 0)
            {
                return list[0];
            }
            else {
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
        /// 获得查询分页数据
        /// </summary>
        public virtual DataTable GetList(int top, string fileNames, string strWhere, string orderBy)
        {
            return dal.GetList(top, fileNames, strWhere, orderBy);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.SupplierStock> GetModelList()
        {
            DataTable dt = dal.GetList("");
            return DataTableToList(dt);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.SupplierStock> GetModelList(string strWhere)
        {
            DataTable dt = dal.GetList(strWhere);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 获得查询分页数据
        /// </summary>
        public virtual List<BraveRel.Model.SupplierStock> GetModelList(int top, string fileNames, string strWhere, string orderBy)
        {
            // fileNames must cover every column DataTableToList reads, or the row indexer throws
            // ArgumentException on the first missing name.
            DataTable dt = dal.GetList(top, fileNames, strWhere, orderBy);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 获得数据分页列表
        /// </summary>
        public virtual List<BraveRel.Model.SupplierStock> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // Counts comes back from the DAL unchanged.
            DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 将DataTable转化成集合
        /// </summary>
        public virtual List<BraveRel.Model.SupplierStock> DataTableToList(DataTable dt)
        {
            List<BraveRel.Model.SupplierStock> modelList = new List<BraveRel.Model.SupplierStock>();
            // Requires a non-null table: dt.Rows is read before anything else, so a null table
            // throws NullReferenceException.
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                BraveRel.Model.SupplierStock model;
                for (int n = 0; n < rowsCount; n++)
                {
                    // A new model is made for each row, so entries never share an instance.
                    model = new BraveRel.Model.SupplierStock();
                    // A null column gives an empty string through DBNull.ToString() and is
                    // skipped, leaving the property's default. Any other text must parse, or the
                    // whole call throws.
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
                    if (dt.Rows[n]["RoomId"].ToString() != "")
                    {
                        model.RoomId = Guid.Parse(dt.Rows[n]["RoomId"].ToString());
                    }
                    if (dt.Rows[n]["ProductId"].ToString() != "")
                    {
                        // long.Parse accepts the full 64-bit range, so a value such as 9000000000,
                        // which int.Parse would reject, reads correctly.
                        model.ProductId = long.Parse(dt.Rows[n]["ProductId"].ToString());
                    }
                    if (dt.Rows[n]["StockQty"].ToString() != "")
                    {
                        // When the column holds a decimal, ToString and decimal.Parse share the
                        // current culture and keep the scale, so 12.50 reads back as 12.50.
                        model.StockQty = decimal.Parse(dt.Rows[n]["StockQty"].ToString());
                    }
                    if (dt.Rows[n]["FactQty"].ToString() != "")
                    {
                        model.FactQty = decimal.Parse(dt.Rows[n]["FactQty"].ToString());
                    }
                    if (dt.Rows[n]["SafeQty"].ToString() != "")
                    {
                        model.SafeQty = decimal.Parse(dt.Rows[n]["SafeQty"].ToString());
                    }
                    if (dt.Rows[n]["HighQty"].ToString() != "")
                    {
                        model.HighQty = decimal.Parse(dt.Rows[n]["HighQty"].ToString());
                    }
                    if (dt.Rows[n]["LowQty"].ToString() != "")
                    {
                        model.LowQty = decimal.Parse(dt.Rows[n]["LowQty"].ToString());
                    }
                    if (dt.Rows[n]["Price"].ToString() != "")
                    {
                        model.Price = decimal.Parse(dt.Rows[n]["Price"].ToString());
                    }
                    if (dt.Rows[n]["State"].ToString() != "")
                    {
                        // int.Parse throws OverflowException for text above 2147483647.
                        model.State = int.Parse(dt.Rows[n]["State"].ToString());
                    }
                    // Copied without a check, so a null Remark becomes an empty string, not null.
                    model.Remark = dt.Rows[n]["Remark"].ToString();
                    if (dt.Rows[n]["UpdateTime"].ToString() != "")
                    {
                        // When the column holds a DateTime, its default text has no fractions of a
                        // second, so UpdateTime reads back at whole-second precision.
                        model.UpdateTime = DateTime.Parse(dt.Rows[n]["UpdateTime"].ToString());
                    }
                    if (dt.Rows[n]["CreateTime"].ToString() != "")
                    {
                        model.CreateTime = DateTime.Parse(dt.Rows[n]["CreateTime"].ToString());
                    }
                    // Only "1" or "true" in any letter case sets true. Any other non-empty text,
                    // for example "0" or "False", sets false, and a null column leaves Release at
                    // its default.
                    if (dt.Rows[n]["Release"].ToString() != "")
                    {
                        if ((dt.Rows[n]["Release"].ToString() == "1") || (dt.Rows[n]["Release"].ToString().ToLower() == "true"))
                        {
                            model.Release = true;
                        }
                        else
                        {
                            model.Release = false;
                        }
                    }
                    if (dt.Rows[n]["InTransitQty"].ToString() != "")
                    {
                        // InTransitQty and CustomSafeQty follow the same skip-if-empty, then parse
                        // rule as the other quantities.
                        model.InTransitQty = decimal.Parse(dt.Rows[n]["InTransitQty"].ToString());
                    }
                    if (dt.Rows[n]["CustomSafeQty"].ToString() != "")
                    {
                        model.CustomSafeQty = decimal.Parse(dt.Rows[n]["CustomSafeQty"].ToString());
                    }
                    modelList.Add(model);
                }
            }
            // A table with no rows gives an empty list.
            return modelList;
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual DataTable GetAllList()
        {
            // Goes through the virtual GetList(string), so an override of it changes this method
            // too.
            return GetList("");
        }
        /// <summary>
        /// 获得分页数据集
        /// </summary>
        public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            return dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
        }
        /// <summary>
        /// 获得分页数据集
        /// </summary>
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // fldName and the paging arguments go to the DAL, and the table comes back
            // unconverted.
            return dal.GetList(fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
        }
        /// <summary>
        /// 分页获取数据
        /// </summary>
        public virtual PageData<BraveRel.Model.SupplierStock> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            PageData<BraveRel.Model.SupplierStock> pagedata = new PageData<BraveRel.Model.SupplierStock>();
            int Counts = 0;
            // Uses this class's virtual paging GetList and DataTableToList, so overrides of either
            // apply here.
            DataTable dtlist = GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            List<BraveRel.Model.SupplierStock> modelList = DataTableToList(dtlist);
            foreach (BraveRel.Model.SupplierStock item in modelList)
            {
                pagedata.Items.Add(item);
            }
            // RecordCount is the total the DAL reported, not modelList.Count, so it need not match
            // the number of items added.
            pagedata.RecordCount = Counts;
            return pagedata;
        }

    }
}
