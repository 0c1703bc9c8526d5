/*
 * Gives business-layer access to the Order_product_mid records. Each existence check, insert,
 * update, delete and query is forwarded to one data-access object chosen at construction, with an
 * optional SqlTransaction for multi-step work. Save chooses update or insert via Exists, and the
 * list queries and GetModel(string) convert their DataTable through DataTableToList. That method
 * maps each row's price, quantity, id and flag columns onto a model, skipping empty cells and
 * treating a null table as empty. GetPageData pairs one converted page with the count the paged
 * query reports, and every member is virtual, so overrides reach the helpers that call through
 * this.
 */
using System; 
using System.Data; 
using System.Data.SqlClient;
using System.Collections.Generic;
using BraveRel.Model;
namespace BraveRel.BLL
{
	/// <summary>
	/// 订单商品(临时表，审核出库成功后，将临时表的记录转到正式表Order_product中并删除记录)
	/// </summary>
	public class Order_product_mid
	{
		/// <summary>
		/// Assigned only in the constructors and read-only afterward, so every call on an instance
		/// uses the same data-access object.
		/// </summary>
		private readonly BraveRel.DAL.Order_product_mid dal=null;
		/// <summary>
		/// 构造
		/// </summary>
		public Order_product_mid()
		{ dal=new BraveRel.DAL.Order_product_mid(); }


        /// <summary>
        /// Forwards dbName to the data-access constructor without checking it.
        /// </summary>
        public Order_product_mid(string dbName)
		{dal=new BraveRel.DAL.Order_product_mid(dbName); }
		#region  基本方法
		/// <summary>
		/// 是否存在记录
		/// </summary>
		/// <param name="Id">记录Id</param>
		/// <returns>是否存在</returns>
		public virtual bool Exists(Int64 Id, SqlTransaction tran = null)
		{
			// tran defaults to null and is passed on as given; Save supplies its own tran here.
			return dal.Exists(Id, tran);
		}
		/// <summary>
		/// 是否存在记录
		/// </summary>
		/// <param name="where">条件</param>
		/// <returns>是否存在</returns>
		public virtual bool Exists(string where)
		{
			// The condition text is handed to the DAL verbatim, with no validation in this layer.
			return dal.Exists(where);
		}
        /// <summary>
        /// 增加或更新一条数据
        /// </summary>
        public virtual bool Save(BraveRel.Model.Order_product_mid model)
        {
            // Delegates with a null transaction, so the check and the write that Save performs
            // share no transaction from this side.
            return Save(model, null);
		}
        /// <summary>
        /// 增加或更新一条数据
        /// </summary>
        public virtual bool Save(BraveRel.Model.Order_product_mid model, SqlTransaction tran)
        {
            // Id alone decides between update and insert; a model whose Id has no row is inserted
            // as given. The existence check is given tran too, so it sees rows written earlier in
            // that transaction. Overriding Exists, Add or Update changes what Save does.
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
		public virtual bool Add(BraveRel.Model.Order_product_mid model)
		{
			// Save never uses this overload, so overriding it leaves Save's insert path unchanged.
			return dal.Add(model);
		}
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.Order_product_mid model, SqlTransaction tran)
        {
            // The overload Save's insert branch calls when Exists finds no row for model.Id.
            return dal.Add(model, tran);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.Order_product_mid model)
		{
			// Not reached from Save, which calls only the transactional Update.
			return dal.Update(model);
		}
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.Order_product_mid model, SqlTransaction tran)
        {
            // Save's update branch lands here; the bool comes straight from the DAL.
            return dal.Update(model, tran);
		}

        /// <summary>
        /// 更新一条或多条数据
        /// </summary>
        /// <param name="setAttSql">需要更新的字段及数值</param>
        /// <param name="where">更新条件</param>
        /// <returns></returns>
        public virtual bool Update(string setAttSql, string where)
        {
            // setAttSql and where pass through unchanged and may affect several rows at once.
            return dal.Update(setAttSql, @where);
        }
        /// <summary>
        /// 更新一条或多条数据
        /// </summary>
        /// <param name="setAttSql">需要更新的字段及数值</param>
        /// <param name="where">更新条件</param>
        /// <returns></returns>
        public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
        {
            // Hands tran on so a bulk update can run inside a caller's transaction.
            return dal.Update(setAttSql, @where, tran);
        }


