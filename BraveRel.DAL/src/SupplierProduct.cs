/*
 * Reads and writes rows of the SupplierProduct table through helpers inherited from BaseDal:
 * Exists, ExecuteSqlTran, Query and GetListByPager. Add, the model-based Update, Delete, GetModel
 * and Exists by Id bind values as typed SqlParameters. The string-based Exists, Update,
 * DeleteList, DeleteByWhere and GetList overloads paste caller text straight into the SQL. Add,
 * Update, Delete, DeleteList and DeleteByWhere each have an overload without a transaction that
 * forwards null, so the same code runs inside or outside a caller's SqlTransaction. Every method
 * that builds SQL catches its exceptions, passes them to ExceptionHandler.HandleException, and
 * reports failure only through its return value (false, 0 or null).
 */
namespace BraveRel.DAL
{
	using System;
	using System.Data;
	using System.Text;
	using System.Data.SqlClient;
	using BraveRel.Model;
	using BraveRel.Comm;
	//SupplierProduct
	public class SupplierProduct:BaseDal 
	{
		/// <summary>
		/// Both constructors only forward to BaseDal and set up no state of their own. This one
		/// passes null where the other passes the caller's dbname.
		/// </summary>
		public SupplierProduct()
            : base(null)
		{}

        /// <summary>
        /// The dbname goes to BaseDal unchanged and is not read again in this class, so every query
        /// below depends on how BaseDal uses it.
        /// </summary>
        public SupplierProduct(string dbname)
            : base(dbname)
        { }

