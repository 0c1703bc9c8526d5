/*
 * Business-layer access to order records. Each query, insert, update and delete is forwarded to a
 * DAL.OrderData object held in the dal field, and the DataTables it returns are turned into
 * Model.OrderData lists. Save chooses between Update and Add by first asking the DAL whether the
 * Id exists, and it passes the same transaction to both steps. The list, single-model and paged
 * reads send their rows through DataTableToList, which maps each column by name. GetPageData joins
 * the paged DataTable query to that mapping and to the total row count.
 */
using System;
using System.Data;
using System.Collections.Generic;
using BraveRel.Comm;
using BraveRel.Model;
using System.Data.SqlClient;

namespace BraveRel.BLL
{
	/// <summary>
	/// 订单实体
	/// </summary>
	public class OrderData
	{
		/// <summary>
		/// Every method delegates to this DAL object. The default constructor keeps this instance,
		/// while the dbName constructor replaces it, which a readonly field allows only inside a
		/// constructor.
		/// </summary>
		private readonly BraveRel.DAL.OrderData dal=new BraveRel.DAL.OrderData();
        public OrderData()
        { }
        /// <summary>
        /// Points the business object at a named database by swapping in a DAL built with dbName.
        /// The field initializer still runs first, so one default DAL is built and then discarded.
        /// </summary>
        public OrderData(string dbName)
        {
            this.dal = new DAL.OrderData(dbName);
        }
        #region  BasicMethod
        /// <summary>
        /// Tran defaults to null, so a call with only the Id runs outside any transaction. Save
        /// relies on this overload to choose between an insert and an update.
        /// </summary>
        public  virtual bool Exists(Int64 Id, SqlTransaction tran = null)
		{
			return dal.Exists(Id, tran);
		}
        /// <summary>
        /// The where text reaches the DAL unchanged, so the caller must supply a condition in the
        /// form the DAL expects.
        /// </summary>
        public virtual bool Exists(string where)
        {
            return dal.Exists(where);
        }
        
        /// <summary>
		/// 增加一条数据
		/// </summary>
        public virtual bool Save(BraveRel.Model.OrderData model)
        {
            // Runs the insert-or-update choice with a null transaction.
            return Save(model, null);
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Save(BraveRel.Model.OrderData model, SqlTransaction tran)
        {
            // The existence check and the write share tran, so within one transaction they see the
            // same state. For example, a model whose Id 42 is already stored goes to Update, and
            // an unknown Id goes to Add.
            if (this.Exists(model.Id, tran))
            {
                return  Update(model, tran);
            }
            else
            {
                // Whichever write runs, its bool result becomes Save's result.
                return  Add(model, tran); ;
            }
        }
        /// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.OrderData model)
		{
			// Runs outside a transaction; use the tran overload to group this insert with other
			// writes.
			return dal.Add(model);
		}

        public virtual bool Add(BraveRel.Model.OrderData model, SqlTransaction tran)
        {
            return dal.Add(model, tran);
        }
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.OrderData model)
		{
			return dal.Update(model);
		}
        public virtual bool Update(BraveRel.Model.OrderData model, SqlTransaction tran)
        {
            return dal.Update(model, tran);
        }
        /// <summary>
        /// Text-based update: the set text and the condition both go to the DAL unchanged, so it
        /// can touch every row the condition matches rather than one model.
        /// </summary>
        public virtual bool Update(string setAttSql, string where)
        {
            return dal.Update(setAttSql, where);
        }
        public virtual bool Update(string setAttSql, string @where, SqlTransaction tran)
        {
            return dal.Update(setAttSql, where, tran);
        }
        /// <summary>
		/// 删除一条数据
		/// </summary>
		public virtual bool Delete(Int64 Id)
        {
            return dal.Delete(Id);
        }
        /// <summary>
        /// Deletes by Id within tran, so it commits or rolls back together with the rest of that
        /// transaction.
        /// </summary>
        public virtual bool Delete(Int64 Id, SqlTransaction tran)
        {
            return dal.Delete(Id, tran);
        }
        /// <summary>
        /// 批量删除数据
        /// </summary>
        public virtual bool DeleteList(string ids)
		{
			// The ids string is passed through as one value; its format is whatever the DAL
			// accepts.
			return dal.DeleteList(ids );
		}
        public virtual bool DeleteList(string ids, SqlTransaction tran)
        {
            return dal.DeleteList(ids, tran);
        }