        /// <summary>
        /// 删除一条数据
        /// </summary>
        /// <param name="Id">记录Id</param>
        public virtual bool Delete(long Id)
        {
            // No existence check precedes the delete; the DAL's bool is returned as is.
            return dal.Delete(Id);
        }
        /// <summary>
        /// 删除一条数据
        /// </summary>
        /// <param name="Id">记录Id</param>
        public virtual bool Delete(long Id, SqlTransaction tran)
        {
            return dal.Delete(Id, tran);
        }

        /// <summary>
        /// 批量删除数据
        /// </summary>
        /// <param name="ids">Ids列表：格式：('999999','88888')</param>
        /// <returns></returns>
        public virtual bool DeleteList(string ids)
        {
            // The ids string is forwarded as one preformatted value; nothing here builds or checks
            // it.
            return dal.DeleteList(ids);
        }
        /// <summary>
        /// 批量删除数据
        /// </summary>
        /// <param name="ids">Ids列表：格式：('999999','88888')</param>
        /// <returns></returns>
        public virtual bool DeleteList(string ids, SqlTransaction tran)
        {
            return dal.DeleteList(ids, tran);
        }

        /// <summary>
        /// 按条件删除一条或多条记录
        /// </summary>
        /// <param name="where"></param>
        /// <returns></returns>
        public virtual int DeleteByWhere(string where)
        {
            // Returns the DAL's int untouched, where the other deletes return only a bool.
            return dal.DeleteByWhere(where);
        }
        /// <summary>
        /// 按条件删除一条或多条记录
        /// </summary>
        /// <param name="where"></param>
        /// <returns></returns>
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            return dal.DeleteByWhere(where, tran);
        }


        /// <summary>
        /// 获得数据实体
        /// </summary>
        /// <param name="Id">记录Id</param>
        /// <returns>数据实体</returns>
        public virtual BraveRel.Model.Order_product_mid GetModel(Int64 Id)
        {
            // Uses the DAL's own lookup, not DataTableToList, so an override of that converter
            // does not affect this method.
            return dal.GetModel(Id);
        }
        /// <summary>
        /// 获得一条数据实体
        /// </summary>
        public virtual BraveRel.Model.Order_product_mid GetModel(string strWhere)
        {
            // Every matching row is converted before the first is kept, and the first is whatever
            // row the DAL returns first. The call goes through this.GetModelList, so overrides
            // apply.
            List<BraveRel.Model.Order_product_mid> list = this.GetModelList(strWhere);
            if (list.Count > 0)
            {
                return list[0];
            }
            // No match yields null, so callers must test for it.
            return null;
        }

		/// <summary>
	    /// 获得数据数据列表
		/// </summary>
		/// <param name="strWhere">where 条件</param>
		public virtual DataTable GetList(string strWhere)
		{
			return dal.GetList(strWhere);
		}
        /// <summary>
        /// 获得数据数据列表
        /// </summary>
        /// <param name="top"></param>
        /// <param name="fileNames">指定字段序列</param>
        /// <param name="strWhere"></param>
        /// <param name="orderBy"></param>
        /// <returns></returns>
        public virtual DataTable GetList(int top, string fileNames, string strWhere, string orderBy)
        {
            // fileNames restricts the columns returned, so this table may lack some that
            // DataTableToList needs.
            return dal.GetList(top, fileNames, strWhere, orderBy);
        }
        /// <summary>
        /// 获得数据结集体List
        /// </summary>
        public virtual List<BraveRel.Model.Order_product_mid> GetModelList()
        {
            // Calls dal.GetList directly, bypassing the virtual GetList here, so overriding
            // GetList(string) changes GetAllList but not this method.
            DataTable dt = dal.GetList("");
            return DataTableToList(dt);
        }

        /// <summary>
        /// 获得数据结集体List
        /// </summary>
        public virtual List<BraveRel.Model.Order_product_mid> GetModelList(string strWhere)
        {
            DataTable dt = dal.GetList(strWhere);
            return DataTableToList(dt);
        }

        /// <summary>
        /// 获得数据结集体List
        /// </summary>
        public virtual List<BraveRel.Model.Order_product_mid> GetModelList(int top, string fileNames, string strWhere, string orderBy)
        {
            // DataRow's string indexer throws ArgumentException for an absent column, and
            // DataTableToList reads every model column, so fileNames must include all of them or
            // conversion throws.
            DataTable dt = dal.GetList(top, fileNames, strWhere, orderBy);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 分页获取数据集体列表,注意：结果集中返回“序号”字段
        /// </summary>
        /// <param name="strWhere">where语句，包括following之前的</param>
        /// <param name="orderBy">排序条件</param>
        /// <param name="pageSize">每页数量</param>
        /// <param name="pageIndex">页码</param>
        /// <param name="Counts">总记录数</param>
        /// <returns></returns>
        public virtual List<BraveRel.Model.Order_product_mid> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // Counts is set by the DAL before conversion. Columns the converter does not read,
            // such as the 序号 column, are dropped from the models.
            DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            return DataTableToList(dt);
        }

        /// <summary>
        /// 将DataTable数据实例转换为本地的实例结果集
        /// </summary>
        public virtual List<BraveRel.Model.Order_product_mid> DataTableToList(DataTable dt)
        {
            // Created before the row check, so an empty or null input still returns an empty list
            // rather than null.
            List<BraveRel.Model.Order_product_mid> modelList = new List<BraveRel.Model.Order_product_mid>();
            // A null table or a null Rows collection counts as zero rows, so the method returns an
            // empty list instead of throwing. A non-null table that lacks a column still throws at
            // the first lookup of that column.
            int rowsCount = dt == null || dt.Rows== null ? 0:  dt.Rows.Count ;
            if (rowsCount > 0)
            {
                BraveRel.Model.Order_product_mid model;
                for (int n = 0; n < rowsCount; n++)
                {
                    model = new BraveRel.Model.Order_product_mid();
                    // DBNull turns into "" through ToString, so each non-text column is parsed
                    // only when non-empty and otherwise keeps the model's default.
                    if (dt.Rows[n]["Id"].ToString() != "")
                    {
                        // long.Parse throws on text that is not a whole number within long range.
                        model.Id = long.Parse(dt.Rows[n]["Id"].ToString());
                    }
                    if (dt.Rows[n]["OldPrice"].ToString() != "")
                    {
                        // decimal.Parse uses the current thread culture; "12.50" becomes 12.50
                        // only where "." is the decimal separator.
                        model.OldPrice = decimal.Parse(dt.Rows[n]["OldPrice"].ToString());
                    }
                    if (dt.Rows[n]["UnitId"].ToString() != "")
                    {
                        model.UnitId = long.Parse(dt.Rows[n]["UnitId"].ToString());
                    }
                    if (dt.Rows[n]["UnitCount"].ToString() != "")
                    {
                        model.UnitCount = decimal.Parse(dt.Rows[n]["UnitCount"].ToString());
                    }
                    if (dt.Rows[n]["Conversion"].ToString() != "")
                    {
                        model.Conversion = decimal.Parse(dt.Rows[n]["Conversion"].ToString());
                    }
                    if (dt.Rows[n]["SalesPresellId"].ToString() != "")
                    {
                        model.SalesPresellId = long.Parse(dt.Rows[n]["SalesPresellId"].ToString());
                    }
                    if (dt.Rows[n]["ActivityTpye"].ToString() != "")
                    {
                        // The column name is looked up as spelled, ActivityTpye, so it must match
                        // the table's column spelling.
                        model.ActivityTpye = int.Parse(dt.Rows[n]["ActivityTpye"].ToString());
                    }
                    if (dt.Rows[n]["State"].ToString() != "")
                    {
                        model.State = int.Parse(dt.Rows[n]["State"].ToString());
                    }
                    if (dt.Rows[n]["UpdatePrice"].ToString() != "")
                    {
                        model.UpdatePrice = decimal.Parse(dt.Rows[n]["UpdatePrice"].ToString());
                    }
                    if (dt.Rows[n]["PromotionId"].ToString() != "")
                    {
                        model.PromotionId = long.Parse(dt.Rows[n]["PromotionId"].ToString());
                    }
                    if (dt.Rows[n]["ProductPrice"].ToString() != "")
                    {
                        model.ProductPrice = decimal.Parse(dt.Rows[n]["ProductPrice"].ToString());
                    }
                    if (dt.Rows[n]["OrderId"].ToString() != "")
                    {
                        model.OrderId = long.Parse(dt.Rows[n]["OrderId"].ToString());
                    }
                    if (dt.Rows[n]["CombinedPrice"].ToString() != "")
                    {
                        model.CombinedPrice = decimal.Parse(dt.Rows[n]["CombinedPrice"].ToString());
                    }
                    if (dt.Rows[n]["PromotionOrderPrice"].ToString() != "")
                    {
                        model.PromotionOrderPrice = decimal.Parse(dt.Rows[n]["PromotionOrderPrice"].ToString());
                    }
                    if (dt.Rows[n]["ReceiveAddressCustomerId"].ToString() != "")
                    {
                        // Guid.Parse throws FormatException on text that is not a GUID.
                        model.ReceiveAddressCustomerId = Guid.Parse(dt.Rows[n]["ReceiveAddressCustomerId"].ToString());
                    }
                    if (dt.Rows[n]["CouponPrice"].ToString() != "")
                    {
                        model.CouponPrice = decimal.Parse(dt.Rows[n]["CouponPrice"].ToString());
                    }
                    // CustomSpecs is copied without the empty check, so a DBNull cell yields ""
                    // rather than null.
                    model.CustomSpecs = dt.Rows[n]["CustomSpecs"].ToString();
                    if (dt.Rows[n]["DistributionPrice"].ToString() != "")
                    {
                        model.DistributionPrice = decimal.Parse(dt.Rows[n]["DistributionPrice"].ToString());
                    }
                    if (dt.Rows[n]["IsPromotionedChangePrice"].ToString() != "")
                    {
                     // "1" or any casing of "true" sets true. For example, a bit cell read as True
                     // gives "True", lowered to "true". Any other non-empty text, such as "0" or
                     // "False", sets false.
                     if ((dt.Rows[n]["IsPromotionedChangePrice"].ToString()=="1")||(dt.Rows[n]["IsPromotionedChangePrice"].ToString().ToLower()=="true"))
                     {
                    model.IsPromotionedChangePrice= true;
                     }
                     else
                     {
                   model.IsPromotionedChangePrice= false;
                     }
                    }
                    if (dt.Rows[n]["LiveId"].ToString() != "")
                    {
                        model.LiveId = long.Parse(dt.Rows[n]["LiveId"].ToString());
                    }
                    if (dt.Rows[n]["ProductId"].ToString() != "")
                    {
                        model.ProductId = long.Parse(dt.Rows[n]["ProductId"].ToString());
                    }
                    if (dt.Rows[n]["UnitLoadingFee"].ToString() != "")
                    {
                        model.UnitLoadingFee = decimal.Parse(dt.Rows[n]["UnitLoadingFee"].ToString());
                    }
                    if (dt.Rows[n]["Price"].ToString() != "")
                    {
                        model.Price = decimal.Parse(dt.Rows[n]["Price"].ToString());
                    }
                    if (dt.Rows[n]["OrderCount"].ToString() != "")
                    {
                        model.OrderCount = decimal.Parse(dt.Rows[n]["OrderCount"].ToString());
                    }
                    // Remark, like the other text columns, becomes "" when the cell is DBNull.
                    model.Remark = dt.Rows[n]["Remark"].ToString();
                    if (dt.Rows[n]["IsGift"].ToString() != "")
                    {
                     // Same flag rule as above: only "1" or a case-insensitive "true" counts as a
                     // gift.
                     if ((dt.Rows[n]["IsGift"].ToString()=="1")||(dt.Rows[n]["IsGift"].ToString().ToLower()=="true"))
                     {
                    model.IsGift= true;
                     }
                     else
                     {
                   model.IsGift= false;
                     }
                    }
                    if (dt.Rows[n]["Release"].ToString() != "")
                    {
                     // Release uses the same rule, and an empty cell leaves the model's default
                     // untouched.
                     if ((dt.Rows[n]["Release"].ToString()=="1")||(dt.Rows[n]["Release"].ToString().ToLower()=="true"))
                     {
                    model.Release= true;
                     }
                     else
                     {
                   model.Release= false;
                     }
                    }
                    if (dt.Rows[n]["OrderIndex"].ToString() != "")
                    {
                        // int.Parse throws if the stored OrderIndex is not a whole number in int
                        // range.
                        model.OrderIndex = int.Parse(dt.Rows[n]["OrderIndex"].ToString());
                    }
                    if (dt.Rows[n]["WId"].ToString() != "")
                    {
                        model.WId = long.Parse(dt.Rows[n]["WId"].ToString());
                    }
                    if (dt.Rows[n]["OrderCostPrice"].ToString() != "")
                    {
                        model.OrderCostPrice = decimal.Parse(dt.Rows[n]["OrderCostPrice"].ToString());
                    }
                    if (dt.Rows[n]["ProCommissionPercent"].ToString() != "")
                    {
                        // The percentage is stored as read, with no scaling here, so a cell of 5
                        // stays 5 and one of 0.05 stays 0.05.
                        model.ProCommissionPercent = decimal.Parse(dt.Rows[n]["ProCommissionPercent"].ToString());
                    }
                    // Rows are appended in table order, so the list keeps whatever order the query
                    // returned.
                    modelList.Add(model);
                }
            }
            return modelList;
        }
        /// <summary>
        /// 获得数据结集体List
        /// </summary>
        public virtual DataTable GetAllList ()
        {
            // Routes through the virtual GetList, so an override of GetList(string) changes this
            // too, unlike GetModelList().
            return GetList("");
        }


        /// <summary>
        /// 分页获取数据集体列表,注意：结果集中返回“序号”字段
        /// </summary>
        /// <param name="strWhere">where语句，包括following之前的</param>
        /// <param name="orderBy">排序条件</param>
        /// <param name="pageSize">每页数量</param>
        /// <param name="pageIndex">页码</param>
        /// <param name="Counts">总记录数</param>
        /// <returns></returns>
        public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            return dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);           
        }
        /// <summary>
        /// 分页获取数据集体列表
        /// </summary>
        /// <param name="fldName">需要返回的列</param>
        /// <param name="strWhere">where语句，包括following之前的</param>
        /// <param name="orderBy">排序条件</param>
        /// <param name="pageSize">每页数量</param>
        /// <param name="pageIndex">页码</param>
        /// <param name="Counts">总记录数</param>
        /// <returns></returns>
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy,int pageSize,int pageIndex, out int Counts)
        {
            // Only the fldName columns come back; pass this table to DataTableToList only if it
            // still has every column that method reads.
            return dal.GetList(fldName,strWhere,orderBy,pageSize,pageIndex, out Counts);
        }
        #endregion

        /// <summary>
        /// Returns one page of models with a total. It calls the paged GetList, converts the rows
        /// with DataTableToList and copies each into a new PageData. Both calls go through this, so
        /// overrides apply.
        /// </summary>
        public virtual PageData<BraveRel.Model.Order_product_mid> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            PageData<BraveRel.Model.Order_product_mid> pageData=new PageData<BraveRel.Model.Order_product_mid>();

            // Always overwritten by the out argument of GetList.
            int counts = 0;
            DataTable dt = this.GetList(strWhere, orderBy, pageSize, pageIndex, out counts);
            foreach (BraveRel.Model.Order_product_mid entity in DataTableToList(dt))
            {
                pageData.Items.Add(entity);
            }
            // RecordCount is the count the paged query reports, not Items.Count, so it can exceed
            // the page's items, for example 45 against a page of 10.
            pageData.RecordCount = counts;

            return pageData;
        }
  
	}
}
