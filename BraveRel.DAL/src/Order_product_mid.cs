/*
 * Provides the data-access operations for the Order_product_mid table, whose rows hold one product
 * line of an order with its prices, quantities, promotion links and flags. Methods build SQL, bind
 * typed parameters for key and model values, and run through the inherited BaseDal helpers, with
 * non-transactional overloads forwarding a null transaction to the transactional ones. Unlike
 * OrderTemplate, the insert writes the Id column itself, and the full update matches a row by Id,
 * OrderId and ProductId together. Exceptions are caught in each method, handed to
 * ExceptionHandler.HandleException, and turned into false, 0 or null.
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
	/// 数据访问类:Order_product_mid
	/// </summary>
	public class Order_product_mid:BaseDal
	{
        /// <summary>
        /// The parameterless constructor passes null as the database name to BaseDal; the other
        /// passes the caller's name through.
        /// </summary>
        public Order_product_mid() : base(null) { }
        public Order_product_mid(string dbname) : base(dbname) { }
		#region  BasicMethod



		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(long Id, SqlTransaction tran = null)
		{
			// Checks by key with a count query bound to a BigInt parameter, inside the given
			// transaction when one is passed.
			try {
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(1) from Order_product_mid");
			strSql.Append(" where ");
			strSql.Append(" Id = @Id  ");
			SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
			parameters[0].Value = Id;

			// Unqualified, this call resolves to the inherited Exists overload that takes a
			// transaction, because this class's own overloads do not accept these arguments.
			return Exists(tran, strSql.ToString(),parameters);
			}
			catch(Exception ex)
			{
				ExceptionHandler.HandleException(ex);
				return false;
			}
		}
		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(string where)
		{
			// Checks with a caller-written condition appended as text and no parameters; it does
			// not take a transaction.
			try {
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(1) from Order_product_mid");
			// A null condition throws on Trim and the catch returns false; an empty condition
			// counts the whole table.
			if(where.Trim()!="")
			{
				strSql.Append(" where "+where);
			}
			return Exists(strSql.ToString(), null);
			}
			catch(Exception ex)
			{
				ExceptionHandler.HandleException(ex);
				return false;
			}
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.Order_product_mid model)
		{
			// Insert outside a caller transaction.
			return Add(model,null);
		}
		/// <summary>
		/// 增加一条数据
		/// </summary>
        public virtual bool Add(BraveRel.Model.Order_product_mid model, SqlTransaction tran)
		{
			// Id is in the column list and bound from the model, so the caller must supply the key
			// before inserting; no identity value is read back.
			try {
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into Order_product_mid(");
			// 31 columns; the VALUES list and the parameter array must keep exactly this order
			// because values are assigned by index.
			strSql.Append("Id,OldPrice,UnitId,UnitCount,Conversion,SalesPresellId,ActivityTpye,State,UpdatePrice,PromotionId,ProductPrice,OrderId,CombinedPrice,PromotionOrderPrice,ReceiveAddressCustomerId,CouponPrice,CustomSpecs,DistributionPrice,IsPromotionedChangePrice,LiveId,ProductId,UnitLoadingFee,Price,OrderCount,Remark,IsGift,Release,OrderIndex,WId,OrderCostPrice,ProCommissionPercent");
			strSql.Append(") values (");
			strSql.Append("@Id,@OldPrice,@UnitId,@UnitCount,@Conversion,@SalesPresellId,@ActivityTpye,@State,@UpdatePrice,@PromotionId,@ProductPrice,@OrderId,@CombinedPrice,@PromotionOrderPrice,@ReceiveAddressCustomerId,@CouponPrice,@CustomSpecs,@DistributionPrice,@IsPromotionedChangePrice,@LiveId,@ProductId,@UnitLoadingFee,@Price,@OrderCount,@Remark,@IsGift,@Release,@OrderIndex,@WId,@OrderCostPrice,@ProCommissionPercent");
			strSql.Append(") ");

			SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@OldPrice", SqlDbType.Money,8),
					new SqlParameter("@UnitId", SqlDbType.BigInt,8),
					new SqlParameter("@UnitCount", SqlDbType.Decimal,9),
					new SqlParameter("@Conversion", SqlDbType.Decimal,9),
					new SqlParameter("@SalesPresellId", SqlDbType.BigInt,8),
					new SqlParameter("@ActivityTpye", SqlDbType.Int,4),
					new SqlParameter("@State", SqlDbType.Int,4),
					new SqlParameter("@UpdatePrice", SqlDbType.Money,8),
					new SqlParameter("@PromotionId", SqlDbType.BigInt,8),
					new SqlParameter("@ProductPrice", SqlDbType.Money,8),
					new SqlParameter("@OrderId", SqlDbType.BigInt,8),
					new SqlParameter("@CombinedPrice", SqlDbType.Money,8),
					new SqlParameter("@PromotionOrderPrice", SqlDbType.Money,8),
					new SqlParameter("@ReceiveAddressCustomerId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@CouponPrice", SqlDbType.Money,8),
					new SqlParameter("@CustomSpecs", SqlDbType.NVarChar,4000),
					new SqlParameter("@DistributionPrice", SqlDbType.Money,8),
					new SqlParameter("@IsPromotionedChangePrice", SqlDbType.Bit,1),
					new SqlParameter("@LiveId", SqlDbType.BigInt,8),
					new SqlParameter("@ProductId", SqlDbType.BigInt,8),
					new SqlParameter("@UnitLoadingFee", SqlDbType.Money,8),
					new SqlParameter("@Price", SqlDbType.Money,8),
					new SqlParameter("@OrderCount", SqlDbType.Decimal,9),
					new SqlParameter("@Remark", SqlDbType.NVarChar,1000),
					new SqlParameter("@IsGift", SqlDbType.Bit,1),
					new SqlParameter("@Release", SqlDbType.Bit,1),
					new SqlParameter("@OrderIndex", SqlDbType.Int,4),
					new SqlParameter("@WId", SqlDbType.BigInt,8),
					new SqlParameter("@OrderCostPrice", SqlDbType.Money,8),
					new SqlParameter("@ProCommissionPercent", SqlDbType.Decimal,9)};
			// Each index matches the position in the column list, with Id at 0 and
			// ProCommissionPercent at 30.
			parameters[0].Value = model.Id;
			parameters[1].Value = model.OldPrice;
			parameters[2].Value = model.UnitId;
			parameters[3].Value = model.UnitCount;
			parameters[4].Value = model.Conversion;
			parameters[5].Value = model.SalesPresellId;
			parameters[6].Value = model.ActivityTpye;
			parameters[7].Value = model.State;
			parameters[8].Value = model.UpdatePrice;
			parameters[9].Value = model.PromotionId;
			parameters[10].Value = model.ProductPrice;
			parameters[11].Value = model.OrderId;
			parameters[12].Value = model.CombinedPrice;
			parameters[13].Value = model.PromotionOrderPrice;
			parameters[14].Value = model.ReceiveAddressCustomerId;
			parameters[15].Value = model.CouponPrice;
			// The literal text "undefined" for CustomSpecs is stored as an empty string; any other
			// value, including null, is passed as it is.
			parameters[16].Value = model.CustomSpecs=="undefined"?string.Empty: model.CustomSpecs;
			parameters[17].Value = model.DistributionPrice;
			parameters[18].Value = model.IsPromotionedChangePrice;
			parameters[19].Value = model.LiveId;
			parameters[20].Value = model.ProductId;
			parameters[21].Value = model.UnitLoadingFee;
			parameters[22].Value = model.Price;
			parameters[23].Value = model.OrderCount;
			parameters[24].Value = model.Remark;
			parameters[25].Value = model.IsGift;
			parameters[26].Value = model.Release;
			parameters[27].Value = model.OrderIndex;
            parameters[28].Value = model.WId;
            parameters[29].Value = model.OrderCostPrice;
            parameters[30].Value = model.ProCommissionPercent;
			// Success is a positive result from ExecuteSqlTran; anything else, or an exception,
			// gives false.
			if (ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
				return true;
			return false;
			}
			catch (Exception ex) {
				ExceptionHandler.HandleException(ex);
				return false;
			}
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.Order_product_mid model)
		{
			// Full update outside a caller transaction.
			return Update(model,null);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
        public virtual bool Update(BraveRel.Model.Order_product_mid model, SqlTransaction tran)
		{
			try {
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update Order_product_mid set ");
			// Id is written back with the same value it is matched on, so the update never changes
			// the key.
			strSql.Append(" Id = @Id , ");
			strSql.Append(" OldPrice = @OldPrice , ");
			strSql.Append(" UnitId = @UnitId , ");
			strSql.Append(" UnitCount = @UnitCount , ");
			strSql.Append(" Conversion = @Conversion , ");
			strSql.Append(" SalesPresellId = @SalesPresellId , ");
			strSql.Append(" ActivityTpye = @ActivityTpye , ");
			strSql.Append(" State = @State , ");
			strSql.Append(" UpdatePrice = @UpdatePrice , ");
			strSql.Append(" PromotionId = @PromotionId , ");
			strSql.Append(" ProductPrice = @ProductPrice , ");
			strSql.Append(" OrderId = @OrderId , ");
			strSql.Append(" CombinedPrice = @CombinedPrice , ");
			strSql.Append(" PromotionOrderPrice = @PromotionOrderPrice , ");
			strSql.Append(" ReceiveAddressCustomerId = @ReceiveAddressCustomerId , ");
			strSql.Append(" CouponPrice = @CouponPrice , ");
			strSql.Append(" CustomSpecs = @CustomSpecs , ");
			strSql.Append(" DistributionPrice = @DistributionPrice , ");
			strSql.Append(" IsPromotionedChangePrice = @IsPromotionedChangePrice , ");
			strSql.Append(" LiveId = @LiveId , ");
			strSql.Append(" ProductId = @ProductId , ");
			strSql.Append(" UnitLoadingFee = @UnitLoadingFee , ");
			strSql.Append(" Price = @Price , ");
			strSql.Append(" OrderCount = @OrderCount , ");
			strSql.Append(" Remark = @Remark , ");
			strSql.Append(" IsGift = @IsGift , ");
            strSql.Append(" Release = @Release , ");
            strSql.Append(" OrderIndex = @OrderIndex,  ");
            strSql.Append(" WId = @WId,  ");
            strSql.Append(" OrderCostPrice = @OrderCostPrice, ");  
            strSql.Append(" ProCommissionPercent = @ProCommissionPercent ");
			strSql.Append(" where ");
			// A row is changed only when Id, OrderId and ProductId all match the model; for
			// example a model with Id 10 but a different OrderId than the stored row updates
			// nothing and returns false. OrderId and ProductId therefore cannot be moved to new
			// values through this method.
			strSql.Append(" Id = @Id and  ");
			strSql.Append(" OrderId = @OrderId and  ");
			strSql.Append(" ProductId = @ProductId  ");

			SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@OldPrice", SqlDbType.Money,8),
					new SqlParameter("@UnitId", SqlDbType.BigInt,8),
					new SqlParameter("@UnitCount", SqlDbType.Decimal,9),
					new SqlParameter("@Conversion", SqlDbType.Decimal,9),
					new SqlParameter("@SalesPresellId", SqlDbType.BigInt,8),
					new SqlParameter("@ActivityTpye", SqlDbType.Int,4),
					new SqlParameter("@State", SqlDbType.Int,4),
					new SqlParameter("@UpdatePrice", SqlDbType.Money,8),
					new SqlParameter("@PromotionId", SqlDbType.BigInt,8),
					new SqlParameter("@ProductPrice", SqlDbType.Money,8),
					new SqlParameter("@OrderId", SqlDbType.BigInt,8),
					new SqlParameter("@CombinedPrice", SqlDbType.Money,8),
					new SqlParameter("@PromotionOrderPrice", SqlDbType.Money,8),
					new SqlParameter("@ReceiveAddressCustomerId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@CouponPrice", SqlDbType.Money,8),
					new SqlParameter("@CustomSpecs", SqlDbType.NVarChar,4000),
					new SqlParameter("@DistributionPrice", SqlDbType.Money,8),
					new SqlParameter("@IsPromotionedChangePrice", SqlDbType.Bit,1),
					new SqlParameter("@LiveId", SqlDbType.BigInt,8),
					new SqlParameter("@ProductId", SqlDbType.BigInt,8),
					new SqlParameter("@UnitLoadingFee", SqlDbType.Money,8),
					new SqlParameter("@Price", SqlDbType.Money,8),
					new SqlParameter("@OrderCount", SqlDbType.Decimal,9),
					new SqlParameter("@Remark", SqlDbType.NVarChar,1000),
					new SqlParameter("@IsGift", SqlDbType.Bit,1),
					new SqlParameter("@Release", SqlDbType.Bit,1),
					new SqlParameter("@OrderIndex", SqlDbType.Int,4),
                    new SqlParameter("@WId", SqlDbType.BigInt,8),
                    new SqlParameter("@OrderCostPrice", SqlDbType.Money,8),
                    new SqlParameter("@ProCommissionPercent", SqlDbType.Decimal,9)};
			parameters[0].Value = model.Id;
			parameters[1].Value = model.OldPrice;
			parameters[2].Value = model.UnitId;
			parameters[3].Value = model.UnitCount;
			parameters[4].Value = model.Conversion;
			parameters[5].Value = model.SalesPresellId;
			parameters[6].Value = model.ActivityTpye;
			parameters[7].Value = model.State;
			parameters[8].Value = model.UpdatePrice;
			parameters[9].Value = model.PromotionId;
			parameters[10].Value = model.ProductPrice;
			parameters[11].Value = model.OrderId;
			parameters[12].Value = model.CombinedPrice;
			parameters[13].Value = model.PromotionOrderPrice;
			parameters[14].Value = model.ReceiveAddressCustomerId;
			parameters[15].Value = model.CouponPrice;
			// Unlike Add, this binds CustomSpecs unchanged, so "undefined" is stored as that text
			// on update.
			parameters[16].Value = model.CustomSpecs;
			parameters[17].Value = model.DistributionPrice;
			parameters[18].Value = model.IsPromotionedChangePrice;
			parameters[19].Value = model.LiveId;
			parameters[20].Value = model.ProductId;
			parameters[21].Value = model.UnitLoadingFee;
			parameters[22].Value = model.Price;
			parameters[23].Value = model.OrderCount;
			parameters[24].Value = model.Remark;
			parameters[25].Value = model.IsGift;
			parameters[26].Value = model.Release;
            parameters[27].Value = model.OrderIndex;
            parameters[28].Value = model.WId;
            parameters[29].Value = model.OrderCostPrice;
            parameters[30].Value = model.ProCommissionPercent;

			// Returns true only when ExecuteSqlTran reports a positive result.
			if (ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
				return true;
			return false;
			}
			catch (Exception ex) {
				ExceptionHandler.HandleException(ex);
				return false;
			}
		}
		/// <summary>
		/// 更新一条或者多条数据
		/// </summary>
		public virtual bool Update(string setAttSql,string where)
		{
			// Partial update outside a caller transaction.
			return Update(setAttSql,where,null);
		}
		/// <summary>
		/// 更新一条或者多条数据
		/// </summary>
        public virtual bool Update(string setAttSql, string where,SqlTransaction tran)
		{
			try {
                // Both fragments go into the statement verbatim, with no parameters; a condition
                // such as "OrderId=5" can change every line of that order in one call.
                string SQL = string.Format("UPDATE Order_product_mid  SET {0} WHERE {1}", setAttSql, where);
                if (ExecuteSqlTran(tran, SQL) > 0)
					return true;
				return false;
			}
			catch (Exception ex) {
				ExceptionHandler.HandleException(ex);
				return false;
			}
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public virtual bool Delete(long Id)
		{
			// Deletes by key outside a caller transaction.
			return Delete(Id,null);
		}
		/// <summary>
		/// 删除一条数据
		/// </summary>
		public virtual bool Delete(long Id, SqlTransaction tran)
		{
			try {
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from Order_product_mid ");
			// Only Id is matched here, unlike the three-key match of the full update.
			strSql.Append(" where Id=@Id ");
			SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
			parameters[0].Value = Id;

			if (ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
				return true;
			return false;
			}
			catch (Exception ex) {
				ExceptionHandler.HandleException(ex);
				return false;
			}
		}
		/// <summary>
		/// 批量删除数据
		/// </summary>
		public virtual bool DeleteList(string ids)
		{
			// Bulk delete outside a caller transaction.
			return DeleteList(ids,null);
		}
		/// <summary>
		/// 批量删除数据
		/// </summary>
        public virtual bool DeleteList(string ids, SqlTransaction tran)
		{
			try {
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from Order_product_mid ");
			// The ids text fills the IN list unchanged and must look like "3,7,9"; an empty string
			// yields an empty list, which the server rejects, so the call returns false.
			strSql.Append(" where ID in ("+ids+")  ");
			if (ExecuteSqlTran(tran, strSql.ToString()) > 0)
				return true;
			return false;
			}
			catch (Exception ex) {
				ExceptionHandler.HandleException(ex);
				return false;
			}
		}
		/// <summary>
		/// 批量删除满足where一个或多个条件的数据
		/// </summary>
		public virtual int DeleteByWhere(string where)
		{
			// Conditional delete outside a caller transaction.
			return DeleteByWhere(where,null);
		}
		/// <summary>
		/// 批量删除数据
		/// </summary>
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
		{
			try {
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from Order_product_mid ");
			// The condition follows WHERE verbatim and is not checked for being empty.
			strSql.Append(string.Format(string.Format(@" where {0} ", where)));
			// The integer from ExecuteSqlTran is returned unchanged so callers can see how many
			// rows were matched.
			return ExecuteSqlTran(tran, strSql.ToString());
			}
			catch (Exception ex) {
				ExceptionHandler.HandleException(ex);
				// A failure returns 0, indistinguishable from a condition that matched nothing.
				return 0;
			}
		}


		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public virtual BraveRel.Model.Order_product_mid GetModel(long Id)
		{
			// Loads one row by key into a new model; returns null when no row exists or when any
			// query or parse step throws.
			try {
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select Id, OldPrice, UnitId, UnitCount, Conversion, SalesPresellId, ActivityTpye, State, UpdatePrice, PromotionId, ProductPrice, OrderId, CombinedPrice, PromotionOrderPrice, ReceiveAddressCustomerId, CouponPrice, CustomSpecs, DistributionPrice, IsPromotionedChangePrice, LiveId, ProductId, UnitLoadingFee, Price, OrderCount, Remark, IsGift, Release, OrderIndex,WId, OrderCostPrice, ProCommissionPercent  ");
			strSql.Append("  from Order_product_mid ");
			strSql.Append(" where Id=@Id ");
			SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
			parameters[0].Value = Id;

			BraveRel.Model.Order_product_mid model = new BraveRel.Model.Order_product_mid();
			DataSet ds = Query(strSql.ToString(), parameters);
			// Only the first row of the first table is used.
			if (ds.Tables[0].Rows.Count > 0) {
				// A NULL column converts to an empty string, so the guard leaves that property at
				// its default value instead of attempting a parse that would throw.
				if (ds.Tables[0].Rows[0]["Id"].ToString() != "") {
					model.Id=long.Parse(ds.Tables[0].Rows[0]["Id"].ToString());
				}
				if (ds.Tables[0].Rows[0]["OldPrice"].ToString() != "") {
					model.OldPrice=decimal.Parse(ds.Tables[0].Rows[0]["OldPrice"].ToString());
				}
				if (ds.Tables[0].Rows[0]["UnitId"].ToString() != "") {
					model.UnitId=long.Parse(ds.Tables[0].Rows[0]["UnitId"].ToString());
				}
				if (ds.Tables[0].Rows[0]["UnitCount"].ToString() != "") {
					model.UnitCount=decimal.Parse(ds.Tables[0].Rows[0]["UnitCount"].ToString());
				}
				if (ds.Tables[0].Rows[0]["Conversion"].ToString() != "") {
					model.Conversion=decimal.Parse(ds.Tables[0].Rows[0]["Conversion"].ToString());
				}
				if (ds.Tables[0].Rows[0]["SalesPresellId"].ToString() != "") {
					model.SalesPresellId=long.Parse(ds.Tables[0].Rows[0]["SalesPresellId"].ToString());
				}
				if (ds.Tables[0].Rows[0]["ActivityTpye"].ToString() != "") {
					model.ActivityTpye=int.Parse(ds.Tables[0].Rows[0]["ActivityTpye"].ToString());
				}
				if (ds.Tables[0].Rows[0]["State"].ToString() != "") {
					model.State=int.Parse(ds.Tables[0].Rows[0]["State"].ToString());
				}
				if (ds.Tables[0].Rows[0]["UpdatePrice"].ToString() != "") {
					model.UpdatePrice=decimal.Parse(ds.Tables[0].Rows[0]["UpdatePrice"].ToString());
				}
				if (ds.Tables[0].Rows[0]["PromotionId"].ToString() != "") {
					model.PromotionId=long.Parse(ds.Tables[0].Rows[0]["PromotionId"].ToString());
				}
				if (ds.Tables[0].Rows[0]["ProductPrice"].ToString() != "") {
					model.ProductPrice=decimal.Parse(ds.Tables[0].Rows[0]["ProductPrice"].ToString());
				}
				if (ds.Tables[0].Rows[0]["OrderId"].ToString() != "") {
					model.OrderId=long.Parse(ds.Tables[0].Rows[0]["OrderId"].ToString());
				}
				if (ds.Tables[0].Rows[0]["CombinedPrice"].ToString() != "") {
					model.CombinedPrice=decimal.Parse(ds.Tables[0].Rows[0]["CombinedPrice"].ToString());
				}
				if (ds.Tables[0].Rows[0]["PromotionOrderPrice"].ToString() != "") {
					model.PromotionOrderPrice=decimal.Parse(ds.Tables[0].Rows[0]["PromotionOrderPrice"].ToString());
				}
				if (ds.Tables[0].Rows[0]["ReceiveAddressCustomerId"].ToString() != "") {
					// The customer key is rebuilt from its string form with Guid.Parse.
					model.ReceiveAddressCustomerId=Guid.Parse(ds.Tables[0].Rows[0]["ReceiveAddressCustomerId"].ToString());
				}
				if (ds.Tables[0].Rows[0]["CouponPrice"].ToString() != "") {
					model.CouponPrice=decimal.Parse(ds.Tables[0].Rows[0]["CouponPrice"].ToString());
				}
				// Text columns are copied without a guard, so NULL becomes an empty string rather
				// than null.
				model.CustomSpecs=ds.Tables[0].Rows[0]["CustomSpecs"].ToString();
				if (ds.Tables[0].Rows[0]["DistributionPrice"].ToString() != "") {
					model.DistributionPrice=decimal.Parse(ds.Tables[0].Rows[0]["DistributionPrice"].ToString());
				}
				if (ds.Tables[0].Rows[0]["IsPromotionedChangePrice"].ToString() != "") {
					// A bit column reads as "True" or "False"; "1" or any casing of "true" gives
					// true, and every other non-empty value gives false.
					if ((ds.Tables[0].Rows[0]["IsPromotionedChangePrice"].ToString() == "1") || (ds.Tables[0].Rows[0]["IsPromotionedChangePrice"].ToString().ToLower() == "true")) {
						model.IsPromotionedChangePrice=true;
					} else {
						model.IsPromotionedChangePrice=false;
					}
				}
				if (ds.Tables[0].Rows[0]["LiveId"].ToString() != "") {
					model.LiveId=long.Parse(ds.Tables[0].Rows[0]["LiveId"].ToString());
				}
				if (ds.Tables[0].Rows[0]["ProductId"].ToString() != "") {
					model.ProductId=long.Parse(ds.Tables[0].Rows[0]["ProductId"].ToString());
				}
				if (ds.Tables[0].Rows[0]["UnitLoadingFee"].ToString() != "") {
					model.UnitLoadingFee=decimal.Parse(ds.Tables[0].Rows[0]["UnitLoadingFee"].ToString());
				}
				if (ds.Tables[0].Rows[0]["Price"].ToString() != "") {
					model.Price=decimal.Parse(ds.Tables[0].Rows[0]["Price"].ToString());
				}
				if (ds.Tables[0].Rows[0]["OrderCount"].ToString() != "") {
					model.OrderCount=decimal.Parse(ds.Tables[0].Rows[0]["OrderCount"].ToString());
				}
				model.Remark=ds.Tables[0].Rows[0]["Remark"].ToString();
				if (ds.Tables[0].Rows[0]["IsGift"].ToString() != "") {
					if ((ds.Tables[0].Rows[0]["IsGift"].ToString() == "1") || (ds.Tables[0].Rows[0]["IsGift"].ToString().ToLower() == "true")) {
						model.IsGift=true;
					} else {
						model.IsGift=false;
					}
				}
				if (ds.Tables[0].Rows[0]["Release"].ToString() != "") {
					if ((ds.Tables[0].Rows[0]["Release"].ToString() == "1") || (ds.Tables[0].Rows[0]["Release"].ToString().ToLower() == "true")) {
						model.Release=true;
					} else {
						model.Release=false;
					}
				}

                // The last four columns follow the same NULL guard; money and decimal values are
                // parsed from their string form with the current culture.
                if (ds.Tables[0].Rows[0]["OrderIndex"].ToString() != "")
                {
                    model.OrderIndex = int.Parse(ds.Tables[0].Rows[0]["OrderIndex"].ToString());
                }

                if (ds.Tables[0].Rows[0]["WId"].ToString() != "")
                {
                    model.WId = long.Parse(ds.Tables[0].Rows[0]["WId"].ToString());
                }

                if (ds.Tables[0].Rows[0]["OrderCostPrice"].ToString() != "")
                {
                    model.OrderCostPrice = decimal.Parse(ds.Tables[0].Rows[0]["OrderCostPrice"].ToString());
                }

                if (ds.Tables[0].Rows[0]["ProCommissionPercent"].ToString() != "")
                {
                    model.ProCommissionPercent = decimal.Parse(ds.Tables[0].Rows[0]["ProCommissionPercent"].ToString());
                }
				// The model is returned only after every column has been read; a single failing
				// parse sends control to the catch instead.
				return model;
			} else {
				return null;
			}
			}
			catch (Exception ex) {
				ExceptionHandler.HandleException(ex);
				// Query failures and parse failures both come back as null, the same as a missing
				// row.
				return null;
			}
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public virtual DataTable GetList(string strWhere)
		{
			try {
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select * ");
			strSql.Append(" FROM Order_product_mid ");
			// A null filter throws and the catch returns null; an empty filter returns all rows
			// with every column.
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			return Query(strSql.ToString()).Tables[0];
			}
			catch(Exception ex)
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
			try {
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select ");
			// A top of zero or less omits TOP and returns all matching rows.
			if (top > 0) {
				strSql.Append(" top " + top);
			}
            // The field list is inserted as written and must name real columns or be "*".
            strSql.Append(" " + fileNames + " FROM  Order_product_mid ");
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			// ORDER BY is appended unconditionally, so a non-empty ordering must be passed.
			strSql.Append(" order by " + orderBy);
			return Query(strSql.ToString()).Tables[0];
			}
			catch(Exception ex)
			{
				ExceptionHandler.HandleException(ex);
				return null;
			}
		}

		/// <summary>
		/// 获取分页数据
		/// </summary>
		public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex,out int Counts)
		{
			try {
                // Paging and the total count come from the inherited GetListByPager over all
                // columns.
                return GetListByPager("Order_product_mid", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
			}
			catch (Exception ex) {
				ExceptionHandler.HandleException(ex);
			    // The out parameter must be assigned on every path, so a failure sets Counts to 0
			    // and returns a null table.
			    Counts= 0;
				return null;
			}
		}

		/// <summary>
		/// 获取分页数据
		/// </summary>
		public virtual DataTable GetList(string fldName,string strWhere, string orderBy, int pageSize, int pageIndex,out int Counts)
		{
			try {
                // Same paging path with a caller-chosen column list; Counts is filled by
                // GetListByPager on success.
                return GetListByPager("Order_product_mid", fldName, strWhere, orderBy, pageSize, pageIndex,out Counts);
			}
			catch (Exception ex) {
				ExceptionHandler.HandleException(ex);
			    Counts= 0;
				return null;
			}
		}
		#endregion  BasicMethod

       


	}
}
