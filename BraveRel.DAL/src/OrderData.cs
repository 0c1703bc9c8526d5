/*
 * Maps the BraveRel.Model.OrderData entity to the OrderData table. Add binds sixty fields and
 * Update fifty-nine through positional SqlParameter arrays, and GetModel reads one row back field
 * by field. The remaining methods build count, delete and select statements from caller-supplied
 * SQL text. Statements run through members inherited from BaseDal (Exists, ExecuteSqlTran, Query
 * and GetListByPager), and an optional SqlTransaction is passed down so that several writes can
 * share one transaction. Add, Update and the deletes log through ExceptionHandler and then
 * rethrow, while Exists, GetModel and the GetList overloads log and return false, null or a zero
 * count.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using BraveRel.Comm;
using BraveRel.Model;
namespace BraveRel.DAL
{
	/// <summary>
	/// 数据访问类:OrderData
	/// </summary>
    public class OrderData:BaseDal
	{
		/// <summary>
		/// Passes null as the database name to BaseDal; OrderData(string) passes a caller-chosen
		/// name instead.
		/// </summary>
		public OrderData()
        : base(null)
        { 

        }
        public OrderData(string dbname)
            : base(dbname)
        { 
        
        

        }
		#region Method

		/// <summary>
		/// 是否存在该记录
		/// </summary>
        public virtual bool Exists(long Id, SqlTransaction tran = null)
		{ 
		    try
            {
				// Counts the rows with the given bigint Id, and the inherited Exists(tran, sql,
				// parameters) turns that count into a bool; the optional tran lets the check see
				// the same transaction as earlier writes.
				StringBuilder strSql=new StringBuilder();
				strSql.Append("select count(1) from OrderData");
				strSql.Append(" where ");
				strSql.Append(" Id = @Id  ");
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
				parameters[0].Value = Id;

				return Exists(tran, strSql.ToString(),parameters);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                // Reads in this class swallow failures: an exception is logged and reported as
                // false, the same answer as a missing Id.
                return false;
            }
		}

        /// <summary>
        /// 条件语句中是否存在该记录
        /// </summary>
        public virtual bool Exists(string where) 
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select count(1) from OrderData");
                // The where text goes after the WHERE keyword exactly as given. Blank or
                // whitespace-only text counts every order, and a null where throws on Trim and
                // returns false. Example: where = "OrderState=3" gives "select count(1) from
                // OrderData where OrderState=3".
                if (where.Trim() != "")
                    {
                        strSql.Append(" where " + where);
                    }
                // Calls the inherited two-argument Exists with no parameters, so any values must
                // be written literally into where.
                return Exists(strSql.ToString(),null);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return false;
            }
        
        
        }

		/// <summary>
		/// 增加一条数据
		/// </summary>
        public virtual bool Add(BraveRel.Model.OrderData model)
		{
			// Passes a null transaction to the overload below.
			return  Add(model, null);
		}
        ///<summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.OrderData model, SqlTransaction tran)
		{
			try
            {
		    // Id is inserted explicitly, so the caller supplies the key, and it must not already
		    // exist for the insert to succeed.
		    StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into OrderData(");
			// The column list, the @-name list and the parameters array all follow one order.
			// Values are then assigned by index from 0 to 59, so inserting a field anywhere means
			// shifting every later index.
			strSql.Append("Id,CreateTime,Creater,Remark,ReceiveTime,ReceiveAddressId,Release,SalesName,SalesId,OrderSource,Communication,ManufacturersId,IsSpecial,SpecialPrice,SpecialCause,SpecialDiscount,IsSalesPresell,CouponPrice,ActivityTpye,IsZeroOrder,MerchandiserId,BusinessClose,CustomerId,IsChangeOrder,PromotionPrice,IsAssistDelivery,ParentOrderId,SupplyPointRadio,SupplyPaymentState,IsAgencyOrder,IsCustomSpec,PromotionOrderPrice,DistributionPrice,OrderNo,LiveIds,IsErpOrder,ChangeOrderQty,LoadingFeePrice,IsChangeLoadingFee,OldSumPrice,PrivilegePrice,NewSumPrice,PaymentState,OrderState,CompleteTime,ProtectionType,IsWholeHouseOrder,IsDeliverOrder,DeliverAffidataId,DeliverQuarazoType,DeliverPackageQty,DeliverLogisticState,DeliverJuniorOrderId,DeliverSeniorOrderId,DeliverSeniorOrderState,DeliverCommission,DeliverPaymentState,DeliverPrintCount,OriginalOrderIds,OriginalCustomerIds)");
			strSql.Append(" values (");
			strSql.Append("@Id,@CreateTime,@Creater,@Remark,@ReceiveTime,@ReceiveAddressId,@Release,@SalesName,@SalesId,@OrderSource,@Communication,@ManufacturersId,@IsSpecial,@SpecialPrice,@SpecialCause,@SpecialDiscount,@IsSalesPresell,@CouponPrice,@ActivityTpye,@IsZeroOrder,@MerchandiserId,@BusinessClose,@CustomerId,@IsChangeOrder,@PromotionPrice,@IsAssistDelivery,@ParentOrderId,@SupplyPointRadio,@SupplyPaymentState,@IsAgencyOrder,@IsCustomSpec,@PromotionOrderPrice,@DistributionPrice,@OrderNo,@LiveIds,@IsErpOrder,@ChangeOrderQty,@LoadingFeePrice,@IsChangeLoadingFee,@OldSumPrice,@PrivilegePrice,@NewSumPrice,@PaymentState,@OrderState,@CompleteTime,@ProtectionType,@IsWholeHouseOrder,@IsDeliverOrder,@DeliverAffidataId,@DeliverQuarazoType,@DeliverPackageQty,@DeliverLogisticState,@DeliverJuniorOrderId,@DeliverSeniorOrderId,@DeliverSeniorOrderState,@DeliverCommission,@DeliverPaymentState,@DeliverPrintCount,@OriginalOrderIds,@OriginalCustomerIds) ");
			// The two VarChar parameters sized -1, OriginalOrderIds and OriginalCustomerIds, are
			// treated by SqlClient as varchar(max); the DateTime parameters carry no size.
			SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@CreateTime", SqlDbType.DateTime),
					new SqlParameter("@Creater", SqlDbType.VarChar,50),
					new SqlParameter("@Remark", SqlDbType.NVarChar,1000),
					new SqlParameter("@ReceiveTime", SqlDbType.DateTime),
					new SqlParameter("@ReceiveAddressId", SqlDbType.BigInt,8),
					new SqlParameter("@Release", SqlDbType.Bit,1),
					new SqlParameter("@SalesName", SqlDbType.VarChar,50),
					new SqlParameter("@SalesId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@OrderSource", SqlDbType.Int,4),
					new SqlParameter("@Communication", SqlDbType.VarChar,500),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@IsSpecial", SqlDbType.Bit,1),
					new SqlParameter("@SpecialPrice", SqlDbType.Money,8),
					new SqlParameter("@SpecialCause", SqlDbType.NVarChar,500),
					new SqlParameter("@SpecialDiscount", SqlDbType.Money,8),
					new SqlParameter("@IsSalesPresell", SqlDbType.Bit,1),
					new SqlParameter("@CouponPrice", SqlDbType.Money,8),
					new SqlParameter("@ActivityTpye", SqlDbType.Int,4),
					new SqlParameter("@IsZeroOrder", SqlDbType.Bit,1),
					new SqlParameter("@MerchandiserId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@BusinessClose", SqlDbType.Int,4),
					new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@IsChangeOrder", SqlDbType.Bit,1),
					new SqlParameter("@PromotionPrice", SqlDbType.Money,8),
					new SqlParameter("@IsAssistDelivery", SqlDbType.Bit,1),
					new SqlParameter("@ParentOrderId", SqlDbType.BigInt,8),
					new SqlParameter("@SupplyPointRadio", SqlDbType.Decimal,9),
					new SqlParameter("@SupplyPaymentState", SqlDbType.Int,4),
					new SqlParameter("@IsAgencyOrder", SqlDbType.Bit,1),
					new SqlParameter("@IsCustomSpec", SqlDbType.Bit,1),
					new SqlParameter("@PromotionOrderPrice", SqlDbType.Money,8),
					new SqlParameter("@DistributionPrice", SqlDbType.Money,8),
					new SqlParameter("@OrderNo", SqlDbType.NVarChar,50),
					new SqlParameter("@LiveIds", SqlDbType.NVarChar,1000),
					new SqlParameter("@IsErpOrder", SqlDbType.Bit,1),
					new SqlParameter("@ChangeOrderQty", SqlDbType.Int,4),
					new SqlParameter("@LoadingFeePrice", SqlDbType.Money,8),
					new SqlParameter("@IsChangeLoadingFee", SqlDbType.Bit,1),
					new SqlParameter("@OldSumPrice", SqlDbType.Money,8),
					new SqlParameter("@PrivilegePrice", SqlDbType.Money,8),
					new SqlParameter("@NewSumPrice", SqlDbType.Money,8),
					new SqlParameter("@PaymentState", SqlDbType.Int,4),
					new SqlParameter("@OrderState", SqlDbType.Int,4),
					new SqlParameter("@CompleteTime", SqlDbType.DateTime),
					new SqlParameter("@ProtectionType", SqlDbType.Int,4),
					new SqlParameter("@IsWholeHouseOrder", SqlDbType.Bit,1),
					new SqlParameter("@IsDeliverOrder", SqlDbType.Bit,1),
					new SqlParameter("@DeliverAffidataId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@DeliverQuarazoType", SqlDbType.Int,4),
					new SqlParameter("@DeliverPackageQty", SqlDbType.Int,4),
					new SqlParameter("@DeliverLogisticState", SqlDbType.Int,4),
					new SqlParameter("@DeliverJuniorOrderId", SqlDbType.BigInt,8),
					new SqlParameter("@DeliverSeniorOrderId", SqlDbType.BigInt,8),
					new SqlParameter("@DeliverSeniorOrderState", SqlDbType.Int,4),
					new SqlParameter("@DeliverCommission", SqlDbType.Money,8),
					new SqlParameter("@DeliverPaymentState", SqlDbType.Int,4),
					new SqlParameter("@DeliverPrintCount", SqlDbType.Int,4),
					new SqlParameter("@OriginalOrderIds", SqlDbType.VarChar,-1),
					new SqlParameter("@OriginalCustomerIds", SqlDbType.VarChar,-1)};
			// Each index below must name the same field as the parameter at that position in the
			// array above; for example, index 33 is @OrderNo and takes model.OrderNo.
			parameters[0].Value = model.Id;
			parameters[1].Value = model.CreateTime;
			parameters[2].Value = model.Creater;
			parameters[3].Value = model.Remark;
			parameters[4].Value = model.ReceiveTime;
			parameters[5].Value = model.ReceiveAddressId;
			parameters[6].Value = model.Release;
			parameters[7].Value = model.SalesName;
			parameters[8].Value = model.SalesId;
			parameters[9].Value = model.OrderSource;
			parameters[10].Value = model.Communication;
			parameters[11].Value = model.ManufacturersId;
			parameters[12].Value = model.IsSpecial;
			parameters[13].Value = model.SpecialPrice;
			parameters[14].Value = model.SpecialCause;
			parameters[15].Value = model.SpecialDiscount;
			parameters[16].Value = model.IsSalesPresell;
			parameters[17].Value = model.CouponPrice;
			parameters[18].Value = model.ActivityTpye;
			parameters[19].Value = model.IsZeroOrder;
			parameters[20].Value = model.MerchandiserId;
			parameters[21].Value = model.BusinessClose;
			parameters[22].Value = model.CustomerId;
			parameters[23].Value = model.IsChangeOrder;
			parameters[24].Value = model.PromotionPrice;
			parameters[25].Value = model.IsAssistDelivery;
			parameters[26].Value = model.ParentOrderId;
			parameters[27].Value = model.SupplyPointRadio;
			parameters[28].Value = model.SupplyPaymentState;
			parameters[29].Value = model.IsAgencyOrder;
			parameters[30].Value = model.IsCustomSpec;
			parameters[31].Value = model.PromotionOrderPrice;
			parameters[32].Value = model.DistributionPrice;
			parameters[33].Value = model.OrderNo;
			parameters[34].Value = model.LiveIds;
			parameters[35].Value = model.IsErpOrder;
			parameters[36].Value = model.ChangeOrderQty;
			parameters[37].Value = model.LoadingFeePrice;
			parameters[38].Value = model.IsChangeLoadingFee;
			parameters[39].Value = model.OldSumPrice;
			parameters[40].Value = model.PrivilegePrice;
			parameters[41].Value = model.NewSumPrice;
			parameters[42].Value = model.PaymentState;
			parameters[43].Value = model.OrderState;
			// CompleteTime is the only date that is clamped. A value earlier than
			// TimeHelper.SqlMinTime is replaced by SqlMinTime, so an unset CompleteTime
			// (DateTime.MinValue) is stored as SqlMinTime whenever SqlMinTime is later. CreateTime
			// and ReceiveTime are sent unchanged.
			parameters[44].Value = model.CompleteTime<TimeHelper.SqlMinTime?TimeHelper.SqlMinTime:model.CompleteTime;
			parameters[45].Value = model.ProtectionType;
			parameters[46].Value = model.IsWholeHouseOrder;
			parameters[47].Value = model.IsDeliverOrder;
			parameters[48].Value = model.DeliverAffidataId;
			parameters[49].Value = model.DeliverQuarazoType;
			parameters[50].Value = model.DeliverPackageQty;
			parameters[51].Value = model.DeliverLogisticState;
			parameters[52].Value = model.DeliverJuniorOrderId;
			parameters[53].Value = model.DeliverSeniorOrderId;
			parameters[54].Value = model.DeliverSeniorOrderState;
			parameters[55].Value = model.DeliverCommission;
			parameters[56].Value = model.DeliverPaymentState;
			parameters[57].Value = model.DeliverPrintCount;
			parameters[58].Value = model.OriginalOrderIds;
			parameters[59].Value = model.OriginalCustomerIds;

            // Returns true when ExecuteSqlTran reports a positive count; tran is null when this is
            // reached through Add(model).
            if (ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
            {
                return true;
            }
            else
            {
                return false;
            }           
			}
            catch (Exception ex)
            {
                // The failure is logged and then thrown again, so a caller of Add sees the
                // exception rather than false, unlike the Add in OrderConnectData.
                ExceptionHandler.HandleException(ex);
                throw ex;
            }
            
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
        public virtual bool Update(BraveRel.Model.OrderData model)
		{
			// Passes a null transaction to the overload below.
			return Update(model, null);
		}
        ///<summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.OrderData model, SqlTransaction tran)
		{
			try
            {
		    // CreateTime is not in the SET list, so Update never changes it. The parameter array
		    // therefore has no CreateTime entry, and every index from Creater on is one lower than
		    // in Add: Creater is 1 here but 2 there, and CompleteTime is 43 here but 44 there.
		    StringBuilder strSql=new StringBuilder();
			strSql.Append("update OrderData set ");
			// Id is set to the same value the WHERE matches on, so the row key stays the same.
			strSql.Append(" Id = @Id , ");
			strSql.Append(" Creater = @Creater , ");
			strSql.Append(" Remark = @Remark , ");
			strSql.Append(" ReceiveTime = @ReceiveTime , ");
			strSql.Append(" ReceiveAddressId = @ReceiveAddressId , ");
			strSql.Append(" Release = @Release , ");
			strSql.Append(" SalesName = @SalesName , ");
			strSql.Append(" SalesId = @SalesId , ");
			strSql.Append(" OrderSource = @OrderSource , ");
			strSql.Append(" Communication = @Communication , ");
			strSql.Append(" ManufacturersId = @ManufacturersId , ");
			strSql.Append(" IsSpecial = @IsSpecial , ");
			strSql.Append(" SpecialPrice = @SpecialPrice , ");
			strSql.Append(" SpecialCause = @SpecialCause , ");
			strSql.Append(" SpecialDiscount = @SpecialDiscount , ");
			strSql.Append(" IsSalesPresell = @IsSalesPresell , ");
			strSql.Append(" CouponPrice = @CouponPrice , ");
			strSql.Append(" ActivityTpye = @ActivityTpye , ");
			strSql.Append(" IsZeroOrder = @IsZeroOrder , ");
			strSql.Append(" MerchandiserId = @MerchandiserId , ");
			strSql.Append(" BusinessClose = @BusinessClose , ");
			strSql.Append(" CustomerId = @CustomerId , ");
			strSql.Append(" IsChangeOrder = @IsChangeOrder , ");
			strSql.Append(" PromotionPrice = @PromotionPrice , ");
			strSql.Append(" IsAssistDelivery = @IsAssistDelivery , ");
			strSql.Append(" ParentOrderId = @ParentOrderId , ");
			strSql.Append(" SupplyPointRadio = @SupplyPointRadio , ");
			strSql.Append(" SupplyPaymentState = @SupplyPaymentState , ");
			strSql.Append(" IsAgencyOrder = @IsAgencyOrder , ");
			strSql.Append(" IsCustomSpec = @IsCustomSpec , ");
			strSql.Append(" PromotionOrderPrice = @PromotionOrderPrice , ");
			strSql.Append(" DistributionPrice = @DistributionPrice , ");
			strSql.Append(" OrderNo = @OrderNo , ");
			strSql.Append(" LiveIds = @LiveIds , ");
			strSql.Append(" IsErpOrder = @IsErpOrder , ");
			strSql.Append(" ChangeOrderQty = @ChangeOrderQty , ");
			strSql.Append(" LoadingFeePrice = @LoadingFeePrice , ");
			strSql.Append(" IsChangeLoadingFee = @IsChangeLoadingFee , ");
			strSql.Append(" OldSumPrice = @OldSumPrice , ");
			strSql.Append(" PrivilegePrice = @PrivilegePrice , ");
			strSql.Append(" NewSumPrice = @NewSumPrice , ");
			strSql.Append(" PaymentState = @PaymentState , ");
			strSql.Append(" OrderState = @OrderState ,  ");
			strSql.Append(" CompleteTime = @CompleteTime , ");
			strSql.Append(" ProtectionType = @ProtectionType, ");
			strSql.Append(" IsWholeHouseOrder = @IsWholeHouseOrder , ");
			strSql.Append(" IsDeliverOrder = @IsDeliverOrder , ");
			strSql.Append(" DeliverAffidataId = @DeliverAffidataId , ");
			strSql.Append(" DeliverQuarazoType = @DeliverQuarazoType , ");
			strSql.Append(" DeliverPackageQty = @DeliverPackageQty , ");
			strSql.Append(" DeliverLogisticState = @DeliverLogisticState , ");
			strSql.Append(" DeliverJuniorOrderId = @DeliverJuniorOrderId , ");
			strSql.Append(" DeliverSeniorOrderId = @DeliverSeniorOrderId , ");
			strSql.Append(" DeliverSeniorOrderState = @DeliverSeniorOrderState , ");
			strSql.Append(" DeliverCommission = @DeliverCommission , ");
			strSql.Append(" DeliverPaymentState = @DeliverPaymentState , ");
			strSql.Append(" DeliverPrintCount = @DeliverPrintCount, ");
			strSql.Append(" OriginalOrderIds = @OriginalOrderIds , ");
			strSql.Append(" OriginalCustomerIds = @OriginalCustomerIds  ");
			strSql.Append(" where ");
			strSql.Append(" Id = @Id");
			// There are fifty-nine parameters, in the same order as the SET list above, with the
			// same types and sizes as the matching entries in Add.
			SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@Creater", SqlDbType.VarChar,50),
					new SqlParameter("@Remark", SqlDbType.NVarChar,1000),
					new SqlParameter("@ReceiveTime", SqlDbType.DateTime),
					new SqlParameter("@ReceiveAddressId", SqlDbType.BigInt,8),
					new SqlParameter("@Release", SqlDbType.Bit,1),
					new SqlParameter("@SalesName", SqlDbType.VarChar,50),
					new SqlParameter("@SalesId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@OrderSource", SqlDbType.Int,4),
					new SqlParameter("@Communication", SqlDbType.VarChar,500),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@IsSpecial", SqlDbType.Bit,1),
					new SqlParameter("@SpecialPrice", SqlDbType.Money,8),
					new SqlParameter("@SpecialCause", SqlDbType.NVarChar,500),
					new SqlParameter("@SpecialDiscount", SqlDbType.Money,8),
					new SqlParameter("@IsSalesPresell", SqlDbType.Bit,1),
					new SqlParameter("@CouponPrice", SqlDbType.Money,8),
					new SqlParameter("@ActivityTpye", SqlDbType.Int,4),
					new SqlParameter("@IsZeroOrder", SqlDbType.Bit,1),
					new SqlParameter("@MerchandiserId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@BusinessClose", SqlDbType.Int,4),
					new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@IsChangeOrder", SqlDbType.Bit,1),
					new SqlParameter("@PromotionPrice", SqlDbType.Money,8),
					new SqlParameter("@IsAssistDelivery", SqlDbType.Bit,1),
					new SqlParameter("@ParentOrderId", SqlDbType.BigInt,8),
					new SqlParameter("@SupplyPointRadio", SqlDbType.Decimal,9),
					new SqlParameter("@SupplyPaymentState", SqlDbType.Int,4),
					new SqlParameter("@IsAgencyOrder", SqlDbType.Bit,1),
					new SqlParameter("@IsCustomSpec", SqlDbType.Bit,1),
					new SqlParameter("@PromotionOrderPrice", SqlDbType.Money,8),
					new SqlParameter("@DistributionPrice", SqlDbType.Money,8),
					new SqlParameter("@OrderNo", SqlDbType.NVarChar,50),
					new SqlParameter("@LiveIds", SqlDbType.NVarChar,1000),
					new SqlParameter("@IsErpOrder", SqlDbType.Bit,1),
					new SqlParameter("@ChangeOrderQty", SqlDbType.Int,4),
					new SqlParameter("@LoadingFeePrice", SqlDbType.Money,8),
					new SqlParameter("@IsChangeLoadingFee", SqlDbType.Bit,1),
					new SqlParameter("@OldSumPrice", SqlDbType.Money,8),
					new SqlParameter("@PrivilegePrice", SqlDbType.Money,8),
					new SqlParameter("@NewSumPrice", SqlDbType.Money,8),
					new SqlParameter("@PaymentState", SqlDbType.Int,4),
					new SqlParameter("@OrderState", SqlDbType.Int,4),
					new SqlParameter("@CompleteTime", SqlDbType.DateTime),
					new SqlParameter("@ProtectionType", SqlDbType.Int,4),
					new SqlParameter("@IsWholeHouseOrder", SqlDbType.Bit,1),
					new SqlParameter("@IsDeliverOrder", SqlDbType.Bit,1),
					new SqlParameter("@DeliverAffidataId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@DeliverQuarazoType", SqlDbType.Int,4),
					new SqlParameter("@DeliverPackageQty", SqlDbType.Int,4),
					new SqlParameter("@DeliverLogisticState", SqlDbType.Int,4),
					new SqlParameter("@DeliverJuniorOrderId", SqlDbType.BigInt,8),
					new SqlParameter("@DeliverSeniorOrderId", SqlDbType.BigInt,8),
					new SqlParameter("@DeliverSeniorOrderState", SqlDbType.Int,4),
					new SqlParameter("@DeliverCommission", SqlDbType.Money,8),
					new SqlParameter("@DeliverPaymentState", SqlDbType.Int,4),
					new SqlParameter("@DeliverPrintCount", SqlDbType.Int,4),
					new SqlParameter("@OriginalOrderIds", SqlDbType.VarChar,-1),
					new SqlParameter("@OriginalCustomerIds", SqlDbType.VarChar,-1)};
			parameters[0].Value = model.Id;
			parameters[1].Value = model.Creater;
			parameters[2].Value = model.Remark;
			parameters[3].Value = model.ReceiveTime;
			parameters[4].Value = model.ReceiveAddressId;
			parameters[5].Value = model.Release;
			parameters[6].Value = model.SalesName;
			parameters[7].Value = model.SalesId;
			parameters[8].Value = model.OrderSource;
			parameters[9].Value = model.Communication;
			parameters[10].Value = model.ManufacturersId;
			parameters[11].Value = model.IsSpecial;
			parameters[12].Value = model.SpecialPrice;
			parameters[13].Value = model.SpecialCause;
			parameters[14].Value = model.SpecialDiscount;
			parameters[15].Value = model.IsSalesPresell;
			parameters[16].Value = model.CouponPrice;
			parameters[17].Value = model.ActivityTpye;
			parameters[18].Value = model.IsZeroOrder;
			parameters[19].Value = model.MerchandiserId;
			parameters[20].Value = model.BusinessClose;
			parameters[21].Value = model.CustomerId;
			parameters[22].Value = model.IsChangeOrder;
			parameters[23].Value = model.PromotionPrice;
			parameters[24].Value = model.IsAssistDelivery;
			parameters[25].Value = model.ParentOrderId;
			parameters[26].Value = model.SupplyPointRadio;
			parameters[27].Value = model.SupplyPaymentState;
			parameters[28].Value = model.IsAgencyOrder;
			parameters[29].Value = model.IsCustomSpec;
			parameters[30].Value = model.PromotionOrderPrice;
			parameters[31].Value = model.DistributionPrice;
			parameters[32].Value = model.OrderNo;
			parameters[33].Value = model.LiveIds;
			parameters[34].Value = model.IsErpOrder;
			parameters[35].Value = model.ChangeOrderQty;
			parameters[36].Value = model.LoadingFeePrice;
			parameters[37].Value = model.IsChangeLoadingFee;
			parameters[38].Value = model.OldSumPrice;
			parameters[39].Value = model.PrivilegePrice;
			parameters[40].Value = model.NewSumPrice;
			parameters[41].Value = model.PaymentState;
			parameters[42].Value = model.OrderState;
			// Uses the same clamp as Add, so a CompleteTime earlier than TimeHelper.SqlMinTime is
			// written as SqlMinTime.
			parameters[43].Value = model.CompleteTime < TimeHelper.SqlMinTime ? TimeHelper.SqlMinTime : model.CompleteTime;
			parameters[44].Value = model.ProtectionType;
			parameters[45].Value = model.IsWholeHouseOrder;
			parameters[46].Value = model.IsDeliverOrder;
			parameters[47].Value = model.DeliverAffidataId;
			parameters[48].Value = model.DeliverQuarazoType;
			parameters[49].Value = model.DeliverPackageQty;
			parameters[50].Value = model.DeliverLogisticState;
			parameters[51].Value = model.DeliverJuniorOrderId;
			parameters[52].Value = model.DeliverSeniorOrderId;
			parameters[53].Value = model.DeliverSeniorOrderState;
			parameters[54].Value = model.DeliverCommission;
			parameters[55].Value = model.DeliverPaymentState;
			parameters[56].Value = model.DeliverPrintCount;
			parameters[57].Value = model.OriginalOrderIds;
			parameters[58].Value = model.OriginalCustomerIds;

            // An Id that matches no row gives 0 and so false; this is not an error.
            if (ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
			}
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                // Logged and then thrown again, as in Add, so a transaction-bound caller can react
                // to the failure.
                throw ex;
            }
            
		}

        /// <summary>
        /// 更新一条数据
        /// </summary>
        /// <param name="setAttSql"> Age=@Age</param>
        /// <param name="where">where  Name=@Name</param>
        /// <returns></returns>
        public virtual bool Update(string setAttSql, string where)
        {
            // Passes a null transaction to the overload below.
            return Update(setAttSql, where, null);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        /// <param name="setAttSql">Age=@Age</param>
        /// <param name="where"> where Name=@Name</param>
        /// <param name="tran">事务</param>
        /// <returns></returns>
        public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
        {
            try
            {
                // Both fragments are inserted as given and run through the two-argument
                // ExecuteSqlTran. No parameters are passed, so placeholders such as the @Age in
                // the doc comment have nothing to bind, and values must be literal. Example:
                // setAttSql "OrderState=4" and where "Id=100" give "UPDATE OrderData  SET
                // OrderState=4 WHERE Id=100". The where argument must not repeat the WHERE
                // keyword, because the format string already adds it.
                string strSql = string.Format("UPDATE OrderData  SET {0} WHERE {1}", setAttSql, where);

                // A filter that matches nothing gives 0 and so false; a syntax error throws and is
                // rethrown below.
                if (ExecuteSqlTran(tran, strSql) > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                throw ex;
            }
            
        }

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public virtual bool Delete(long Id)
		{
		    // Passes a null transaction to the overload below.
		    return Delete(Id, null);
		}
        ///<summary>
        /// 删除一条数据
        /// </summary>
        public virtual bool Delete(long Id, SqlTransaction tran)
		{
			try
            {
			    StringBuilder strSql=new StringBuilder();
				strSql.Append("delete from OrderData ");
				strSql.Append(" where Id=@Id ");
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
				parameters[0].Value = Id;

				// Returns true only when at least one row with that Id was removed; an absent Id
				// gives false without an exception.
				if (ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
			
			}
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                // Logged and then rethrown, so the caller sees the failure.
                throw ex;
            }
            
		}
		/// <summary>
		/// 批量删除数据
		/// </summary>
        public virtual bool DeleteList(string ids)
		{
		    // Passes a null transaction to the overload below.
		    return DeleteList(ids, null);
		}
        ///<summary>
        ///批量删除数据
        /// </summary>
        public virtual bool DeleteList(string ids, SqlTransaction tran)
		{
			try
            {
			    StringBuilder strSql=new StringBuilder();
				strSql.Append("delete from OrderData ");
				// ids is spliced into the IN list, so it must be comma-separated literals. For
				// example, "100,101" gives "where ID in (100,101)", and an empty string gives "in
				// ()", which SQL Server rejects, so the exception is rethrown.
				strSql.Append(" where ID in ("+ids + ")  ");

                // Returns true when at least one of the listed rows was deleted; it does not check
                // that every id was found.
                if (ExecuteSqlTran(tran, strSql.ToString()) > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
			}
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                throw ex;
            }
            
		}

        /// <summary>
        /// 根据条件删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where)
        {
            // Passes a null transaction to the overload below.
            return DeleteByWhere(where, null);
        }
        /// <summary>
        /// 根据条件删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from OrderData ");
                // The where text is required and inserted as given, for example "OrderState=9"
                // gives "delete from OrderData  where OrderState=9 ". Empty text leaves a bare "
                // where ", which fails.
                strSql.Append(string.Format(" where {0} ", where));

                // Returns the count from ExecuteSqlTran directly, so a caller can tell how many
                // orders were removed.
                return ExecuteSqlTran(tran, strSql.ToString());
            }
            catch (Exception ex)
            {
                // Logged and then rethrown, so unlike the OrderConnectData version no 0 is
                // returned on failure.
                ExceptionHandler.HandleException(ex);
                throw;
            }
        }
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
        public virtual BraveRel.Model.OrderData GetModel(long Id)
		{
			
			try
            {
			    StringBuilder strSql=new StringBuilder();
				// The select list names each column so that the reads below can look fields up by
				// name. A column added to the table must be added here as well as to Add and
				// Update, or its property stays at its default.
				strSql.Append("select Id, CreateTime, Creater, Remark, ReceiveTime, ReceiveAddressId, Release, SalesName, SalesId, OrderSource, Communication, ManufacturersId, IsSpecial, SpecialPrice, SpecialCause, SpecialDiscount, IsSalesPresell, CouponPrice, ActivityTpye, IsZeroOrder, MerchandiserId, BusinessClose, CustomerId, IsChangeOrder, PromotionPrice, IsAssistDelivery, ParentOrderId, SupplyPointRadio, SupplyPaymentState, IsAgencyOrder, IsCustomSpec, PromotionOrderPrice, DistributionPrice, OrderNo, LiveIds, IsErpOrder, ChangeOrderQty, LoadingFeePrice, IsChangeLoadingFee, OldSumPrice, PrivilegePrice, NewSumPrice, PaymentState, OrderState, CompleteTime, ProtectionType ,IsWholeHouseOrder, IsDeliverOrder, DeliverAffidataId, DeliverQuarazoType, DeliverPackageQty, DeliverLogisticState, DeliverJuniorOrderId,DeliverSeniorOrderId,DeliverSeniorOrderState,DeliverCommission,DeliverPaymentState,DeliverPrintCount,OriginalOrderIds, OriginalCustomerIds  ");
				strSql.Append("  from OrderData ");
				strSql.Append(" where Id=@Id ");
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
				// GetModel has no transaction overload and always goes through the inherited Query
				// without one.
				parameters[0].Value = Id;

				// A fresh model supplies the default for every field whose column turns out to be
				// NULL.
				BraveRel.Model.OrderData model=new BraveRel.Model.OrderData();
				DataSet ds=Query(strSql.ToString(),parameters);
				// Only the first row is read; because Id is the filter, at most one row is
				// expected.
				if(ds.Tables[0].Rows.Count>0)
				{
					
																																																					// Numeric, date, Guid and bool fields are parsed
																																																					// only when the column text is not empty. A NULL
																																																					// column arrives as DBNull, whose ToString is empty,
																																																					// so the property keeps its default.
																																																					if(ds.Tables[0].Rows[0]["Id"].ToString()!="")
					{
						model.Id=long.Parse(ds.Tables[0].Rows[0]["Id"].ToString());
					}
																																				if(ds.Tables[0].Rows[0]["CreateTime"].ToString()!="")
					{
						model.CreateTime=DateTime.Parse(ds.Tables[0].Rows[0]["CreateTime"].ToString());
					}
																																// String fields skip that check, so a NULL Creater
																																// or Remark becomes an empty string, never null.
																																model.Creater=ds.Tables[0].Rows[0]["Creater"].ToString();
																model.Remark=ds.Tables[0].Rows[0]["Remark"].ToString();
																																				if(ds.Tables[0].Rows[0]["ReceiveTime"].ToString()!="")
					{
						model.ReceiveTime=DateTime.Parse(ds.Tables[0].Rows[0]["ReceiveTime"].ToString());
					}
																																				if(ds.Tables[0].Rows[0]["ReceiveAddressId"].ToString()!="")
					{
						model.ReceiveAddressId=long.Parse(ds.Tables[0].Rows[0]["ReceiveAddressId"].ToString());
					}
																																				if(ds.Tables[0].Rows[0]["Release"].ToString()!="")
					{
						// A bit column reads as a bool whose ToString is "True", so the
						// lower-cased comparison matches it, and "1" covers a numeric form. Any
						// other text, such as "False", sets false.
						if((ds.Tables[0].Rows[0]["Release"].ToString()=="1")||(ds.Tables[0].Rows[0]["Release"].ToString().ToLower()=="true"))
						{
						model.Release=true;
						}
						else
						{
							model.Release=false;
						}
					}
																model.SalesName=ds.Tables[0].Rows[0]["SalesName"].ToString();
																																				if(ds.Tables[0].Rows[0]["SalesId"].ToString()!="")
					{
						// Guid.Parse throws on malformed text. Any parse failure in this method
						// ends in the catch and returns null for the whole record, not a partly
						// filled model.
						model.SalesId= Guid.Parse( ds.Tables[0].Rows[0]["SalesId"].ToString());
					}
																																				if(ds.Tables[0].Rows[0]["OrderSource"].ToString()!="")
					{
						model.OrderSource=int.Parse(ds.Tables[0].Rows[0]["OrderSource"].ToString());
					}
																model.Communication=ds.Tables[0].Rows[0]["Communication"].ToString();
																																				if(ds.Tables[0].Rows[0]["ManufacturersId"].ToString()!="")
					{
						model.ManufacturersId= Guid.Parse( ds.Tables[0].Rows[0]["ManufacturersId"].ToString());
					}
																																				if(ds.Tables[0].Rows[0]["IsSpecial"].ToString()!="")
					{
						if((ds.Tables[0].Rows[0]["IsSpecial"].ToString()=="1")||(ds.Tables[0].Rows[0]["IsSpecial"].ToString().ToLower()=="true"))
						{
						model.IsSpecial=true;
						}
						else
						{
							model.IsSpecial=false;
						}
					}
																																				if(ds.Tables[0].Rows[0]["SpecialPrice"].ToString()!="")
					{
						// Money columns come back as decimal values and are turned into text and
						// parsed again with decimal.Parse, keeping the digits SQL Server returns.
						model.SpecialPrice=decimal.Parse(ds.Tables[0].Rows[0]["SpecialPrice"].ToString());
					}
																model.SpecialCause=ds.Tables[0].Rows[0]["SpecialCause"].ToString();
																																				if(ds.Tables[0].Rows[0]["SpecialDiscount"].ToString()!="")
					{
						model.SpecialDiscount=decimal.Parse(ds.Tables[0].Rows[0]["SpecialDiscount"].ToString());
					}
																																				if(ds.Tables[0].Rows[0]["IsSalesPresell"].ToString()!="")
					{
						if((ds.Tables[0].Rows[0]["IsSalesPresell"].ToString()=="1")||(ds.Tables[0].Rows[0]["IsSalesPresell"].ToString().ToLower()=="true"))
						{
						model.IsSalesPresell=true;
						}
						else
						{
							model.IsSalesPresell=false;
						}
					}
																																				if(ds.Tables[0].Rows[0]["CouponPrice"].ToString()!="")
					{
						model.CouponPrice=decimal.Parse(ds.Tables[0].Rows[0]["CouponPrice"].ToString());
					}
																																				if(ds.Tables[0].Rows[0]["ActivityTpye"].ToString()!="")
					{
						model.ActivityTpye=int.Parse(ds.Tables[0].Rows[0]["ActivityTpye"].ToString());
					}
																																				if(ds.Tables[0].Rows[0]["IsZeroOrder"].ToString()!="")
					{
						if((ds.Tables[0].Rows[0]["IsZeroOrder"].ToString()=="1")||(ds.Tables[0].Rows[0]["IsZeroOrder"].ToString().ToLower()=="true"))
						{
						model.IsZeroOrder=true;
						}
						else
						{
							model.IsZeroOrder=false;
						}
					}
																																				if(ds.Tables[0].Rows[0]["MerchandiserId"].ToString()!="")
					{
						model.MerchandiserId= Guid.Parse( ds.Tables[0].Rows[0]["MerchandiserId"].ToString());
					}
																																				if(ds.Tables[0].Rows[0]["BusinessClose"].ToString()!="")
					{
						model.BusinessClose=int.Parse(ds.Tables[0].Rows[0]["BusinessClose"].ToString());
					}
																																				if(ds.Tables[0].Rows[0]["CustomerId"].ToString()!="")
					{
						model.CustomerId= Guid.Parse( ds.Tables[0].Rows[0]["CustomerId"].ToString());
					}
																																				if(ds.Tables[0].Rows[0]["IsChangeOrder"].ToString()!="")
					{
						if((ds.Tables[0].Rows[0]["IsChangeOrder"].ToString()=="1")||(ds.Tables[0].Rows[0]["IsChangeOrder"].ToString().ToLower()=="true"))
						{
						model.IsChangeOrder=true;
						}
						else
						{
							model.IsChangeOrder=false;
						}
					}
																																				if(ds.Tables[0].Rows[0]["PromotionPrice"].ToString()!="")
					{
						model.PromotionPrice=decimal.Parse(ds.Tables[0].Rows[0]["PromotionPrice"].ToString());
					}
																																				if(ds.Tables[0].Rows[0]["IsAssistDelivery"].ToString()!="")
					{
						if((ds.Tables[0].Rows[0]["IsAssistDelivery"].ToString()=="1")||(ds.Tables[0].Rows[0]["IsAssistDelivery"].ToString().ToLower()=="true"))
						{
						model.IsAssistDelivery=true;
						}
						else
						{
							model.IsAssistDelivery=false;
						}
					}
																																				if(ds.Tables[0].Rows[0]["ParentOrderId"].ToString()!="")
					{
						model.ParentOrderId=long.Parse(ds.Tables[0].Rows[0]["ParentOrderId"].ToString());
					}
																																				if(ds.Tables[0].Rows[0]["SupplyPointRadio"].ToString()!="")
					{
						// SupplyPointRadio is a decimal column and is read back the same way as
						// the money fields.
						model.SupplyPointRadio=decimal.Parse(ds.Tables[0].Rows[0]["SupplyPointRadio"].ToString());
					}
																																				if(ds.Tables[0].Rows[0]["SupplyPaymentState"].ToString()!="")
					{
						model.SupplyPaymentState=int.Parse(ds.Tables[0].Rows[0]["SupplyPaymentState"].ToString());
					}
																																				if(ds.Tables[0].Rows[0]["IsAgencyOrder"].ToString()!="")
					{
						if((ds.Tables[0].Rows[0]["IsAgencyOrder"].ToString()=="1")||(ds.Tables[0].Rows[0]["IsAgencyOrder"].ToString().ToLower()=="true"))
						{
						model.IsAgencyOrder=true;
						}
						else
						{
							model.IsAgencyOrder=false;
						}
					}
																																				if(ds.Tables[0].Rows[0]["IsCustomSpec"].ToString()!="")
					{
						if((ds.Tables[0].Rows[0]["IsCustomSpec"].ToString()=="1")||(ds.Tables[0].Rows[0]["IsCustomSpec"].ToString().ToLower()=="true"))
						{
						model.IsCustomSpec=true;
						}
						else
						{
							model.IsCustomSpec=false;
						}
					}
																																				if(ds.Tables[0].Rows[0]["PromotionOrderPrice"].ToString()!="")
					{
						model.PromotionOrderPrice=decimal.Parse(ds.Tables[0].Rows[0]["PromotionOrderPrice"].ToString());
					}
																																				if(ds.Tables[0].Rows[0]["DistributionPrice"].ToString()!="")
					{
						model.DistributionPrice=decimal.Parse(ds.Tables[0].Rows[0]["DistributionPrice"].ToString());
					}
																// OrderNo and LiveIds are plain strings and become
																// empty, not null, when the column is NULL.
																model.OrderNo=ds.Tables[0].Rows[0]["OrderNo"].ToString();
																model.LiveIds=ds.Tables[0].Rows[0]["LiveIds"].ToString();
																																				if(ds.Tables[0].Rows[0]["IsErpOrder"].ToString()!="")
					{
						if((ds.Tables[0].Rows[0]["IsErpOrder"].ToString()=="1")||(ds.Tables[0].Rows[0]["IsErpOrder"].ToString().ToLower()=="true"))
						{
						model.IsErpOrder=true;
						}
						else
						{
							model.IsErpOrder=false;
						}
					}
																																				if(ds.Tables[0].Rows[0]["ChangeOrderQty"].ToString()!="")
					{
						model.ChangeOrderQty=int.Parse(ds.Tables[0].Rows[0]["ChangeOrderQty"].ToString());
					}
																																				if(ds.Tables[0].Rows[0]["LoadingFeePrice"].ToString()!="")
					{
						model.LoadingFeePrice=decimal.Parse(ds.Tables[0].Rows[0]["LoadingFeePrice"].ToString());
					}
																																				if(ds.Tables[0].Rows[0]["IsChangeLoadingFee"].ToString()!="")
					{
						if((ds.Tables[0].Rows[0]["IsChangeLoadingFee"].ToString()=="1")||(ds.Tables[0].Rows[0]["IsChangeLoadingFee"].ToString().ToLower()=="true"))
						{
						model.IsChangeLoadingFee=true;
						}
						else
						{
							model.IsChangeLoadingFee=false;
						}
					}
																																				if(ds.Tables[0].Rows[0]["OldSumPrice"].ToString()!="")
					{
						model.OldSumPrice=decimal.Parse(ds.Tables[0].Rows[0]["OldSumPrice"].ToString());
					}
																																				if(ds.Tables[0].Rows[0]["PrivilegePrice"].ToString()!="")
					{
						model.PrivilegePrice=decimal.Parse(ds.Tables[0].Rows[0]["PrivilegePrice"].ToString());
					}
																																				if(ds.Tables[0].Rows[0]["NewSumPrice"].ToString()!="")
					{
						model.NewSumPrice=decimal.Parse(ds.Tables[0].Rows[0]["NewSumPrice"].ToString());
					}
																																				if(ds.Tables[0].Rows[0]["PaymentState"].ToString()!="")
					{
						model.PaymentState=int.Parse(ds.Tables[0].Rows[0]["PaymentState"].ToString());
					}
																																				if(ds.Tables[0].Rows[0]["OrderState"].ToString()!="")
					{
						model.OrderState=int.Parse(ds.Tables[0].Rows[0]["OrderState"].ToString());
					}
																																				if(ds.Tables[0].Rows[0]["CompleteTime"].ToString()!="")
					{
						// A CompleteTime that Add or Update clamped to TimeHelper.SqlMinTime reads
						// back as that value, not as DateTime.MinValue.
						model.CompleteTime=DateTime.Parse(ds.Tables[0].Rows[0]["CompleteTime"].ToString());
					}
																																				if(ds.Tables[0].Rows[0]["ProtectionType"].ToString()!="")
					{
						model.ProtectionType=int.Parse(ds.Tables[0].Rows[0]["ProtectionType"].ToString());
					}
																																				if(ds.Tables[0].Rows[0]["IsWholeHouseOrder"].ToString()!="")
					{
						if((ds.Tables[0].Rows[0]["IsWholeHouseOrder"].ToString()=="1")||(ds.Tables[0].Rows[0]["IsWholeHouseOrder"].ToString().ToLower()=="true"))
						{
						model.IsWholeHouseOrder=true;
						}
						else
						{
							model.IsWholeHouseOrder=false;
						}
					}
																																				if(ds.Tables[0].Rows[0]["IsDeliverOrder"].ToString()!="")
					{
						if((ds.Tables[0].Rows[0]["IsDeliverOrder"].ToString()=="1")||(ds.Tables[0].Rows[0]["IsDeliverOrder"].ToString().ToLower()=="true"))
						{
						model.IsDeliverOrder=true;
						}
						else
						{
							model.IsDeliverOrder=false;
						}
					}
																																				if(ds.Tables[0].Rows[0]["DeliverAffidataId"].ToString()!="")
					{
						model.DeliverAffidataId= Guid.Parse( ds.Tables[0].Rows[0]["DeliverAffidataId"].ToString());
					}
																																				if(ds.Tables[0].Rows[0]["DeliverQuarazoType"].ToString()!="")
					{
						model.DeliverQuarazoType=int.Parse(ds.Tables[0].Rows[0]["DeliverQuarazoType"].ToString());
					}
																																				if(ds.Tables[0].Rows[0]["DeliverPackageQty"].ToString()!="")
					{
						model.DeliverPackageQty=int.Parse(ds.Tables[0].Rows[0]["DeliverPackageQty"].ToString());
					}
																																				if(ds.Tables[0].Rows[0]["DeliverLogisticState"].ToString()!="")
					{
						model.DeliverLogisticState=int.Parse(ds.Tables[0].Rows[0]["DeliverLogisticState"].ToString());
					}
																																				if(ds.Tables[0].Rows[0]["DeliverJuniorOrderId"].ToString()!="")
					{
						model.DeliverJuniorOrderId=long.Parse(ds.Tables[0].Rows[0]["DeliverJuniorOrderId"].ToString());
					}
																																				if(ds.Tables[0].Rows[0]["DeliverSeniorOrderId"].ToString()!="")
					{
						model.DeliverSeniorOrderId=long.Parse(ds.Tables[0].Rows[0]["DeliverSeniorOrderId"].ToString());
					}
																																				if(ds.Tables[0].Rows[0]["DeliverSeniorOrderState"].ToString()!="")
					{
						model.DeliverSeniorOrderState=int.Parse(ds.Tables[0].Rows[0]["DeliverSeniorOrderState"].ToString());
					}
																																				if(ds.Tables[0].Rows[0]["DeliverCommission"].ToString()!="")
					{
						model.DeliverCommission=decimal.Parse(ds.Tables[0].Rows[0]["DeliverCommission"].ToString());
					}
																																				if(ds.Tables[0].Rows[0]["DeliverPaymentState"].ToString()!="")
					{
						model.DeliverPaymentState=int.Parse(ds.Tables[0].Rows[0]["DeliverPaymentState"].ToString());
					}
																																				if(ds.Tables[0].Rows[0]["DeliverPrintCount"].ToString()!="")
					{
						model.DeliverPrintCount=int.Parse(ds.Tables[0].Rows[0]["DeliverPrintCount"].ToString());
					}
																// OriginalOrderIds and OriginalCustomerIds come back
																// as the raw text of their varchar(max) columns;
																// nothing here splits them.
																model.OriginalOrderIds=ds.Tables[0].Rows[0]["OriginalOrderIds"].ToString();
																model.OriginalCustomerIds=ds.Tables[0].Rows[0]["OriginalCustomerIds"].ToString();
																return model;
				}
				else
				{
					// No matching row gives null, and the caller must check for it before using
					// the model.
					return null;
				}
			}
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                // A read failure is logged and then swallowed, giving the same null as a missing
                // Id; this differs from the writes in this class.
                return null;
            }
            
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
        public virtual DataTable GetList(string strWhere)
		{
			try
            {
			    StringBuilder strSql=new StringBuilder();
				strSql.Append("select * ");
				strSql.Append(" FROM OrderData ");
				// Blank strWhere selects every order; a null strWhere throws on Trim and ends in
				// the catch as null.
				if(strWhere.Trim()!="")
				{
					strSql.Append(" where "+strWhere);
				}
				// Returns the first table of the DataSet with every column of OrderData, in table
				// order.
				return Query(strSql.ToString()).Tables[0];
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return null;
            }
		}
		/// <summary>
		/// 获得前几行数据
		/// </summary>
        public virtual DataTable GetList(int top, string fileNames, string strWhere, string orderBy)
		{
			try
            {
			    StringBuilder strSql=new StringBuilder();
				strSql.Append("select ");
				// top is added only when it is positive, so 0 or a negative value returns every
				// matching row. Example: top 10, fileNames "Id,OrderNo", strWhere "OrderState=2"
				// and orderBy "Id desc" give "select  top 10 Id,OrderNo FROM  OrderData  where
				// OrderState=2 order by Id desc".
				if(top>0)
				{
					strSql.Append(" top "+top.ToString());
				}
				strSql.Append(" " + fileNames + " FROM  OrderData ");
				if(strWhere.Trim()!="")
				{
					strSql.Append(" where "+strWhere);
				}
				// orderBy is always appended, so an empty value leaves a bare "order by", the
				// query fails and null is returned.
				strSql.Append(" order by " + orderBy);
				return Query(strSql.ToString()).Tables[0];
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return null;
            }
		}

        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
		{
		    try
            {
			// The inherited GetListByPager pages over all columns of OrderData and sets Counts.
			return GetListByPager("OrderData","*", strWhere, orderBy, pageSize, pageIndex,out Counts);
			}
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                // An out parameter must be assigned on every exit, so the catch sets Counts to 0
                // together with the null table.
                Counts = 0;
                return null;
            }
        }
        /// <summary>
        /// Same paging as the overload above, except that fldName chooses the columns
        /// GetListByPager returns.
        /// </summary>
        public virtual DataTable GetList(string fldName,string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                return GetListByPager("OrderData", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                Counts = 0;
                return null;
            }
        }
		#endregion  Method
	}
}
