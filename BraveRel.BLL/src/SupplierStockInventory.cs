/*
 * Wraps a DAL object for supplier stock inventory bill rows and passes existence checks, inserts,
 * updates, deletes and queries through to it. A single DAL instance is created in a constructor
 * and shared by every method. Save looks up the model's Id with Exists, then calls Update or Add
 * on the same transaction. Every query that returns models runs its DataTable through
 * DataTableToList, which parses each column into a property and skips empty values. GetPageData
 * combines a paged query with that conversion and the reported record count. Transactions are only
 * passed along, never committed or rolled back here.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Data.SqlClient;
using BraveRel.Model;

namespace BraveRel.BLL
{
	/// <summary>
	/// 业务逻辑类SupplierStockInventory 的摘要说明。
	/// </summary>
	public class SupplierStockInventory
	{
        /// <summary>
        /// Set once by a constructor; every method below delegates to this instance.
        /// </summary>
        private readonly BraveRel.DAL.SupplierStockInventory dal = null;
		/// <summary>
		/// Builds the DAL with its parameterless constructor.
		/// </summary>
		public SupplierStockInventory()
		{
            this.dal = new BraveRel.DAL.SupplierStockInventory();
		} 

        
        /// <summary>
        /// The DAL receives dbName as given; no check happens at this level.
        /// </summary>
        public SupplierStockInventory(string dbName)
        {
            this.dal = new BraveRel.DAL.SupplierStockInventory(dbName);
        }
		#region  基本方法	
	
		/// <summary>
		/// 记录是否存在
		/// </summary>
		public virtual bool Exists(Guid Id, SqlTransaction tran = null)
		{
            // With tran left null, the DAL is called without a transaction argument of its own.
            return this.dal.Exists(Id, tran);
		}
        /// <summary>
        /// 记录是否存在
        /// </summary>
        public virtual bool Exists(string where)
        {
            // The condition text is forwarded unchanged; callers are responsible for its content.
            return this.dal.Exists(where);
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Save(BraveRel.Model.SupplierStockInventory model)
        {
            // Passes null as the transaction, so the same Exists-then-write path runs outside any
            // caller transaction.
            return this.Save(model, null);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Save(BraveRel.Model.SupplierStockInventory model, SqlTransaction tran)
        {
            // The existence test decides the branch: a stored Id leads to Update and a new Id
            // leads to Add, both on tran. Example: saving a model loaded through GetModel and then
            // edited finds its Id, so Update(model, tran) runs. All three calls are virtual, so
            // overriding one in a subclass changes Save as well.
            if (this.Exists(model.Id, tran))
            {
                return this.Update(model, tran);
            }
            return this.Add(model, tran);
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.SupplierStockInventory model)
		{
            return this.dal.Add(model);
		}
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.SupplierStockInventory model, SqlTransaction tran)
        {
            return this.dal.Add(model, tran);
        }
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.SupplierStockInventory model)
		{
            return this.dal.Update(model);
		}

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.SupplierStockInventory model, SqlTransaction tran)
        {
            return this.dal.Update(model, tran);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(string setAttSql, string where)
        {
            // Both arguments are raw SQL fragments built by the caller and sent on without change.
            return this.dal.Update(setAttSql, where);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
        {
            return this.dal.Update(setAttSql, where, tran);
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public virtual bool Delete(Guid Id)
        {

            return this.dal.Delete(Id);
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public virtual bool Delete(Guid Id, SqlTransaction tran)
        {
            return this.dal.Delete(Id, tran);
        }

        /// <summary>
        /// 批量删除数据
        /// </summary>
        public virtual bool DeleteList(string ids)
        {
            // The ids string is forwarded as one value; its layout is defined by the DAL.
            return this.dal.DeleteList(ids);
        }
        /// <summary>
        /// 批量删除数据
        /// </summary>
        public virtual bool DeleteList(string ids, SqlTransaction tran)
        {
            return this.dal.DeleteList(ids, tran);
        }
        /// <summary>
        /// 根据条件删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where)
        {
            return this.dal.DeleteByWhere(where);
        }

        /// <summary>
        /// Transactional variant of the condition delete; like it, this returns the DAL's int and
        /// not a bool.
        /// </summary>
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            return this.dal.DeleteByWhere(where, tran);
        }

		#endregion  基本方法

		#region  扩展方法

        /// <summary>
        /// 获得一个对象实体
        /// </summary>
        public virtual BraveRel.Model.SupplierStockInventory GetModel(Guid Id)
        {

            // Returns whatever the DAL builds, without going through DataTableToList.
            return this.dal.GetModel(Id);
        }
        /// <summary>
        /// 获得一个对象实体
        /// </summary>
        public virtual BraveRel.Model.SupplierStockInventory GetModel(string strWhere)
        {
            // Every row matching strWhere is converted before the first is taken, and the DAL's
            // row order decides which one that is.
            List<BraveRel.Model.SupplierStockInventory> modelList = this.GetModelList(strWhere);

            if (modelList.Count > 0)
            {
                return modelList[0];
            }
            else
            {
                // An empty result comes back as null, not as an exception.
                return null;
            }
        }
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public virtual DataTable GetList(string strWhere)
		{
            return this.dal.GetList(strWhere);
		}
		/// <summary>
		/// 获得前几行数据
		/// </summary>
		public virtual DataTable GetList(int top, string fileNames, string strWhere, string orderBy)
		{
            // The arguments pass through unchecked, including top.
            return this.dal.GetList(top, fileNames, strWhere, orderBy);
		}

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.SupplierStockInventory> GetModelList()
        {
            // Reads through the DAL directly, bypassing any override of this.GetList. The other
            // GetModelList overloads do the same.
            DataTable dt = this.dal.GetList("");
            return this.DataTableToList(dt);
        }
		/// <summary>
		/// 获得数据列表
		/// </summary>
        public virtual List<BraveRel.Model.SupplierStockInventory> GetModelList(string strWhere)
        {
            DataTable dt = this.dal.GetList(strWhere);
            return this.DataTableToList(dt);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.SupplierStockInventory> GetModelList(int top, string fileNames, string strWhere, string orderBy)
        {
            DataTable dt = this.dal.GetList(top, fileNames, strWhere, orderBy);
            return this.DataTableToList(dt);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.SupplierStockInventory> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            DataTable dt = this.dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            return this.DataTableToList(dt);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.SupplierStockInventory> DataTableToList(DataTable dt)
        {
            // Returns an empty list, not null, when dt has no rows. A null dt fails at dt.Rows
            // with NullReferenceException.
            List<BraveRel.Model.SupplierStockInventory> modelList = new List<BraveRel.Model.SupplierStockInventory>();
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                BraveRel.Model.SupplierStockInventory model;
                for (int n = 0; n < rowsCount; n++)
                {
                    model = new BraveRel.Model.SupplierStockInventory();
                    // An empty string here means the column was NULL, because DBNull.ToString()
                    // returns "". The property then keeps the default the model gives it.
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
                    // String columns are copied without a check, so NULL turns into "". The same
                    // holds for BillName, Remark, InventoryMan and CreateMan.
                    model.BillNo = dt.Rows[n]["BillNo"].ToString();
                    if (dt.Rows[n]["BillDate"].ToString() != "")
                    {
                        // DateTime.Parse uses the current culture. When the column holds a
                        // DateTime, the ToString round trip keeps only what the default format
                        // shows, so fractional seconds are lost; for example, 10:15:30.250 returns
                        // as 10:15:30.
                        model.BillDate = DateTime.Parse(dt.Rows[n]["BillDate"].ToString());
                    }
                    model.BillName = dt.Rows[n]["BillName"].ToString();
                    if (dt.Rows[n]["BillTypeId"].ToString() != "")
                    {
                        // int.Parse throws FormatException on non-integer text such as "2.5",
                        // ending the whole conversion.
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
                    model.Remark = dt.Rows[n]["Remark"].ToString();
                    model.InventoryMan = dt.Rows[n]["InventoryMan"].ToString();
                    model.CreateMan = dt.Rows[n]["CreateMan"].ToString();
                    if (dt.Rows[n]["CreateTime"].ToString() != "")
                    {
                        // Same culture-dependent round trip as BillDate.
                        model.CreateTime = DateTime.Parse(dt.Rows[n]["CreateTime"].ToString());
                    }
                    if (dt.Rows[n]["Release"].ToString() != "")
                    {
                        // Case-insensitive "true" or "1" sets true. Any other non-empty value,
                        // such as "0", sets false. NULL leaves the default.
                        if ((dt.Rows[n]["Release"].ToString() == "1") || (dt.Rows[n]["Release"].ToString().ToLower() == "true"))
                        {
                            model.Release = true;
                        }
                        else
                        {
                            model.Release = false;
                        }
                    }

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
			// Calls the virtual GetList(string) with an empty condition, so an override of it
			// applies here.
			return this.GetList("");
		}

		/// <summary>
		/// 分页获取数据列表
		/// </summary>
        public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
		{
            return this.dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
		}

        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // fldName is sent to the DAL together with the paging arguments, without
            // interpretation.
            return this.dal.GetList(fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
        }
        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public virtual PageData<BraveRel.Model.SupplierStockInventory> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            // Pages through the virtual GetList, converts the rows, copies them into Items, and
            // stores the out count as RecordCount instead of the number of items copied.
            PageData<BraveRel.Model.SupplierStockInventory> items = new PageData<BraveRel.Model.SupplierStockInventory>();
            int count = 0;
            DataTable dt = this.GetList(strWhere, orderBy, pageSize, pageIndex, out count);

            List<BraveRel.Model.SupplierStockInventory> cols = this.DataTableToList(dt);

            foreach (BraveRel.Model.SupplierStockInventory col in cols)
            {
                // This depends on PageData having created Items already; otherwise Add throws
                // NullReferenceException.
                items.Items.Add(col);
            }
            items.RecordCount = count;
            return items;
        }
		#endregion  扩展方法
	}
}
