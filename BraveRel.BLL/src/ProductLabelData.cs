/*
 * Business-layer wrapper for product label records: it forwards each call to a DAL
 * ProductLabelData object held in dal and turns the DataTables that object returns into model
 * lists. A read passes a where-clause, paging arguments or a top/column query to dal.GetList, and
 * DataTableToList then builds one model per row. GetModel(string) and GetPageData are built on
 * that same path. Save calls Exists first and then chooses Update or Add, passing one transaction
 * through each step. Every method is virtual, and the class keeps no state besides the dal set in
 * a constructor.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using BraveRel.DAL;
using System.Collections.Generic;
using BraveRel.Model;

namespace BraveRel.BLL
{
	/// <summary>
	/// LabelData
	/// </summary>
	public class ProductLabelData
	{
        /// <summary>
        /// Set once by a constructor and used by every data call; it is the only state this object
        /// holds.
        /// </summary>
        private readonly BraveRel.DAL.ProductLabelData dal;
		/// <summary>
		/// Uses the DAL's parameterless constructor, so the database is whichever one that
		/// constructor picks.
		/// </summary>
		public ProductLabelData()
		{
			dal = new BraveRel.DAL.ProductLabelData();
		}
        /// <summary>
        /// Passes dbName straight to the DAL constructor, which decides the database used by every
        /// call on this instance.
        /// </summary>
        public ProductLabelData(string dbName)
		{
			dal= new BraveRel.DAL.ProductLabelData(dbName);
		}
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(long Id, SqlTransaction tran = null)
		{
			// tran defaults to null, so callers outside a transaction can omit it; Save passes its
			// own tran here so the check and the write that follows share it.
			return dal.Exists(Id, tran);
		}

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public virtual bool Exists(string where)
        {
            // where is a SQL condition string handed to the DAL unchanged.
            return dal.Exists(where);
        }

		/// <summary>
		/// 保存数据
		/// </summary>
		public virtual bool Save(BraveRel.Model.ProductLabelData model)
		{
            // Delegates to the transactional overload with a null transaction.
            return Save(model, null);
		}
        /// <summary>
        /// 保存数据
        /// </summary>
        public virtual bool Save(BraveRel.Model.ProductLabelData model, SqlTransaction tran)
        {
            // Chooses Update for an existing Id, otherwise Add. The existence check is given tran
            // too, so it sees rows written earlier in that transaction.
            if (Exists(model.Id, tran))
            {
                return Update(model, tran);
            }
            else
            {
                // Add also receives tran, so with a non-null tran the insert belongs to the same
                // transaction as the Exists check.
                return Add(model, tran);
            }
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.ProductLabelData model)
		{
			return dal.Add(model);
		}
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.ProductLabelData model, SqlTransaction tran)
        {
            return dal.Add(model, tran);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.ProductLabelData model)
		{
			return dal.Update(model);
		}

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.ProductLabelData model, SqlTransaction tran)
        {
            return dal.Update(model, tran);
        }

        /// <summary>
        /// 带where条件更新
        /// </summary>
        /// <param name="setAttSql">更新属性SQL</param>
        /// <param name="where">条件表达式</param>
        /// <returns></returns>
        public virtual bool Update(string setAttSql, string where)
        {
            // setAttSql and where are both raw SQL fragments, so the caller writes the SET list
            // and the condition text itself.
            return dal.Update(setAttSql, where);
        }

        /// <summary>
        /// 带where条件更新
        /// </summary>
        /// <param name="setAttSql">更新属性SQL</param>
        /// <param name="where">条件表达式</param>
        /// <param name="tran">事务SQL</param>
        /// <returns></returns>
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
            return dal.DeleteList(ids, tran);
        }
        /// <summary>
        /// 删除符合条件的数据
        /// </summary>
        /// <param name="where"></param>
        /// <returns></returns>
        public virtual int DeleteByWhere(string where)
        {
            // Returns the DAL's int result, unlike Delete and DeleteList, which return bool.
            return dal.DeleteByWhere(where);
        }
        /// <summary>
        /// 删除符合条件的数据
        /// </summary>
        /// <param name="where"></param>
        /// <param name="tran"></param>
        /// <returns></returns>
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            return dal.DeleteByWhere(where, tran);
        }

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public virtual BraveRel.Model.ProductLabelData GetModel(long Id)
		{
			
			return dal.GetModel(Id);
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public virtual BraveRel.Model.ProductLabelData GetModel(string strWhere)
		{
			// Runs the full list query for strWhere and keeps only the first model; with several
			// matches, the row order the DAL returns decides which one that is.
			List<BraveRel.Model.ProductLabelData> modelList = GetModelList(strWhere);
			if (modelList.Count > 0)
			{
				return modelList[0];
			}
			else{
				// No matching row gives null, not an exception.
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
        /// <param name="top">几行</param>
        /// <param name="fileNames">输出列（例："*"、"ID"、"ID,NAME"）</param>
        /// <param name="strWhere">查询条件（不含where）</param>
        /// <param name="orderBy">排序方式</param>
        /// <returns></returns>
        public virtual DataTable GetList(int top, string fileNames, string strWhere, string orderBy)
        {
            // top limits the row count and fileNames picks the columns, for example top 5 with
            // "Id,Name".
            return dal.GetList(top, fileNames, strWhere, orderBy);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.ProductLabelData> GetModelList()
        {
            // An empty condition string asks the DAL for the unfiltered list.
            DataTable dt = dal.GetList("");
            return DataTableToList(dt);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.ProductLabelData> GetModelList(string strWhere)
        {
            DataTable dt = dal.GetList(strWhere);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 获得前几行数据
        /// </summary>
        /// <param name="top">几行</param>
        /// <param name="fileNames">输出列（例："*"、"ID"、"ID,NAME"）</param>
        /// <param name="strWhere">查询条件（不含where）</param>
        /// <param name="orderBy">排序方式</param>
        /// <returns></returns>
        public virtual List<BraveRel.Model.ProductLabelData> GetModelList(int top,string fileNames, string strWhere, string orderBy)
        {
            // DataTableToList reads Id, ManufacturersId, Name, OrderIndex and Release without
            // checking that they exist, so fileNames must name all of them. For example, "Id,Name"
            // makes the DataRow indexer throw during conversion.
            DataTable dt = dal.GetList(top, fileNames, strWhere, orderBy);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.ProductLabelData> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // The DAL sets Counts through the out parameter before the page is converted.
            DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            return DataTableToList(dt);
        }
        
		/// <summary>
		/// 数据表转换成实体数据集
		/// </summary>
		/// <param name="dt"></param>
		/// <returns></returns>
		public virtual List<BraveRel.Model.ProductLabelData> DataTableToList(DataTable dt)
		{
            // Built up row by row; a table with no rows skips the loop and returns this list
            // empty.
            List<BraveRel.Model.ProductLabelData> modelList = new List<BraveRel.Model.ProductLabelData>();
			int rowsCount = dt.Rows.Count; 
			if (rowsCount > 0)
			{
				BraveRel.Model.ProductLabelData model;
				for (int n = 0; n < rowsCount; n++)
				{
					model = new BraveRel.Model.ProductLabelData();
					// A DBNull cell becomes "" through ToString, so this check leaves Id at its
					// model default for NULL. For example, "42" becomes 42.
					if(dt.Rows[n]["Id"].ToString()!="")
					{
						model.Id=long.Parse(dt.Rows[n]["Id"].ToString());
					}
					if(dt.Rows[n]["ManufacturersId"].ToString()!="")
					{
						// Guid.Parse throws a FormatException if the text is not a valid GUID.
						model.ManufacturersId= Guid.Parse(dt.Rows[n]["ManufacturersId"].ToString());
					}
					// Name is copied without a check, so a NULL Name becomes an empty string
					// rather than null.
					model.Name=dt.Rows[n]["Name"].ToString();
					if(dt.Rows[n]["OrderIndex"].ToString()!="")
					{
						model.OrderIndex=int.Parse(dt.Rows[n]["OrderIndex"].ToString());
					}
					if(dt.Rows[n]["Release"].ToString()!="")
					{
						// "1" or "true" in any casing gives true; any other non-empty text, such
						// as "0", gives false.
						if((dt.Rows[n]["Release"].ToString()=="1")||(dt.Rows[n]["Release"].ToString().ToLower()=="true"))
						{
							model.Release=true;
						}
						else
						{
							model.Release=false;
						}
					}
                    // These three columns are optional: when the query did not return them, the
                    // model keeps its defaults instead of the indexer throwing for a missing
                    // column.
                    if (dt.Columns.Contains("QuarazoDataId"))
                    {
                        if (dt.Rows[n]["QuarazoDataId"].ToString() != "")
                        {
                            model.QuarazoDataId = Guid.Parse(dt.Rows[n]["QuarazoDataId"].ToString());
                        }
                    }
                    if (dt.Columns.Contains("CustomerId"))
                    {
                        if (dt.Rows[n]["CustomerId"].ToString() != "")
                        {
                            model.CustomerId = Guid.Parse(dt.Rows[n]["CustomerId"].ToString());
                        }
                    }
                    if (dt.Columns.Contains("IsAgency"))
                    {
                        if (dt.Rows[n]["IsAgency"].ToString() != "")
                        {
                            // bool.Parse accepts "True" or "False" in any casing, which is how a
                            // bit column prints, but throws a FormatException on "1" or "0".
                            model.IsAgency = bool.Parse(dt.Rows[n]["IsAgency"].ToString());
                        }
                    }

					// One model is added per row, in table order.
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
			// Same as GetList with an empty condition, returning the raw DataTable instead of
			// models.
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
            // fldName chooses the columns returned for the page; GetPageData uses the other paging
            // overload.
            return dal.GetList(fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
        }

        /// <summary>
        /// 获取分页数据
        /// </summary>
        public virtual PageData<BraveRel.Model.ProductLabelData> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            // Combines one page of mapped models with the count that the paging query reports.
            PageData<BraveRel.Model.ProductLabelData> ret = new PageData<BraveRel.Model.ProductLabelData>();
            int RecordCount = 0;            
            DataTable table = GetList(strWhere, orderBy, pageSize, pageIndex, out RecordCount);
            var list = DataTableToList(table);
            

            // Copies each model into ret.Items in the order of the converted list.
            foreach (var item in list)
            {
                ret.Items.Add(item);
            }

            // Stores the DAL's Counts value rather than list.Count, which is only the number of
            // models on this page.
            ret.RecordCount = RecordCount;

            return ret;         
        }

		#endregion  BasicMethod
	}
}
