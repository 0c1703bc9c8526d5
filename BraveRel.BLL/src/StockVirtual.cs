/*
 * Business-layer wrapper around one BraveRel.DAL.StockVirtual object for rows keyed by a Guid Id
 * that hold product, stock room, inventory and virtual quantities and a Release flag. Queries,
 * deletes and updates pass through to the DAL with their arguments unchanged. Save calls Exists
 * and then Update or Add on one caller-supplied transaction. DataTableToList turns each DataTable
 * row into a model, skipping NULL columns and reading Release from either a numeric or a boolean
 * text. Every reader that returns models, including GetModel(string) and GetPageData, goes through
 * that conversion.
 */
using System;
using System.Data;
using System.Collections.Generic;
using BraveRel.Model;
using System.Data.SqlClient;

namespace BraveRel.BLL
{
    /// <summary>
    /// 虚拟库存表
    /// </summary>
    public class StockVirtual
    {
        #region 构造方法
        /// <summary>
        /// The single DAL object, fixed by the constructor and shared by all members.
        /// </summary>
        private readonly BraveRel.DAL.StockVirtual dal;
        public StockVirtual()
        {
            dal = new BraveRel.DAL.StockVirtual();
        }
        public StockVirtual(string dbName)
        {
            // dbName is only forwarded to the DAL constructor.
            dal = new BraveRel.DAL.StockVirtual(dbName);
        }
        #endregion

        #region  成员方法
        /// <summary>
        /// 是否存在
        /// </summary>
        public virtual bool Exists(System.Guid Id, SqlTransaction tran = null)
        {
            // The optional tran lets Save check for the row inside the transaction that will write
            // it.
            return dal.Exists(Id, tran);
        }
        /// <summary>
        /// 是否存在
        /// </summary>
        public virtual bool Exists(string where)
        {
            // where is handed over as raw text.
            return dal.Exists(where);
        }
        /// <summary>
        /// 保存
        /// </summary>
        public virtual bool Save(BraveRel.Model.StockVirtual model)
        {
            // Forwards null as the transaction, so Exists and the chosen write both receive null.
            return Save(model, null);
        }
        /// <summary>
        /// 带事务保存
        /// </summary>
        public virtual bool Save(BraveRel.Model.StockVirtual model, SqlTransaction tran)
        {
            // An existing row with model.Id leads to Update, otherwise Add. For example, a model
            // built with a new Guid that no row holds is inserted. Both steps share tran, and Save
            // returns the chosen call's result.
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
        /// 新增
        /// </summary>
        public virtual bool Add(BraveRel.Model.StockVirtual model)
        {
            // The model must already carry its Guid Id; nothing here assigns one.
            return dal.Add(model);
        }
        /// <summary>
        /// 带事务新增
        /// </summary>
        public virtual bool Add(BraveRel.Model.StockVirtual model, SqlTransaction tran)
        {
            // The insert joins the caller's transaction.
            return dal.Add(model, tran);
        }

        /// <summary>
        /// 修改
        /// </summary>
        public virtual bool Update(BraveRel.Model.StockVirtual model)
        {
            return dal.Update(model);
        }
        /// <summary>
        /// 带事务修改
        /// </summary>
        public virtual bool Update(BraveRel.Model.StockVirtual model, SqlTransaction tran)
        {
            // Overwrites the row matching model.Id through the caller's transaction and returns
            // the DAL's bool.
            return dal.Update(model, tran);
        }
        /// <summary>
        /// 通过SQL语句更新
        /// </summary>
        public virtual bool Update(string setAttSql, string where)
        {
            return dal.Update(setAttSql, where);
        }
        /// <summary>
        /// 带事务，通过SQL语句更新
        /// </summary>
        public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
        {
            // setAttSql and where reach the DAL unchanged, so their content is the caller's
            // responsibility.
            return dal.Update(setAttSql, where, tran);
        }

        /// <summary>
        /// 根据Id删除记录
        /// </summary>
        public virtual bool Delete(System.Guid Id)
        {
            return dal.Delete(Id);
        }
        /// <summary>
        /// 根据Id和上下文删除记录
        /// </summary>
        public virtual bool Delete(System.Guid Id, SqlTransaction tran)
        {
            // Deletes by Guid key inside the caller's transaction.
            return dal.Delete(Id, tran);
        }
        /// <summary>
        /// 批量删除数据
        /// </summary>
        public virtual bool DeleteList(string ids)
        {
            // ids is one string in the format the DAL expects.
            return dal.DeleteList(ids);
        }
        /// <summary>
        /// 带事务批量删除数据
        /// </summary>
        public virtual bool DeleteList(string ids, SqlTransaction tran)
        {
            return dal.DeleteList(ids, tran);
        }
        /// <summary>
        /// 根据where条件删除记录
        /// </summary>
        public virtual int DeleteByWhere(string where)
        {
            return dal.DeleteByWhere(where);
        }
        /// <summary>
        /// 带事务根据where条件删除记录
        /// </summary>
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            // Returns an int from the DAL rather than a bool.
            return dal.DeleteByWhere(where, tran);
        }

