/*
 * Business-layer wrapper for product parent change notices, which are records keyed by a Guid Id
 * holding old and new market and cost prices, a read flag and a creation time. Each method
 * forwards to the DAL object in dal. List queries return DataTables that DataTableToList maps into
 * models, and GetModel(string) and GetPageData are built on that mapping. Save checks Exists
 * inside the given transaction and then calls Update or Add with that same transaction. Every
 * method is virtual, and dal is the only state.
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
	/// ProductParentChangeNotice
	/// </summary>
	public class ProductParentChangeNotice
	{
        /// <summary>
        /// Readonly handle to the DAL, set by whichever constructor ran.
        /// </summary>
        private readonly BraveRel.DAL.ProductParentChangeNotice dal;
		public ProductParentChangeNotice()
		{
			dal = new BraveRel.DAL.ProductParentChangeNotice();
		}
        /// <summary>
        /// Forwards dbName so that the DAL constructor can choose its database.
        /// </summary>
        public ProductParentChangeNotice(string dbName)
		{
			dal= new BraveRel.DAL.ProductParentChangeNotice(dbName);
		}
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(Guid Id, SqlTransaction tran = null)
		{
			// Guid key; tran defaults to null, so callers outside a transaction can omit it, while
			// Save passes its own.
			return dal.Exists(Id, tran);
		}

         /// <summary>
        /// 是否存在该记录
        /// </summary>
        /// <param name="where">SQL条件语句</param>
        /// <returns></returns>
        public virtual bool Exists(string where)
        {
            return dal.Exists(where);
        }
        /// <summary>
		/// 保存数据
		/// </summary>
		public virtual bool Save(BraveRel.Model.ProductParentChangeNotice model)
		{
            // Runs the transactional Save with a null transaction.
            return Save(model, null);
		}
        /// <summary>
        /// 保存数据
        /// </summary>
        public virtual bool Save(BraveRel.Model.ProductParentChangeNotice model, SqlTransaction tran)
        {
            // Chooses Update for an existing Id, otherwise Add. The existence check is given tran
            // too, so it sees rows written earlier in that transaction.
            if (Exists(model.Id, tran))
            {
                return Update(model, tran);
            }
            else
            {
                // Add gets the same tran as the Exists check, so when tran is set the check and
                // the insert happen in one transaction.
                return Add(model, tran);
            }
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.ProductParentChangeNotice model)
		{
			return dal.Add(model);
		}
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.ProductParentChangeNotice model, SqlTransaction tran)
        {
            return dal.Add(model, tran);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.ProductParentChangeNotice model)
		{
			return dal.Update(model);
		}

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.ProductParentChangeNotice model, SqlTransaction tran)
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
            // Both arguments are SQL text forwarded to the DAL unchanged.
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
		public virtual bool Delete(Guid Id)
		{
			
			// Deletes by Guid Id; the bool result comes from the DAL.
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
            // ids carries several keys in one string and is passed on as is.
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
            // The int result comes from the DAL unchanged.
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
        public virtual BraveRel.Model.ProductParentChangeNotice GetModel(Guid Id)
		{
			
			return dal.GetModel(Id);
		}

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual BraveRel.Model.ProductParentChangeNotice GetModel(string strWhere)
        {
            // Reuses the list query and the row mapping; the first mapped model is the result.
            List<BraveRel.Model.ProductParentChangeNotice> modelList = GetModelList(strWhere);
            if (modelList.Count > 0)
            {
                return modelList[0];
            }
            else
            {
                // No match yields null, not an exception.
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
            return dal.GetList(top, fileNames, strWhere, orderBy);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.ProductParentChangeNotice> GetModelList()
        {
            // An empty condition asks for all rows.
            DataTable dt = dal.GetList("");
            return DataTableToList(dt);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.ProductParentChangeNotice> GetModelList(string strWhere)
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
        public virtual List<BraveRel.Model.ProductParentChangeNotice> GetModelList(int top, string fileNames, string strWhere, string orderBy)
        {
            // Every column from Id to CreateTime is read in DataTableToList without a Columns
            // check, so fileNames must name all of them or the conversion throws.
            DataTable dt = dal.GetList(top, fileNames, strWhere, orderBy);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.ProductParentChangeNotice> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // The DAL query sets the out value Counts.
            DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            return DataTableToList(dt);
        }
        
		/// <summary>
		/// 数据表转换成实体数据集
		/// </summary>
		/// <param name="dt"></param>
		/// <returns></returns>
		public virtual List<BraveRel.Model.ProductParentChangeNotice> DataTableToList(DataTable dt)
		{
            // Stays empty when the table has no rows.
            List<BraveRel.Model.ProductParentChangeNotice> modelList = new List<BraveRel.Model.ProductParentChangeNotice>();
			int rowsCount = dt.Rows.Count; 
			if (rowsCount > 0)
			{
				BraveRel.Model.ProductParentChangeNotice model;
				for (int n = 0; n < rowsCount; n++)
				{
					model = new BraveRel.Model.ProductParentChangeNotice();
					// Empty text, which is what a DBNull cell prints, skips the field and leaves
					// the model default.
					if(dt.Rows[n]["Id"].ToString()!="")
					{
						// Guid.Parse accepts standard GUID text and throws a FormatException
						// otherwise.
						model.Id= Guid.Parse(dt.Rows[n]["Id"].ToString());
					}
					if(dt.Rows[n]["QuarazoDataId"].ToString()!="")
					{
						model.QuarazoDataId= Guid.Parse(dt.Rows[n]["QuarazoDataId"].ToString());
					}
					if(dt.Rows[n]["Type"].ToString()!="")
					{
						// Type is parsed as a plain int; no meaning is given to its values here.
						model.Type=int.Parse(dt.Rows[n]["Type"].ToString());
					}
					if(dt.Rows[n]["ProductId"].ToString()!="")
					{
						// ProductId parses as long; for example, "1001" becomes 1001.
						model.ProductId=long.Parse(dt.Rows[n]["ProductId"].ToString());
					}
					if(dt.Rows[n]["OldMarketPrice"].ToString()!="")
					{
						// Prices are parsed with decimal.Parse under the current culture; for
						// example, "19.90" gives 19.90 where the dot is the decimal separator.
						model.OldMarketPrice=decimal.Parse(dt.Rows[n]["OldMarketPrice"].ToString());
					}
					if(dt.Rows[n]["MarketPrice"].ToString()!="")
					{
						model.MarketPrice=decimal.Parse(dt.Rows[n]["MarketPrice"].ToString());
					}
					if(dt.Rows[n]["OldCostPrice"].ToString()!="")
					{
						model.OldCostPrice=decimal.Parse(dt.Rows[n]["OldCostPrice"].ToString());
					}
					if(dt.Rows[n]["CostPrice"].ToString()!="")
					{
						model.CostPrice=decimal.Parse(dt.Rows[n]["CostPrice"].ToString());
					}
					if(dt.Rows[n]["IsRead"].ToString()!="")
					{
						// "1" or "true" in any casing marks the notice as read; other non-empty
						// text, such as "0", marks it as unread.
						if((dt.Rows[n]["IsRead"].ToString()=="1")||(dt.Rows[n]["IsRead"].ToString().ToLower()=="true"))
						{
							model.IsRead=true;
						}
						else
						{
							model.IsRead=false;
						}
					}
					if(dt.Rows[n]["CreateTime"].ToString()!="")
					{
						// DateTime.Parse reads the text form of the cell under the current
						// culture, so the parsed value depends on that culture's date format.
						model.CreateTime=DateTime.Parse(dt.Rows[n]["CreateTime"].ToString());
					}
					// Models are added in table row order.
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
			// Returns all rows as a DataTable, through GetList with no condition.
			return GetList("");
		}

		/// <summary>
		/// 分页获取数据列表
		/// </summary>
		public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
		{
			// The DAL fills Counts through the out parameter along with the page rows.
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
        /// Pages through the five-argument GetList and packs the mapped models together with the
        /// DAL's Counts.
        /// </summary>
        public virtual PageData<BraveRel.Model.ProductParentChangeNotice> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            PageData<BraveRel.Model.ProductParentChangeNotice> ret = new PageData<BraveRel.Model.ProductParentChangeNotice>();
            int RecordCount = 0;
            DataTable table = GetList(strWhere, orderBy, pageSize, pageIndex, out RecordCount);
            var list = DataTableToList(table);


            foreach (var item in list)
            {
                // Copies each model into ret.Items in list order.
                ret.Items.Add(item);
            }

            // RecordCount holds the DAL's Counts, which is separate from the number of items on
            // the page.
            ret.RecordCount = RecordCount;

            return ret;  
        }
		#endregion  BasicMethod
	}
}
