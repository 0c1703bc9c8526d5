/*
 * Reads and writes change-record rows, keyed by Guid, that hold old and new values for price,
 * quantity and unit name. Every call goes to one data-layer object that is fixed at construction.
 * Writes have forms without and with a SqlTransaction, and Save picks update or insert after
 * checking whether the Guid exists in that transaction. DataTableToList builds typed records from
 * a DataTable by parsing each column by name. GetModel(string), GetModelList and GetPageData all
 * share this mapping, and the paged reads return a total through an out parameter.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Data.SqlClient;
using BraveRel.Model;

namespace BraveRel.BLL
{
	/// <summary>
	/// 采库存供应商订单修改记录操作
	/// </summary>
	public class PurchaseOrdersRecord
	{
		/// <summary>
		/// The only state an instance holds; readonly, so the data layer chosen in the constructor
		/// serves every call.
		/// </summary>
		private readonly BraveRel.DAL.PurchaseOrdersRecord dal;
        /// <summary>
        /// BLL
        /// </summary>
		public PurchaseOrdersRecord()
        {
            this.dal = new BraveRel.DAL.PurchaseOrdersRecord();
        }
        /// <summary>
        /// BLL
        /// </summary>
        /// <param name="dbName">数据库名</param>
        public PurchaseOrdersRecord(string dbName)
        {
            // The name goes to the data layer as it is.
            this.dal = new BraveRel.DAL.PurchaseOrdersRecord(dbName);
        }
        /// <summary>
        /// 是否存在
        /// </summary>
        /// <param name="Id">编号</param>
        /// <returns>是否存在</returns>
        public virtual bool Exists(System.Guid Id, SqlTransaction tran = null)
		{
			// Callers that leave out tran get null, which is the transaction used for the
			// one-argument Save.
			return dal.Exists(Id, tran);
		}

        /// <summary>
        /// 是否存在
        /// </summary>
        /// <param name="where">条件</param>
        /// <returns>是否存在</returns>
        public virtual bool Exists(string where)
        {
            // This check has no transactional form, unlike the Guid overload above.
            return dal.Exists(where);
        }

        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="model">模型</param>
        /// <returns>是否成功</returns>
        public virtual bool Save(BraveRel.Model.PurchaseOrdersRecord model)
        {
            // Passes a null transaction so both Save overloads share one Exists-then-write path.
            return Save(model, null);
        }
        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="model">模型</param>
        /// <param name="tran">事务</param>
        /// <returns>是否成功</returns>
        public virtual bool Save(BraveRel.Model.PurchaseOrdersRecord model, SqlTransaction tran)
        {
            // The existence check is given tran too, so it sees rows written earlier in that
            // transaction. An existing Id is overwritten, and any other Id is inserted.
            if (Exists(model.Id, tran))
            {
                return this.Update(model, tran);
            }
            else
            {
                return this.Add(model, tran);
            }
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.PurchaseOrdersRecord model)
		{
			return dal.Add(model);
		}
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.PurchaseOrdersRecord model, SqlTransaction tran)
        {
            return dal.Add(model,tran);
        }

		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.PurchaseOrdersRecord model)
		{
            return dal.Update(model);
        }
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.PurchaseOrdersRecord model, SqlTransaction tran)
        {
            return dal.Update(model,tran);
        }

		/// <summary>
		/// 更新数据
		/// </summary>
		public virtual bool Update(string setAttSql, string where)
		{
			// setAttSql and where reach the data layer exactly as the caller built them.
			return dal.Update(setAttSql, where);
		}
		/// <summary>
		/// 更新数据
		/// </summary>
		public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
        {
            return dal.Update(setAttSql,where,tran);
        }

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public virtual bool Delete(System.Guid Id)
		{			
			return dal.Delete(Id);
		}
		/// <summary>
		/// 删除一条数据
		/// </summary>
		public virtual bool Delete(System.Guid Id, SqlTransaction tran)
        {
            return dal.Delete(Id,tran);
        }

		/// <summary>
		/// 批量删除数据
		/// </summary>
		public virtual bool DeleteList(string ids)
		{
			// The id list is passed on as one string and is not split or checked here.
			return dal.DeleteList(ids);
		}
		/// <summary>
		/// 批量删除数据
		/// </summary>
		public virtual bool DeleteList(string ids, SqlTransaction tran)
        {
            return dal.DeleteList(ids,tran);
        }

		/// <summary>
		/// 根据条件，删除数据
		/// </summary>
		public virtual int DeleteByWhere(string where)
        {
            // Returns the data layer's int, while Delete and DeleteList return bool.
            return dal.DeleteByWhere(where);
        }
        /// <summary>
        /// 根据条件，删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            return dal.DeleteByWhere(where, tran);
        }

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public virtual BraveRel.Model.PurchaseOrdersRecord GetModel(System.Guid Id)
		{
			// This lookup skips DataTableToList and takes the data layer's model as it is.
			return dal.GetModel(Id);
		}
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public virtual BraveRel.Model.PurchaseOrdersRecord GetModel(string strWhere)
		{
			// Maps every matching row and keeps the first one; an empty result gives null.
			List<BraveRel.Model.PurchaseOrdersRecord> modelList = this.GetModelList(strWhere);
			if (modelList.Count > 0)
			{
				return modelList[0];
			}else{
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
		/// 获得前几行数据
		/// </summary>
		public virtual DataTable GetList(int top, string fileNames, string strWhere, string orderBy)
		{
			return dal.GetList(top, fileNames, strWhere,orderBy);
		}

		public virtual List<BraveRel.Model.PurchaseOrdersRecord> GetModelList()
		{
			// Uses dal.GetList directly, so a subclass override of this class's GetList does not
			// apply.
			DataTable dt = dal.GetList("");
			return DataTableToList(dt);
		}
		public virtual List<BraveRel.Model.PurchaseOrdersRecord> GetModelList(string strWhere)
		{
			DataTable dt = dal.GetList(strWhere);
			return DataTableToList(dt);
		}
		public virtual List<BraveRel.Model.PurchaseOrdersRecord> GetModelList(int top, string fileNames, string strWhere, string orderBy)
		{
			// The columns fileNames selects must include every column DataTableToList reads, since
			// DataRow's string indexer throws for a missing one.
			DataTable dt = dal.GetList(top, fileNames, strWhere,orderBy);
			return DataTableToList(dt);
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public virtual List<BraveRel.Model.PurchaseOrdersRecord> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex,out int Counts)
		{
            // Counts is filled by the data layer and does not depend on how many rows dt holds.
            DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
			return DataTableToList(dt);
		}

		/// <summary>
		/// 将DataTable转成列表数据
		/// </summary>
		public virtual List<BraveRel.Model.PurchaseOrdersRecord> DataTableToList(DataTable dt)
		{
			List<BraveRel.Model.PurchaseOrdersRecord> modelList = new List<BraveRel.Model.PurchaseOrdersRecord>();
			// dt must be non-null. With zero rows, an empty list is returned.
			int rowsCount = dt.Rows.Count;
			if (rowsCount > 0)
			{
				BraveRel.Model.PurchaseOrdersRecord model;
				for (int n = 0; n < rowsCount; n++)
				{
					model = new BraveRel.Model.PurchaseOrdersRecord();
					// A null column gives "" through ToString and is skipped, leaving the model's
					// default. Text that does not parse throws FormatException.
					if(dt.Rows[n]["Id"].ToString() != "")
					{
						model.Id = System.Guid.Parse(dt.Rows[n]["Id"].ToString());
					}
					if(dt.Rows[n]["NewPrice"].ToString() != "")
					{
						// decimal.Parse follows the current culture. For example, "8.75" gives
						// 8.75m where '.' is the decimal separator.
						model.NewPrice = decimal.Parse(dt.Rows[n]["NewPrice"].ToString());
					}
					// The unit names and Modifier are copied as text without the empty check, so a
					// null becomes "".
					model.OldUnitName= dt.Rows[n]["OldUnitName"].ToString();
					model.NewUnitName= dt.Rows[n]["NewUnitName"].ToString();
					model.Modifier= dt.Rows[n]["Modifier"].ToString();
					if(dt.Rows[n]["ModifierDate"].ToString() != "")
					{
						// DateTime.Parse also follows the current culture, so dates must be in a
						// form that culture reads.
						model.ModifierDate = DateTime.Parse(dt.Rows[n]["ModifierDate"].ToString());
					}
					model.Remark= dt.Rows[n]["Remark"].ToString();
					if(dt.Rows[n]["ManufacturersId"].ToString() != "")
					{
						model.ManufacturersId = Guid.Parse(dt.Rows[n]["ManufacturersId"].ToString());
					}
					if(dt.Rows[n]["CustomerId"].ToString() != "")
					{
						model.CustomerId = Guid.Parse(dt.Rows[n]["CustomerId"].ToString());
					}
					if(dt.Rows[n]["OrderId"].ToString() != "")
					{
						// long.Parse throws OverflowException for values outside the long range.
						model.OrderId = long.Parse(dt.Rows[n]["OrderId"].ToString());
					}
					if(dt.Rows[n]["ProductId"].ToString() != "")
					{
						model.ProductId = long.Parse(dt.Rows[n]["ProductId"].ToString());
					}
					if(dt.Rows[n]["UpdateState"].ToString() != "")
					{
						// int.Parse throws OverflowException above int.MaxValue and
						// FormatException on text such as "1.0".
						model.UpdateState = int.Parse(dt.Rows[n]["UpdateState"].ToString());
					}
					if(dt.Rows[n]["OldQty"].ToString() != "")
					{
						model.OldQty = decimal.Parse(dt.Rows[n]["OldQty"].ToString());
					}
					if(dt.Rows[n]["NewQty"].ToString() != "")
					{
						model.NewQty = decimal.Parse(dt.Rows[n]["NewQty"].ToString());
					}
					if(dt.Rows[n]["OldPrice"].ToString() != "")
					{
						model.OldPrice = decimal.Parse(dt.Rows[n]["OldPrice"].ToString());
					}

					// Records are appended in row order.
					modelList.Add(model);
				}
			}
			return modelList;
		}

        /// <summary>
        /// 获得全部数据列表
        /// </summary>
        public virtual DataTable GetAllList()
		{
            // Goes through the virtual GetList, so an override applies here.
            return GetList("");
		}
        /// <summary>
        /// 获得查询分页数据
        /// </summary>
        /// <param name="strWhere">条件</param>
        /// <param name="orderBy">排序</param>
        /// <param name="pageSize">页大小</param>
        /// <param name="pageIndex">页码</param>
        /// <param name="Counts">总行数</param>
        /// <returns>数据行的列表</returns>
        public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            return dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
        }

        /// <summary>
        /// 获得查询分页数据
        /// </summary>
        /// <param name="fldName">字段名</param>
        /// <param name="strWhere">条件</param>
        /// <param name="orderBy">排序</param>
        /// <param name="pageSize">页大小</param>
        /// <param name="pageIndex">页码</param>
        /// <param name="Counts">总行数</param>
        /// <returns>数据行的列表</returns>
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // The rows come back unmapped, so fldName may select any subset of columns.
            return dal.GetList(fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
        }

        /// <summary>
        /// 获得查询分页数据(对象)
        /// </summary>
        /// <param name="strWhere">条件</param>
        /// <param name="orderBy">排序</param>
        /// <param name="pageSize">页大小</param>
        /// <param name="pageIndex">页码</param>
        /// <returns>数据行的列表</returns>
        public virtual PageData<BraveRel.Model.PurchaseOrdersRecord> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            PageData<BraveRel.Model.PurchaseOrdersRecord> pageData = new PageData<BraveRel.Model.PurchaseOrdersRecord>();
            int Counts = 0;
            // this.GetList and this.DataTableToList are both virtual, so overrides of either shape
            // the page.
            DataTable dt = this.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            var lst = this.DataTableToList(dt);
            foreach (var v in lst)
            {
                pageData.Items.Add(v);
            }
            // RecordCount is the data layer's count rather than the number of items, so it can be
            // larger than Items.Count.
            pageData.RecordCount = Counts;
            return pageData;
        }
    }
}
