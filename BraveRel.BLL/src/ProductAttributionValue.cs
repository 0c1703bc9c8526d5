/*
 * Gives ProductAttributionValue rows a business-layer wrapper that forwards each call to one DAL
 * object, with or without a SqlTransaction. DataTable results are either returned as they are or
 * turned into ProductAttributionValue models by DataTableToList, which the list, single-model and
 * paging methods all reuse. Save picks insert or update from Exists. The members are virtual and
 * partly call one another, so overriding one can change others.
 */
using System.Data;
using System.Data.SqlClient;
using BraveRel.DAL;
using BraveRel.Model;
using System.Collections.Generic;
namespace BraveRel.BLL
{
	/// <summary>
	/// 数据访问类:ProductAttributionValue
	/// </summary>
	public class ProductAttributionValue
	{
		/// <summary>
		/// Replaced by the dbName constructor after this initializer has already run. The default
		/// constructor keeps this instance.
		/// </summary>
		private readonly BraveRel.DAL.ProductAttributionValue dal=new BraveRel.DAL.ProductAttributionValue();
		public ProductAttributionValue()
		{}

        public ProductAttributionValue(string dbName)
        {
            dal = new BraveRel.DAL.ProductAttributionValue(dbName);
        }
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(long Id, SqlTransaction tran = null)
		{
			// The optional tran lets Save run its existence check inside the caller's transaction.
			return dal.Exists(Id, tran);
		}
        /// <summary>
        /// 是否存在记录
        /// </summary>
        public virtual bool Exists(string where)
        {
            return dal.Exists(where);
        }

        /// <summary>
        /// 保存
        /// </summary>
        public virtual bool Save(BraveRel.Model.ProductAttributionValue model)
        {
            // A null transaction is passed on, so the transaction overloads of Exists, Update and
            // Add run even here. Overrides of the one-argument Add or Update are not used by Save.
            return Save(model, null);
        }