        /// <summary>
        /// Returns the DAL's int result, unlike Delete and DeleteList, which return bool.
        /// </summary>
        public virtual int DeleteByWhere(string @where)
        {
            return dal.DeleteByWhere(@where);
        }
        public virtual int DeleteByWhere(string @where, SqlTransaction tran)
        {
            return dal.DeleteByWhere(@where, tran);
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
		public virtual BraveRel.Model.OrderData GetModel(Int64 Id)
		{
			// The DAL performs this fetch by Id and builds the model itself; unlike
			// GetModel(string), it does not go through DataTableToList.
			return dal.GetModel(Id);
		}
        /// <summary>
		/// 得到一个对象实体
		/// </summary>
		public virtual BraveRel.Model.OrderData GetModel(string strWhere)
		{
			// Loads and maps every row the condition matches, then keeps only the first. An empty
			// result returns null rather than throwing, so callers must check for null.
			List<BraveRel.Model.OrderData> modelList = GetModelList(strWhere);
			if (modelList.Count > 0)
			{
				return modelList[0];
			}
			else
			{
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

        public virtual DataTable GetList(int top, string fileNames, string strWhere, string orderBy)
        {
            return dal.GetList(top, fileNames, strWhere, orderBy);
        }


        /// <summary>
		/// 获得数据列表
		/// </summary>
        public virtual List<BraveRel.Model.OrderData> GetModelList()
		{
			// Passes an empty condition string to the DAL and maps the resulting table with
			// DataTableToList.
			DataTable dt = dal.GetList("");
			return DataTableToList(dt);
		}
        /// <summary>
		/// 获得数据列表
		/// </summary>
        public virtual List<BraveRel.Model.OrderData> GetModelList(string strWhere)
		{
			DataTable dt = dal.GetList(strWhere);
			return DataTableToList(dt);
		}

        /// <summary>
		/// 获得前几行数据
		/// </summary>
        public virtual IList<BraveRel.Model.OrderData> GetModelList(int top, string fileNames, string strWhere, string orderBy)
        {
            // Unlike the other list methods, this one maps through the shared generic
            // DataTableHelper rather than DataTableToList. An override of DataTableToList
            // therefore does not affect it, and it returns IList instead of List.
            DataTable dt = dal.GetList(top, fileNames, strWhere, orderBy);
            return BraveRel.Comm.DataTableHelper.DataTableToList<BraveRel.Model.OrderData>(dt);
        }
        /// <summary>
        /// 分页查询
        /// </summary>
        public virtual List<BraveRel.Model.OrderData> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out Int32 Counts)
        {
            // Counts receives the total that the DAL reports for the paged query; only the rows of
            // the requested page are mapped.
            DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            return DataTableToList(dt);
        }


        /// <summary>
        /// 将DataTable转换成List实体列表
        /// </summary>
        public virtual List<BraveRel.Model.OrderData> DataTableToList(DataTable dt)
        {
            // Builds one new model per row, reading each column by name. A null dt throws at
            // dt.Rows, and an empty table yields an empty list, never null. Every column read
            // below must exist in the table, or the DataRow indexer throws, so a table with fewer
            // columns cannot be mapped here.
            List<BraveRel.Model.OrderData> modelList = new List<BraveRel.Model.OrderData>();
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                BraveRel.Model.OrderData model;
                for (int n = 0; n < rowsCount; n++)
                {
                    model = new BraveRel.Model.OrderData();
                    // A DBNull cell's ToString() is empty, so this test skips null columns and
                    // leaves the property at its default. Non-empty text that is not a valid
                    // number makes long.Parse throw.
                    if (dt.Rows[n]["Id"].ToString() != "")
                    {
                        model.Id = long.Parse(dt.Rows[n]["Id"].ToString());
                    }
                    if (dt.Rows[n]["CreateTime"].ToString() != "")
                    {
                        // The cell's ToString() and DateTime.Parse both follow the current
                        // culture, and so do the decimal parses below.
                        model.CreateTime = DateTime.Parse(dt.Rows[n]["CreateTime"].ToString());
                    }
                    // String columns are copied without a check, so a null cell becomes an empty
                    // string, not null.
                    model.Creater = dt.Rows[n]["Creater"].ToString();
                    model.Remark = dt.Rows[n]["Remark"].ToString();
                    if (dt.Rows[n]["ReceiveTime"].ToString() != "")
                    {
                        model.ReceiveTime = DateTime.Parse(dt.Rows[n]["ReceiveTime"].ToString());
                    }
                    if (dt.Rows[n]["ReceiveAddressId"].ToString() != "")
                    {
                        model.ReceiveAddressId = long.Parse(dt.Rows[n]["ReceiveAddressId"].ToString());
                    }
                    if (dt.Rows[n]["Release"].ToString() != "")
                    {
                        // Only "1" or "true", in any letter case, count as true; a bit column
                        // yields "True", which ToLower turns into "true". Any other non-empty
                        // text, such as "0" or "False", sets false.
                        if ((dt.Rows[n]["Release"].ToString() == "1") || (dt.Rows[n]["Release"].ToString().ToLower() == "true"))
                        {
                            model.Release = true;
                        }
                        else
                        {
                            model.Release = false;
                        }
                    }
                    model.SalesName = dt.Rows[n]["SalesName"].ToString();
                    if (dt.Rows[n]["SalesId"].ToString() != "")
                    {
                        // new Guid throws FormatException when the text is not a recognised GUID
                        // form; a uniqueidentifier cell's ToString() gives a form it accepts.
                        model.SalesId = new Guid(dt.Rows[n]["SalesId"].ToString());
                    }
                    if (dt.Rows[n]["OrderSource"].ToString() != "")
                    {
                        // int.Parse throws on text outside the int range, as do the other int
                        // columns below.
                        model.OrderSource = int.Parse(dt.Rows[n]["OrderSource"].ToString());
                    }
                    model.Communication = dt.Rows[n]["Communication"].ToString();
                    if (dt.Rows[n]["ManufacturersId"].ToString() != "")
                    {
                        model.ManufacturersId = new Guid(dt.Rows[n]["ManufacturersId"].ToString());
                    }
                    if (dt.Rows[n]["IsSpecial"].ToString() != "")
                    {
                        if ((dt.Rows[n]["IsSpecial"].ToString() == "1") || (dt.Rows[n]["IsSpecial"].ToString().ToLower() == "true"))
                        {
                            model.IsSpecial = true;
                        }
                        else
                        {
                            model.IsSpecial = false;
                        }
                    }
                    if (dt.Rows[n]["SpecialPrice"].ToString() != "")
                    {
                        // decimal.Parse keeps the scale of the text, so "12.50" becomes 12.50m.
                        model.SpecialPrice = decimal.Parse(dt.Rows[n]["SpecialPrice"].ToString());
                    }
                    model.SpecialCause = dt.Rows[n]["SpecialCause"].ToString();
                    if (dt.Rows[n]["SpecialDiscount"].ToString() != "")
                    {
                        model.SpecialDiscount = decimal.Parse(dt.Rows[n]["SpecialDiscount"].ToString());
                    }
                    if (dt.Rows[n]["IsSalesPresell"].ToString() != "")
                    {
                        if ((dt.Rows[n]["IsSalesPresell"].ToString() == "1") || (dt.Rows[n]["IsSalesPresell"].ToString().ToLower() == "true"))
                        {
                            model.IsSalesPresell = true;
                        }
                        else
                        {
                            model.IsSalesPresell = false;
                        }
                    }
                    if (dt.Rows[n]["CouponPrice"].ToString() != "")
                    {
                        model.CouponPrice = decimal.Parse(dt.Rows[n]["CouponPrice"].ToString());
                    }
                    if (dt.Rows[n]["ActivityTpye"].ToString() != "")
                    {
                        model.ActivityTpye = int.Parse(dt.Rows[n]["ActivityTpye"].ToString());
                    }
                    if (dt.Rows[n]["IsZeroOrder"].ToString() != "")
                    {
                        if ((dt.Rows[n]["IsZeroOrder"].ToString() == "1") || (dt.Rows[n]["IsZeroOrder"].ToString().ToLower() == "true"))
                        {
                            model.IsZeroOrder = true;
                        }
                        else
                        {
                            model.IsZeroOrder = false;
                        }
                    }
                    if (dt.Rows[n]["MerchandiserId"].ToString() != "")
                    {
                        model.MerchandiserId = new Guid(dt.Rows[n]["MerchandiserId"].ToString());
                    }
                    if (dt.Rows[n]["BusinessClose"].ToString() != "")
                    {
                        model.BusinessClose = int.Parse(dt.Rows[n]["BusinessClose"].ToString());
                    }
                    if (dt.Rows[n]["CustomerId"].ToString() != "")
                    {
                        model.CustomerId = new Guid(dt.Rows[n]["CustomerId"].ToString());
                    }
                    if (dt.Rows[n]["IsChangeOrder"].ToString() != "")
                    {
                        if ((dt.Rows[n]["IsChangeOrder"].ToString() == "1") || (dt.Rows[n]["IsChangeOrder"].ToString().ToLower() == "true"))
                        {
                            model.IsChangeOrder = true;
                        }
                        else
                        {
                            model.IsChangeOrder = false;
                        }
                    }
                    if (dt.Rows[n]["PromotionPrice"].ToString() != "")
                    {
                        model.PromotionPrice = decimal.Parse(dt.Rows[n]["PromotionPrice"].ToString());
                    }
                    if (dt.Rows[n]["IsAssistDelivery"].ToString() != "")
                    {
                        if ((dt.Rows[n]["IsAssistDelivery"].ToString() == "1") || (dt.Rows[n]["IsAssistDelivery"].ToString().ToLower() == "true"))
                        {
                            model.IsAssistDelivery = true;
                        }
                        else
                        {
                            model.IsAssistDelivery = false;
                        }
                    }
                    if (dt.Rows[n]["ParentOrderId"].ToString() != "")
                    {
                        model.ParentOrderId = long.Parse(dt.Rows[n]["ParentOrderId"].ToString());
                    }
                    if (dt.Rows[n]["SupplyPointRadio"].ToString() != "")
                    {
                        model.SupplyPointRadio = decimal.Parse(dt.Rows[n]["SupplyPointRadio"].ToString());
                    }
                    if (dt.Rows[n]["SupplyPaymentState"].ToString() != "")
                    {
                        model.SupplyPaymentState = int.Parse(dt.Rows[n]["SupplyPaymentState"].ToString());
                    }
                    if (dt.Rows[n]["IsAgencyOrder"].ToString() != "")
                    {
                        if ((dt.Rows[n]["IsAgencyOrder"].ToString() == "1") || (dt.Rows[n]["IsAgencyOrder"].ToString().ToLower() == "true"))
                        {
                            model.IsAgencyOrder = true;
                        }
                        else
                        {
                            model.IsAgencyOrder = false;
                        }
                    }
                    if (dt.Rows[n]["IsCustomSpec"].ToString() != "")
                    {
                        if ((dt.Rows[n]["IsCustomSpec"].ToString() == "1") || (dt.Rows[n]["IsCustomSpec"].ToString().ToLower() == "true"))
                        {
                            model.IsCustomSpec = true;
                        }
                        else
                        {
                            model.IsCustomSpec = false;
                        }
                    }
                    if (dt.Rows[n]["PromotionOrderPrice"].ToString() != "")
                    {
                        model.PromotionOrderPrice = decimal.Parse(dt.Rows[n]["PromotionOrderPrice"].ToString());
                    }
                    if (dt.Rows[n]["DistributionPrice"].ToString() != "")
                    {
                        model.DistributionPrice = decimal.Parse(dt.Rows[n]["DistributionPrice"].ToString());
                    }
                    // OrderNo and LiveIds are taken as plain text; a null cell becomes an empty
                    // string.
                    model.OrderNo = dt.Rows[n]["OrderNo"].ToString();
                    model.LiveIds = dt.Rows[n]["LiveIds"].ToString();
                    if(dt.Rows[n]["IsErpOrder"].ToString()!="")
                    {
                        if ((dt.Rows[n]["IsErpOrder"].ToString()=="1") || (dt.Rows[n]["IsErpOrder"].ToString().ToLower()=="true"))
                        {
                            model.IsErpOrder = true;
                        }
                        else
                        {
                            model.IsErpOrder = false;
                        }
                    }
                    if(dt.Rows[n]["ChangeOrderQty"].ToString()!="")
                    {
                        model.ChangeOrderQty = int.Parse(dt.Rows[n]["ChangeOrderQty"].ToString());
                    }
                    if (dt.Rows[n]["LoadingFeePrice"].ToString() != "")
                    {
                        model.LoadingFeePrice = decimal.Parse(dt.Rows[n]["LoadingFeePrice"].ToString());
                    }
                    if (dt.Rows[n]["IsChangeLoadingFee"].ToString() != "")
                    {
                        if ((dt.Rows[n]["IsChangeLoadingFee"].ToString() == "1") || (dt.Rows[n]["IsChangeLoadingFee"].ToString().ToLower() == "true"))
                        {
                            model.IsChangeLoadingFee = true;
                        }
                        else
                        {
                            model.IsChangeLoadingFee = false;
                        }
                    }
                    if (dt.Rows[n]["OldSumPrice"].ToString() != "")
                    {
                        model.OldSumPrice = decimal.Parse(dt.Rows[n]["OldSumPrice"].ToString());
                    }
                    if (dt.Rows[n]["PrivilegePrice"].ToString() != "")
                    {
                        model.PrivilegePrice = decimal.Parse(dt.Rows[n]["PrivilegePrice"].ToString());
                    }
                    if (dt.Rows[n]["NewSumPrice"].ToString() != "")
                    {
                        model.NewSumPrice = decimal.Parse(dt.Rows[n]["NewSumPrice"].ToString());
                    }
                    if(dt.Rows[n]["PaymentState"].ToString()!="")
                    {
                        model.PaymentState=int.Parse(dt.Rows[n]["PaymentState"].ToString());
                    }
                    if (dt.Rows[n]["OrderState"].ToString() != "")
                    {
                        model.OrderState = int.Parse(dt.Rows[n]["OrderState"].ToString());
                    }
                    if (dt.Rows[n]["ChangeOrderQty"].ToString() != "")
                    {
                        model.ChangeOrderQty = int.Parse(dt.Rows[n]["ChangeOrderQty"].ToString());
                    }
                    if (dt.Rows[n]["CompleteTime"].ToString() != "")
                    {
                        model.CompleteTime = DateTime.Parse(dt.Rows[n]["CompleteTime"].ToString());
                    }
                    if (dt.Rows[n]["ProtectionType"].ToString() != "")
                    {
                        model.ProtectionType = int.Parse(dt.Rows[n]["ProtectionType"].ToString());
                    }
                    if (dt.Rows[n]["IsWholeHouseOrder"].ToString() != "")
                    {
                        if ((dt.Rows[n]["IsWholeHouseOrder"].ToString() == "1") || (dt.Rows[n]["IsWholeHouseOrder"].ToString().ToLower() == "true"))
                        {
                            model.IsWholeHouseOrder = true;
                        }
                        else
                        {
                            model.IsWholeHouseOrder = false;
                        }
                    }
                    if (dt.Rows[n]["IsDeliverOrder"].ToString() != "")
                    {
                        if ((dt.Rows[n]["IsDeliverOrder"].ToString() == "1") || (dt.Rows[n]["IsDeliverOrder"].ToString().ToLower() == "true"))
                        {
                            model.IsDeliverOrder = true;
                        }
                        else
                        {
                            model.IsDeliverOrder = false;
                        }
                    }
                    if (dt.Rows[n]["DeliverAffidataId"].ToString() != "")
                    {
                        model.DeliverAffidataId = new Guid(dt.Rows[n]["DeliverAffidataId"].ToString());
                    }
                    if (dt.Rows[n]["DeliverQuarazoType"].ToString() != "")
                    {
                        model.DeliverQuarazoType = int.Parse(dt.Rows[n]["DeliverQuarazoType"].ToString());
                    }
                    if (dt.Rows[n]["DeliverPackageQty"].ToString() != "")
                    {
                        model.DeliverPackageQty = int.Parse(dt.Rows[n]["DeliverPackageQty"].ToString());
                    }
                    if (dt.Rows[n]["DeliverLogisticState"].ToString() != "")
                    {
                        model.DeliverLogisticState = int.Parse(dt.Rows[n]["DeliverLogisticState"].ToString());
                    }
                    if (dt.Rows[n]["DeliverJuniorOrderId"].ToString() != "")
                    {
                        model.DeliverJuniorOrderId = long.Parse(dt.Rows[n]["DeliverJuniorOrderId"].ToString());
                    }
                    if (dt.Rows[n]["DeliverSeniorOrderId"].ToString() != "")
                    {
                        model.DeliverSeniorOrderId = long.Parse(dt.Rows[n]["DeliverSeniorOrderId"].ToString());
                    }
                    if (dt.Rows[n]["DeliverSeniorOrderState"].ToString() != "")
                    {
                        model.DeliverSeniorOrderState = int.Parse(dt.Rows[n]["DeliverSeniorOrderState"].ToString());
                    }
                    if (dt.Rows[n]["DeliverCommission"].ToString() != "")
                    {
                        model.DeliverCommission = decimal.Parse(dt.Rows[n]["DeliverCommission"].ToString());
                    }
                    if (dt.Rows[n]["DeliverPaymentState"].ToString() != "")
                    {
                        model.DeliverPaymentState = int.Parse(dt.Rows[n]["DeliverPaymentState"].ToString());
                    }
                    if (dt.Rows[n]["DeliverPrintCount"].ToString() != "")
                    {
                        model.DeliverPrintCount = int.Parse(dt.Rows[n]["DeliverPrintCount"].ToString());
                    }
                    // These two columns are kept as raw text, and nothing here splits or checks
                    // their contents.
                    model.OriginalOrderIds = dt.Rows[n]["OriginalOrderIds"].ToString();
                    model.OriginalCustomerIds = dt.Rows[n]["OriginalCustomerIds"].ToString();
                    // Each row adds exactly one model, so the list keeps the table's row order and
                    // count.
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
			// Forwards an empty condition to the single-argument GetList.
			return GetList("");
		}

		/// <summary>
		/// 分页获取数据列表
		/// </summary>
		public virtual DataTable GetList(string strWhere,string orderBy, int pageSize, int pageIndex, out Int32 Counts)
		{
			return dal.GetList( strWhere, orderBy, pageSize, pageIndex, out Counts);
		}
        /// <summary>
        /// Same as the paged GetList above, but it also passes fldName to the DAL; Counts is filled
        /// the same way.
        /// </summary>
        public virtual DataTable GetList(string fldName,string strWhere, string orderBy, int pageSize, int pageIndex, out Int32 Counts)
        {
            return dal.GetList(fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
        }


        /// <summary>
        /// Builds a page result: it runs the paged query, maps the page's rows with
        /// DataTableToList, and records the total count.
        /// </summary>
        public virtual PageData<BraveRel.Model.OrderData> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            PageData<BraveRel.Model.OrderData> pageIndexData = new PageData<BraveRel.Model.OrderData>();

            // The initial 0 is always overwritten by the out value from GetList.
            int count = 0;
            DataTable dt = this.GetList(strWhere, orderBy, pageSize, pageIndex, out count);

            // Items is used without being created here, so the PageData constructor must provide
            // the collection.
            foreach (var item in this.DataTableToList(dt))
            {
                pageIndexData.Items.Add(item);
            }

            // RecordCount holds the count reported by the DAL, not Items.Count. If the DAL reports
            // 53 matches for a 20-row page, Items holds at most 20 models and RecordCount is 53.
            pageIndexData.RecordCount = count;

            return pageIndexData;
        }

		#endregion  BasicMethod

	}
}
