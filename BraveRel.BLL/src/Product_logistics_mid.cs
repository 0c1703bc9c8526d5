/*
 * Gives the business layer access to rows keyed by a long Id that tie a product to a logistics id.
 * Each row also holds an output count, release and gift flags, an order index, a product volume,
 * three Guid references and a CustomSpecs text. Each method forwards to one DAL object chosen at
 * construction, with SqlTransaction overloads for checks and writes. DataTableToList is the shared
 * converter behind every model-returning read, and here it tolerates a null table. Save runs
 * Exists and then Update or Add, and GetPageData runs the paged GetList and then the converter.
 * Because every member is virtual, overriding one step alters the composed methods.
 */
using System;
using System.Data;
using System.Data.SqlClient;   
using System.Collections.Generic;
using BraveRel.Model;

namespace BraveRel.BLL
{
	/// <summary>
	/// Product_logistics_mid
	/// </summary>
	public class Product_logistics_mid
	{
		/// <summary>
		/// Assigned once in a constructor. Every call on this instance uses the same DAL object.
		/// </summary>
		private readonly BraveRel.DAL.Product_logistics_mid dal;
        public Product_logistics_mid()
		{
            dal = new BraveRel.DAL.Product_logistics_mid();
        }
        /// <summary>
        /// dbcon
        /// </summary>
        public Product_logistics_mid(string dbName)
        {
            // dbName is passed through to the DAL constructor with no checks here.
            dal = new BraveRel.DAL.Product_logistics_mid(dbName);
        }
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(long Id, SqlTransaction tran = null)
		{
			// tran defaults to null. Save passes its own tran so the check and the write use the
			// same transaction.
			return dal.Exists(Id, tran);
		}
		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(string where)
		{
			// The where text is forwarded exactly as given.
			return dal.Exists(where);
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Save(Model.Product_logistics_mid model)
		{
            // Supplies a null transaction, so the check and the write are two separate DAL calls.
            return Save(model, null);
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Save(Model.Product_logistics_mid model, SqlTransaction tran)
        {
            // A stored Id is updated and any other Id is inserted. The existence check is given
            // tran too, so it sees rows written earlier in that transaction.
            if (Exists(model.Id, tran))
            {
                return Update(model, tran);
            }
            else
            {
                // Save calls the virtual Add and Update overloads with tran, so overriding them
                // changes Save.
                return Add(model, tran);
            }
        }

		
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Add(Model.Product_logistics_mid model)
		{
			return dal.Add(model);
		}
		/// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(Model.Product_logistics_mid model, SqlTransaction tran)
        {
            return dal.Add(model, tran);
        }

		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(Model.Product_logistics_mid model)
		{
            return dal.Update(model);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(Model.Product_logistics_mid model, SqlTransaction tran)
        {
            return dal.Update(model, tran);
        }

		/// <summary>
		/// 更新部分数据
		/// </summary>
		public virtual bool Update(string setAttSql,string where)
		{
			return dal.Update(setAttSql, where);
		}
        /// <summary>
        /// 更新部分数据
        /// </summary>
        public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
        {
            // Both SQL fragments are forwarded unchanged. The bool is the DAL's result.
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
        /// 批量删除数据
        /// </summary>
        public virtual bool DeleteList(string ids, SqlTransaction tran)
        {
            // ids goes to the DAL as a single string.
            return dal.DeleteList(ids, tran);
        }

        /// <summary>
        /// 条件删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where)
        {
            return dal.DeleteByWhere(where);
        }
        /// <summary>
        /// 条件删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            // Returns the DAL's int result, unlike the bool-returning deletes.
            return dal.DeleteByWhere(where, tran);
        }
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
        public virtual Model.Product_logistics_mid GetModel(long Id)
		{
			
			return dal.GetModel(Id);
		}

        /// <summary>
        /// 根据条件，得到一个对象实体
        /// </summary>
        public virtual Model.Product_logistics_mid GetModel(string strWhere)
        {
            // Builds the full matching list through the virtual GetModelList(string) and returns
            // its first element, or null when it is empty.
            List<BraveRel.Model.Product_logistics_mid> list = GetModelList(strWhere);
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
        public virtual List<Model.Product_logistics_mid> GetModelList()
		{
			// Calls the DAL directly, so an override of GetList(string) does not affect this
			// method.
			DataTable dt = dal.GetList("");
			return DataTableToList(dt);
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
        public virtual List<Model.Product_logistics_mid> GetModelList(string strWhere)
		{
            DataTable dt = dal.GetList(strWhere);
            return DataTableToList(dt);
		}
		/// <summary>
		/// 获得前几行数据
		/// </summary>
        public virtual List<Model.Product_logistics_mid> GetModelList(int top, string fileNames, string strWhere, string orderBy)
		{
            // The converter reads eleven columns by name, and an absent one makes DataRow indexing
            // throw ArgumentException. A narrowed fileNames list must still include them all.
            DataTable dt = dal.GetList(top, fileNames, strWhere, orderBy);
            return DataTableToList(dt);
		}
        public virtual List<Model.Product_logistics_mid> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // Counts is set by the DAL and passed back unchanged.
            DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            return DataTableToList(dt);
        }
		/// <summary>
		/// 从DataTable中获得数据实体。
		/// </summary>
        public virtual List<Model.Product_logistics_mid> DataTableToList(DataTable dt)
		{
            List<Model.Product_logistics_mid> modelList = new List<Model.Product_logistics_mid>();

            // A null table or a null Rows collection returns the empty list instead of throwing,
            // so GetPageData and the GetModelList overloads yield an empty result in that case.
            if (dt == null || dt.Rows == null)
                return modelList;

			int rowsCount = dt.Rows.Count;
			if (rowsCount > 0)
			{
				 BraveRel.Model.Product_logistics_mid model;
				for (int n = 0; n < rowsCount; n++)
				{
					model = new BraveRel.Model.Product_logistics_mid();
					// DBNull.ToString() gives an empty string, so NULL columns are skipped and
					// keep the model defaults.
					if (dt.Rows[n]["Id"].ToString() != "")
					{
						model.Id = long.Parse(dt.Rows[n]["Id"].ToString());
					}
					if (dt.Rows[n]["ProductId"].ToString() != "")
					{
						model.ProductId = long.Parse(dt.Rows[n]["ProductId"].ToString());
					}
					if (dt.Rows[n]["LogisticsId"].ToString() != "")
					{
						model.LogisticsId = long.Parse(dt.Rows[n]["LogisticsId"].ToString());
					}
					if (dt.Rows[n]["OutputCount"].ToString() != "")
					{
						// decimal.Parse uses the current culture, as does the value's ToString, so
						// an output count of 2.5 round-trips as "2.5".
						model.OutputCount = decimal.Parse(dt.Rows[n]["OutputCount"].ToString());
					}
					if (dt.Rows[n]["Release"].ToString() != "")
					{
						// "1" or any casing of "true" sets true. Other non-empty text such as "0"
						// or "False" sets false, and NULL leaves the default.
						if ((dt.Rows[n]["Release"].ToString() == "1") || (dt.Rows[n]["Release"].ToString().ToLower() == "true"))
						{
							model.Release = true;
						}
						else
						{
							model.Release = false;
						}
					}
					if (dt.Rows[n]["IsGift"].ToString() != "")
					{
						// IsGift follows the same flag rule as Release.
						if ((dt.Rows[n]["IsGift"].ToString() == "1") || (dt.Rows[n]["IsGift"].ToString().ToLower() == "true"))
						{
							model.IsGift = true;
						}
						else
						{
							model.IsGift = false;
						}
					}
					if (dt.Rows[n]["OrderIndex"].ToString() != "")
					{
						// OrderIndex goes through int.Parse, so a stored value above
						// Int32.MaxValue, or non-numeric text, throws and aborts the list.
						model.OrderIndex = int.Parse(dt.Rows[n]["OrderIndex"].ToString());
					}
					if (dt.Rows[n]["ProductVolume"].ToString() != "")
					{
						model.ProductVolume = decimal.Parse(dt.Rows[n]["ProductVolume"].ToString());
					}
					if (dt.Rows[n]["StockRoomId"].ToString() != "")
					{
						// The three Guid columns are rebuilt from text. Malformed text throws
						// FormatException and stops the conversion.
						model.StockRoomId = new Guid(dt.Rows[n]["StockRoomId"].ToString());
					}
					if (dt.Rows[n]["ReceiveAddressCustomerId"].ToString() != "")
					{
						model.ReceiveAddressCustomerId = new Guid(dt.Rows[n]["ReceiveAddressCustomerId"].ToString());
					}
					if (dt.Rows[n]["StockInDetailId"].ToString() != "")
					{
						model.StockInDetailId = new Guid(dt.Rows[n]["StockInDetailId"].ToString());
					}
					// Read without the empty check, so a NULL CustomSpecs becomes an empty string
					// rather than the model's default.
					model.CustomSpecs = dt.Rows[n]["CustomSpecs"].ToString();
					// Models are appended in row order, keeping the DAL's ordering.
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
			// Uses the virtual GetList(string), so an override applies here as well.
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
            // Forwards fldName with the paging arguments and returns the raw table.
            return dal.GetList(fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
        }
        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public virtual BraveRel.Model.PageData<BraveRel.Model.Product_logistics_mid> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            BraveRel.Model.PageData<BraveRel.Model.Product_logistics_mid> pData = new BraveRel.Model.PageData<BraveRel.Model.Product_logistics_mid>();

            int count = 0;
            // this.GetList is virtual, so overriding the paged GetList reaches GetPageData, while
            // the paged GetModelList overload still calls the DAL directly.
            DataTable dt = this.GetList(strWhere, orderBy, pageSize, pageIndex, out count);
            List<BraveRel.Model.Product_logistics_mid> dataList = this.DataTableToList(dt);
            foreach (BraveRel.Model.Product_logistics_mid data in dataList)
            {
                // Items receives the converted rows in table order. A null table leaves Items
                // untouched because of the converter's guard.
                pData.Items.Add(data);
            }
            // RecordCount is the DAL's out count, separate from the number of rows placed in
            // Items.
            pData.RecordCount = count;
            return pData;
        }

		#endregion  BasicMethod
	}
}
