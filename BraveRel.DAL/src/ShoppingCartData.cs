/*
 * Maps rows of the ShoppingCartData table to and from the Model.ShoppingCartData class. The
 * table's columns cover product, customer, shop, price, promotion, presale and unit data. Unlike
 * the helper-per-call pattern, this class runs its SQL through its own inherited BaseDal members,
 * so the database name given to the constructor decides where every statement goes. Add and Update
 * bind model properties to long parameter arrays by position, and DataRowToModel turns a fetched
 * row back into a model. Overloads without a transaction forward null, and failures are reported
 * to ExceptionHandler, then returned as false, 0 or null.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;

namespace BraveRel.DAL
{
	/// <summary>
	/// 数据访问类:ShoppingCartData
	/// </summary>
	public class ShoppingCartData : BaseDal
	{
		/// <summary>
		/// The parameterless form passes null to BaseDal; the dbname form chooses the database used
		/// by every inherited Exists, ExecuteSqlTran, Query and GetListByPager call below, as
		/// BaseDal resolves it.
		/// </summary>
		public ShoppingCartData() : base(null) { }
		public ShoppingCartData(string dbname) : base(dbname) { }
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(long Id, SqlTransaction tran = null)
		{
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("select count(1) from ShoppingCartData");
				// Counts rows with the given Id through the inherited Exists on this instance. The
				// tran argument lets the check join an open transaction, and null runs it alone.
				strSql.Append(" where Id = @Id ");
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8) };
				parameters[0].Value = Id;
				return Exists(tran, strSql.ToString(), parameters);
			}
			catch (Exception e)
			{
				BraveRel.Comm.ExceptionHandler.HandleException(e);
				return false;
			}
		}
		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(string where)
		{
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("select count(1) from ShoppingCartData");
				// A blank where checks the whole table. A null where throws on Trim, reaches the
				// catch and returns false.
				if (where.Trim() != "")
				{
					strSql.Append(" where " + where);
				}
				return Exists(strSql.ToString(), null);
			}
			catch (Exception e)
			{
				BraveRel.Comm.ExceptionHandler.HandleException(e);
				return false;
			}
		}
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.ShoppingCartData model)
		{
			// Forwards with no transaction.
			return Add(model, null);
		}
		/// <summary>
		/// 带事务的增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.ShoppingCartData model, SqlTransaction tran)
		{
			try
			{
				StringBuilder strSql = new StringBuilder();
				// The insert column list leaves out Id, and a trailing select @@IDENTITY asks for
				// the generated key. The method still returns only a bool, so neither the caller
				// nor the model receives the new Id from this call.
				strSql.Append("insert into ShoppingCartData(");
				// This column list, the values list and the parameter array must keep one order:
				// 68 entries, indexes 0 to 67, running from ProductCustomerId to LiveId with
				// CreateTime at 59.
				strSql.Append("[ProductCustomerId],[CouponPrice],[SalesPresellId],[IsParticipatePromotion],[MinUnitConvertValue],[IsMinUnit],[IsSelect],[IsOneMore],[IsSelectGift],[PromotionCheck],[ProductPromotionflag],[CategoryName],[PName],[MarkPrice],[LabelContent],[Description],[UnitName],[BrandName],[CustomerName],[SaveImgName],[ImgNameUrl],[RuleName],[SpeName],[OldPrice],[TotalDiscountPrice],[IsPromotionedChangePrice],[ProductPriceChangePrice],[ProductPrice],[ProductCombinedPrice],[CombinedPrice],[DistributionPrice],[OldSumPrice],[NewSumPrice],[IsOrderParticipatePromotion],[ProductPromotionOrderPrice],[PromotionOrderPrice],[OrderProName],[ProductCode],[IsGift],[ModleNum],[IsAllowReceiveTime],[SpecsName],[IsReplaceSpec],[IsUnEnable],[LoadingFee],[TotalLoadingFee],[ShopAffidataId],[ShopName],[IsSalesPresell],[IsSoldOut],[PresellEndTime],[PresellStartTime],[PresellState],[PresellType],[SecondKillPointWarning],[IsAcross],[CustomerId],[ProductId],[Count],[CreateTime],[Release],[SortNumber],[UnitId],[UnitCount],[Conversion],[Remark],[CustomSpecs],[LiveId]");
				strSql.Append(") values (");
				strSql.Append("@ProductCustomerId,@CouponPrice,@SalesPresellId,@IsParticipatePromotion,@MinUnitConvertValue,@IsMinUnit,@IsSelect,@IsOneMore,@IsSelectGift,@PromotionCheck,@ProductPromotionflag,@CategoryName,@PName,@MarkPrice,@LabelContent,@Description,@UnitName,@BrandName,@CustomerName,@SaveImgName,@ImgNameUrl,@RuleName,@SpeName,@OldPrice,@TotalDiscountPrice,@IsPromotionedChangePrice,@ProductPriceChangePrice,@ProductPrice,@ProductCombinedPrice,@CombinedPrice,@DistributionPrice,@OldSumPrice,@NewSumPrice,@IsOrderParticipatePromotion,@ProductPromotionOrderPrice,@PromotionOrderPrice,@OrderProName,@ProductCode,@IsGift,@ModleNum,@IsAllowReceiveTime,@SpecsName,@IsReplaceSpec,@IsUnEnable,@LoadingFee,@TotalLoadingFee,@ShopAffidataId,@ShopName,@IsSalesPresell,@IsSoldOut,@PresellEndTime,@PresellStartTime,@PresellState,@PresellType,@SecondKillPointWarning,@IsAcross,@CustomerId,@ProductId,@Count,@CreateTime,@Release,@SortNumber,@UnitId,@UnitCount,@Conversion,@Remark,@CustomSpecs,@LiveId");
				strSql.Append(") ");
				strSql.Append(";select @@IDENTITY");
				// NVarChar entries carry no size, so SqlClient sizes each one from its assigned
				// string. GUID columns are bound as UniqueIdentifier, dates as DateTime, and money
				// and quantity fields as Decimal.
				SqlParameter[] parameters = {
					new SqlParameter("@ProductCustomerId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@CouponPrice", SqlDbType.Decimal,9),
					new SqlParameter("@SalesPresellId", SqlDbType.BigInt,8),
					new SqlParameter("@IsParticipatePromotion", SqlDbType.Bit,1),
					new SqlParameter("@MinUnitConvertValue", SqlDbType.NVarChar),
					new SqlParameter("@IsMinUnit", SqlDbType.Bit,1),
					new SqlParameter("@IsSelect", SqlDbType.Bit,1),
					new SqlParameter("@IsOneMore", SqlDbType.Bit,1),
					new SqlParameter("@IsSelectGift", SqlDbType.Bit,1),
					new SqlParameter("@PromotionCheck", SqlDbType.NVarChar),
					new SqlParameter("@ProductPromotionflag", SqlDbType.NVarChar),
					new SqlParameter("@CategoryName", SqlDbType.NVarChar),
					new SqlParameter("@PName", SqlDbType.NVarChar),
					new SqlParameter("@MarkPrice", SqlDbType.Decimal,9),
					new SqlParameter("@LabelContent", SqlDbType.NVarChar),
					new SqlParameter("@Description", SqlDbType.NVarChar),
					new SqlParameter("@UnitName", SqlDbType.NVarChar),
					new SqlParameter("@BrandName", SqlDbType.NVarChar),
					new SqlParameter("@CustomerName", SqlDbType.NVarChar),
					new SqlParameter("@SaveImgName", SqlDbType.NVarChar),
					new SqlParameter("@ImgNameUrl", SqlDbType.NVarChar),
					new SqlParameter("@RuleName", SqlDbType.NVarChar),
					new SqlParameter("@SpeName", SqlDbType.NVarChar),
					new SqlParameter("@OldPrice", SqlDbType.Decimal,9),
					new SqlParameter("@TotalDiscountPrice", SqlDbType.Decimal,9),
					new SqlParameter("@IsPromotionedChangePrice", SqlDbType.Bit,1),
					new SqlParameter("@ProductPriceChangePrice", SqlDbType.Decimal,9),
					new SqlParameter("@ProductPrice", SqlDbType.Decimal,9),
					new SqlParameter("@ProductCombinedPrice", SqlDbType.Decimal,9),
					new SqlParameter("@CombinedPrice", SqlDbType.Decimal,9),
					new SqlParameter("@DistributionPrice", SqlDbType.Decimal,9),
					new SqlParameter("@OldSumPrice", SqlDbType.Decimal,9),
					new SqlParameter("@NewSumPrice", SqlDbType.Decimal,9),
					new SqlParameter("@IsOrderParticipatePromotion", SqlDbType.Bit,1),
					new SqlParameter("@ProductPromotionOrderPrice", SqlDbType.Decimal,9),
					new SqlParameter("@PromotionOrderPrice", SqlDbType.Decimal,9),
					new SqlParameter("@OrderProName", SqlDbType.NVarChar),
					new SqlParameter("@ProductCode", SqlDbType.NVarChar),
					new SqlParameter("@IsGift", SqlDbType.Bit,1),
					new SqlParameter("@ModleNum", SqlDbType.NVarChar),
					new SqlParameter("@IsAllowReceiveTime", SqlDbType.Bit,1),
					new SqlParameter("@SpecsName", SqlDbType.NVarChar),
					new SqlParameter("@IsReplaceSpec", SqlDbType.Bit,1),
					new SqlParameter("@IsUnEnable", SqlDbType.Bit,1),
					new SqlParameter("@LoadingFee", SqlDbType.Decimal,9),
					new SqlParameter("@TotalLoadingFee", SqlDbType.Decimal,9),
					new SqlParameter("@ShopAffidataId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@ShopName", SqlDbType.NVarChar),
					new SqlParameter("@IsSalesPresell", SqlDbType.Bit,1),
					new SqlParameter("@IsSoldOut", SqlDbType.Bit,1),
					new SqlParameter("@PresellEndTime", SqlDbType.DateTime),
					new SqlParameter("@PresellStartTime", SqlDbType.DateTime),
					new SqlParameter("@PresellState", SqlDbType.Int,4),
					new SqlParameter("@PresellType", SqlDbType.Int,4),
					new SqlParameter("@SecondKillPointWarning", SqlDbType.NVarChar),
					new SqlParameter("@IsAcross", SqlDbType.Bit,1),
					new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@ProductId", SqlDbType.BigInt,8),
					new SqlParameter("@Count", SqlDbType.Decimal,9),
					new SqlParameter("@CreateTime", SqlDbType.DateTime),
					new SqlParameter("@Release", SqlDbType.Bit,1),
					new SqlParameter("@SortNumber", SqlDbType.Int,4),
					new SqlParameter("@UnitId", SqlDbType.BigInt,8),
					new SqlParameter("@UnitCount", SqlDbType.Decimal,9),
					new SqlParameter("@Conversion", SqlDbType.Decimal,9),
					new SqlParameter("@Remark", SqlDbType.NVarChar),
					new SqlParameter("@CustomSpecs", SqlDbType.NVarChar),
					new SqlParameter("@LiveId", SqlDbType.BigInt,8)};
				// Values are set by position, so each index must name the same column as the
				// matching array entry. Moving one line without moving its array entry silently
				// writes a value into the wrong column of the same or a compatible type.
				parameters[0].Value = model.ProductCustomerId;
				parameters[1].Value = model.CouponPrice;
				parameters[2].Value = model.SalesPresellId;
				parameters[3].Value = model.IsParticipatePromotion;
				parameters[4].Value = model.MinUnitConvertValue;
				parameters[5].Value = model.IsMinUnit;
				parameters[6].Value = model.IsSelect;
				parameters[7].Value = model.IsOneMore;
				parameters[8].Value = model.IsSelectGift;
				parameters[9].Value = model.PromotionCheck;
				parameters[10].Value = model.ProductPromotionflag;
				parameters[11].Value = model.CategoryName;
				parameters[12].Value = model.PName;
				parameters[13].Value = model.MarkPrice;
				parameters[14].Value = model.LabelContent;
				parameters[15].Value = model.Description;
				parameters[16].Value = model.UnitName;
				parameters[17].Value = model.BrandName;
				parameters[18].Value = model.CustomerName;
				parameters[19].Value = model.SaveImgName;
				parameters[20].Value = model.ImgNameUrl;
				parameters[21].Value = model.RuleName;
				parameters[22].Value = model.SpeName;
				parameters[23].Value = model.OldPrice;
				parameters[24].Value = model.TotalDiscountPrice;
				parameters[25].Value = model.IsPromotionedChangePrice;
				parameters[26].Value = model.ProductPriceChangePrice;
				parameters[27].Value = model.ProductPrice;
				parameters[28].Value = model.ProductCombinedPrice;
				parameters[29].Value = model.CombinedPrice;
				parameters[30].Value = model.DistributionPrice;
				parameters[31].Value = model.OldSumPrice;
				parameters[32].Value = model.NewSumPrice;
				parameters[33].Value = model.IsOrderParticipatePromotion;
				parameters[34].Value = model.ProductPromotionOrderPrice;
				parameters[35].Value = model.PromotionOrderPrice;
				parameters[36].Value = model.OrderProName;
				parameters[37].Value = model.ProductCode;
				parameters[38].Value = model.IsGift;
				parameters[39].Value = model.ModleNum;
				parameters[40].Value = model.IsAllowReceiveTime;
				parameters[41].Value = model.SpecsName;
				parameters[42].Value = model.IsReplaceSpec;
				parameters[43].Value = model.IsUnEnable;
				parameters[44].Value = model.LoadingFee;
				parameters[45].Value = model.TotalLoadingFee;
				parameters[46].Value = model.ShopAffidataId;
				parameters[47].Value = model.ShopName;
				parameters[48].Value = model.IsSalesPresell;
				parameters[49].Value = model.IsSoldOut;
				// DateTime.MinValue means "no date" and is sent as DBNull, so an unset presale end
				// is stored as NULL. This also keeps year 1 out of SQL Server's datetime type,
				// whose range begins in 1753. Any other value is sent unchanged.
				if (model.PresellEndTime != DateTime.MinValue)
				{
					parameters[50].Value = model.PresellEndTime;
				}
				else
				{
					parameters[50].Value = DBNull.Value;
				}
				// The same MinValue-to-NULL rule applies to the presale start.
				if (model.PresellStartTime != DateTime.MinValue)
				{
					parameters[51].Value = model.PresellStartTime;
				}
				else
				{
					parameters[51].Value = DBNull.Value;
				}
				parameters[52].Value = model.PresellState;
				parameters[53].Value = model.PresellType;
				parameters[54].Value = model.SecondKillPointWarning;
				parameters[55].Value = model.IsAcross;
				parameters[56].Value = model.CustomerId;
				parameters[57].Value = model.ProductId;
				parameters[58].Value = model.Count;
				// CreateTime follows the same rule. It is written only by this insert, because
				// Update's SET list leaves it out.
				if (model.CreateTime != DateTime.MinValue)
				{
					parameters[59].Value = model.CreateTime;
				}
				else
				{
					parameters[59].Value = DBNull.Value;
				}
				parameters[60].Value = model.Release;
				parameters[61].Value = model.SortNumber;
				parameters[62].Value = model.UnitId;
				parameters[63].Value = model.UnitCount;
				parameters[64].Value = model.Conversion;
				parameters[65].Value = model.Remark;
				parameters[66].Value = model.CustomSpecs;
				parameters[67].Value = model.LiveId;
				// Success means the helper's result is above zero; an exception gives false.
				return ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0;
			}
			catch (Exception e)
			{
				BraveRel.Comm.ExceptionHandler.HandleException(e);
				return false;
			}
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.ShoppingCartData model)
		{
			// Forwards with no transaction.
			return Update(model, null);
		}
		/// <summary>
		/// 带事务的更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.ShoppingCartData model, SqlTransaction tran)
		{
			try
			{
				StringBuilder strSql = new StringBuilder();
				// Rewrites every column except Id and CreateTime for the row whose Id equals
				// model.Id. CreateTime is absent from both the SET list and the parameters, so the
				// stored creation time survives every update.
				strSql.Append("update ShoppingCartData set ");
				strSql.Append(" [ProductCustomerId] = @ProductCustomerId , ");
				strSql.Append(" [CouponPrice] = @CouponPrice , ");
				strSql.Append(" [SalesPresellId] = @SalesPresellId , ");
				strSql.Append(" [IsParticipatePromotion] = @IsParticipatePromotion , ");
				strSql.Append(" [MinUnitConvertValue] = @MinUnitConvertValue , ");
				strSql.Append(" [IsMinUnit] = @IsMinUnit , ");
				strSql.Append(" [IsSelect] = @IsSelect , ");
				strSql.Append(" [IsOneMore] = @IsOneMore , ");
				strSql.Append(" [IsSelectGift] = @IsSelectGift , ");
				strSql.Append(" [PromotionCheck] = @PromotionCheck , ");
				strSql.Append(" [ProductPromotionflag] = @ProductPromotionflag , ");
				strSql.Append(" [CategoryName] = @CategoryName , ");
				strSql.Append(" [PName] = @PName , ");
				strSql.Append(" [MarkPrice] = @MarkPrice , ");
				strSql.Append(" [LabelContent] = @LabelContent , ");
				strSql.Append(" [Description] = @Description , ");
				strSql.Append(" [UnitName] = @UnitName , ");
				strSql.Append(" [BrandName] = @BrandName , ");
				strSql.Append(" [CustomerName] = @CustomerName , ");
				strSql.Append(" [SaveImgName] = @SaveImgName , ");
				strSql.Append(" [ImgNameUrl] = @ImgNameUrl , ");
				strSql.Append(" [RuleName] = @RuleName , ");
				strSql.Append(" [SpeName] = @SpeName , ");
				strSql.Append(" [OldPrice] = @OldPrice , ");
				strSql.Append(" [TotalDiscountPrice] = @TotalDiscountPrice , ");
				strSql.Append(" [IsPromotionedChangePrice] = @IsPromotionedChangePrice , ");
				strSql.Append(" [ProductPriceChangePrice] = @ProductPriceChangePrice , ");
				strSql.Append(" [ProductPrice] = @ProductPrice , ");
				strSql.Append(" [ProductCombinedPrice] = @ProductCombinedPrice , ");
				strSql.Append(" [CombinedPrice] = @CombinedPrice , ");
				strSql.Append(" [DistributionPrice] = @DistributionPrice , ");
				strSql.Append(" [OldSumPrice] = @OldSumPrice , ");
				strSql.Append(" [NewSumPrice] = @NewSumPrice , ");
				strSql.Append(" [IsOrderParticipatePromotion] = @IsOrderParticipatePromotion , ");
				strSql.Append(" [ProductPromotionOrderPrice] = @ProductPromotionOrderPrice , ");
				strSql.Append(" [PromotionOrderPrice] = @PromotionOrderPrice , ");
				strSql.Append(" [OrderProName] = @OrderProName , ");
				strSql.Append(" [ProductCode] = @ProductCode , ");
				strSql.Append(" [IsGift] = @IsGift , ");
				strSql.Append(" [ModleNum] = @ModleNum , ");
				strSql.Append(" [IsAllowReceiveTime] = @IsAllowReceiveTime , ");
				strSql.Append(" [SpecsName] = @SpecsName , ");
				strSql.Append(" [IsReplaceSpec] = @IsReplaceSpec , ");
				strSql.Append(" [IsUnEnable] = @IsUnEnable , ");
				strSql.Append(" [LoadingFee] = @LoadingFee , ");
				strSql.Append(" [TotalLoadingFee] = @TotalLoadingFee , ");
				strSql.Append(" [ShopAffidataId] = @ShopAffidataId , ");
				strSql.Append(" [ShopName] = @ShopName , ");
				strSql.Append(" [IsSalesPresell] = @IsSalesPresell , ");
				strSql.Append(" [IsSoldOut] = @IsSoldOut , ");
				strSql.Append(" [PresellEndTime] = @PresellEndTime , ");
				strSql.Append(" [PresellStartTime] = @PresellStartTime , ");
				strSql.Append(" [PresellState] = @PresellState , ");
				strSql.Append(" [PresellType] = @PresellType , ");
				strSql.Append(" [SecondKillPointWarning] = @SecondKillPointWarning , ");
				strSql.Append(" [IsAcross] = @IsAcross , ");
				strSql.Append(" [CustomerId] = @CustomerId , ");
				strSql.Append(" [ProductId] = @ProductId , ");
				strSql.Append(" [Count] = @Count , ");
				strSql.Append(" [Release] = @Release , ");
				strSql.Append(" [SortNumber] = @SortNumber , ");
				strSql.Append(" [UnitId] = @UnitId , ");
				strSql.Append(" [UnitCount] = @UnitCount , ");
				strSql.Append(" [Conversion] = @Conversion , ");
				strSql.Append(" [Remark] = @Remark , ");
				strSql.Append(" [CustomSpecs] = @CustomSpecs , ");
				strSql.Append(" [LiveId] = @LiveId ");
				strSql.Append(" where Id = @Id ");
				// This array differs from Add's: CreateTime is missing and @Id is appended last,
				// so the indexes shift from Release onward. For example, Release is 60 in Add but
				// 59 here, and LiveId is 67 in Add but 66 here; keep the two arrays in step when
				// adding a column.
				SqlParameter[] parameters = {
					new SqlParameter("@ProductCustomerId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@CouponPrice", SqlDbType.Decimal,9),
					new SqlParameter("@SalesPresellId", SqlDbType.BigInt,8),
					new SqlParameter("@IsParticipatePromotion", SqlDbType.Bit,1),
					new SqlParameter("@MinUnitConvertValue", SqlDbType.NVarChar),
					new SqlParameter("@IsMinUnit", SqlDbType.Bit,1),
					new SqlParameter("@IsSelect", SqlDbType.Bit,1),
					new SqlParameter("@IsOneMore", SqlDbType.Bit,1),
					new SqlParameter("@IsSelectGift", SqlDbType.Bit,1),
					new SqlParameter("@PromotionCheck", SqlDbType.NVarChar),
					new SqlParameter("@ProductPromotionflag", SqlDbType.NVarChar),
					new SqlParameter("@CategoryName", SqlDbType.NVarChar),
					new SqlParameter("@PName", SqlDbType.NVarChar),
					new SqlParameter("@MarkPrice", SqlDbType.Decimal,9),
					new SqlParameter("@LabelContent", SqlDbType.NVarChar),
					new SqlParameter("@Description", SqlDbType.NVarChar),
					new SqlParameter("@UnitName", SqlDbType.NVarChar),
					new SqlParameter("@BrandName", SqlDbType.NVarChar),
					new SqlParameter("@CustomerName", SqlDbType.NVarChar),
					new SqlParameter("@SaveImgName", SqlDbType.NVarChar),
					new SqlParameter("@ImgNameUrl", SqlDbType.NVarChar),
					new SqlParameter("@RuleName", SqlDbType.NVarChar),
					new SqlParameter("@SpeName", SqlDbType.NVarChar),
					new SqlParameter("@OldPrice", SqlDbType.Decimal,9),
					new SqlParameter("@TotalDiscountPrice", SqlDbType.Decimal,9),
					new SqlParameter("@IsPromotionedChangePrice", SqlDbType.Bit,1),
					new SqlParameter("@ProductPriceChangePrice", SqlDbType.Decimal,9),
					new SqlParameter("@ProductPrice", SqlDbType.Decimal,9),
					new SqlParameter("@ProductCombinedPrice", SqlDbType.Decimal,9),
					new SqlParameter("@CombinedPrice", SqlDbType.Decimal,9),
					new SqlParameter("@DistributionPrice", SqlDbType.Decimal,9),
					new SqlParameter("@OldSumPrice", SqlDbType.Decimal,9),
					new SqlParameter("@NewSumPrice", SqlDbType.Decimal,9),
					new SqlParameter("@IsOrderParticipatePromotion", SqlDbType.Bit,1),
					new SqlParameter("@ProductPromotionOrderPrice", SqlDbType.Decimal,9),
					new SqlParameter("@PromotionOrderPrice", SqlDbType.Decimal,9),
					new SqlParameter("@OrderProName", SqlDbType.NVarChar),
					new SqlParameter("@ProductCode", SqlDbType.NVarChar),
					new SqlParameter("@IsGift", SqlDbType.Bit,1),
					new SqlParameter("@ModleNum", SqlDbType.NVarChar),
					new SqlParameter("@IsAllowReceiveTime", SqlDbType.Bit,1),
					new SqlParameter("@SpecsName", SqlDbType.NVarChar),
					new SqlParameter("@IsReplaceSpec", SqlDbType.Bit,1),
					new SqlParameter("@IsUnEnable", SqlDbType.Bit,1),
					new SqlParameter("@LoadingFee", SqlDbType.Decimal,9),
					new SqlParameter("@TotalLoadingFee", SqlDbType.Decimal,9),
					new SqlParameter("@ShopAffidataId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@ShopName", SqlDbType.NVarChar),
					new SqlParameter("@IsSalesPresell", SqlDbType.Bit,1),
					new SqlParameter("@IsSoldOut", SqlDbType.Bit,1),
					new SqlParameter("@PresellEndTime", SqlDbType.DateTime),
					new SqlParameter("@PresellStartTime", SqlDbType.DateTime),
					new SqlParameter("@PresellState", SqlDbType.Int,4),
					new SqlParameter("@PresellType", SqlDbType.Int,4),
					new SqlParameter("@SecondKillPointWarning", SqlDbType.NVarChar),
					new SqlParameter("@IsAcross", SqlDbType.Bit,1),
					new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@ProductId", SqlDbType.BigInt,8),
					new SqlParameter("@Count", SqlDbType.Decimal,9),
					new SqlParameter("@Release", SqlDbType.Bit,1),
					new SqlParameter("@SortNumber", SqlDbType.Int,4),
					new SqlParameter("@UnitId", SqlDbType.BigInt,8),
					new SqlParameter("@UnitCount", SqlDbType.Decimal,9),
					new SqlParameter("@Conversion", SqlDbType.Decimal,9),
					new SqlParameter("@Remark", SqlDbType.NVarChar),
					new SqlParameter("@CustomSpecs", SqlDbType.NVarChar),
					new SqlParameter("@LiveId", SqlDbType.BigInt,8),
					new SqlParameter("@Id", SqlDbType.BigInt,8)};
				// Each assignment below must use the index of its parameter in the array above,
				// not the index the same property has in Add.
				parameters[0].Value = model.ProductCustomerId;
				parameters[1].Value = model.CouponPrice;
				parameters[2].Value = model.SalesPresellId;
				parameters[3].Value = model.IsParticipatePromotion;
				parameters[4].Value = model.MinUnitConvertValue;
				parameters[5].Value = model.IsMinUnit;
				parameters[6].Value = model.IsSelect;
				parameters[7].Value = model.IsOneMore;
				parameters[8].Value = model.IsSelectGift;
				parameters[9].Value = model.PromotionCheck;
				parameters[10].Value = model.ProductPromotionflag;
				parameters[11].Value = model.CategoryName;
				parameters[12].Value = model.PName;
				parameters[13].Value = model.MarkPrice;
				parameters[14].Value = model.LabelContent;
				parameters[15].Value = model.Description;
				parameters[16].Value = model.UnitName;
				parameters[17].Value = model.BrandName;
				parameters[18].Value = model.CustomerName;
				parameters[19].Value = model.SaveImgName;
				parameters[20].Value = model.ImgNameUrl;
				parameters[21].Value = model.RuleName;
				parameters[22].Value = model.SpeName;
				parameters[23].Value = model.OldPrice;
				parameters[24].Value = model.TotalDiscountPrice;
				parameters[25].Value = model.IsPromotionedChangePrice;
				parameters[26].Value = model.ProductPriceChangePrice;
				parameters[27].Value = model.ProductPrice;
				parameters[28].Value = model.ProductCombinedPrice;
				parameters[29].Value = model.CombinedPrice;
				parameters[30].Value = model.DistributionPrice;
				parameters[31].Value = model.OldSumPrice;
				parameters[32].Value = model.NewSumPrice;
				parameters[33].Value = model.IsOrderParticipatePromotion;
				parameters[34].Value = model.ProductPromotionOrderPrice;
				parameters[35].Value = model.PromotionOrderPrice;
				parameters[36].Value = model.OrderProName;
				parameters[37].Value = model.ProductCode;
				parameters[38].Value = model.IsGift;
				parameters[39].Value = model.ModleNum;
				parameters[40].Value = model.IsAllowReceiveTime;
				parameters[41].Value = model.SpecsName;
				parameters[42].Value = model.IsReplaceSpec;
				parameters[43].Value = model.IsUnEnable;
				parameters[44].Value = model.LoadingFee;
				parameters[45].Value = model.TotalLoadingFee;
				parameters[46].Value = model.ShopAffidataId;
				parameters[47].Value = model.ShopName;
				parameters[48].Value = model.IsSalesPresell;
				parameters[49].Value = model.IsSoldOut;
				// Unset presale dates are sent as NULL under the same rule as Add, so updating
				// with a model whose dates are MinValue clears them in the row.
				if (model.PresellEndTime != DateTime.MinValue)
				{
					parameters[50].Value = model.PresellEndTime;
				}
				else
				{
					parameters[50].Value = DBNull.Value;
				}
				if (model.PresellStartTime != DateTime.MinValue)
				{
					parameters[51].Value = model.PresellStartTime;
				}
				else
				{
					parameters[51].Value = DBNull.Value;
				}
				parameters[52].Value = model.PresellState;
				parameters[53].Value = model.PresellType;
				parameters[54].Value = model.SecondKillPointWarning;
				parameters[55].Value = model.IsAcross;
				parameters[56].Value = model.CustomerId;
				parameters[57].Value = model.ProductId;
				parameters[58].Value = model.Count;
				// Release takes index 59 here, the slot that CreateTime holds in Add.
				parameters[59].Value = model.Release;
				parameters[60].Value = model.SortNumber;
				parameters[61].Value = model.UnitId;
				parameters[62].Value = model.UnitCount;
				parameters[63].Value = model.Conversion;
				parameters[64].Value = model.Remark;
				parameters[65].Value = model.CustomSpecs;
				parameters[66].Value = model.LiveId;
				// Id binds only to the WHERE filter and is not among the SET columns, so the key
				// cannot change. The > 0 test then decides success, so an Id matching no row gives
				// false.
				parameters[67].Value = model.Id;
				return ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0;
			}
			catch (Exception e)
			{
				BraveRel.Comm.ExceptionHandler.HandleException(e);
				return false;
			}
		}
		/// <summary>
		/// 更新数据
		/// </summary>
		public virtual bool Update(string setAttSql, string where)
		{
			return Update(setAttSql, where, null);
		}
		/// <summary>
		/// 带事务的更新数据
		/// </summary>
		public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
		{
			try
			{
				// Caller text goes in verbatim after SET and WHERE. For example, setAttSql
				// "[IsSelect] = 0" with where "ProductId = 12" clears the selection flag on every
				// row for product 12.
				string sqlStr = string.Format("UPDATE ShoppingCartData SET {0} WHERE {1}", setAttSql, where);
				// One bool covers any number of changed rows: true for one or many, false for none
				// or an error.
				return ExecuteSqlTran(tran, sqlStr) > 0;
			}
			catch (Exception e)
			{
				BraveRel.Comm.ExceptionHandler.HandleException(e);
				return false;
			}
		}
		/// <summary>
		/// 删除一条数据
		/// </summary>
		public virtual bool Delete(long Id)
		{
			return Delete(Id, null);
		}
		/// <summary>
		/// 带事务的删除一条数据
		/// </summary>
		public virtual bool Delete(long Id, SqlTransaction tran)
		{
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("delete from ShoppingCartData ");
				strSql.Append(" where Id = @Id ");
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8) };
				parameters[0].Value = Id;
				// False covers both an Id that matched nothing and a delete that threw.
				return ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0;
			}
			catch (Exception e)
			{
				BraveRel.Comm.ExceptionHandler.HandleException(e);
				return false;
			}
		}
		/// <summary>
		/// 批量删除数据
		/// </summary>
		public virtual bool DeleteList(string ids)
		{
			return DeleteList(ids, null);
		}
		/// <summary>
		/// 带事务的批量删除数据
		/// </summary>
		public virtual bool DeleteList(string ids, SqlTransaction tran)
		{
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("delete from ShoppingCartData ");
				// ids is spliced into the parentheses as given, so it must already be a
				// comma-separated list of numeric Ids such as "4,9,15".
				strSql.Append(" where Id in (" + ids + ")  ");
				return ExecuteSqlTran(tran, strSql.ToString()) > 0;
			}
			catch (Exception e)
			{
				BraveRel.Comm.ExceptionHandler.HandleException(e);
				return false;
			}
		}
		/// <summary>
		/// 根据条件删除
		/// </summary>
		public virtual int DeleteByWhere(string where)
		{
			return DeleteByWhere(where, null);
		}
		/// <summary>
		/// 带事务的根据条件删除
		/// </summary>
		/// <returns>返回受影响的行数</returns>
		public virtual int DeleteByWhere(string where, SqlTransaction tran)
		{
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("delete from ShoppingCartData ");
				// where follows WHERE unchanged, so it must be a bare condition; an empty string
				// leaves a bare WHERE.
				strSql.Append(string.Format(" where {0} ", where));
				return ExecuteSqlTran(tran, strSql.ToString());
			}
			catch (Exception e)
			{
				// Errors return 0 even when a transaction was passed, so the caller gets no
				// exception and cannot tell a failure from zero affected rows by this value.
				BraveRel.Comm.ExceptionHandler.HandleException(e);
				return 0;
			}
		}
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public virtual BraveRel.Model.ShoppingCartData GetModel(long Id)
		{
			try
			{
				StringBuilder strSql = new StringBuilder();
				// select * fetches every column, which DataRowToModel needs because it reads each
				// column by name.
				strSql.Append("select * from ShoppingCartData ");
				strSql.Append(" where Id = @Id ");
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8) };
				parameters[0].Value = Id;
				DataSet ds = Query(strSql.ToString(), parameters);
				if (ds.Tables[0].Rows.Count > 0)
				{
					// Only the first matching row is converted; no row gives null. A failure in
					// the query or in any parse inside DataRowToModel also gives null.
					return DataRowToModel(ds.Tables[0].Rows[0]);
				}
				else
				{
					return null;
				}
			}
			catch (Exception e)
			{
				BraveRel.Comm.ExceptionHandler.HandleException(e);
				return null;
			}
		}
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public virtual BraveRel.Model.ShoppingCartData DataRowToModel(DataRow row)
		{
			// A null row returns a model with only its initial values rather than null.
			BraveRel.Model.ShoppingCartData model = new BraveRel.Model.ShoppingCartData();
			if (row != null)
			{
				// Every column named below must exist in the row's table, because the DataRow
				// indexer throws for an unknown name. A row from GetList with a narrower fileNames
				// list does not satisfy this.
				if (row["ProductCustomerId"] != null && row["ProductCustomerId"].ToString() != "")
				{
					model.ProductCustomerId = Guid.Parse(row["ProductCustomerId"].ToString());
				}
				// For SQL NULL the indexer returns DBNull, not null, and DBNull's ToString is
				// empty. The empty-string test is therefore what skips NULL columns, leaving
				// numeric properties at their initial values.
				if (row["CouponPrice"] != null && row["CouponPrice"].ToString() != "")
				{
					model.CouponPrice = decimal.Parse(row["CouponPrice"].ToString());
				}
				if (row["SalesPresellId"] != null && row["SalesPresellId"].ToString() != "")
				{
					model.SalesPresellId = long.Parse(row["SalesPresellId"].ToString());
				}
				if (row["IsParticipatePromotion"] != null && row["IsParticipatePromotion"].ToString() != "")
				{
					// Flags accept "1" or any casing of "true". A bit column read back as a .NET
					// bool prints "True", which is lowered to "true"; any other non-empty text
					// sets false.
					if ((row["IsParticipatePromotion"].ToString() == "1") || (row["IsParticipatePromotion"].ToString().ToLower() == "true"))
					{
						model.IsParticipatePromotion = true;
					}
					else
					{
						model.IsParticipatePromotion = false;
					}
				}
				// Text columns are checked only for null, so a SQL NULL becomes an empty string in
				// the model rather than null. The same holds for every string field below.
				if (row["MinUnitConvertValue"] != null)
				{
					model.MinUnitConvertValue = row["MinUnitConvertValue"].ToString();
				}
				if (row["IsMinUnit"] != null && row["IsMinUnit"].ToString() != "")
				{
					if ((row["IsMinUnit"].ToString() == "1") || (row["IsMinUnit"].ToString().ToLower() == "true"))
					{
						model.IsMinUnit = true;
					}
					else
					{
						model.IsMinUnit = false;
					}
				}
				if (row["IsSelect"] != null && row["IsSelect"].ToString() != "")
				{
					if ((row["IsSelect"].ToString() == "1") || (row["IsSelect"].ToString().ToLower() == "true"))
					{
						model.IsSelect = true;
					}
					else
					{
						model.IsSelect = false;
					}
				}
				if (row["IsOneMore"] != null && row["IsOneMore"].ToString() != "")
				{
					if ((row["IsOneMore"].ToString() == "1") || (row["IsOneMore"].ToString().ToLower() == "true"))
					{
						model.IsOneMore = true;
					}
					else
					{
						model.IsOneMore = false;
					}
				}
				if (row["IsSelectGift"] != null && row["IsSelectGift"].ToString() != "")
				{
					if ((row["IsSelectGift"].ToString() == "1") || (row["IsSelectGift"].ToString().ToLower() == "true"))
					{
						model.IsSelectGift = true;
					}
					else
					{
						model.IsSelectGift = false;
					}
				}
				if (row["PromotionCheck"] != null)
				{
					model.PromotionCheck = row["PromotionCheck"].ToString();
				}
				if (row["ProductPromotionflag"] != null)
				{
					model.ProductPromotionflag = row["ProductPromotionflag"].ToString();
				}
				if (row["CategoryName"] != null)
				{
					model.CategoryName = row["CategoryName"].ToString();
				}
				if (row["PName"] != null)
				{
					model.PName = row["PName"].ToString();
				}
				// Decimal columns go through ToString and decimal.Parse in the same process
				// culture, so a stored 12.50 comes back as 12.50.
				if (row["MarkPrice"] != null && row["MarkPrice"].ToString() != "")
				{
					model.MarkPrice = decimal.Parse(row["MarkPrice"].ToString());
				}
				if (row["LabelContent"] != null)
				{
					model.LabelContent = row["LabelContent"].ToString();
				}
				if (row["Description"] != null)
				{
					model.Description = row["Description"].ToString();
				}
				if (row["UnitName"] != null)
				{
					model.UnitName = row["UnitName"].ToString();
				}
				if (row["BrandName"] != null)
				{
					model.BrandName = row["BrandName"].ToString();
				}
				if (row["CustomerName"] != null)
				{
					model.CustomerName = row["CustomerName"].ToString();
				}
				if (row["SaveImgName"] != null)
				{
					model.SaveImgName = row["SaveImgName"].ToString();
				}
				if (row["ImgNameUrl"] != null)
				{
					model.ImgNameUrl = row["ImgNameUrl"].ToString();
				}
				if (row["RuleName"] != null)
				{
					model.RuleName = row["RuleName"].ToString();
				}
				if (row["SpeName"] != null)
				{
					model.SpeName = row["SpeName"].ToString();
				}
				if (row["OldPrice"] != null && row["OldPrice"].ToString() != "")
				{
					model.OldPrice = decimal.Parse(row["OldPrice"].ToString());
				}
				if (row["TotalDiscountPrice"] != null && row["TotalDiscountPrice"].ToString() != "")
				{
					model.TotalDiscountPrice = decimal.Parse(row["TotalDiscountPrice"].ToString());
				}
				if (row["IsPromotionedChangePrice"] != null && row["IsPromotionedChangePrice"].ToString() != "")
				{
					if ((row["IsPromotionedChangePrice"].ToString() == "1") || (row["IsPromotionedChangePrice"].ToString().ToLower() == "true"))
					{
						model.IsPromotionedChangePrice = true;
					}
					else
					{
						model.IsPromotionedChangePrice = false;
					}
				}
				if (row["ProductPriceChangePrice"] != null && row["ProductPriceChangePrice"].ToString() != "")
				{
					model.ProductPriceChangePrice = decimal.Parse(row["ProductPriceChangePrice"].ToString());
				}
				if (row["ProductPrice"] != null && row["ProductPrice"].ToString() != "")
				{
					model.ProductPrice = decimal.Parse(row["ProductPrice"].ToString());
				}
				if (row["ProductCombinedPrice"] != null && row["ProductCombinedPrice"].ToString() != "")
				{
					model.ProductCombinedPrice = decimal.Parse(row["ProductCombinedPrice"].ToString());
				}
				if (row["CombinedPrice"] != null && row["CombinedPrice"].ToString() != "")
				{
					model.CombinedPrice = decimal.Parse(row["CombinedPrice"].ToString());
				}
				if (row["DistributionPrice"] != null && row["DistributionPrice"].ToString() != "")
				{
					model.DistributionPrice = decimal.Parse(row["DistributionPrice"].ToString());
				}
				if (row["OldSumPrice"] != null && row["OldSumPrice"].ToString() != "")
				{
					model.OldSumPrice = decimal.Parse(row["OldSumPrice"].ToString());
				}
				if (row["NewSumPrice"] != null && row["NewSumPrice"].ToString() != "")
				{
					model.NewSumPrice = decimal.Parse(row["NewSumPrice"].ToString());
				}
				if (row["IsOrderParticipatePromotion"] != null && row["IsOrderParticipatePromotion"].ToString() != "")
				{
					if ((row["IsOrderParticipatePromotion"].ToString() == "1") || (row["IsOrderParticipatePromotion"].ToString().ToLower() == "true"))
					{
						model.IsOrderParticipatePromotion = true;
					}
					else
					{
						model.IsOrderParticipatePromotion = false;
					}
				}
				if (row["ProductPromotionOrderPrice"] != null && row["ProductPromotionOrderPrice"].ToString() != "")
				{
					model.ProductPromotionOrderPrice = decimal.Parse(row["ProductPromotionOrderPrice"].ToString());
				}
				if (row["PromotionOrderPrice"] != null && row["PromotionOrderPrice"].ToString() != "")
				{
					model.PromotionOrderPrice = decimal.Parse(row["PromotionOrderPrice"].ToString());
				}
				if (row["OrderProName"] != null)
				{
					model.OrderProName = row["OrderProName"].ToString();
				}
				if (row["ProductCode"] != null)
				{
					model.ProductCode = row["ProductCode"].ToString();
				}
				if (row["IsGift"] != null && row["IsGift"].ToString() != "")
				{
					if ((row["IsGift"].ToString() == "1") || (row["IsGift"].ToString().ToLower() == "true"))
					{
						model.IsGift = true;
					}
					else
					{
						model.IsGift = false;
					}
				}
				if (row["ModleNum"] != null)
				{
					model.ModleNum = row["ModleNum"].ToString();
				}
				if (row["IsAllowReceiveTime"] != null && row["IsAllowReceiveTime"].ToString() != "")
				{
					if ((row["IsAllowReceiveTime"].ToString() == "1") || (row["IsAllowReceiveTime"].ToString().ToLower() == "true"))
					{
						model.IsAllowReceiveTime = true;
					}
					else
					{
						model.IsAllowReceiveTime = false;
					}
				}
				if (row["SpecsName"] != null)
				{
					model.SpecsName = row["SpecsName"].ToString();
				}
				if (row["IsReplaceSpec"] != null && row["IsReplaceSpec"].ToString() != "")
				{
					if ((row["IsReplaceSpec"].ToString() == "1") || (row["IsReplaceSpec"].ToString().ToLower() == "true"))
					{
						model.IsReplaceSpec = true;
					}
					else
					{
						model.IsReplaceSpec = false;
					}
				}
				if (row["IsUnEnable"] != null && row["IsUnEnable"].ToString() != "")
				{
					if ((row["IsUnEnable"].ToString() == "1") || (row["IsUnEnable"].ToString().ToLower() == "true"))
					{
						model.IsUnEnable = true;
					}
					else
					{
						model.IsUnEnable = false;
					}
				}
				if (row["LoadingFee"] != null && row["LoadingFee"].ToString() != "")
				{
					model.LoadingFee = decimal.Parse(row["LoadingFee"].ToString());
				}
				if (row["TotalLoadingFee"] != null && row["TotalLoadingFee"].ToString() != "")
				{
					model.TotalLoadingFee = decimal.Parse(row["TotalLoadingFee"].ToString());
				}
				// GUID columns parse with Guid.Parse, which throws on malformed text; that throw
				// surfaces as null from GetModel.
				if (row["ShopAffidataId"] != null && row["ShopAffidataId"].ToString() != "")
				{
					model.ShopAffidataId = Guid.Parse(row["ShopAffidataId"].ToString());
				}
				if (row["ShopName"] != null)
				{
					model.ShopName = row["ShopName"].ToString();
				}
				if (row["IsSalesPresell"] != null && row["IsSalesPresell"].ToString() != "")
				{
					if ((row["IsSalesPresell"].ToString() == "1") || (row["IsSalesPresell"].ToString().ToLower() == "true"))
					{
						model.IsSalesPresell = true;
					}
					else
					{
						model.IsSalesPresell = false;
					}
				}
				if (row["IsSoldOut"] != null && row["IsSoldOut"].ToString() != "")
				{
					if ((row["IsSoldOut"].ToString() == "1") || (row["IsSoldOut"].ToString().ToLower() == "true"))
					{
						model.IsSoldOut = true;
					}
					else
					{
						model.IsSoldOut = false;
					}
				}
				// Dates are parsed from their string form with DateTime.Parse. A NULL date leaves
				// the property at the new model's initial value; if that is DateTime.MinValue, Add
				// and Update send it back as NULL.
				if (row["PresellEndTime"] != null && row["PresellEndTime"].ToString() != "")
				{
					model.PresellEndTime = DateTime.Parse(row["PresellEndTime"].ToString());
				}
				if (row["PresellStartTime"] != null && row["PresellStartTime"].ToString() != "")
				{
					model.PresellStartTime = DateTime.Parse(row["PresellStartTime"].ToString());
				}
				if (row["PresellState"] != null && row["PresellState"].ToString() != "")
				{
					model.PresellState = int.Parse(row["PresellState"].ToString());
				}
				if (row["PresellType"] != null && row["PresellType"].ToString() != "")
				{
					model.PresellType = int.Parse(row["PresellType"].ToString());
				}
				if (row["SecondKillPointWarning"] != null)
				{
					model.SecondKillPointWarning = row["SecondKillPointWarning"].ToString();
				}
				if (row["IsAcross"] != null && row["IsAcross"].ToString() != "")
				{
					if ((row["IsAcross"].ToString() == "1") || (row["IsAcross"].ToString().ToLower() == "true"))
					{
						model.IsAcross = true;
					}
					else
					{
						model.IsAcross = false;
					}
				}
				// Id is read here even though Add never writes it, so a model loaded this way
				// carries the key that Update needs for its WHERE filter.
				if (row["Id"] != null && row["Id"].ToString() != "")
				{
					model.Id = long.Parse(row["Id"].ToString());
				}
				if (row["CustomerId"] != null && row["CustomerId"].ToString() != "")
				{
					model.CustomerId = Guid.Parse(row["CustomerId"].ToString());
				}
				if (row["ProductId"] != null && row["ProductId"].ToString() != "")
				{
					model.ProductId = long.Parse(row["ProductId"].ToString());
				}
				if (row["Count"] != null && row["Count"].ToString() != "")
				{
					// Count is a decimal in both the parameter and the parse, so fractional
					// quantities such as 1.5 survive a load-and-save round trip.
					model.Count = decimal.Parse(row["Count"].ToString());
				}
				if (row["CreateTime"] != null && row["CreateTime"].ToString() != "")
				{
					model.CreateTime = DateTime.Parse(row["CreateTime"].ToString());
				}
				if (row["Release"] != null && row["Release"].ToString() != "")
				{
					if ((row["Release"].ToString() == "1") || (row["Release"].ToString().ToLower() == "true"))
					{
						model.Release = true;
					}
					else
					{
						model.Release = false;
					}
				}
				if (row["SortNumber"] != null && row["SortNumber"].ToString() != "")
				{
					model.SortNumber = int.Parse(row["SortNumber"].ToString());
				}
				if (row["UnitId"] != null && row["UnitId"].ToString() != "")
				{
					model.UnitId = long.Parse(row["UnitId"].ToString());
				}
				if (row["UnitCount"] != null && row["UnitCount"].ToString() != "")
				{
					model.UnitCount = decimal.Parse(row["UnitCount"].ToString());
				}
				if (row["Conversion"] != null && row["Conversion"].ToString() != "")
				{
					model.Conversion = decimal.Parse(row["Conversion"].ToString());
				}
				if (row["Remark"] != null)
				{
					model.Remark = row["Remark"].ToString();
				}
				if (row["CustomSpecs"] != null)
				{
					model.CustomSpecs = row["CustomSpecs"].ToString();
				}
				if (row["LiveId"] != null && row["LiveId"].ToString() != "")
				{
					model.LiveId = long.Parse(row["LiveId"].ToString());
				}
			}
			// Properties whose column was NULL keep their initial values.
			return model;
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public virtual DataTable GetList(string strWhere)
		{
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("select * ");
				strSql.Append(" FROM ShoppingCartData ");
				// A null strWhere throws on Trim and returns null through the catch; a blank one
				// returns every row.
				if (strWhere.Trim() != "")
				{
					strSql.Append(" where " + strWhere);
				}
				return Query(strSql.ToString()).Tables[0];
			}
			catch (Exception e)
			{
				BraveRel.Comm.ExceptionHandler.HandleException(e);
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
				StringBuilder strSql = new StringBuilder();
				strSql.Append("select ");
				// A top of zero or less leaves out TOP. For example, top 20, fileNames "*",
				// strWhere "IsSelect = 1" and orderBy "SortNumber" give select  top 20 * FROM
				// ShoppingCartData  where IsSelect = 1 order by SortNumber.
				if (top > 0)
				{
					strSql.Append(" top " + top);
				}
				strSql.Append(" " + fileNames + " FROM ShoppingCartData ");
				if (strWhere.Trim() != "")
				{
					strSql.Append(" where " + strWhere);
				}
				// ORDER BY is appended unconditionally, so orderBy must name at least one column.
				strSql.Append(" order by " + orderBy);
				return Query(strSql.ToString()).Tables[0];
			}
			catch (Exception e)
			{
				BraveRel.Comm.ExceptionHandler.HandleException(e);
				return null;
			}
		}
		/// <summary>
		/// 分页获取数据列表
		/// </summary>
		/// <param name="Counts">总条数</param>
		public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
		{
			try
			{
				// Fetches one page of every column through the inherited pager, which sets Counts.
				return GetListByPager("ShoppingCartData", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
			}
			catch (Exception e)
			{
				BraveRel.Comm.ExceptionHandler.HandleException(e);
				// Counts must be set before leaving, so a failure reports zero rows alongside the
				// null table.
				Counts = 0;
				return null;
			}
		}
		/// <summary>
		/// 分页获取数据列表
		/// </summary>
		/// <param name="Counts">总条数</param>
		public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
		{
			try
			{
				// Same paging, but only the columns in fldName are returned; such rows suit
				// DataRowToModel only when fldName includes every column it reads.
				return GetListByPager("ShoppingCartData", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
			}
			catch (Exception e)
			{
				BraveRel.Comm.ExceptionHandler.HandleException(e);
				Counts = 0;
				return null;
			}
		}
		#endregion  BasicMethod
	}
}