        /// <summary>
        /// 保存
        /// </summary>
        public virtual bool Save(BraveRel.Model.ProductAttributionValue model, SqlTransaction tran)
        {
            // Id alone decides: an Id found by Exists is updated, and any other Id is inserted. The
            // existence check is given tran too, so it sees rows written earlier in that
            // transaction. The calls are virtual, so overrides change Save's behaviour.
            if (Exists(model.Id, tran))
            {
                //update
                return Update(model, tran);
            }
            else
            {
                //add
                return Add(model, tran);
            }
        }
        
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.ProductAttributionValue model)
		{
			return dal.Add(model);
		}

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.ProductAttributionValue model, SqlTransaction tran)
        {
            return dal.Add(model, tran);
        }
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.ProductAttributionValue model)
		{
			return dal.Update(model);
		}

        /// <summary>
        /// 更新一条数据(事务)
        /// </summary>
        public virtual bool Update(BraveRel.Model.ProductAttributionValue model, SqlTransaction tran)
        {
            return dal.Update(model, tran);
        }
        /// <summary>
        /// 更新数据集
        /// </summary>
        /// <param name="setAttSql">需要更改的SQL</param>
        /// <param name="where">更新条件</param>
        public virtual bool Update(string setAttSql, string where)
        {
            // setAttSql and where go to the DAL exactly as given. The caller supplies both SQL
            // fragments complete, and the bool is whatever the DAL reports.
            return dal.Update(setAttSql, where);
        }

        /// <summary>
        /// 更新数据集
        /// </summary>
        /// <param name="setAttSql">需要更改的SQL</param>
        /// <param name="where">更新条件</param>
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

            return dal.Delete(Id,tran);
        }
		/// <summary>
		/// 批量删除数据
		/// </summary>
		public virtual bool DeleteList(string ids)
		{
			return dal.DeleteList(ids);
		}

        /// <summary>
        /// 批量删除数据
        /// </summary>
        public virtual bool DeleteList(string ids,SqlTransaction tran)
        {
            return dal.DeleteList(ids,tran);
        }
        /// <summary>
        /// 删除一条或多条记录
        /// </summary>
        public virtual int DeleteByWhere(string where)
        {
            // The DAL's int is returned unchanged. Unlike Delete and DeleteList, this pair reports
            // a number rather than a bool.
            return dal.DeleteByWhere(where);
        }
        
        /// <summary>
        /// 删除一条或多条记录
        /// </summary>
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            return dal.DeleteByWhere(where,tran);
        }

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public virtual BraveRel.Model.ProductAttributionValue GetModel(long Id)
		{

			return dal.GetModel(Id);
		}

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual BraveRel.Model.ProductAttributionValue GetModel(string strWhere)
        {
            // Builds the whole list through the virtual GetModelList and keeps the first item, or
            // null when nothing matched.
            List<BraveRel.Model.ProductAttributionValue> list = GetModelList(strWhere);
            if (list.Count > 0)
                return list[0];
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
        /// 获得前N行数据
        /// </summary>
        public virtual DataTable GetList(int top, string fileNames, string strWhere, string orderBy)
        {
            return dal.GetList(top, fileNames, strWhere, orderBy);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
		public virtual List<BraveRel.Model.ProductAttributionValue> GetModelList()
		{
			// Goes straight to the DAL, so an override of GetList(string) changes GetAllList but
			// not this method.
			DataTable dt = dal.GetList("");
            return DataTableToList(dt);
		}
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.ProductAttributionValue> GetModelList(string strWhere)
        {
            DataTable dt = dal.GetList(strWhere);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 获得前N行数据
        /// </summary>
        public virtual List<BraveRel.Model.ProductAttributionValue> GetModelList(int top, string fileNames, string strWhere, string orderBy)
        {
            // The selected columns must include every column that DataTableToList reads by name,
            // or the DataRow indexer throws.
            DataTable dt = dal.GetList(top, fileNames, strWhere, orderBy);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public virtual List<BraveRel.Model.ProductAttributionValue> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // Counts is assigned by the DAL through out before the rows are converted.
            DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            return DataTableToList(dt);
        }
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public virtual List<BraveRel.Model.ProductAttributionValue> DataTableToList(DataTable dt)
		{
			List<BraveRel.Model.ProductAttributionValue> modelList = new List<BraveRel.Model.ProductAttributionValue>();
			// Reading Rows needs a non-null table. Zero rows give an empty list.
			int rowsCount = dt.Rows.Count;
			if (rowsCount > 0)
			{
				BraveRel.Model.ProductAttributionValue model;
				for (int n = 0; n < rowsCount; n++)
				{
					model = new BraveRel.Model.ProductAttributionValue();
					// An empty string means DBNull here, since DBNull.Value.ToString() is "". The
					// property then keeps its default. Any other non-numeric text makes long.Parse
					// throw FormatException.
					if(dt.Rows[n]["Id"].ToString()!="")
					{
						model.Id=long.Parse(dt.Rows[n]["Id"].ToString());
					}
					if(dt.Rows[n]["CategoryId"].ToString()!="")
					{
						model.CategoryId=long.Parse(dt.Rows[n]["CategoryId"].ToString());
					}
					// AttributionName and Remark are taken unchecked, so a null column becomes ""
					// rather than null.
					model.AttributionName=dt.Rows[n]["AttributionName"].ToString();
					model.Remark=dt.Rows[n]["Remark"].ToString();
					if(dt.Rows[n]["SortNumber"].ToString()!="")
					{
						// For example, "12" gives 12, while a value beyond the int range throws
						// OverflowException.
						model.SortNumber=int.Parse(dt.Rows[n]["SortNumber"].ToString());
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
			// Uses the virtual GetList with an empty where, so overrides of GetList(string) apply
			// here.
			return GetList("");
		}

		/// <summary>
		/// 分页获取数据列表
		/// </summary>
		public virtual DataTable GetList(string strWhere,string orderBy, int pageSize, int pageIndex, out int Counts)
		{
			return dal.GetList(strWhere,orderBy, pageSize, pageIndex,out Counts);
		}

        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            return dal.GetList(fldName, strWhere,orderBy, pageSize, pageIndex, out Counts);
        }

        /// <summary>
        /// Items receives the converted models in table order, and RecordCount takes the Counts
        /// value produced by the paged GetList.
        /// </summary>
        public virtual PageData<BraveRel.Model.ProductAttributionValue> GetPageData(string strWhere,string orderBy, int pageSize, int pageIndex)
        {
            PageData<BraveRel.Model.ProductAttributionValue> data = new PageData<BraveRel.Model.ProductAttributionValue>();
            int Counts = 0;
            DataTable dt = GetList(strWhere,orderBy, pageSize, pageIndex, out  Counts);
            foreach (var item in DataTableToList(dt))
            {
                data.Items.Add(item);
            }
            data.RecordCount = Counts;
            return data;
        }
        #endregion  BasicMethod
	}
}
