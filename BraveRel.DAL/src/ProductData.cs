/*
 * Maps the ProductData table to BraveRel.Model.ProductData objects and back, using hand-built SQL
 * passed to BaseDal helpers (Exists, ExecuteSqlTran, Query, GetListByPager). Writes bind each
 * model property to a typed SqlParameter whose position must match the column list and the index
 * used when assigning values. Reads copy each column of the first row into a new model by parsing
 * its text form. Most operations come in pairs: one overload passes a null SqlTransaction, the
 * other forwards the caller's transaction. Errors thrown in the try blocks go to ExceptionHandler
 * and return as false, 0 or null.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;

namespace BraveRel.DAL
{
    /// <summary>
    /// Data-access class for the ProductData table. Every statement it runs goes through members
    /// inherited from BaseDal, so the connection and transaction handling live there. Methods are
    /// virtual so a derived class can replace single operations while keeping the rest.
    /// </summary>
    public class ProductData : BaseDal
    {
        /// <summary>
        /// Passes null as the database name to BaseDal; how BaseDal resolves a null name into a
        /// connection is decided there, not here.
        /// </summary>
        public ProductData() : base(null) { }
        /// <summary>
        /// Passes the given database name to BaseDal, which uses it to pick the target database for
        /// every query this instance runs.
        /// </summary>
        public ProductData(string dbname) : base(dbname) { }
        /// <summary>
        /// Checks whether a row with the given Id exists, optionally inside the caller's
        /// transaction. The count query is built here, and the inherited Exists overload that takes
        /// a transaction, SQL text and parameters runs it and turns the count into the bool. A null
        /// tran is forwarded unchanged.
        /// </summary>
        public virtual bool Exists(long Id, SqlTransaction tran = null)
        {
            // Any exception from building or running the query is caught below, so a database
            // failure reads as false, the same as "not found".
            try
            {
            StringBuilder strSql=new StringBuilder();
            strSql.Append("select count(1) from ProductData");
            strSql.Append(" where ");
            strSql.Append(" Id = @Id  ");
            // The Id travels as a BigInt parameter instead of being pasted into the text, which
            // matches the long argument and the bigint key used by the other Id-based methods.
            SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)};
            parameters[0].Value = Id;

            // Resolves to the inherited Exists(SqlTransaction, string, SqlParameter[]) overload,
            // not to this method, because the first argument is a transaction.
            return Exists(tran, strSql.ToString(),parameters);
            }
            catch (Exception ex)
            {
                // Failures are logged through the shared handler and then turned into false, so
                // callers cannot tell an error apart from a missing row.
                BraveRel.Comm.ExceptionHandler.HandleException(ex);
                return false;
            }
        }
        /// <summary>
       	/// 是否存在数据
       	/// </summary>
        public virtual bool Exists(string where)
        {
            // A null where throws on Trim, which this catch turns into false; pass an empty string
            // to count the whole table.
            try
            {
            // Counts rows matching a caller-supplied SQL condition. The text of where is appended
            // as is, so it must be a valid T-SQL predicate written against ProductData's column
            // names.
            StringBuilder strSql=new StringBuilder();
            strSql.Append("select count(1) from ProductData");
            // An empty or whitespace-only condition leaves out the WHERE clause, so the query
            // counts all rows and the result is true whenever the table has any row.
            if(where.Trim()!="")  
            {
            strSql.Append(" where "+where);
            }
            // Two arguments, a string and null, only fit the inherited Exists(string,
            // SqlParameter[]) overload, so this runs outside any transaction with no parameters.
            return Exists(strSql.ToString(),null);
            }
            catch (Exception ex)
            {
                BraveRel.Comm.ExceptionHandler.HandleException(ex);
                // As in the Id overload, an exception becomes false after being passed to
                // ExceptionHandler.
                return false;
            }
        }
        /// <summary>
        /// insert
        /// </summary>
        public virtual bool Add(BraveRel.Model.ProductData model)
        {
            // Convenience overload that inserts without a caller transaction by forwarding null to
            // the transactional Add.
            return Add(model, null);
        }
        /// <summary>
        /// insert
        /// </summary>
        public virtual bool Add(BraveRel.Model.ProductData model, SqlTransaction tran)
        {
            // Inserts one product row from the model and returns true when the base helper reports
            // at least one affected row. The model's Id is written explicitly, so the caller must
            // set it; the insert does not produce it.
            try
            {
            StringBuilder strSql=new StringBuilder();
            strSql.Append("insert into ProductData(");
            // The column order here must line up position by position with the VALUES list below
            // and with the parameter array; bracketed names such as [ShopCategoryId] are plain
            // column names quoted for T-SQL.
            strSql.Append("Id,ModelNum,CategoryId,UnitId,BrandId,LabelId,Keyword,OrderIndex,Description,CreateTime,Release,ManufacturersId,IsHomeShow,HomeOrderIndex,ImgName,ImgHash,IsUnit,IsUnit1,Unit1Id,Conversion1,IsUnit2,Unit2Id,AffiliationId,Conversion2,PackingId,Weight,IsSurpassSale,IsAutoSoldout,IsMatch,IsSalesPresell,AttributionTemplateId,Keyword2,CustomerId,ProductCode,MultipleCategoryId,AuditState,Auditor,AuditTime,AuditRemark,SupplierId,CustomType,Barcode,MarketPrice,IsPointProduct,PointLabelId,PointValue,PointStockQty,IsPointAgency,IsPointNormal,CostPrice,IsPointRegister,IsPointDistribution,PointCustomerId,LoadingFee,LoadingFee1,LoadingFee2,IsPutaway,Name,IsToDropship,IsFromSupply,IsSupplyPutawayDown,IsWarranty,WarrantyType,WarrantyTime,IsSpot,SpotTime,IsLead,LeadTime,VRUrl,SupplyPutawayDownFlag,SupplyPutawayDownTime,SupplyPutawayDownIsRead,[ShopCategoryId],[CommissionPercent],[CommissionAmount],DeliverSaleQty,DeliverStockQty,DeliverVirtualSaleQty,MarketPriceCalType,PriceProfit,PriceMultiple");
            strSql.Append(") values (");
            // Placeholder list with one @name for each column above, 81 in all, in the same order.
            // Adding a column means changing this list, the column list, the parameter array and
            // the index assignments together.
            strSql.Append("@Id,@ModelNum,@CategoryId,@UnitId,@BrandId,@LabelId,@Keyword,@OrderIndex,@Description,@CreateTime,@Release,@ManufacturersId,@IsHomeShow,@HomeOrderIndex,@ImgName,@ImgHash,@IsUnit,@IsUnit1,@Unit1Id,@Conversion1,@IsUnit2,@Unit2Id,@AffiliationId,@Conversion2,@PackingId,@Weight,@IsSurpassSale,@IsAutoSoldout,@IsMatch,@IsSalesPresell,@AttributionTemplateId,@Keyword2,@CustomerId,@ProductCode,@MultipleCategoryId,@AuditState,@Auditor,@AuditTime,@AuditRemark,@SupplierId,@CustomType,@Barcode,@MarketPrice,@IsPointProduct,@PointLabelId,@PointValue,@PointStockQty,@IsPointAgency,@IsPointNormal,@CostPrice,@IsPointRegister,@IsPointDistribution,@PointCustomerId,@LoadingFee,@LoadingFee1,@LoadingFee2,@IsPutaway,@Name,@IsToDropship,@IsFromSupply,@IsSupplyPutawayDown,@IsWarranty,@WarrantyType,@WarrantyTime,@IsSpot,@SpotTime,@IsLead,@LeadTime,@VRUrl,@SupplyPutawayDownFlag,@SupplyPutawayDownTime,@SupplyPutawayDownIsRead,@ShopCategoryId,@CommissionPercent,@CommissionAmount,@DeliverSaleQty,@DeliverStockQty,@DeliverVirtualSaleQty,@MarketPriceCalType,@PriceProfit,@PriceMultiple");
            strSql.Append(") ");

            // Parameter types mirror the table's column types. A size of -1 on NVarChar is the
            // ADO.NET way to declare nvarchar(max), used for Description, AuditRemark and
            // PointLabelId; the Guid-based ids are UniqueIdentifier and the prices and fees are
            // Money.
            SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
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
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@IsHomeShow", SqlDbType.Bit,1),
					new SqlParameter("@HomeOrderIndex", SqlDbType.Int,4),
					new SqlParameter("@ImgName", SqlDbType.NVarChar,50),
					new SqlParameter("@ImgHash", SqlDbType.VarChar,100),
					new SqlParameter("@IsUnit", SqlDbType.Bit,1),
					new SqlParameter("@IsUnit1", SqlDbType.Bit,1),
					new SqlParameter("@Unit1Id", SqlDbType.BigInt,8),
					new SqlParameter("@Conversion1", SqlDbType.Decimal,9),
					new SqlParameter("@IsUnit2", SqlDbType.Bit,1),
					new SqlParameter("@Unit2Id", SqlDbType.BigInt,8),
					new SqlParameter("@AffiliationId", SqlDbType.NVarChar,50),
					new SqlParameter("@Conversion2", SqlDbType.Decimal,9),
					new SqlParameter("@PackingId", SqlDbType.BigInt,8),
					new SqlParameter("@Weight", SqlDbType.Decimal,9),
					new SqlParameter("@IsSurpassSale", SqlDbType.Bit,1),
					new SqlParameter("@IsAutoSoldout", SqlDbType.Bit,1),
					new SqlParameter("@IsMatch", SqlDbType.Bit,1),
					new SqlParameter("@IsSalesPresell", SqlDbType.Bit,1),
					new SqlParameter("@AttributionTemplateId", SqlDbType.BigInt,8),
					new SqlParameter("@Keyword2", SqlDbType.NVarChar,500),
					new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@ProductCode", SqlDbType.NVarChar,50),
					new SqlParameter("@MultipleCategoryId", SqlDbType.NVarChar,4000),
					new SqlParameter("@AuditState", SqlDbType.Int,4),
					new SqlParameter("@Auditor", SqlDbType.NVarChar,50),
					new SqlParameter("@AuditTime", SqlDbType.DateTime),
					new SqlParameter("@AuditRemark", SqlDbType.NVarChar,-1),
					new SqlParameter("@SupplierId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@CustomType", SqlDbType.Int,4),
					new SqlParameter("@Barcode", SqlDbType.NVarChar,50),
					new SqlParameter("@MarketPrice", SqlDbType.Money,8),
					new SqlParameter("@IsPointProduct", SqlDbType.Bit,1),
					new SqlParameter("@PointLabelId", SqlDbType.NVarChar,-1),
					new SqlParameter("@PointValue", SqlDbType.Int,4),
					new SqlParameter("@PointStockQty", SqlDbType.Int,4),
					new SqlParameter("@IsPointAgency", SqlDbType.Bit,1),
					new SqlParameter("@IsPointNormal", SqlDbType.Bit,1),
					new SqlParameter("@CostPrice", SqlDbType.Money,8),
					new SqlParameter("@IsPointRegister", SqlDbType.Bit,1),
					new SqlParameter("@IsPointDistribution", SqlDbType.Bit,1),
					new SqlParameter("@PointCustomerId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@LoadingFee", SqlDbType.Money,8),
					new SqlParameter("@LoadingFee1", SqlDbType.Money,8),
					new SqlParameter("@LoadingFee2", SqlDbType.Money,8),
					new SqlParameter("@IsPutaway", SqlDbType.Bit,1),
					new SqlParameter("@Name", SqlDbType.NVarChar,200),
                                        new SqlParameter("@IsToDropship", SqlDbType.Bit,1),
                                        new SqlParameter("@IsFromSupply", SqlDbType.Bit,1),
                    					new SqlParameter("@IsSupplyPutawayDown", SqlDbType.Bit,1),
                    					new SqlParameter("@IsWarranty", SqlDbType.Bit,1),
                    					new SqlParameter("@WarrantyType", SqlDbType.Int,4),
                    					new SqlParameter("@WarrantyTime", SqlDbType.Decimal,9),
                    					new SqlParameter("@IsSpot", SqlDbType.Bit,1),
                    					new SqlParameter("@SpotTime", SqlDbType.Decimal,9),
                    					new SqlParameter("@IsLead", SqlDbType.Bit,1),
                    					new SqlParameter("@LeadTime", SqlDbType.Decimal,9),
                    					new SqlParameter("@VRUrl", SqlDbType.NVarChar,500),
                                        new SqlParameter("@SupplyPutawayDownFlag", SqlDbType.Bit,1),
                                        new SqlParameter("@SupplyPutawayDownTime", SqlDbType.DateTime),
                                        new SqlParameter("@SupplyPutawayDownIsRead", SqlDbType.Bit,1),
                                        new SqlParameter("@ShopCategoryId", SqlDbType.NVarChar,4000),
                                        new SqlParameter("@CommissionPercent", SqlDbType.Decimal,9),
                                        new SqlParameter("@CommissionAmount", SqlDbType.Decimal,9),
                                        new SqlParameter("@DeliverSaleQty", SqlDbType.Decimal,9),
                                        new SqlParameter("@DeliverStockQty", SqlDbType.Decimal,9),
                                        new SqlParameter("@DeliverVirtualSaleQty", SqlDbType.Decimal,9),
                                        new SqlParameter("@MarketPriceCalType", SqlDbType.Int,4),
                                        new SqlParameter("@PriceProfit", SqlDbType.Decimal,9),
                                        new SqlParameter("@PriceMultiple", SqlDbType.Decimal,9)};
            // Values are assigned by array index, so each index must match the position of the
            // same-named parameter in the array above; here index 0 is @Id and index 80 is
            // @PriceMultiple.
            parameters[0].Value = model.Id;
            parameters[1].Value = model.ModelNum;
            parameters[2].Value = model.CategoryId;
            parameters[3].Value = model.UnitId;
            parameters[4].Value = model.BrandId;
            parameters[5].Value = model.LabelId;
            parameters[6].Value = model.Keyword;
            parameters[7].Value = model.OrderIndex;
            parameters[8].Value = model.Description;
            // CreateTime is taken from the model as is on insert, and Update never touches it, so
            // the value written here is the one that stays on the row.
            parameters[9].Value = model.CreateTime;
            parameters[10].Value = model.Release;
            // ManufacturersId, CustomerId, SupplierId and PointCustomerId are Guid properties
            // bound to UniqueIdentifier parameters.
            parameters[11].Value = model.ManufacturersId;
            parameters[12].Value = model.IsHomeShow;
            parameters[13].Value = model.HomeOrderIndex;
            parameters[14].Value = model.ImgName;
            parameters[15].Value = model.ImgHash;
            parameters[16].Value = model.IsUnit;
            parameters[17].Value = model.IsUnit1;
            parameters[18].Value = model.Unit1Id;
            parameters[19].Value = model.Conversion1;
            parameters[20].Value = model.IsUnit2;
            parameters[21].Value = model.Unit2Id;
            parameters[22].Value = model.AffiliationId;
            parameters[23].Value = model.Conversion2;
            parameters[24].Value = model.PackingId;
            parameters[25].Value = model.Weight;
            parameters[26].Value = model.IsSurpassSale;
            parameters[27].Value = model.IsAutoSoldout;
            parameters[28].Value = model.IsMatch;
            parameters[29].Value = model.IsSalesPresell;
            parameters[30].Value = model.AttributionTemplateId;
            parameters[31].Value = model.Keyword2;
            parameters[32].Value = model.CustomerId;
            parameters[33].Value = model.ProductCode;
            parameters[34].Value = model.MultipleCategoryId;
            parameters[35].Value = model.AuditState;
            parameters[36].Value = model.Auditor;
            parameters[37].Value = model.AuditTime;
            parameters[38].Value = model.AuditRemark;
            parameters[39].Value = model.SupplierId;
            parameters[40].Value = model.CustomType;
            parameters[41].Value = model.Barcode;
            parameters[42].Value = model.MarketPrice;
            parameters[43].Value = model.IsPointProduct;
            parameters[44].Value = model.PointLabelId;
            parameters[45].Value = model.PointValue;
            parameters[46].Value = model.PointStockQty;
            parameters[47].Value = model.IsPointAgency;
            parameters[48].Value = model.IsPointNormal;
            parameters[49].Value = model.CostPrice;
            parameters[50].Value = model.IsPointRegister;
            parameters[51].Value = model.IsPointDistribution;
            parameters[52].Value = model.PointCustomerId;
            parameters[53].Value = model.LoadingFee;
            parameters[54].Value = model.LoadingFee1;
            parameters[55].Value = model.LoadingFee2;
            parameters[56].Value = model.IsPutaway;
            parameters[57].Value = model.Name;
            parameters[58].Value = model.IsToDropship;
            parameters[59].Value = model.IsFromSupply;
            parameters[60].Value = model.IsSupplyPutawayDown;
            parameters[61].Value = model.IsWarranty;
            parameters[62].Value = model.WarrantyType;
            parameters[63].Value = model.WarrantyTime;
            parameters[64].Value = model.IsSpot;
            parameters[65].Value = model.SpotTime;
            parameters[66].Value = model.IsLead;
            parameters[67].Value = model.LeadTime;
            parameters[68].Value = model.VRUrl;
            parameters[69].Value = model.SupplyPutawayDownFlag;
            
            // SQL Server's datetime type cannot hold dates before 1753-01-01, and an unset
            // DateTime property is DateTime.MinValue (year 1). Such values are swapped for the
            // earliest storable date so the insert is not rejected, e.g. MinValue becomes
            // 1753-01-01 while 2023-05-04 passes through unchanged.
            if (model.SupplyPutawayDownTime < new DateTime(1753, 1, 1))
             {
                // The floor is given as text; the parameter is typed DateTime, so the string is
                // converted to that type before it reaches the server.
                parameters[70].Value = "1753-01-01";
             }
            else
             {
                parameters[70].Value = model.SupplyPutawayDownTime;
             }

            
            // The remaining assignments continue in parameter order up to index 80,
            // @PriceMultiple, the last entry in the array.
            parameters[71].Value = model.SupplyPutawayDownIsRead;
            parameters[72].Value = model.ShopCategoryId;
            parameters[73].Value = model.CommissionPercent;
            parameters[74].Value = model.CommissionAmount;
            parameters[75].Value = model.DeliverSaleQty;
            parameters[76].Value = model.DeliverStockQty;
            parameters[77].Value = model.DeliverVirtualSaleQty;
            parameters[78].Value = model.MarketPriceCalType;
            parameters[79].Value = model.PriceProfit;
            parameters[80].Value = model.PriceMultiple;
            // ExecuteSqlTran returns the affected-row count; a single-row insert yields 1, giving
            // true, and anything not above zero gives false.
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
                // Errors such as a duplicate Id or a type mismatch end up here and come back as
                // false after being logged.
                BraveRel.Comm.ExceptionHandler.HandleException(ex);
                return false;
            }
        }
        /// <summary>
        /// update
        /// </summary>
        public virtual bool Update(BraveRel.Model.ProductData model)
        {
            // Convenience overload that updates without a caller transaction by forwarding null to
            // the transactional Update.
            return Update(model, null);
        }
        /// <summary>
        /// update
        /// </summary>
        public virtual bool Update(BraveRel.Model.ProductData model, SqlTransaction tran)
        {
            // Overwrites every stored column except CreateTime with the model's values for the row
            // whose Id equals model.Id, and returns true when at least one row changed.
            try
            {
            StringBuilder strSql=new StringBuilder();
            strSql.Append("update ProductData set ");
            // Id is set to the same value it is matched on in the WHERE clause, so the key stays
            // unchanged; to change a product's key this method cannot be used.
            strSql.Append(" Id = @Id , ");
            strSql.Append(" ModelNum = @ModelNum , ");
            strSql.Append(" CategoryId = @CategoryId , ");
            strSql.Append(" UnitId = @UnitId , ");
            strSql.Append(" BrandId = @BrandId , ");
            strSql.Append(" LabelId = @LabelId , ");
            strSql.Append(" Keyword = @Keyword , ");
            strSql.Append(" OrderIndex = @OrderIndex , ");
            // CreateTime is left out of the SET list, so after Description comes Release and the
            // creation time on the row is preserved.
            strSql.Append(" Description = @Description , ");
            strSql.Append(" Release = @Release , ");
            strSql.Append(" ManufacturersId = @ManufacturersId , ");
            strSql.Append(" IsHomeShow = @IsHomeShow , ");
            strSql.Append(" HomeOrderIndex = @HomeOrderIndex , ");
            strSql.Append(" ImgName = @ImgName , ");
            strSql.Append(" ImgHash = @ImgHash , ");
            strSql.Append(" IsUnit = @IsUnit , ");
            strSql.Append(" IsUnit1 = @IsUnit1 , ");
            strSql.Append(" Unit1Id = @Unit1Id , ");
            strSql.Append(" Conversion1 = @Conversion1 , ");
            strSql.Append(" IsUnit2 = @IsUnit2 , ");
            strSql.Append(" Unit2Id = @Unit2Id , ");
            strSql.Append(" AffiliationId = @AffiliationId , ");
            strSql.Append(" Conversion2 = @Conversion2 , ");
            strSql.Append(" PackingId = @PackingId , ");
            strSql.Append(" Weight = @Weight , ");
            strSql.Append(" IsSurpassSale = @IsSurpassSale , ");
            strSql.Append(" IsAutoSoldout = @IsAutoSoldout , ");
            strSql.Append(" IsMatch = @IsMatch , ");
            strSql.Append(" IsSalesPresell = @IsSalesPresell , ");
            strSql.Append(" AttributionTemplateId = @AttributionTemplateId , ");
            strSql.Append(" Keyword2 = @Keyword2 , ");
            strSql.Append(" CustomerId = @CustomerId , ");
            strSql.Append(" ProductCode = @ProductCode , ");
            strSql.Append(" MultipleCategoryId = @MultipleCategoryId , ");
            strSql.Append(" AuditState = @AuditState , ");
            strSql.Append(" Auditor = @Auditor , ");
            strSql.Append(" AuditTime = @AuditTime , ");
            strSql.Append(" AuditRemark = @AuditRemark , ");
            strSql.Append(" SupplierId = @SupplierId , ");
            strSql.Append(" CustomType = @CustomType , ");
            strSql.Append(" Barcode = @Barcode , ");
            strSql.Append(" MarketPrice = @MarketPrice , ");
            strSql.Append(" IsPointProduct = @IsPointProduct , ");
            strSql.Append(" PointLabelId = @PointLabelId , ");
            strSql.Append(" PointValue = @PointValue , ");
            strSql.Append(" PointStockQty = @PointStockQty , ");
            strSql.Append(" IsPointAgency = @IsPointAgency , ");
            strSql.Append(" IsPointNormal = @IsPointNormal , ");
            strSql.Append(" CostPrice = @CostPrice , ");
            strSql.Append(" IsPointRegister = @IsPointRegister , ");
            strSql.Append(" IsPointDistribution = @IsPointDistribution , ");
            strSql.Append(" PointCustomerId = @PointCustomerId , ");
            strSql.Append(" LoadingFee = @LoadingFee , ");
            strSql.Append(" LoadingFee1 = @LoadingFee1 , ");
            strSql.Append(" LoadingFee2 = @LoadingFee2 , ");
            strSql.Append(" IsPutaway = @IsPutaway , ");
            strSql.Append(" Name = @Name , ");
            strSql.Append(" IsToDropship = @IsToDropship , ");
            strSql.Append(" IsFromSupply = @IsFromSupply , ");
            strSql.Append(" IsSupplyPutawayDown = @IsSupplyPutawayDown , ");
            strSql.Append(" IsWarranty = @IsWarranty , ");
            strSql.Append(" WarrantyType = @WarrantyType , ");
            strSql.Append(" WarrantyTime = @WarrantyTime , ");
            strSql.Append(" IsSpot = @IsSpot , ");
            strSql.Append(" SpotTime = @SpotTime , ");
            strSql.Append(" IsLead = @IsLead , ");
            // Each SET item ends with a comma except the last, so a new column added at the end
            // needs a comma added to the one before it.
            strSql.Append(" LeadTime = @LeadTime,  ");
            strSql.Append(" VRUrl = @VRUrl , ");
            strSql.Append(" SupplyPutawayDownFlag = @SupplyPutawayDownFlag , ");
            strSql.Append(" SupplyPutawayDownTime = @SupplyPutawayDownTime , ");
            strSql.Append(" SupplyPutawayDownIsRead = @SupplyPutawayDownIsRead , ");
            strSql.Append(" ShopCategoryId = @ShopCategoryId , ");
            strSql.Append(" CommissionPercent = @CommissionPercent , ");
            strSql.Append(" CommissionAmount = @CommissionAmount , ");
            strSql.Append(" DeliverSaleQty = @DeliverSaleQty , ");
            strSql.Append(" DeliverStockQty = @DeliverStockQty , ");
            strSql.Append(" DeliverVirtualSaleQty = @DeliverVirtualSaleQty , ");
            strSql.Append(" MarketPriceCalType = @MarketPriceCalType , ");
            strSql.Append(" PriceProfit = @PriceProfit , ");
            // PriceMultiple is the final SET item and carries no trailing comma before the WHERE
            // clause.
            strSql.Append(" PriceMultiple = @PriceMultiple ");
            strSql.Append(" where ");
            // The row is located by the same @Id parameter that is also used in the SET list; one
            // parameter can appear in both places.
            strSql.Append(" Id = @Id");
            // Same parameter types as in Add but without @CreateTime, so this array holds 80
            // entries and every parameter after @Description sits one index lower than in the
            // insert.
            SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@ModelNum", SqlDbType.NVarChar,50),
					new SqlParameter("@CategoryId", SqlDbType.BigInt,8),
					new SqlParameter("@UnitId", SqlDbType.BigInt,8),
					new SqlParameter("@BrandId", SqlDbType.BigInt,8),
					new SqlParameter("@LabelId", SqlDbType.BigInt,8),
					new SqlParameter("@Keyword", SqlDbType.NVarChar,50),
					new SqlParameter("@OrderIndex", SqlDbType.Int,4),
					new SqlParameter("@Description", SqlDbType.NVarChar,-1),
					new SqlParameter("@Release", SqlDbType.Bit,1),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@IsHomeShow", SqlDbType.Bit,1),
					new SqlParameter("@HomeOrderIndex", SqlDbType.Int,4),
					new SqlParameter("@ImgName", SqlDbType.NVarChar,50),
					new SqlParameter("@ImgHash", SqlDbType.VarChar,100),
					new SqlParameter("@IsUnit", SqlDbType.Bit,1),
					new SqlParameter("@IsUnit1", SqlDbType.Bit,1),
					new SqlParameter("@Unit1Id", SqlDbType.BigInt,8),
					new SqlParameter("@Conversion1", SqlDbType.Decimal,9),
					new SqlParameter("@IsUnit2", SqlDbType.Bit,1),
					new SqlParameter("@Unit2Id", SqlDbType.BigInt,8),
					new SqlParameter("@AffiliationId", SqlDbType.NVarChar,50),
					new SqlParameter("@Conversion2", SqlDbType.Decimal,9),
					new SqlParameter("@PackingId", SqlDbType.BigInt,8),
					new SqlParameter("@Weight", SqlDbType.Decimal,9),
					new SqlParameter("@IsSurpassSale", SqlDbType.Bit,1),
					new SqlParameter("@IsAutoSoldout", SqlDbType.Bit,1),
					new SqlParameter("@IsMatch", SqlDbType.Bit,1),
					new SqlParameter("@IsSalesPresell", SqlDbType.Bit,1),
					new SqlParameter("@AttributionTemplateId", SqlDbType.BigInt,8),
					new SqlParameter("@Keyword2", SqlDbType.NVarChar,500),
					new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@ProductCode", SqlDbType.NVarChar,50),
					new SqlParameter("@MultipleCategoryId", SqlDbType.NVarChar,4000),
					new SqlParameter("@AuditState", SqlDbType.Int,4),
					new SqlParameter("@Auditor", SqlDbType.NVarChar,50),
					new SqlParameter("@AuditTime", SqlDbType.DateTime),
					new SqlParameter("@AuditRemark", SqlDbType.NVarChar,-1),
					new SqlParameter("@SupplierId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@CustomType", SqlDbType.Int,4),
					new SqlParameter("@Barcode", SqlDbType.NVarChar,50),
					new SqlParameter("@MarketPrice", SqlDbType.Money,8),
					new SqlParameter("@IsPointProduct", SqlDbType.Bit,1),
					new SqlParameter("@PointLabelId", SqlDbType.NVarChar,-1),
					new SqlParameter("@PointValue", SqlDbType.Int,4),
					new SqlParameter("@PointStockQty", SqlDbType.Int,4),
					new SqlParameter("@IsPointAgency", SqlDbType.Bit,1),
					new SqlParameter("@IsPointNormal", SqlDbType.Bit,1),
					new SqlParameter("@CostPrice", SqlDbType.Money,8),
					new SqlParameter("@IsPointRegister", SqlDbType.Bit,1),
					new SqlParameter("@IsPointDistribution", SqlDbType.Bit,1),
					new SqlParameter("@PointCustomerId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@LoadingFee", SqlDbType.Money,8),
					new SqlParameter("@LoadingFee1", SqlDbType.Money,8),
					new SqlParameter("@LoadingFee2", SqlDbType.Money,8),
					new SqlParameter("@IsPutaway", SqlDbType.Bit,1),
					new SqlParameter("@Name", SqlDbType.NVarChar,200),
                                        new SqlParameter("@IsToDropship", SqlDbType.Bit,1),
                                        new SqlParameter("@IsFromSupply", SqlDbType.Bit,1),
                                        new SqlParameter("@IsSupplyPutawayDown", SqlDbType.Bit,1),
                                        new SqlParameter("@IsWarranty", SqlDbType.Bit,1),
                                        new SqlParameter("@WarrantyType", SqlDbType.Int,4),
                                        new SqlParameter("@WarrantyTime", SqlDbType.Decimal,9),
                                        new SqlParameter("@IsSpot", SqlDbType.Bit,1),
                                        new SqlParameter("@SpotTime", SqlDbType.Decimal,9),
                                        new SqlParameter("@IsLead", SqlDbType.Bit,1),
                                        new SqlParameter("@LeadTime", SqlDbType.Decimal,9),
                                        new SqlParameter("@VRUrl", SqlDbType.NVarChar,500),
                                        new SqlParameter("@SupplyPutawayDownFlag", SqlDbType.Bit,1),
                                        new SqlParameter("@SupplyPutawayDownTime", SqlDbType.DateTime),
                                        new SqlParameter("@SupplyPutawayDownIsRead", SqlDbType.Bit,1),
                                        new SqlParameter("@ShopCategoryId", SqlDbType.NVarChar,4000),
                                        new SqlParameter("@CommissionPercent", SqlDbType.Decimal,9),
                                        new SqlParameter("@CommissionAmount", SqlDbType.Decimal,9),
                                        new SqlParameter("@DeliverSaleQty", SqlDbType.Decimal,9),
                                        new SqlParameter("@DeliverStockQty", SqlDbType.Decimal,9),
                                        new SqlParameter("@DeliverVirtualSaleQty", SqlDbType.Decimal,9),
                                        new SqlParameter("@MarketPriceCalType", SqlDbType.Int,4),
                                        new SqlParameter("@PriceProfit", SqlDbType.Decimal,9),
                                        new SqlParameter("@PriceMultiple", SqlDbType.Decimal,9)};
            // Indexes follow this array, not the insert's: index 9 here is @Release, whereas in
            // Add index 9 is @CreateTime.
            parameters[0].Value = model.Id;
            parameters[1].Value = model.ModelNum;
            parameters[2].Value = model.CategoryId;
            parameters[3].Value = model.UnitId;
            parameters[4].Value = model.BrandId;
            parameters[5].Value = model.LabelId;
            parameters[6].Value = model.Keyword;
            parameters[7].Value = model.OrderIndex;
            parameters[8].Value = model.Description;
            parameters[9].Value = model.Release;
            parameters[10].Value = model.ManufacturersId;
            parameters[11].Value = model.IsHomeShow;
            parameters[12].Value = model.HomeOrderIndex;
            parameters[13].Value = model.ImgName;
            parameters[14].Value = model.ImgHash;
            parameters[15].Value = model.IsUnit;
            parameters[16].Value = model.IsUnit1;
            parameters[17].Value = model.Unit1Id;
            parameters[18].Value = model.Conversion1;
            parameters[19].Value = model.IsUnit2;
            parameters[20].Value = model.Unit2Id;
            parameters[21].Value = model.AffiliationId;
            parameters[22].Value = model.Conversion2;
            parameters[23].Value = model.PackingId;
            parameters[24].Value = model.Weight;
            parameters[25].Value = model.IsSurpassSale;
            parameters[26].Value = model.IsAutoSoldout;
            parameters[27].Value = model.IsMatch;
            parameters[28].Value = model.IsSalesPresell;
            parameters[29].Value = model.AttributionTemplateId;
            parameters[30].Value = model.Keyword2;
            parameters[31].Value = model.CustomerId;
            parameters[32].Value = model.ProductCode;
            parameters[33].Value = model.MultipleCategoryId;
            parameters[34].Value = model.AuditState;
            parameters[35].Value = model.Auditor;
            parameters[36].Value = model.AuditTime;
            parameters[37].Value = model.AuditRemark;
            parameters[38].Value = model.SupplierId;
            parameters[39].Value = model.CustomType;
            parameters[40].Value = model.Barcode;
            parameters[41].Value = model.MarketPrice;
            parameters[42].Value = model.IsPointProduct;
            parameters[43].Value = model.PointLabelId;
            parameters[44].Value = model.PointValue;
            parameters[45].Value = model.PointStockQty;
            parameters[46].Value = model.IsPointAgency;
            parameters[47].Value = model.IsPointNormal;
            parameters[48].Value = model.CostPrice;
            parameters[49].Value = model.IsPointRegister;
            parameters[50].Value = model.IsPointDistribution;
            parameters[51].Value = model.PointCustomerId;
            parameters[52].Value = model.LoadingFee;
            parameters[53].Value = model.LoadingFee1;
            parameters[54].Value = model.LoadingFee2;
            parameters[55].Value = model.IsPutaway;
            // Example of the shift: @Name is index 57 in Add but 56 here, because @CreateTime is
            // missing from this array.
            parameters[56].Value = model.Name;
            parameters[57].Value = model.IsToDropship;
            parameters[58].Value = model.IsFromSupply;
            parameters[59].Value = model.IsSupplyPutawayDown;
            parameters[60].Value = model.IsWarranty;
            parameters[61].Value = model.WarrantyType;
            parameters[62].Value = model.WarrantyTime;
            parameters[63].Value = model.IsSpot;
            parameters[64].Value = model.SpotTime;
            parameters[65].Value = model.IsLead;
            parameters[66].Value = model.LeadTime;
            parameters[67].Value = model.VRUrl;
            parameters[68].Value = model.SupplyPutawayDownFlag;
            // The same 1753-01-01 floor as in Add, here at index 69 instead of 70, keeps an unset
            // SupplyPutawayDownTime from being rejected by the datetime column.
            if (model.SupplyPutawayDownTime < new DateTime(1753, 1, 1))
             {
                parameters[69].Value = "1753-01-01";
             }
            else
             {
                parameters[69].Value = model.SupplyPutawayDownTime;
             }
            // Remaining assignments run in array order up to index 79, @PriceMultiple.
            parameters[70].Value = model.SupplyPutawayDownIsRead;
            parameters[71].Value = model.ShopCategoryId;
            parameters[72].Value = model.CommissionPercent;
            parameters[73].Value = model.CommissionAmount;
            parameters[74].Value = model.DeliverSaleQty;
            parameters[75].Value = model.DeliverStockQty;
            parameters[76].Value = model.DeliverVirtualSaleQty;
            parameters[77].Value = model.MarketPriceCalType;
            parameters[78].Value = model.PriceProfit;
            parameters[79].Value = model.PriceMultiple;
            // Zero affected rows, for example when no row has model.Id, gives false even though no
            // error occurred.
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
                // Failures are logged and turned into false, the same result as an update that
                // matched nothing.
                BraveRel.Comm.ExceptionHandler.HandleException(ex);
                return false;
            }
        }

        /// <summary>
        /// update
        /// </summary>
        public virtual bool Update(string setAttSql, string where)
        {
            // Convenience overload that runs the free-form update without a caller transaction.
            return Update(setAttSql, where, null);
        }
        /// <summary>
        /// update
        /// </summary>
        public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
        {
            // Runs a caller-built UPDATE: setAttSql is the text after SET, such as "IsPutaway =
            // 1", and where is the text after WHERE, such as "Id = 5". Both are inserted verbatim,
            // so they must be valid T-SQL for ProductData.
            try
            {
                // with(rowlock) is a SQL Server table hint that asks for row-level locks during
                // the update; the WHERE clause is always present, so an empty where yields invalid
                // SQL and the catch returns false.
                string strSql = string.Format("UPDATE ProductData with(rowlock)  SET {0} WHERE {1}", setAttSql, where);

                // No parameters are bound; all values must already be written into setAttSql and
                // where. The result is true when one or more rows were changed.
                if (ExecuteSqlTran(tran, strSql, new SqlParameter[0]) > 0)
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
                // Any error, including a malformed fragment, is logged and reported as false.
                BraveRel.Comm.ExceptionHandler.HandleException(ex);
                return false;
            }
        }
        /// <summary>
        ///删除数据
        /// </summary>
        public virtual bool Delete(long Id)
        {
            // Convenience overload that deletes by Id without a caller transaction.
            return Delete(Id, null);
        }
        /// <summary>
        ///删除数据
        /// </summary>
        public virtual bool Delete(long Id, SqlTransaction tran)
        {
            // Deletes the row with the given Id and returns true when the helper reports at least
            // one deleted row; a missing Id gives false.
            try
            {
            StringBuilder strSql=new StringBuilder();
            strSql.Append("delete from ProductData ");
            // The key is bound as a BigInt parameter, so only an exact Id match is removed.
            strSql.Append(" where Id=@Id ");
            SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)};
            parameters[0].Value = Id;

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
                // Errors, including ones raised by constraints on the delete, are logged and
                // turned into false.
                BraveRel.Comm.ExceptionHandler.HandleException(ex);
                return false;
            }
        }
        /// <summary>
        /// 批量删除数据
        /// </summary>
        public virtual bool DeleteList(string ids)
        {
            // Convenience overload that deletes a list of ids without a caller transaction.
            return DeleteList(ids, null);
        }
        /// <summary>
        /// 批量删除数据
        /// </summary>
        public virtual bool DeleteList(string ids, SqlTransaction tran)
        {
            // Deletes every row whose Id appears in ids and returns true if any row was removed.
            try
            {
            StringBuilder strSql=new StringBuilder();
            strSql.Append("delete from ProductData ");
            // ids is pasted inside IN ( ), so it must be a comma-separated list of numeric ids
            // such as "3,7,12"; an empty string produces "in ()", which the server rejects and the
            // catch turns into false.
            strSql.Append(" where ID in ("+ids+")  ");
            // The result only says whether anything was deleted: for "3,7,12" with just 3 and 7
            // present, two rows go and the method still returns true.
            if (ExecuteSqlTran(tran, strSql.ToString(), new SqlParameter[0]) > 0)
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
                BraveRel.Comm.ExceptionHandler.HandleException(ex);
                return false;
            }
        }

        /// <summary>
        ///删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where)
        {
            // Convenience overload that deletes by condition without a caller transaction.
            return DeleteByWhere(where, null);
        }
        /// <summary>
        /// 根据条件删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            // Deletes every row matching a caller-supplied condition and returns the affected-row
            // count from ExecuteSqlTran rather than a bool, so callers can see how many products
            // were removed.
            try
            {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from ProductData ");
            // The condition becomes the WHERE clause verbatim; it is always emitted, so the caller
            // must pass a real predicate.
            strSql.Append(string.Format(string.Format(" where {0} ", where)));
            return ExecuteSqlTran(tran, strSql.ToString(), new SqlParameter[0]);
            }
            catch (Exception ex)
            {
                // On failure the count reported is 0, the same as a delete that matched no rows.
                BraveRel.Comm.ExceptionHandler.HandleException(ex);
                return 0;
            }
        }
        /// <summary>
        /// 获取一个对象实体
        /// </summary>
        public virtual BraveRel.Model.ProductData GetModel(long Id)
        {
            // Loads one product by Id into a new model, or returns null when no row matches or
            // when an error occurs.
            try
            {
            StringBuilder strSql=new StringBuilder();
            // The select list names each column explicitly and includes CreateTime, unlike Update;
            // any column added to the table must be added here and in the copy block below to
            // reach the model.
            strSql.Append("select Id, ModelNum, CategoryId, UnitId, BrandId, LabelId, Keyword, OrderIndex, Description, CreateTime, Release, ManufacturersId, IsHomeShow, HomeOrderIndex, ImgName, ImgHash, IsUnit, IsUnit1, Unit1Id, Conversion1, IsUnit2, Unit2Id, AffiliationId, Conversion2, PackingId, Weight, IsSurpassSale, IsAutoSoldout, IsMatch, IsSalesPresell, AttributionTemplateId, Keyword2, CustomerId, ProductCode, MultipleCategoryId, AuditState, Auditor, AuditTime, AuditRemark, SupplierId, CustomType, Barcode, MarketPrice, IsPointProduct, PointLabelId, PointValue, PointStockQty, IsPointAgency, IsPointNormal, CostPrice, IsPointRegister, IsPointDistribution, PointCustomerId, LoadingFee, LoadingFee1, LoadingFee2, IsPutaway, Name , IsToDropship, IsFromSupply, IsSupplyPutawayDown, IsWarranty, WarrantyType, WarrantyTime, IsSpot, SpotTime, IsLead, LeadTime,VRUrl, SupplyPutawayDownFlag, SupplyPutawayDownTime, SupplyPutawayDownIsRead,ShopCategoryId,CommissionPercent,CommissionAmount, DeliverSaleQty, DeliverStockQty, DeliverVirtualSaleQty, MarketPriceCalType, PriceProfit, PriceMultiple ");
            strSql.Append("  from ProductData ");
            strSql.Append(" where Id=@Id ");
            SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)};
            parameters[0].Value = Id;

            // The model is created before the query runs; its property defaults stay in place for
            // every column that comes back NULL.
            BraveRel.Model.ProductData model = new BraveRel.Model.ProductData();
            // Query comes from BaseDal and returns a DataSet; the code reads its first table and,
            // from that, only the first row.
            DataSet ds = Query(strSql.ToString(), parameters);
            // No matching row means the method returns null instead of an empty model.
            if (ds.Tables[0].Rows.Count > 0)
            {
                #region 赋值
                // A NULL column arrives as DBNull, whose ToString gives an empty string; each
                // non-text field is parsed only when that text is non-empty, so NULL leaves the
                // model's default value in place.
                if (ds.Tables[0].Rows[0]["Id"].ToString() != "")
                {
                    model.Id = long.Parse(ds.Tables[0].Rows[0]["Id"].ToString());
                }
                // Text columns are copied through ToString without a check, so a NULL ModelNum,
                // Keyword or similar column becomes an empty string on the model, not null.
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
                    // The datetime is turned into text and parsed back with DateTime.Parse; both
                    // steps run in the same process, so the round trip rebuilds the stored value.
                    model.CreateTime = DateTime.Parse(ds.Tables[0].Rows[0]["CreateTime"].ToString());
                }
                // Bit columns read back as .NET booleans whose text is "True" or "False"; the
                // lowercase comparison matches "true", the check also accepts "1", and any other
                // non-empty text sets the property to false.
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
                if (ds.Tables[0].Rows[0]["ManufacturersId"].ToString() != "")
                {
                    // Guid columns go through their text form and Guid.Parse; a NULL leaves the
                    // model's default Guid untouched.
                    model.ManufacturersId = Guid.Parse(ds.Tables[0].Rows[0]["ManufacturersId"].ToString());
                }
                if (ds.Tables[0].Rows[0]["IsHomeShow"].ToString() != "")
                {
                    if ((ds.Tables[0].Rows[0]["IsHomeShow"].ToString() == "1") || (ds.Tables[0].Rows[0]["IsHomeShow"].ToString().ToLower() == "true"))
                    {
                        model.IsHomeShow = true;
                    }
                    else
                    {
                        model.IsHomeShow = false;
                    }
                }
                if (ds.Tables[0].Rows[0]["HomeOrderIndex"].ToString() != "")
                {
                    model.HomeOrderIndex = int.Parse(ds.Tables[0].Rows[0]["HomeOrderIndex"].ToString());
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
                    // Decimal and money columns are parsed from their text form, so precision is
                    // whatever the column's string representation carries.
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
                model.AffiliationId = ds.Tables[0].Rows[0]["AffiliationId"].ToString();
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
                if (ds.Tables[0].Rows[0]["IsSurpassSale"].ToString() != "")
                {
                    if ((ds.Tables[0].Rows[0]["IsSurpassSale"].ToString() == "1") || (ds.Tables[0].Rows[0]["IsSurpassSale"].ToString().ToLower() == "true"))
                    {
                        model.IsSurpassSale = true;
                    }
                    else
                    {
                        model.IsSurpassSale = false;
                    }
                }
                if (ds.Tables[0].Rows[0]["IsAutoSoldout"].ToString() != "")
                {
                    if ((ds.Tables[0].Rows[0]["IsAutoSoldout"].ToString() == "1") || (ds.Tables[0].Rows[0]["IsAutoSoldout"].ToString().ToLower() == "true"))
                    {
                        model.IsAutoSoldout = true;
                    }
                    else
                    {
                        model.IsAutoSoldout = false;
                    }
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
                if (ds.Tables[0].Rows[0]["IsSalesPresell"].ToString() != "")
                {
                    if ((ds.Tables[0].Rows[0]["IsSalesPresell"].ToString() == "1") || (ds.Tables[0].Rows[0]["IsSalesPresell"].ToString().ToLower() == "true"))
                    {
                        model.IsSalesPresell = true;
                    }
                    else
                    {
                        model.IsSalesPresell = false;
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
                    // When CustomerId is present it is also copied into ProductCustomerId, so both
                    // properties hold the same Guid after loading; a NULL CustomerId leaves both
                    // at their defaults.
                    model.ProductCustomerId = model.CustomerId;
                }
                model.ProductCode = ds.Tables[0].Rows[0]["ProductCode"].ToString();
                model.MultipleCategoryId = ds.Tables[0].Rows[0]["MultipleCategoryId"].ToString();
                if (ds.Tables[0].Rows[0]["AuditState"].ToString() != "")
                {
                    model.AuditState = int.Parse(ds.Tables[0].Rows[0]["AuditState"].ToString());
                }
                model.Auditor = ds.Tables[0].Rows[0]["Auditor"].ToString();
                if (ds.Tables[0].Rows[0]["AuditTime"].ToString() != "")
                {
                    model.AuditTime = DateTime.Parse(ds.Tables[0].Rows[0]["AuditTime"].ToString());
                }
                model.AuditRemark = ds.Tables[0].Rows[0]["AuditRemark"].ToString();
                if (ds.Tables[0].Rows[0]["SupplierId"].ToString() != "")
                {
                    model.SupplierId = Guid.Parse(ds.Tables[0].Rows[0]["SupplierId"].ToString());
                }
                if (ds.Tables[0].Rows[0]["CustomType"].ToString() != "")
                {
                    model.CustomType = int.Parse(ds.Tables[0].Rows[0]["CustomType"].ToString());
                }
                model.Barcode = ds.Tables[0].Rows[0]["Barcode"].ToString();
                if (ds.Tables[0].Rows[0]["MarketPrice"].ToString() != "")
                {
                    model.MarketPrice = decimal.Parse(ds.Tables[0].Rows[0]["MarketPrice"].ToString());
                }
                if (ds.Tables[0].Rows[0]["IsPointProduct"].ToString() != "")
                {
                    if ((ds.Tables[0].Rows[0]["IsPointProduct"].ToString() == "1") || (ds.Tables[0].Rows[0]["IsPointProduct"].ToString().ToLower() == "true"))
                    {
                        model.IsPointProduct = true;
                    }
                    else
                    {
                        model.IsPointProduct = false;
                    }
                }
                model.PointLabelId = ds.Tables[0].Rows[0]["PointLabelId"].ToString();
                if (ds.Tables[0].Rows[0]["PointValue"].ToString() != "")
                {
                    model.PointValue = int.Parse(ds.Tables[0].Rows[0]["PointValue"].ToString());
                }
                if (ds.Tables[0].Rows[0]["PointStockQty"].ToString() != "")
                {
                    model.PointStockQty = int.Parse(ds.Tables[0].Rows[0]["PointStockQty"].ToString());
                }
                if (ds.Tables[0].Rows[0]["IsPointAgency"].ToString() != "")
                {
                    if ((ds.Tables[0].Rows[0]["IsPointAgency"].ToString() == "1") || (ds.Tables[0].Rows[0]["IsPointAgency"].ToString().ToLower() == "true"))
                    {
                        model.IsPointAgency = true;
                    }
                    else
                    {
                        model.IsPointAgency = false;
                    }
                }
                if (ds.Tables[0].Rows[0]["IsPointNormal"].ToString() != "")
                {
                    if ((ds.Tables[0].Rows[0]["IsPointNormal"].ToString() == "1") || (ds.Tables[0].Rows[0]["IsPointNormal"].ToString().ToLower() == "true"))
                    {
                        model.IsPointNormal = true;
                    }
                    else
                    {
                        model.IsPointNormal = false;
                    }
                }
                if (ds.Tables[0].Rows[0]["CostPrice"].ToString() != "")
                {
                    model.CostPrice = decimal.Parse(ds.Tables[0].Rows[0]["CostPrice"].ToString());
                }
                if (ds.Tables[0].Rows[0]["IsPointRegister"].ToString() != "")
                {
                    if ((ds.Tables[0].Rows[0]["IsPointRegister"].ToString() == "1") || (ds.Tables[0].Rows[0]["IsPointRegister"].ToString().ToLower() == "true"))
                    {
                        model.IsPointRegister = true;
                    }
                    else
                    {
                        model.IsPointRegister = false;
                    }
                }
                if (ds.Tables[0].Rows[0]["IsPointDistribution"].ToString() != "")
                {
                    if ((ds.Tables[0].Rows[0]["IsPointDistribution"].ToString() == "1") || (ds.Tables[0].Rows[0]["IsPointDistribution"].ToString().ToLower() == "true"))
                    {
                        model.IsPointDistribution = true;
                    }
                    else
                    {
                        model.IsPointDistribution = false;
                    }
                }
                if (ds.Tables[0].Rows[0]["PointCustomerId"].ToString() != "")
                {
                    model.PointCustomerId = Guid.Parse(ds.Tables[0].Rows[0]["PointCustomerId"].ToString());
                }
                if (ds.Tables[0].Rows[0]["LoadingFee"].ToString() != "")
                {
                    model.LoadingFee = decimal.Parse(ds.Tables[0].Rows[0]["LoadingFee"].ToString());
                }
                if (ds.Tables[0].Rows[0]["LoadingFee1"].ToString() != "")
                {
                    model.LoadingFee1 = decimal.Parse(ds.Tables[0].Rows[0]["LoadingFee1"].ToString());
                }
                if (ds.Tables[0].Rows[0]["LoadingFee2"].ToString() != "")
                {
                    model.LoadingFee2 = decimal.Parse(ds.Tables[0].Rows[0]["LoadingFee2"].ToString());
                }
                if (ds.Tables[0].Rows[0]["IsPutaway"].ToString() != "")
                {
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
                if (ds.Tables[0].Rows[0]["IsToDropship"].ToString() != "")
                {
                    if ((ds.Tables[0].Rows[0]["IsToDropship"].ToString() == "1") || (ds.Tables[0].Rows[0]["IsToDropship"].ToString().ToLower() == "true"))
                    {
                        model.IsToDropship = true;
                    }
                    else
                    {
                        model.IsToDropship = false;
                    }
                }
                if (ds.Tables[0].Rows[0]["IsFromSupply"].ToString() != "")
                {
                    if ((ds.Tables[0].Rows[0]["IsFromSupply"].ToString() == "1") || (ds.Tables[0].Rows[0]["IsFromSupply"].ToString().ToLower() == "true"))
                    {
                        model.IsFromSupply = true;
                    }
                    else
                    {
                        model.IsFromSupply = false;
                    }
                }
                if (ds.Tables[0].Rows[0]["IsSupplyPutawayDown"].ToString() != "")
                {
                    if ((ds.Tables[0].Rows[0]["IsSupplyPutawayDown"].ToString() == "1") || (ds.Tables[0].Rows[0]["IsSupplyPutawayDown"].ToString().ToLower() == "true"))
                    {
                        model.IsSupplyPutawayDown = true;
                    }
                    else
                    {
                        model.IsSupplyPutawayDown = false;
                    }
                }
                if (ds.Tables[0].Rows[0]["IsWarranty"].ToString() != "")
                {
                    if ((ds.Tables[0].Rows[0]["IsWarranty"].ToString() == "1") || (ds.Tables[0].Rows[0]["IsWarranty"].ToString().ToLower() == "true"))
                    {
                        model.IsWarranty = true;
                    }
                    else
                    {
                        model.IsWarranty = false;
                    }
                }
                if (ds.Tables[0].Rows[0]["WarrantyType"].ToString() != "")
                {
                    model.WarrantyType = int.Parse(ds.Tables[0].Rows[0]["WarrantyType"].ToString());
                }
                if (ds.Tables[0].Rows[0]["WarrantyTime"].ToString() != "")
                {
                    model.WarrantyTime = decimal.Parse(ds.Tables[0].Rows[0]["WarrantyTime"].ToString());
                }
                if (ds.Tables[0].Rows[0]["IsSpot"].ToString() != "")
                {
                    if ((ds.Tables[0].Rows[0]["IsSpot"].ToString() == "1") || (ds.Tables[0].Rows[0]["IsSpot"].ToString().ToLower() == "true"))
                    {
                        model.IsSpot = true;
                    }
                    else
                    {
                        model.IsSpot = false;
                    }
                }
                if (ds.Tables[0].Rows[0]["SpotTime"].ToString() != "")
                {
                    model.SpotTime = decimal.Parse(ds.Tables[0].Rows[0]["SpotTime"].ToString());
                }
                if (ds.Tables[0].Rows[0]["IsLead"].ToString() != "")
                {
                    if ((ds.Tables[0].Rows[0]["IsLead"].ToString() == "1") || (ds.Tables[0].Rows[0]["IsLead"].ToString().ToLower() == "true"))
                    {
                        model.IsLead = true;
                    }
                    else
                    {
                        model.IsLead = false;
                    }
                }
                if (ds.Tables[0].Rows[0]["LeadTime"].ToString() != "")
                {
                    model.LeadTime = decimal.Parse(ds.Tables[0].Rows[0]["LeadTime"].ToString());
                }
                model.VRUrl = ds.Tables[0].Rows[0]["VRUrl"].ToString();
                if (ds.Tables[0].Rows[0]["SupplyPutawayDownFlag"].ToString() != "")
                {
                    if ((ds.Tables[0].Rows[0]["SupplyPutawayDownFlag"].ToString() == "1") || (ds.Tables[0].Rows[0]["SupplyPutawayDownFlag"].ToString().ToLower() == "true"))
                    {
                        model.SupplyPutawayDownFlag = true;
                    }
                    else
                    {
                        model.SupplyPutawayDownFlag = false;
                    }
                }
                if (ds.Tables[0].Rows[0]["SupplyPutawayDownTime"].ToString() != "")
                {
                    // Because Add and Update store 1753-01-01 in place of an unset date, a product
                    // saved with DateTime.MinValue comes back here as 1753-01-01, not as MinValue.
                    model.SupplyPutawayDownTime = DateTime.Parse(ds.Tables[0].Rows[0]["SupplyPutawayDownTime"].ToString());
                }
                if (ds.Tables[0].Rows[0]["SupplyPutawayDownIsRead"].ToString() != "")
                {
                    if ((ds.Tables[0].Rows[0]["SupplyPutawayDownIsRead"].ToString() == "1") || (ds.Tables[0].Rows[0]["SupplyPutawayDownIsRead"].ToString().ToLower() == "true"))
                    {
                        model.SupplyPutawayDownIsRead = true;
                    }
                    else
                    {
                        model.SupplyPutawayDownIsRead = false;
                    }
                }
                model.ShopCategoryId = ds.Tables[0].Rows[0]["ShopCategoryId"].ToString();
                if (ds.Tables[0].Rows[0]["CommissionPercent"].ToString() != "")
                {
                    model.CommissionPercent = decimal.Parse(ds.Tables[0].Rows[0]["CommissionPercent"].ToString());
                }
                if (ds.Tables[0].Rows[0]["CommissionAmount"].ToString() != "")
                {
                    model.CommissionAmount = decimal.Parse(ds.Tables[0].Rows[0]["CommissionAmount"].ToString());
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
                if (ds.Tables[0].Rows[0]["MarketPriceCalType"].ToString() != "")
                {
                    model.MarketPriceCalType = int.Parse(ds.Tables[0].Rows[0]["MarketPriceCalType"].ToString());
                }
                if (ds.Tables[0].Rows[0]["PriceProfit"].ToString() != "")
                {
                    model.PriceProfit = decimal.Parse(ds.Tables[0].Rows[0]["PriceProfit"].ToString());
                }
                if (ds.Tables[0].Rows[0]["PriceMultiple"].ToString() != "")
                {
                    model.PriceMultiple = decimal.Parse(ds.Tables[0].Rows[0]["PriceMultiple"].ToString());
                }
                #endregion
                
                // The filled model is returned after all columns in the select list have been
                // copied.
                return model;
            }
            else
            {
                return null;
            }
            }
            catch (Exception ex)
            {
                // Errors from the query or from any Parse call, for example a value that does not
                // fit its target type, are logged and reported as null, the same as "not found".
                BraveRel.Comm.ExceptionHandler.HandleException(ex);
                return null;
            }
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual DataTable GetList(string strWhere)
        {
            // Returns all columns of the rows matching a raw condition as a DataTable, or null on
            // error.
            try
            {
            StringBuilder strSql=new StringBuilder();
            strSql.Append("select * ");
            strSql.Append(" FROM ProductData ");
            // A null strWhere throws here and the catch returns null; an empty or blank one
            // returns the whole table.
            if(strWhere.Trim()!="")
            {
                strSql.Append(" where "+strWhere);
            }
            // Query without parameters; the result is the first DataTable of the returned DataSet.
            return Query(strSql.ToString()).Tables[0];
            }
            catch (Exception ex)
            {
                BraveRel.Comm.ExceptionHandler.HandleException(ex);
                return null;
            }
        }
        /// <summary>
        /// 获得前几行数据
        /// </summary>
        public virtual DataTable GetList(int top, string fileNames, string strWhere, string orderBy)
        {
            // Builds "select [top N] <fields> FROM ProductData [where ...] order by ..." from
            // caller text and returns the first result table, or null on error.
            try
            {
            StringBuilder strSql=new StringBuilder();
            strSql.Append("select ");
            // Only a positive top adds a TOP clause, so 0 or a negative value returns every
            // matching row; top = 20 yields "select  top 20 ...".
            if(top>0)
            {
                strSql.Append(" top "+top);
            }
            // fileNames is the select list, such as "Id, Name" or "*", inserted verbatim between
            // SELECT and FROM.
            strSql.Append(" "+fileNames+" FROM  ProductData ");
            if(strWhere.Trim()!="")
            {
                strSql.Append(" where "+strWhere);
            }
            // The ORDER BY clause is always added, so orderBy must name at least one column or
            // expression; an empty string makes the query fail and the method return null.
            strSql.Append(" order by " + orderBy);
            return Query(strSql.ToString()).Tables[0];
            }
            catch (Exception ex)
            {
                BraveRel.Comm.ExceptionHandler.HandleException(ex);
                return null;
            }
        }

        /// <summary>
        /// 根据分页获取数据列表
        /// </summary>
        public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex,out int Counts)
        {
            // Paged read of all columns: table name and "*" go to the inherited GetListByPager,
            // which fills Counts and returns the requested page.
            try
            {
                // The paging itself, including how pageIndex is counted and how Counts is
                // computed, is done in GetListByPager; this overload only fixes the table and the
                // column list.
                return GetListByPager("ProductData", "*", strWhere, orderBy, pageSize, pageIndex,out Counts);
            }
            catch (Exception ex)
            {
                BraveRel.Comm.ExceptionHandler.HandleException(ex);
                // An out parameter must be set on every path, so the error path reports 0 rows
                // along with a null table.
                Counts = 0;
                return null;
            }
        }

        /// <summary>
        /// 根据分页获取数据列表
        /// </summary>
        public virtual DataTable GetList(string fldName,string strWhere, string orderBy, int pageSize, int pageIndex,out int Counts)
        {
            // Same paged read as the overload above, but fldName chooses which columns are
            // returned instead of all of them.
            try
            {
                return GetListByPager("ProductData", fldName, strWhere, orderBy, pageSize, pageIndex,out Counts);
            }
            catch (Exception ex)
            {
                BraveRel.Comm.ExceptionHandler.HandleException(ex);
                // On failure Counts is set to 0 and the table returned is null, matching the other
                // paged overload.
                Counts = 0;
                return null;
            }
        }
    }
}