        /// <summary>
        /// 得到一个实体
        /// </summary>
        public virtual BraveRel.Model.StockVirtual GetModel(System.Guid Id)
        {
            return dal.GetModel(Id);
        }
        /// <summary>
		/// 得到一个实体
		/// </summary>
		public virtual BraveRel.Model.StockVirtual GetModel(string strWhere)
        {
            // All rows matching strWhere are converted before one is returned.
            List<BraveRel.Model.StockVirtual> ls = GetModelList(strWhere);
            if (ls.Count > 0)
            {
                // The first row the DAL returns is taken; no ordering is applied here.
                return ls[0];
            }
            // null signals that nothing matched.
            return null;
        }
        /// <summary>
        /// 查询列表
        /// </summary>
        public virtual DataTable GetList(string strWhere)
        {
            return dal.GetList(strWhere);
        }
        /// <summary>
        /// 查询列表
        /// </summary>
        public virtual DataTable GetList(int top, string fileNames, string strWhere, string orderBy)
        {
            // Returns the raw DataTable shaped by top, fileNames and orderBy, without conversion.
            return dal.GetList(top, fileNames, strWhere, orderBy);
        }
        /// <summary>
        /// 得到实体列表
        /// </summary>
        public virtual List<BraveRel.Model.StockVirtual> GetModelList()
        {
            // Same as GetModelList(string) with an empty filter.
            DataTable dt = dal.GetList("");
            return DataTableToList(dt);
        }
        /// <summary>
        /// 得到实体列表
        /// </summary>
        public virtual List<BraveRel.Model.StockVirtual> GetModelList(string strWhere)
        {
            DataTable dt = dal.GetList(strWhere);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 得到实体列表
        /// </summary>
        public virtual List<BraveRel.Model.StockVirtual> GetModelList(int top, string fileNames, string strWhere, string orderBy)
        {
            DataTable dt = dal.GetList(top, fileNames, strWhere, orderBy);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 分页查询列表
        /// </summary>
        public virtual List<BraveRel.Model.StockVirtual> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // Counts is set by the DAL; the list covers one page only.
            DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 将DataTable转换为List
        /// </summary>
        public virtual List<BraveRel.Model.StockVirtual> DataTableToList(DataTable dt)
        {
            // Created up front, so an empty table gives an empty list. A null dt throws
            // NullReferenceException.
            List<BraveRel.Model.StockVirtual> modelList = new List<BraveRel.Model.StockVirtual>();
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                BraveRel.Model.StockVirtual model;
                for (int n = 0; n < rowsCount; n++)
                {
                    model = new BraveRel.Model.StockVirtual();
                    // DBNull.ToString is an empty string, so NULL columns are skipped and the
                    // model's defaults stay. Non-empty text that is not a GUID makes Guid.Parse
                    // throw FormatException.
                    if (dt.Rows[n]["Id"].ToString() != "")
                    {
                        model.Id = System.Guid.Parse(dt.Rows[n]["Id"].ToString());
                    }
                    if (dt.Rows[n]["ManufacturersId"].ToString() != "")
                    {
                        model.ManufacturersId = System.Guid.Parse(dt.Rows[n]["ManufacturersId"].ToString());
                    }
                    if (dt.Rows[n]["CustomerId"].ToString() != "")
                    {
                        model.CustomerId = System.Guid.Parse(dt.Rows[n]["CustomerId"].ToString());
                    }
                    if (dt.Rows[n]["ProductId"].ToString() != "")
                    {
                        // ProductId must be whole-number text, or long.Parse throws.
                        model.ProductId = long.Parse(dt.Rows[n]["ProductId"].ToString());
                    }
                    if (dt.Rows[n]["InventoryQty"].ToString() != "")
                    {
                        // InventoryQty and VirtualQty are parsed independently with the current
                        // culture, and no relation between them is checked here.
                        model.InventoryQty = decimal.Parse(dt.Rows[n]["InventoryQty"].ToString());
                    }
                    if (dt.Rows[n]["VirtualQty"].ToString() != "")
                    {
                        model.VirtualQty = decimal.Parse(dt.Rows[n]["VirtualQty"].ToString());
                    }
                    if (dt.Rows[n]["StockRoomId"].ToString() != "" && dt.Rows[n]["StockRoomId"].ToString() != "")
                    {
                        // A NULL StockRoomId leaves the model's default Guid.
                        model.StockRoomId = System.Guid.Parse(dt.Rows[n]["StockRoomId"].ToString());
                    }
                    if (dt.Rows[n]["CreateTime"].ToString() != "")
                    {
                        // DateTime.Parse uses the current culture, the same one the column's
                        // ToString used. The date survives, but fractions of a second outside the
                        // default format are lost.
                        model.CreateTime = DateTime.Parse(dt.Rows[n]["CreateTime"].ToString());
                    }
                    if (dt.Rows[n]["UpdateTime"].ToString() != "")
                    {
                        model.UpdateTime = DateTime.Parse(dt.Rows[n]["UpdateTime"].ToString());
                    }
                    // Remark, Creater and Modifier are copied as text, so NULL becomes "".
                    model.Remark = dt.Rows[n]["Remark"].ToString();
                    model.Creater = dt.Rows[n]["Creater"].ToString();
                    model.Modifier = dt.Rows[n]["Modifier"].ToString();
                    if (dt.Rows[n]["Release"].ToString() != "")
                    {
                        // Both numeric and boolean columns are accepted. A bit column gives "True"
                        // or "False" through ToString, and "True" lowers to "true", so it becomes
                        // true. A 1 gives "1" and also becomes true. Any other non-empty text,
                        // such as "0" or "False", gives false, and NULL leaves the default.
                        if (dt.Rows[n]["Release"].ToString() == "1" || dt.Rows[n]["Release"].ToString().ToLower() == "true")
                        {
                            model.Release = true;
                        }
                        else
                        {
                            model.Release = false;
                        }
                    }

                    // Each row adds exactly one model, keeping table order.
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
            // Forwards an empty filter to GetList(string).
            return GetList("");
        }
        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public virtual DataTable GetList(string strWhere, string orderBy,int pageSize, int pageIndex, out int Counts)
        {
            return dal.GetList(strWhere, orderBy,pageSize, pageIndex, out Counts);
        }

        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        /// <param name="fldName">字段名称</param>
        /// <param name="strWhere">条件</param>
        /// <param name="orderBy">排序</param>
        /// <param name="pageSize">每页多少条</param>
        /// <param name="pageIndex">页码</param>
        /// <param name="Counts">返回总行数</param>
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // fldName restricts the selected columns, which is fine for this raw table.
            // DataTableToList needs every column it reads, Release included.
            return dal.GetList(fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
        }
        /// <summary>
        /// 获得分页的数据
        /// </summary>
        /// <param name="strWhere">条件</param>
        /// <param name="orderBy">排序</param>
        /// <param name="pageSize">每页多少条</param>
        /// <param name="pageIndex">页码</param>
        public virtual PageData<BraveRel.Model.StockVirtual> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            PageData<BraveRel.Model.StockVirtual> pageData = new PageData<BraveRel.Model.StockVirtual>();
            int iCount = 0;
            // Calls the virtual paged GetList, so overriding that method changes this result too.
            DataTable dt = GetList(strWhere, orderBy, pageSize, pageIndex, out iCount);

            foreach (BraveRel.Model.StockVirtual model in DataTableToList(dt))
            {
                // Items receives the converted page in DAL order.
                pageData.Items.Add(model);
            }
            // RecordCount is the total from Counts, not Items.Count. For example, page rows 21 to
            // 30 of 30 matches give 10 items and a RecordCount of 30.
            pageData.RecordCount = iCount;

            return pageData;
        }
        #endregion  成员方法
    }
}