		#region  BasicMethod
		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(long Id, SqlTransaction tran = null)
		{
            // Counts rows whose Id matches. The tran argument defaults to null, so callers may
            // leave it out. Because the catch also returns false, false means either that no row
            // has this Id or that the query failed.
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select count(1) from SupplierProduct");
                strSql.Append(" where ");
                strSql.Append(" Id = @Id  ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                // The bigint parameter of size 8 matches the long Id. The value is bound rather
                // than spliced into the text.
                parameters[0].Value = Id;

                // This hands the SQL, the transaction (possibly null) and the one-element
                // parameter array to the BaseDal Exists overload and returns its answer as is.
                return Exists(tran, strSql.ToString(), parameters);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return false;
            }
		}
		/// 
		/// 是否存在该记录
        /// 警告: 此方法易产生SQL注入安全问题,请使用带参数查询的方法
		/// 
		public virtual bool Exists(string where)
		{
            // The caller's condition is appended after " where " exactly as given, so it must be
            // complete SQL with its own quoting. A blank or all-space where counts the whole
            // table, and a null where throws at Trim, is caught and gives false.
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select count(1) from SupplierProduct");
                if (where.Trim()!="")
                {
                    // Example: where "ProductCode='A1'" gives "select count(1) from
                    // SupplierProduct where ProductCode='A1'", while where "   " leaves just
                    // "select count(1) from SupplierProduct".
                    strSql.Append(" where "+where);
                }
                // This overload takes no transaction and passes null for the parameter array, so
                // the statement runs on its own.
                return Exists(strSql.ToString(), null);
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
		public virtual bool Add(BraveRel.Model.SupplierProduct model)
		{
            // Same insert as the two-argument overload, run with a null transaction.
            return Add(model, null); 
		}

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.SupplierProduct model, SqlTransaction tran)
        {

            // Builds one INSERT that writes all fifty columns, including Id, from the model, then
            // runs it through ExecuteSqlTran. It returns true only when at least one row was
            // written. Exceptions are handled and turned into false.
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("insert into SupplierProduct(");
                // The column list here and the placeholder list two lines down must keep the same
                // order and the same count of fifty. Id is listed, so the caller supplies the key
                // value in model.Id rather than letting the database pick it.
                strSql.Append("Id,ManufacturersId,AffiliationId,ProductCode,Barcode,MarketPrice,CostPrice,IsPutaway,Name,ModelNum,CategoryId,UnitId,BrandId,LabelId,Keyword,OrderIndex,Description,CreateTime,Release,ImgName,ImgHash,IsUnit,IsUnit1,Unit1Id,Conversion1,IsUnit2,Unit2Id,Conversion2,PackingId,Weight,IsMatch,AttributionTemplateId,Keyword2,CustomerId,MultipleCategoryId,NotifyState,Notifier,NotifyTime,NotifyType,AuditState,Auditor,AuditTime,StockQty,IsOwn,AuditRemark,ShopCategoryId,CommissionPercent,DeliverSaleQty,DeliverStockQty,DeliverVirtualSaleQty");
                strSql.Append(") values (");
                strSql.Append("@Id,@ManufacturersId,@AffiliationId,@ProductCode,@Barcode,@MarketPrice,@CostPrice,@IsPutaway,@Name,@ModelNum,@CategoryId,@UnitId,@BrandId,@LabelId,@Keyword,@OrderIndex,@Description,@CreateTime,@Release,@ImgName,@ImgHash,@IsUnit,@IsUnit1,@Unit1Id,@Conversion1,@IsUnit2,@Unit2Id,@Conversion2,@PackingId,@Weight,@IsMatch,@AttributionTemplateId,@Keyword2,@CustomerId,@MultipleCategoryId,@NotifyState,@Notifier,@NotifyTime,@NotifyType,@AuditState,@Auditor,@AuditTime,@StockQty,@IsOwn,@AuditRemark,@ShopCategoryId,@CommissionPercent,@DeliverSaleQty,@DeliverStockQty,@DeliverVirtualSaleQty");
                strSql.Append(") ");
                // SQL matches parameters by name, but the values below are assigned by array
                // position. Adding or removing a parameter therefore means shifting every later
                // index in the assignment block. Size -1 on Description is the ADO.NET way of
                // declaring an nvarchar(max) parameter.
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@AffiliationId", SqlDbType.NVarChar,50),
					new SqlParameter("@ProductCode", SqlDbType.NVarChar,50),
					new SqlParameter("@Barcode", SqlDbType.NVarChar,50),
					new SqlParameter("@MarketPrice", SqlDbType.Money,8),
					new SqlParameter("@CostPrice", SqlDbType.Money,8),
					new SqlParameter("@IsPutaway", SqlDbType.Bit,1),
					new SqlParameter("@Name", SqlDbType.NVarChar,50),
					new SqlParameter("@ModelNum", SqlDbType.NVarChar,50),
					new SqlParameter("@CategoryId", SqlDbType.BigInt,8),
					new SqlParameter("@UnitId", SqlDbType.BigInt,8),
					new SqlParameter("@BrandId", SqlDbType.BigInt,8),
					new SqlParameter("@LabelId", SqlDbType.BigInt,8),
					new SqlParameter("@Keyword", SqlDbType.NVarChar,50),
					new SqlParameter("@OrderIndex", SqlDbType.Int,4),
					new SqlParameter("@Description", SqlDbType.NVarChar,-1),
					new SqlParameter("@CreateTime", SqlDbType.DateTime),
					new SqlParameter("@Release", SqlDbType.Bit,1),
					new SqlParameter("@ImgName", SqlDbType.NVarChar,50),
					new SqlParameter("@ImgHash", SqlDbType.VarChar,1000),
					new SqlParameter("@IsUnit", SqlDbType.Bit,1),
					new SqlParameter("@IsUnit1", SqlDbType.Bit,1),
					new SqlParameter("@Unit1Id", SqlDbType.BigInt,8),
					new SqlParameter("@Conversion1", SqlDbType.Decimal,9),
					new SqlParameter("@IsUnit2", SqlDbType.Bit,1),
					new SqlParameter("@Unit2Id", SqlDbType.BigInt,8),
					new SqlParameter("@Conversion2", SqlDbType.Decimal,9),
					new SqlParameter("@PackingId", SqlDbType.BigInt,8),
					new SqlParameter("@Weight", SqlDbType.Decimal,9),
					new SqlParameter("@IsMatch", SqlDbType.Bit,1),
					new SqlParameter("@AttributionTemplateId", SqlDbType.BigInt,8),
					new SqlParameter("@Keyword2", SqlDbType.NVarChar,500),
					new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@MultipleCategoryId", SqlDbType.NVarChar,4000),
					new SqlParameter("@NotifyState", SqlDbType.Int,4),
					new SqlParameter("@Notifier", SqlDbType.NVarChar,50),
					new SqlParameter("@NotifyTime", SqlDbType.DateTime),
					new SqlParameter("@NotifyType", SqlDbType.Int,4),
					new SqlParameter("@AuditState", SqlDbType.Int,4),
					new SqlParameter("@Auditor", SqlDbType.NVarChar,50),
					new SqlParameter("@AuditTime", SqlDbType.DateTime),
					new SqlParameter("@StockQty", SqlDbType.Decimal,9),
					new SqlParameter("@IsOwn", SqlDbType.Bit,1),
					new SqlParameter("@AuditRemark", SqlDbType.NVarChar,1000),
					new SqlParameter("@ShopCategoryId", SqlDbType.NVarChar,4000),
					new SqlParameter("@CommissionPercent", SqlDbType.Decimal,9),
					new SqlParameter("@DeliverSaleQty", SqlDbType.Decimal,9),
					new SqlParameter("@DeliverStockQty", SqlDbType.Decimal,9),
					new SqlParameter("@DeliverVirtualSaleQty", SqlDbType.Decimal,9)};
                // Indexes run 0 to 49 in the same order as the array above. For example, index 17
                // is CreateTime and index 18 is Release. This ordering differs from the one in the
                // model-based Update.
                parameters[0].Value = model.Id;
                parameters[1].Value = model.ManufacturersId;
                parameters[2].Value = model.AffiliationId;
                parameters[3].Value = model.ProductCode;
                parameters[4].Value = model.Barcode;
                parameters[5].Value = model.MarketPrice;
                parameters[6].Value = model.CostPrice;
                parameters[7].Value = model.IsPutaway;
                parameters[8].Value = model.Name;
                parameters[9].Value = model.ModelNum;
                parameters[10].Value = model.CategoryId;
                parameters[11].Value = model.UnitId;
                parameters[12].Value = model.BrandId;
                parameters[13].Value = model.LabelId;
                parameters[14].Value = model.Keyword;
                parameters[15].Value = model.OrderIndex;
                parameters[16].Value = model.Description;
                parameters[17].Value = model.CreateTime;
                parameters[18].Value = model.Release;
                parameters[19].Value = model.ImgName;
                parameters[20].Value = model.ImgHash;
                parameters[21].Value = model.IsUnit;
                parameters[22].Value = model.IsUnit1;
                parameters[23].Value = model.Unit1Id;
                parameters[24].Value = model.Conversion1;
                parameters[25].Value = model.IsUnit2;
                parameters[26].Value = model.Unit2Id;
                parameters[27].Value = model.Conversion2;
                parameters[28].Value = model.PackingId;
                parameters[29].Value = model.Weight;
                parameters[30].Value = model.IsMatch;
                parameters[31].Value = model.AttributionTemplateId;
                parameters[32].Value = model.Keyword2;
                parameters[33].Value = model.CustomerId;
                parameters[34].Value = model.MultipleCategoryId;
                parameters[35].Value = model.NotifyState;
                parameters[36].Value = model.Notifier;
                parameters[37].Value = model.NotifyTime;
                parameters[38].Value = model.NotifyType;
                parameters[39].Value = model.AuditState;
                parameters[40].Value = model.Auditor;
                parameters[41].Value = model.AuditTime;
                parameters[42].Value = model.StockQty;
                parameters[43].Value = model.IsOwn;
                parameters[44].Value = model.AuditRemark;
                parameters[45].Value = model.ShopCategoryId;
                parameters[46].Value = model.CommissionPercent;
                parameters[47].Value = model.DeliverSaleQty;
                parameters[48].Value = model.DeliverStockQty;
                parameters[49].Value = model.DeliverVirtualSaleQty;
                // tran may be null here, which comes from the one-argument Add. rows is the count
                // reported for the INSERT, so one inserted row gives true and zero gives false.
                int rows = ExecuteSqlTran(tran, strSql.ToString(), parameters);
                if (rows > 0)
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
                // Any exception, including one raised by the database for this INSERT, is passed
                // to the handler and reported as false. This is the same value a zero-row result
                // gives, so callers cannot tell the two cases apart.
                ExceptionHandler.HandleException(ex);
                return false;
            
            }
        }

		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.SupplierProduct model)
		{
            // Same full-row update as the two-argument overload, run with a null transaction.
            return Update(model, null);
		}

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.SupplierProduct model, SqlTransaction tran)
        {
            // Overwrites every column of the row whose Id equals model.Id with the model's values,
            // except CreateTime, which is not in the SET list and so keeps its stored value.
            // Callers must therefore pass a fully loaded model, for example one from GetModel, or
            // unset properties overwrite real data.
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("update SupplierProduct set ");
                // Id appears both in SET and in the WHERE clause with the same @Id, so the key is
                // written back unchanged. This method cannot move a row to a new Id.
                strSql.Append(" Id = @Id , ");
                strSql.Append(" ManufacturersId = @ManufacturersId , ");
                strSql.Append(" AffiliationId = @AffiliationId , ");
                strSql.Append(" ProductCode = @ProductCode , ");
                strSql.Append(" Barcode = @Barcode , ");
                strSql.Append(" MarketPrice = @MarketPrice , ");
                strSql.Append(" CostPrice = @CostPrice , ");
                strSql.Append(" IsPutaway = @IsPutaway , ");
                strSql.Append(" Name = @Name , ");
                strSql.Append(" ModelNum = @ModelNum , ");
                strSql.Append(" CategoryId = @CategoryId , ");
                strSql.Append(" UnitId = @UnitId , ");
                strSql.Append(" BrandId = @BrandId , ");
                strSql.Append(" LabelId = @LabelId , ");
                strSql.Append(" Keyword = @Keyword , ");
                strSql.Append(" OrderIndex = @OrderIndex , ");
                // CreateTime is skipped between Description and Release. This gap is why the
                // parameter indexes here differ from those in Add.
                strSql.Append(" Description = @Description , ");
                strSql.Append(" Release = @Release , ");
                strSql.Append(" ImgName = @ImgName , ");
                strSql.Append(" ImgHash = @ImgHash , ");
                strSql.Append(" IsUnit = @IsUnit , ");
                strSql.Append(" IsUnit1 = @IsUnit1 , ");
                strSql.Append(" Unit1Id = @Unit1Id , ");
                strSql.Append(" Conversion1 = @Conversion1 , ");
                strSql.Append(" IsUnit2 = @IsUnit2 , ");
                strSql.Append(" Unit2Id = @Unit2Id , ");
                strSql.Append(" Conversion2 = @Conversion2 , ");
                strSql.Append(" PackingId = @PackingId , ");
                strSql.Append(" Weight = @Weight , ");
                strSql.Append(" IsMatch = @IsMatch , ");
                strSql.Append(" AttributionTemplateId = @AttributionTemplateId , ");
                strSql.Append(" Keyword2 = @Keyword2 , ");
                strSql.Append(" CustomerId = @CustomerId , ");
                strSql.Append(" MultipleCategoryId = @MultipleCategoryId , ");
                strSql.Append(" NotifyState = @NotifyState , ");
                strSql.Append(" Notifier = @Notifier , ");
                strSql.Append(" NotifyTime = @NotifyTime , ");
                strSql.Append(" NotifyType = @NotifyType , ");
                strSql.Append(" AuditState = @AuditState , ");
                strSql.Append(" Auditor = @Auditor , ");
                strSql.Append(" AuditTime = @AuditTime , ");
                strSql.Append(" StockQty = @StockQty , ");
                strSql.Append(" IsOwn = @IsOwn , ");
                strSql.Append(" AuditRemark = @AuditRemark , ");
                strSql.Append(" ShopCategoryId = @ShopCategoryId , ");
                strSql.Append(" CommissionPercent = @CommissionPercent , ");
                strSql.Append(" DeliverSaleQty = @DeliverSaleQty , ");
                strSql.Append(" DeliverStockQty = @DeliverStockQty , ");
                strSql.Append(" DeliverVirtualSaleQty = @DeliverVirtualSaleQty  ");
                strSql.Append(" where ");
                strSql.Append(" Id = @Id  ");

                // This array has 49 entries, with no @CreateTime. Its order must match the index
                // assignments that follow, not the order used in Add.
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@AffiliationId", SqlDbType.NVarChar,50),
					new SqlParameter("@ProductCode", SqlDbType.NVarChar,50),
					new SqlParameter("@Barcode", SqlDbType.NVarChar,50),
					new SqlParameter("@MarketPrice", SqlDbType.Money,8),
					new SqlParameter("@CostPrice", SqlDbType.Money,8),
					new SqlParameter("@IsPutaway", SqlDbType.Bit,1),
					new SqlParameter("@Name", SqlDbType.NVarChar,50),
					new SqlParameter("@ModelNum", SqlDbType.NVarChar,50),
					new SqlParameter("@CategoryId", SqlDbType.BigInt,8),
					new SqlParameter("@UnitId", SqlDbType.BigInt,8),
					new SqlParameter("@BrandId", SqlDbType.BigInt,8),
					new SqlParameter("@LabelId", SqlDbType.BigInt,8),
					new SqlParameter("@Keyword", SqlDbType.NVarChar,50),
					new SqlParameter("@OrderIndex", SqlDbType.Int,4),
					new SqlParameter("@Description", SqlDbType.NVarChar,-1),
					new SqlParameter("@Release", SqlDbType.Bit,1),
					new SqlParameter("@ImgName", SqlDbType.NVarChar,50),
					new SqlParameter("@ImgHash", SqlDbType.VarChar,1000),
					new SqlParameter("@IsUnit", SqlDbType.Bit,1),
					new SqlParameter("@IsUnit1", SqlDbType.Bit,1),
					new SqlParameter("@Unit1Id", SqlDbType.BigInt,8),
					new SqlParameter("@Conversion1", SqlDbType.Decimal,9),
					new SqlParameter("@IsUnit2", SqlDbType.Bit,1),
					new SqlParameter("@Unit2Id", SqlDbType.BigInt,8),
					new SqlParameter("@Conversion2", SqlDbType.Decimal,9),
					new SqlParameter("@PackingId", SqlDbType.BigInt,8),
					new SqlParameter("@Weight", SqlDbType.Decimal,9),
					new SqlParameter("@IsMatch", SqlDbType.Bit,1),
					new SqlParameter("@AttributionTemplateId", SqlDbType.BigInt,8),
					new SqlParameter("@Keyword2", SqlDbType.NVarChar,500),
					new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@MultipleCategoryId", SqlDbType.NVarChar,4000),
					new SqlParameter("@NotifyState", SqlDbType.Int,4),
					new SqlParameter("@Notifier", SqlDbType.NVarChar,50),
					new SqlParameter("@NotifyTime", SqlDbType.DateTime),
					new SqlParameter("@NotifyType", SqlDbType.Int,4),
					new SqlParameter("@AuditState", SqlDbType.Int,4),
					new SqlParameter("@Auditor", SqlDbType.NVarChar,50),
					new SqlParameter("@AuditTime", SqlDbType.DateTime),
					new SqlParameter("@StockQty", SqlDbType.Decimal,9),
					new SqlParameter("@IsOwn", SqlDbType.Bit,1),
					new SqlParameter("@AuditRemark", SqlDbType.NVarChar,1000),
					new SqlParameter("@ShopCategoryId", SqlDbType.NVarChar,4000),
					new SqlParameter("@CommissionPercent", SqlDbType.Decimal,9),
					new SqlParameter("@DeliverSaleQty", SqlDbType.Decimal,9),
					new SqlParameter("@DeliverStockQty", SqlDbType.Decimal,9),
					new SqlParameter("@DeliverVirtualSaleQty", SqlDbType.Decimal,9)};
                // From Release onward each index is one lower than in Add. For example, Release is
                // 17 here but 18 in Add, and DeliverVirtualSaleQty is 48 here but 49 in Add.
                // Copying assignment lines between the two methods needs the indexes adjusted.
                parameters[0].Value = model.Id;
                parameters[1].Value = model.ManufacturersId;
                parameters[2].Value = model.AffiliationId;
                parameters[3].Value = model.ProductCode;
                parameters[4].Value = model.Barcode;
                parameters[5].Value = model.MarketPrice;
                parameters[6].Value = model.CostPrice;
                parameters[7].Value = model.IsPutaway;
                parameters[8].Value = model.Name;
                parameters[9].Value = model.ModelNum;
                parameters[10].Value = model.CategoryId;
                parameters[11].Value = model.UnitId;
                parameters[12].Value = model.BrandId;
                parameters[13].Value = model.LabelId;
                parameters[14].Value = model.Keyword;
                parameters[15].Value = model.OrderIndex;
                parameters[16].Value = model.Description;
                parameters[17].Value = model.Release;
                parameters[18].Value = model.ImgName;
                parameters[19].Value = model.ImgHash;
                parameters[20].Value = model.IsUnit;
                parameters[21].Value = model.IsUnit1;
                parameters[22].Value = model.Unit1Id;
                parameters[23].Value = model.Conversion1;
                parameters[24].Value = model.IsUnit2;
                parameters[25].Value = model.Unit2Id;
                parameters[26].Value = model.Conversion2;
                parameters[27].Value = model.PackingId;
                parameters[28].Value = model.Weight;
                parameters[29].Value = model.IsMatch;
                parameters[30].Value = model.AttributionTemplateId;
                parameters[31].Value = model.Keyword2;
                parameters[32].Value = model.CustomerId;
                parameters[33].Value = model.MultipleCategoryId;
                parameters[34].Value = model.NotifyState;
                parameters[35].Value = model.Notifier;
                parameters[36].Value = model.NotifyTime;
                parameters[37].Value = model.NotifyType;
                parameters[38].Value = model.AuditState;
                parameters[39].Value = model.Auditor;
                parameters[40].Value = model.AuditTime;
                parameters[41].Value = model.StockQty;
                parameters[42].Value = model.IsOwn;
                parameters[43].Value = model.AuditRemark;
                parameters[44].Value = model.ShopCategoryId;
                parameters[45].Value = model.CommissionPercent;
                parameters[46].Value = model.DeliverSaleQty;
                parameters[47].Value = model.DeliverStockQty;
                parameters[48].Value = model.DeliverVirtualSaleQty;

                // When no row has model.Id the UPDATE affects zero rows and the method returns
                // false. The catch below also gives false.
                int rows = ExecuteSqlTran(tran, strSql.ToString(), parameters);
                if (rows > 0)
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
                // Exceptions are passed to the handler and reported as false, the same as a
                // zero-row update.
                ExceptionHandler.HandleException(ex);
                return false;
            }
        }
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(string setAttSql,string where)
		{
			// Same text-based update, run with a null transaction.
			return  Update(setAttSql,where,null);
		}
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
        {
            // Splices both strings unchanged into the UPDATE text with no parameters, so each must
            // be complete SQL with its own quoting. It returns true when at least one row changed,
            // and a broad where can change many rows.
            try
            {
                // Example: setAttSql "IsPutaway=1" and where "Id=5" give "UPDATE SupplierProduct
                // SET IsPutaway=1 WHERE Id=5".
                string strSql = string.Format("UPDATE SupplierProduct  SET {0} WHERE {1}", setAttSql, where);
                // The overload without a parameter array is used because all values are already
                // inside strSql. tran may be null from the two-argument caller.
                int rows = ExecuteSqlTran(tran, strSql);
                if (rows > 0)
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
                return false;
            }
        }
		/// 
		/// 删除一条数据
		/// 
		public virtual bool Delete(long Id)
		{
            // Deletes by Id with a null transaction.
            return Delete(Id,null);
		}

        /// 
        /// 删除一条数据
        /// 
        public virtual bool Delete(long Id, SqlTransaction tran)
        {

            // Removes the row with the given Id through a bound bigint parameter. The result is
            // true when a row was deleted and false when none matched or an exception occurred.
            try
            {

                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from SupplierProduct ");
                strSql.Append(" where Id=@Id ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;

                // rows is zero when no row has this Id, which is reported as false, not as an
                // error.
                int rows = ExecuteSqlTran(tran, strSql.ToString(), parameters);
                if (rows > 0)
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
                // Exceptions are passed to the handler and reported as false, the same as a
                // zero-row delete.
                ExceptionHandler.HandleException(ex);
                return false;
            }
        }
        /// <summary>
        /// Deletes the listed Ids with a null transaction.
        /// </summary>
        public virtual bool DeleteList(string ids)
        {
            return DeleteList(ids,null);
        }
        /// <summary>
        /// ids is pasted inside the IN list as given, so it must be a comma-separated list of
        /// values that SQL accepts. The result is true if at least one row was removed.
        /// </summary>
        public virtual bool DeleteList(string ids, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from SupplierProduct ");
                // Example: ids "3,5,8" gives "delete from SupplierProduct  where ID in (3,5,8)".
                // An empty ids produces "in ()" with nothing between the brackets.
                strSql.Append(" where ID in ("+ids+")  ");
                // Runs without a parameter array because the Ids are already in the text. tran may
                // be null.
                int rows = ExecuteSqlTran(tran, strSql.ToString());
                if (rows > 0)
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
                // Exceptions are passed to the handler and reported as false, the same as deleting
                // no rows.
                ExceptionHandler.HandleException(ex);
                return false;
            }
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="where">删除的条件</param>
        /// <returns></returns>
        public virtual int DeleteByWhere(string where)
        {
            // Deletes by condition with a null transaction.
            return DeleteByWhere(where, null);
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="where">删除的条件</param>
        /// <returns></returns>
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            // Unlike the other deletes, this returns the affected row count from ExecuteSqlTran
            // instead of a bool. A failure is handled and returned as 0, which matches a condition
            // that found no rows.
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from SupplierProduct ");
                // Example: where "IsPutaway=0" gives "delete from SupplierProduct  where
                // IsPutaway=0 ". The condition is inserted as given.
                strSql.Append(string.Format(@" where {0} ", where));
                return ExecuteSqlTran(tran, strSql.ToString());
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return 0;
            }
        }

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public virtual BraveRel.Model.SupplierProduct GetModel(long Id)
		{
            // Selects the fifty columns of the row with the given Id and copies them into a new
            // model. It returns null when no row matches or when the query or any parse throws, so
            // callers must check for null before use.
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select Id, ManufacturersId, AffiliationId, ProductCode, Barcode, MarketPrice, CostPrice, IsPutaway, Name, ModelNum, CategoryId, UnitId, BrandId, LabelId, Keyword, OrderIndex, Description, CreateTime, Release, ImgName, ImgHash, IsUnit, IsUnit1, Unit1Id, Conversion1, IsUnit2, Unit2Id, Conversion2, PackingId, Weight, IsMatch, AttributionTemplateId, Keyword2, CustomerId, MultipleCategoryId, NotifyState, Notifier, NotifyTime, NotifyType, AuditState, Auditor, AuditTime, StockQty, IsOwn, AuditRemark, ShopCategoryId, CommissionPercent , DeliverSaleQty, DeliverStockQty, DeliverVirtualSaleQty  ");
                strSql.Append("  from SupplierProduct ");
                strSql.Append(" where Id=@Id ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;

                // The model is created before the query, but it is returned only when a row comes
                // back. Otherwise it is discarded.
                BraveRel.Model.SupplierProduct model = new BraveRel.Model.SupplierProduct();
                DataSet ds = Query(strSql.ToString(), parameters);
                // Only Rows[0] is read, so if several rows ever matched, the rest would be
                // ignored.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // A NULL column comes back as DBNull, whose ToString is the empty string. The
                    // check therefore skips the assignment and leaves that property at whatever
                    // value the new model already holds.
                    if (ds.Tables[0].Rows[0]["Id"].ToString() != "")
                    {
                        model.Id = long.Parse(ds.Tables[0].Rows[0]["Id"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["ManufacturersId"].ToString() != "")
                    {
                        // Guid columns are turned back into Guid values by parsing their text
                        // form.
                        model.ManufacturersId = Guid.Parse(ds.Tables[0].Rows[0]["ManufacturersId"].ToString());
                    }
                    // Text columns are copied through ToString with no empty check, so a NULL
                    // becomes "" rather than null.
                    model.AffiliationId = ds.Tables[0].Rows[0]["AffiliationId"].ToString();
                    model.ProductCode = ds.Tables[0].Rows[0]["ProductCode"].ToString();
                    model.Barcode = ds.Tables[0].Rows[0]["Barcode"].ToString();
                    if (ds.Tables[0].Rows[0]["MarketPrice"].ToString() != "")
                    {
                        model.MarketPrice = decimal.Parse(ds.Tables[0].Rows[0]["MarketPrice"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["CostPrice"].ToString() != "")
                    {
                        model.CostPrice = decimal.Parse(ds.Tables[0].Rows[0]["CostPrice"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["IsPutaway"].ToString() != "")
                    {
                        // A bit column arrives as a bool whose ToString is "True" or "False", and
                        // the lower-case test matches "true". The "1" test also accepts a column
                        // that arrives as a number. Any other non-empty text, such as "False" or
                        // "0", sets false.
                        if ((ds.Tables[0].Rows[0]["IsPutaway"].ToString() == "1") || (ds.Tables[0].Rows[0]["IsPutaway"].ToString().ToLower() == "true"))
                        {
                            model.IsPutaway = true;
                        }
                        else
                        {
                            model.IsPutaway = false;
                        }
                    }
                    model.Name = ds.Tables[0].Rows[0]["Name"].ToString();
                    model.ModelNum = ds.Tables[0].Rows[0]["ModelNum"].ToString();
                    if (ds.Tables[0].Rows[0]["CategoryId"].ToString() != "")
                    {
                        model.CategoryId = long.Parse(ds.Tables[0].Rows[0]["CategoryId"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["UnitId"].ToString() != "")
                    {
                        model.UnitId = long.Parse(ds.Tables[0].Rows[0]["UnitId"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["BrandId"].ToString() != "")
                    {
                        model.BrandId = long.Parse(ds.Tables[0].Rows[0]["BrandId"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["LabelId"].ToString() != "")
                    {
                        model.LabelId = long.Parse(ds.Tables[0].Rows[0]["LabelId"].ToString());
                    }
                    model.Keyword = ds.Tables[0].Rows[0]["Keyword"].ToString();
                    if (ds.Tables[0].Rows[0]["OrderIndex"].ToString() != "")
                    {
                        model.OrderIndex = int.Parse(ds.Tables[0].Rows[0]["OrderIndex"].ToString());
                    }
                    model.Description = ds.Tables[0].Rows[0]["Description"].ToString();
                    if (ds.Tables[0].Rows[0]["CreateTime"].ToString() != "")
                    {
                        // Dates are read by formatting the stored value to text and parsing it
                        // back with DateTime.Parse. Both steps use the current culture, so they
                        // agree with each other.
                        model.CreateTime = DateTime.Parse(ds.Tables[0].Rows[0]["CreateTime"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["Release"].ToString() != "")
                    {
                        if ((ds.Tables[0].Rows[0]["Release"].ToString() == "1") || (ds.Tables[0].Rows[0]["Release"].ToString().ToLower() == "true"))
                        {
                            model.Release = true;
                        }
                        else
                        {
                            model.Release = false;
                        }
                    }
                    model.ImgName = ds.Tables[0].Rows[0]["ImgName"].ToString();
                    model.ImgHash = ds.Tables[0].Rows[0]["ImgHash"].ToString();
                    if (ds.Tables[0].Rows[0]["IsUnit"].ToString() != "")
                    {
                        if ((ds.Tables[0].Rows[0]["IsUnit"].ToString() == "1") || (ds.Tables[0].Rows[0]["IsUnit"].ToString().ToLower() == "true"))
                        {
                            model.IsUnit = true;
                        }
                        else
                        {
                            model.IsUnit = false;
                        }
                    }
                    if (ds.Tables[0].Rows[0]["IsUnit1"].ToString() != "")
                    {
                        if ((ds.Tables[0].Rows[0]["IsUnit1"].ToString() == "1") || (ds.Tables[0].Rows[0]["IsUnit1"].ToString().ToLower() == "true"))
                        {
                            model.IsUnit1 = true;
                        }
                        else
                        {
                            model.IsUnit1 = false;
                        }
                    }
                    if (ds.Tables[0].Rows[0]["Unit1Id"].ToString() != "")
                    {
                        model.Unit1Id = long.Parse(ds.Tables[0].Rows[0]["Unit1Id"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["Conversion1"].ToString() != "")
                    {
                        model.Conversion1 = decimal.Parse(ds.Tables[0].Rows[0]["Conversion1"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["IsUnit2"].ToString() != "")
                    {
                        if ((ds.Tables[0].Rows[0]["IsUnit2"].ToString() == "1") || (ds.Tables[0].Rows[0]["IsUnit2"].ToString().ToLower() == "true"))
                        {
                            model.IsUnit2 = true;
                        }
                        else
                        {
                            model.IsUnit2 = false;
                        }
                    }
                    if (ds.Tables[0].Rows[0]["Unit2Id"].ToString() != "")
                    {
                        model.Unit2Id = long.Parse(ds.Tables[0].Rows[0]["Unit2Id"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["Conversion2"].ToString() != "")
                    {
                        model.Conversion2 = decimal.Parse(ds.Tables[0].Rows[0]["Conversion2"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["PackingId"].ToString() != "")
                    {
                        model.PackingId = long.Parse(ds.Tables[0].Rows[0]["PackingId"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["Weight"].ToString() != "")
                    {
                        model.Weight = decimal.Parse(ds.Tables[0].Rows[0]["Weight"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["IsMatch"].ToString() != "")
                    {
                        if ((ds.Tables[0].Rows[0]["IsMatch"].ToString() == "1") || (ds.Tables[0].Rows[0]["IsMatch"].ToString().ToLower() == "true"))
                        {
                            model.IsMatch = true;
                        }
                        else
                        {
                            model.IsMatch = false;
                        }
                    }
                    if (ds.Tables[0].Rows[0]["AttributionTemplateId"].ToString() != "")
                    {
                        model.AttributionTemplateId = long.Parse(ds.Tables[0].Rows[0]["AttributionTemplateId"].ToString());
                    }
                    model.Keyword2 = ds.Tables[0].Rows[0]["Keyword2"].ToString();
                    if (ds.Tables[0].Rows[0]["CustomerId"].ToString() != "")
                    {
                        model.CustomerId = Guid.Parse(ds.Tables[0].Rows[0]["CustomerId"].ToString());
                    }
                    model.MultipleCategoryId = ds.Tables[0].Rows[0]["MultipleCategoryId"].ToString();
                    if (ds.Tables[0].Rows[0]["NotifyState"].ToString() != "")
                    {
                        model.NotifyState = int.Parse(ds.Tables[0].Rows[0]["NotifyState"].ToString());
                    }
                    model.Notifier = ds.Tables[0].Rows[0]["Notifier"].ToString();
                    if (ds.Tables[0].Rows[0]["NotifyTime"].ToString() != "")
                    {
                        model.NotifyTime = DateTime.Parse(ds.Tables[0].Rows[0]["NotifyTime"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["NotifyType"].ToString() != "")
                    {
                        model.NotifyType = int.Parse(ds.Tables[0].Rows[0]["NotifyType"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["AuditState"].ToString() != "")
                    {
                        model.AuditState = int.Parse(ds.Tables[0].Rows[0]["AuditState"].ToString());
                    }
                    model.Auditor = ds.Tables[0].Rows[0]["Auditor"].ToString();
                    if (ds.Tables[0].Rows[0]["AuditTime"].ToString() != "")
                    {
                        model.AuditTime = DateTime.Parse(ds.Tables[0].Rows[0]["AuditTime"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["StockQty"].ToString() != "")
                    {
                        model.StockQty = decimal.Parse(ds.Tables[0].Rows[0]["StockQty"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["IsOwn"].ToString() != "")
                    {
                        if ((ds.Tables[0].Rows[0]["IsOwn"].ToString() == "1") || (ds.Tables[0].Rows[0]["IsOwn"].ToString().ToLower() == "true"))
                        {
                            model.IsOwn = true;
                        }
                        else
                        {
                            model.IsOwn = false;
                        }
                    }
                    model.AuditRemark = ds.Tables[0].Rows[0]["AuditRemark"].ToString();
                    model.ShopCategoryId = ds.Tables[0].Rows[0]["ShopCategoryId"].ToString();
                    if (ds.Tables[0].Rows[0]["CommissionPercent"].ToString() != "")
                    {
                        model.CommissionPercent = decimal.Parse(ds.Tables[0].Rows[0]["CommissionPercent"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["DeliverSaleQty"].ToString() != "")
                    {
                        model.DeliverSaleQty = decimal.Parse(ds.Tables[0].Rows[0]["DeliverSaleQty"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["DeliverStockQty"].ToString() != "")
                    {
                        model.DeliverStockQty = decimal.Parse(ds.Tables[0].Rows[0]["DeliverStockQty"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["DeliverVirtualSaleQty"].ToString() != "")
                    {
                        model.DeliverVirtualSaleQty = decimal.Parse(ds.Tables[0].Rows[0]["DeliverVirtualSaleQty"].ToString());
                    }


                    // Reached only when a row was found. Every property either came from the row
                    // or kept its initial value because its column was NULL.
                    return model;
                }
                else
                {
                    // A missing Id gives null here. A failure gives null from the catch below, so
                    // the two cases look the same to the caller.
                    return null;
                }
            }
            catch (Exception ex)
            {
                // Parse errors from any column land here as well, and the whole model is lost, not
                // just the bad field.
                ExceptionHandler.HandleException(ex);
                return null;
            }
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public virtual DataTable GetList(string strWhere)
		{
            // Returns all columns of the rows matching strWhere, which is pasted after " where "
            // as given. A blank strWhere returns the whole table. A null strWhere throws at Trim
            // and gives null.
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select * ");
                strSql.Append(" FROM SupplierProduct ");
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                // Only the first table of the returned DataSet is used.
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
		public virtual DataTable GetList(int top,string fileNames, string strWhere,string orderBy)
		{
            // Builds "select [top N] columns FROM SupplierProduct [where ...] order by ...", with
            // fileNames, strWhere and orderBy all inserted as given. Example: top 10, "Id,Name",
            // "IsPutaway=1" and "OrderIndex" give "select  top 10 Id,Name FROM  SupplierProduct
            // where IsPutaway=1 order by OrderIndex".
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select ");
                if (top > 0)
                {
                    // A top of zero or below leaves out the TOP clause, so every matching row is
                    // returned.
                    strSql.Append(" top " + top);
                }
                strSql.Append(" " + fileNames + " FROM  SupplierProduct ");
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                // The order by clause is added even when orderBy is empty, so orderBy has to name
                // at least one column for the statement to be complete.
                strSql.Append(" order by " + orderBy);
                return Query(strSql.ToString()).Tables[0];
            }
            catch (Exception ex)
            {
                // Exceptions, including a null strWhere at Trim, are passed to the handler and
                // give a null table.
                ExceptionHandler.HandleException(ex);
                return null;
            }
		}
		/// <summary>
		/// 分页获取数据列表
		/// </summary>
		public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts) 
        {
            // Delegates paging to BaseDal's GetListByPager with every column ("*"). Counts
            // receives the value that helper writes. In the catch, Counts is set to 0 before
            // returning null, because an out parameter must be assigned on every path.
            try
            {
                return GetListByPager("SupplierProduct", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex) { ExceptionHandler.HandleException(ex); Counts = 0; return null; }
		}
        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // Same paging as the overload above, but fldName chooses the columns instead of "*". A
            // failure also leaves Counts at 0 and returns null.
            try
            {
                return GetListByPager("SupplierProduct", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex) { ExceptionHandler.HandleException(ex); Counts = 0; return null; }
        }
        #endregion  BasicMethod 
}
}
