/*
 * Gives the business layer access to link rows that join a product to a label, keyed by a Guid Id
 * with long ProductId and ProductLabelId columns. Every method forwards to the one DAL object
 * created in the constructor, and most have an overload that runs under the caller's
 * SqlTransaction. Read methods get a DataTable back and turn it into model objects through
 * DataTableToList. Save chains Exists, then Update or Add, and GetPageData chains the paged
 * GetList with DataTableToList. All members are virtual, so overriding Exists, Add, Update,
 * GetList or DataTableToList also changes the methods that call them.
 */
using System;
using System.Data;
using System.Data.SqlClient;   
using System.Collections.Generic;
using BraveRel.Model;

namespace BraveRel.BLL
{
	/// <summary>
	/// Product_ProductLabel
	/// </summary>
	public class Product_ProductLabel
	{
		/// <summary>
		/// Set once by a constructor and used by every method. The instance never swaps it, so all
		/// calls on one object reach the same DAL setup.
		/// </summary>
		private readonly BraveRel.DAL.Product_ProductLabel dal;
        public Product_ProductLabel()
		{
            dal = new BraveRel.DAL.Product_ProductLabel();
        }
        /// <summary>
        /// dbcon
        /// </summary>
        public Product_ProductLabel(string dbName)
        {
            // dbName goes to the DAL constructor unchanged. This layer neither checks it nor keeps
            // it.
            dal = new BraveRel.DAL.Product_ProductLabel(dbName);
        }
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(Guid Id, SqlTransaction tran = null)
		{
			// tran defaults to null, and Save uses this overload with its own tran argument. A
			// null tran gives the DAL no transaction for the check.
			return dal.Exists(Id, tran);
		}
		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(string where)
		{
			// The where text is handed to the DAL exactly as written, so the caller supplies the
			// whole condition.
			return dal.Exists(where);
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Save(Model.Product_ProductLabel model)
		{
            // Passes a null transaction, so the existence check and the following write are
            // separate DAL calls with no transaction tying them together.
            return Save(model, null);
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Save(Model.Product_ProductLabel model, SqlTransaction tran)
        {
            // The Guid Id decides between update and insert: a stored Id is updated and any other
            // is inserted. The existence check is given tran too, so it sees rows written earlier
            // in that transaction.
            if (Exists(model.Id, tran))
            {
                return Update(model, tran);
            }
            else
            {
                // Update and Add here are the virtual overloads that take tran, so an override of
                // either one also changes what Save does.
                return Add(model, tran);
            }
        }

		
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Add(Model.Product_ProductLabel model)
		{
			return dal.Add(model);
		}
		/// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(Model.Product_ProductLabel model, SqlTransaction tran)
        {
            return dal.Add(model, tran);
        }

		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(Model.Product_ProductLabel model)
		{
            return dal.Update(model);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(Model.Product_ProductLabel model, SqlTransaction tran)
        {
            return dal.Update(model, tran);
        }

		/// <summary>
		/// 更新部分数据
		/// </summary>
		public virtual bool Update(string setAttSql,string where)
		{
			// setAttSql and where go through as text unchanged. The bool comes straight from the
			// DAL.
			return dal.Update(setAttSql, where);
		}
        /// <summary>
        /// 更新部分数据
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
			// ids is passed as one string and is not split or checked here.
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
        /// 条件删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where)
        {
            // Unlike Delete and DeleteList, this returns the DAL's int result instead of a bool.
            return dal.DeleteByWhere(where);
        }
        /// <summary>
        /// 条件删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            return dal.DeleteByWhere(where, tran);
        }
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
        public virtual Model.Product_ProductLabel GetModel(Guid Id)
		{
			
			return dal.GetModel(Id);
		}

        /// <summary>
        /// 根据条件，得到一个对象实体
        /// </summary>
        public virtual Model.Product_ProductLabel GetModel(string strWhere)
        {
            // Loads every matching row through the virtual GetModelList(string) and keeps only the
            // first, in the order the DAL returned them. Returns null when nothing matches, so
            // callers must check before using the result.
            List<BraveRel.Model.Product_ProductLabel> list = GetModelList(strWhere);
            if (list.Count > 0)
            {
                return list[0];
            }
            return null;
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
			return dal.GetList(top, fileNames, strWhere, orderBy);
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
        public virtual List<Model.Product_ProductLabel> GetModelList()
		{
			// Calls dal.GetList directly instead of this.GetList, so an override of
			// GetList(string) changes GetAllList but not this method.
			DataTable dt = dal.GetList("");
			return DataTableToList(dt);
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
        public virtual List<Model.Product_ProductLabel> GetModelList(string strWhere)
		{
            DataTable dt = dal.GetList(strWhere);
            return DataTableToList(dt);
		}
		/// <summary>
		/// 获得前几行数据
		/// </summary>
        public virtual List<Model.Product_ProductLabel> GetModelList(int top, string fileNames, string strWhere, string orderBy)
		{
            // DataTableToList reads Id, ProductId and ProductLabelId by name, and indexing a
            // DataRow by a missing column name throws ArgumentException. The fileNames list must
            // therefore include all three columns.
            DataTable dt = dal.GetList(top, fileNames, strWhere, orderBy);
            return DataTableToList(dt);
		}
        public virtual List<Model.Product_ProductLabel> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // Counts is filled by the DAL and passed straight back out. This layer does not look
            // at it.
            DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            return DataTableToList(dt);
        }
		/// <summary>
		/// 从DataTable中获得数据实体。
		/// </summary>
        public virtual List<Model.Product_ProductLabel> DataTableToList(DataTable dt)
		{
            List<Model.Product_ProductLabel> modelList = new List<Model.Product_ProductLabel>();
			// dt is dereferenced here with no null check, so callers must pass a table.
			int rowsCount = dt.Rows.Count;
			if (rowsCount > 0)
			{
				 BraveRel.Model.Product_ProductLabel model;
				for (int n = 0; n < rowsCount; n++)
				{
					model = new BraveRel.Model.Product_ProductLabel();
					// DBNull.ToString() returns an empty string, so a NULL column skips the parse
					// and leaves the model's default value.
					if (dt.Rows[n]["Id"].ToString() != "")
					{
						// new Guid accepts the text that a uniqueidentifier value's ToString
						// produces. Malformed text throws FormatException, which aborts the whole
						// conversion, so no partial list is returned.
						model.Id = new Guid(dt.Rows[n]["Id"].ToString());
					}
					if (dt.Rows[n]["ProductId"].ToString() != "")
					{
						// long.Parse throws FormatException or OverflowException for text that is
						// not a valid Int64, which aborts the whole conversion.
						model.ProductId = long.Parse(dt.Rows[n]["ProductId"].ToString());
					}
					if (dt.Rows[n]["ProductLabelId"].ToString() != "")
					{
						model.ProductLabelId = long.Parse(dt.Rows[n]["ProductLabelId"].ToString());
					}

					// Models are appended in row order, so the list keeps whatever ordering the
					// DAL's query produced.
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
			// Goes through the virtual GetList(string), unlike the parameterless GetModelList,
			// which calls the DAL directly.
			return GetList("");
		}


        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            return dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
        }
        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            return dal.GetList(fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
        }
        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public virtual BraveRel.Model.PageData<BraveRel.Model.Product_ProductLabel> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            BraveRel.Model.PageData<BraveRel.Model.Product_ProductLabel> pData = new BraveRel.Model.PageData<BraveRel.Model.Product_ProductLabel>();

            int count = 0;
            // Uses this.GetList, so an override of the paged GetList changes GetPageData. The
            // paged GetModelList overload is not affected because it calls the DAL directly.
            DataTable dt = this.GetList(strWhere, orderBy, pageSize, pageIndex, out count);
            List<BraveRel.Model.Product_ProductLabel> dataList = this.DataTableToList(dt);
            foreach (BraveRel.Model.Product_ProductLabel data in dataList)
            {
                // Copies each converted row into Items in table order.
                pData.Items.Add(data);
            }
            // RecordCount takes the DAL's out count, which is reported separately from how many
            // rows landed in Items.
            pData.RecordCount = count;
            return pData;
        }

		#endregion  BasicMethod
	}
}
