/*
 * Reads and writes rows of the FloorDetail table through the helpers inherited from BaseDal:
 * Exists, ExecuteSqlTran, Query and GetListByPager. Each method builds a SQL string, binds typed
 * SqlParameters where a value comes from an id or a model, and hands the text to one of those
 * helpers. A caller can pass its own SqlTransaction, and the overloads without one forward null.
 * Rows come back as DataTables or, through DataRowToModel, as Model.FloorDetail objects. Inside
 * the try blocks, any exception goes to ExceptionHandler.HandleException and becomes false, 0 or
 * null. ProductInforString builds a product's display name and code from product and spec lookups.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using BraveRel.Model;

namespace BraveRel.DAL
{
	/// <summary>
	/// 数据访问类:FloorDetail
	/// </summary>
	public class FloorDetail : BaseDal
	{
		public FloorDetail() : base(null) { }
		public FloorDetail(string dbname) : base(dbname) { }
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(long Id, SqlTransaction tran = null)
		{
			// Counts rows with this Id using a bound BigInt parameter, and passes tran (null by
			// default) to BaseDal.Exists with the query. After a reported exception the answer is
			// false, the same as for a missing row.
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("select count(1) from FloorDetail");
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
				strSql.Append("select count(1) from FloorDetail");
				// where is added after the keyword as raw SQL text. An empty or whitespace string
				// counts the whole table. A null string throws on Trim and lands in the catch,
				// which returns false.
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
		public virtual bool Add(BraveRel.Model.FloorDetail model)
		{
			return Add(model, null);
		}
		/// <summary>
		/// 带事务的增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.FloorDetail model, SqlTransaction tran)
		{
			// Inserts one row inside the given transaction, or with a null transaction when called
			// through the one-argument overload.
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("insert into FloorDetail(");
				// Id is left out of this list. The 21 columns line up, in the same order, with the
				// value placeholders, the parameter array and the index assignments below.
				strSql.Append("[FloorClass],[FloorName],[ProductId],[PromotionMainId],[IsNoLinkProduct],[IsNoLink],[ManufacturersId],[AffidataId],[LivingStyle],[FloorId],[ItemId],[ImgUrl],[LinkUrl],[SortNumber],[Type],[Flag],[ImgText],[ParameterFloorId],[Value1],[Value2],[Value3]");
				strSql.Append(") values (");
				strSql.Append("@FloorClass,@FloorName,@ProductId,@PromotionMainId,@IsNoLinkProduct,@IsNoLink,@ManufacturersId,@AffidataId,@LivingStyle,@FloorId,@ItemId,@ImgUrl,@LinkUrl,@SortNumber,@Type,@Flag,@ImgText,@ParameterFloorId,@Value1,@Value2,@Value3");
				strSql.Append(") ");
				// The batch ends by selecting @@IDENTITY. This method only compares
				// ExecuteSqlTran's return with zero and never copies the new key into model.Id.
				strSql.Append(";select @@IDENTITY");
				// The NVarChar parameters have no declared size, so SqlClient sizes each one from
				// the value it is given.
				SqlParameter[] parameters = {
					new SqlParameter("@FloorClass", SqlDbType.Int,4),
					new SqlParameter("@FloorName", SqlDbType.NVarChar),
					new SqlParameter("@ProductId", SqlDbType.BigInt,8),
					new SqlParameter("@PromotionMainId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@IsNoLinkProduct", SqlDbType.Bit,1),
					new SqlParameter("@IsNoLink", SqlDbType.Bit,1),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@AffidataId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@LivingStyle", SqlDbType.Int,4),
					new SqlParameter("@FloorId", SqlDbType.BigInt,8),
					new SqlParameter("@ItemId", SqlDbType.NVarChar),
					new SqlParameter("@ImgUrl", SqlDbType.NVarChar),
					new SqlParameter("@LinkUrl", SqlDbType.NVarChar),
					new SqlParameter("@SortNumber", SqlDbType.Int,4),
					new SqlParameter("@Type", SqlDbType.Int,4),
					new SqlParameter("@Flag", SqlDbType.Int,4),
					new SqlParameter("@ImgText", SqlDbType.NVarChar),
					new SqlParameter("@ParameterFloorId", SqlDbType.BigInt,8),
					new SqlParameter("@Value1", SqlDbType.NVarChar),
					new SqlParameter("@Value2", SqlDbType.NVarChar),
					new SqlParameter("@Value3", SqlDbType.NVarChar)};
				// Values are assigned by position, and the placeholders bind by name. A new column
				// must go in the SQL text, the array and this list, all at matching positions.
				parameters[0].Value = model.FloorClass;
				parameters[1].Value = model.FloorName;
				parameters[2].Value = model.ProductId;
				parameters[3].Value = model.PromotionMainId;
				parameters[4].Value = model.IsNoLinkProduct;
				parameters[5].Value = model.IsNoLink;
				parameters[6].Value = model.ManufacturersId;
				parameters[7].Value = model.AffidataId;
				parameters[8].Value = model.LivingStyle;
				parameters[9].Value = model.FloorId;
				parameters[10].Value = model.ItemId;
				parameters[11].Value = model.ImgUrl;
				parameters[12].Value = model.LinkUrl;
				parameters[13].Value = model.SortNumber;
				parameters[14].Value = model.Type;
				parameters[15].Value = model.Flag;
				parameters[16].Value = model.ImgText;
				parameters[17].Value = model.ParameterFloorId;
				parameters[18].Value = model.Value1;
				parameters[19].Value = model.Value2;
				parameters[20].Value = model.Value3;
				// True when ExecuteSqlTran returns a number above zero. An exception is reported
				// and gives false.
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
		public virtual bool Update(BraveRel.Model.FloorDetail model)
		{
			return Update(model, null);
		}
		/// <summary>
		/// 带事务的更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.FloorDetail model, SqlTransaction tran)
		{
			// Overwrites every data column of the row whose Id equals model.Id. A model whose
			// fields were never set still writes their current values over the stored ones.
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("update FloorDetail set ");
				strSql.Append(" [FloorClass] = @FloorClass , ");
				strSql.Append(" [FloorName] = @FloorName , ");
				strSql.Append(" [ProductId] = @ProductId , ");
				strSql.Append(" [PromotionMainId] = @PromotionMainId , ");
				strSql.Append(" [IsNoLinkProduct] = @IsNoLinkProduct , ");
				strSql.Append(" [IsNoLink] = @IsNoLink , ");
				strSql.Append(" [ManufacturersId] = @ManufacturersId , ");
				strSql.Append(" [AffidataId] = @AffidataId , ");
				strSql.Append(" [LivingStyle] = @LivingStyle , ");
				strSql.Append(" [FloorId] = @FloorId , ");
				strSql.Append(" [ItemId] = @ItemId , ");
				strSql.Append(" [ImgUrl] = @ImgUrl , ");
				strSql.Append(" [LinkUrl] = @LinkUrl , ");
				strSql.Append(" [SortNumber] = @SortNumber , ");
				strSql.Append(" [Type] = @Type , ");
				strSql.Append(" [Flag] = @Flag , ");
				strSql.Append(" [ImgText] = @ImgText , ");
				strSql.Append(" [ParameterFloorId] = @ParameterFloorId , ");
				strSql.Append(" [Value1] = @Value1 , ");
				strSql.Append(" [Value2] = @Value2 , ");
				strSql.Append(" [Value3] = @Value3 ");
				strSql.Append(" where Id = @Id ");
				SqlParameter[] parameters = {
					new SqlParameter("@FloorClass", SqlDbType.Int,4),
					new SqlParameter("@FloorName", SqlDbType.NVarChar),
					new SqlParameter("@ProductId", SqlDbType.BigInt,8),
					new SqlParameter("@PromotionMainId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@IsNoLinkProduct", SqlDbType.Bit,1),
					new SqlParameter("@IsNoLink", SqlDbType.Bit,1),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@AffidataId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@LivingStyle", SqlDbType.Int,4),
					new SqlParameter("@FloorId", SqlDbType.BigInt,8),
					new SqlParameter("@ItemId", SqlDbType.NVarChar),
					new SqlParameter("@ImgUrl", SqlDbType.NVarChar),
					new SqlParameter("@LinkUrl", SqlDbType.NVarChar),
					new SqlParameter("@SortNumber", SqlDbType.Int,4),
					new SqlParameter("@Type", SqlDbType.Int,4),
					new SqlParameter("@Flag", SqlDbType.Int,4),
					new SqlParameter("@ImgText", SqlDbType.NVarChar),
					new SqlParameter("@ParameterFloorId", SqlDbType.BigInt,8),
					new SqlParameter("@Value1", SqlDbType.NVarChar),
					new SqlParameter("@Value2", SqlDbType.NVarChar),
					new SqlParameter("@Value3", SqlDbType.NVarChar),
					new SqlParameter("@Id", SqlDbType.BigInt,8)};
				parameters[0].Value = model.FloorClass;
				parameters[1].Value = model.FloorName;
				parameters[2].Value = model.ProductId;
				parameters[3].Value = model.PromotionMainId;
				parameters[4].Value = model.IsNoLinkProduct;
				parameters[5].Value = model.IsNoLink;
				parameters[6].Value = model.ManufacturersId;
				parameters[7].Value = model.AffidataId;
				parameters[8].Value = model.LivingStyle;
				parameters[9].Value = model.FloorId;
				parameters[10].Value = model.ItemId;
				parameters[11].Value = model.ImgUrl;
				parameters[12].Value = model.LinkUrl;
				parameters[13].Value = model.SortNumber;
				parameters[14].Value = model.Type;
				parameters[15].Value = model.Flag;
				parameters[16].Value = model.ImgText;
				parameters[17].Value = model.ParameterFloorId;
				parameters[18].Value = model.Value1;
				parameters[19].Value = model.Value2;
				parameters[20].Value = model.Value3;
				// @Id is the 22nd parameter and only picks the row. Id itself is not in the SET
				// list, so the key never changes.
				parameters[21].Value = model.Id;
				// Gives false when ExecuteSqlTran returns zero, for example when no row has that
				// Id.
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
				// Both parts are inserted as raw SQL. For example, setAttSql "Flag=1" with where
				// "FloorId=7" runs "UPDATE FloorDetail SET Flag=1 WHERE FloorId=7".
				string sqlStr = string.Format("UPDATE FloorDetail SET {0} WHERE {1}", setAttSql, where);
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
				// Deletes by key with a bound BigInt parameter. False covers both a missing row
				// and a reported error.
				StringBuilder strSql = new StringBuilder();
				strSql.Append("delete from FloorDetail ");
				strSql.Append(" where Id = @Id ");
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8) };
				parameters[0].Value = Id;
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
				strSql.Append("delete from FloorDetail ");
				// ids is placed as raw text inside the IN list. For example, "3,5,8" gives "where
				// Id in (3,5,8)". An empty string leaves an empty list, which SQL Server rejects,
				// so the catch returns false.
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
				strSql.Append("delete from FloorDetail ");
				// Returns ExecuteSqlTran's count unchanged. The 0 from the catch looks the same as
				// a condition that matched no rows.
				strSql.Append(string.Format(" where {0} ", where));
				return ExecuteSqlTran(tran, strSql.ToString());
			}
			catch (Exception e)
			{
				BraveRel.Comm.ExceptionHandler.HandleException(e);
				return 0;
			}
		}
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public virtual BraveRel.Model.FloorDetail GetModel(long Id)
		{
			try
			{
				// Selects every column for the Id and maps only the first row, through
				// DataRowToModel. Null means either no row was found or an exception was reported.
				StringBuilder strSql = new StringBuilder();
				strSql.Append("select * from FloorDetail ");
				strSql.Append(" where Id = @Id ");
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8) };
				parameters[0].Value = Id;
				DataSet ds = Query(strSql.ToString(), parameters);
				if (ds.Tables[0].Rows.Count > 0)
				{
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
		public virtual BraveRel.Model.FloorDetail DataRowToModel(DataRow row)
		{
			// Starts from a new model, so columns that are missing or empty keep the model's
			// defaults. A null row returns that default model rather than null. Each row[name]
			// lookup throws if the row's table lacks the column. This method has no catch, so such
			// errors go to the caller, which is the catch in GetModel when called from there.
			BraveRel.Model.FloorDetail model = new BraveRel.Model.FloorDetail();
			if (row != null)
			{
				// A database NULL arrives as DBNull. It is not null but prints as "", so the
				// empty-string test is what keeps NULLs away from int.Parse. Text columns that
				// check only for null receive "" for a NULL.
				if (row["FloorClass"] != null && row["FloorClass"].ToString() != "")
				{
					model.FloorClass = int.Parse(row["FloorClass"].ToString());
				}
				if (row["FloorName"] != null)
				{
					model.FloorName = row["FloorName"].ToString();
				}
				if (row["ProductId"] != null && row["ProductId"].ToString() != "")
				{
					model.ProductId = long.Parse(row["ProductId"].ToString());
				}
				if (row["PromotionMainId"] != null && row["PromotionMainId"].ToString() != "")
				{
					// Parses the text form of the column value. A GUID column prints in a form
					// Guid.Parse accepts, and any other text throws.
					model.PromotionMainId = Guid.Parse(row["PromotionMainId"].ToString());
				}
				if (row["IsNoLinkProduct"] != null && row["IsNoLinkProduct"].ToString() != "")
				{
					// Accepts "1" or "true" in any casing. A bit column read as bool prints
					// "True", which lowercases to "true". "False" or "0" sets false.
					if ((row["IsNoLinkProduct"].ToString() == "1") || (row["IsNoLinkProduct"].ToString().ToLower() == "true"))
					{
						model.IsNoLinkProduct = true;
					}
					else
					{
						model.IsNoLinkProduct = false;
					}
				}
				if (row["IsNoLink"] != null && row["IsNoLink"].ToString() != "")
				{
					if ((row["IsNoLink"].ToString() == "1") || (row["IsNoLink"].ToString().ToLower() == "true"))
					{
						model.IsNoLink = true;
					}
					else
					{
						model.IsNoLink = false;
					}
				}
				if (row["ManufacturersId"] != null && row["ManufacturersId"].ToString() != "")
				{
					model.ManufacturersId = Guid.Parse(row["ManufacturersId"].ToString());
				}
				if (row["AffidataId"] != null && row["AffidataId"].ToString() != "")
				{
					model.AffidataId = Guid.Parse(row["AffidataId"].ToString());
				}
				if (row["LivingStyle"] != null && row["LivingStyle"].ToString() != "")
				{
					model.LivingStyle = int.Parse(row["LivingStyle"].ToString());
				}
				// Id is read back here even though Add never writes it, so models from this method
				// carry the stored key.
				if (row["Id"] != null && row["Id"].ToString() != "")
				{
					model.Id = long.Parse(row["Id"].ToString());
				}
				if (row["FloorId"] != null && row["FloorId"].ToString() != "")
				{
					model.FloorId = long.Parse(row["FloorId"].ToString());
				}
				if (row["ItemId"] != null)
				{
					model.ItemId = row["ItemId"].ToString();
				}
				if (row["ImgUrl"] != null)
				{
					model.ImgUrl = row["ImgUrl"].ToString();
				}
				if (row["LinkUrl"] != null)
				{
					model.LinkUrl = row["LinkUrl"].ToString();
				}
				if (row["SortNumber"] != null && row["SortNumber"].ToString() != "")
				{
					model.SortNumber = int.Parse(row["SortNumber"].ToString());
				}
				if (row["Type"] != null && row["Type"].ToString() != "")
				{
					model.Type = int.Parse(row["Type"].ToString());
				}
				if (row["Flag"] != null && row["Flag"].ToString() != "")
				{
					model.Flag = int.Parse(row["Flag"].ToString());
				}
				if (row["ImgText"] != null)
				{
					model.ImgText = row["ImgText"].ToString();
				}
				if (row["ParameterFloorId"] != null && row["ParameterFloorId"].ToString() != "")
				{
					model.ParameterFloorId = long.Parse(row["ParameterFloorId"].ToString());
				}
				if (row["Value1"] != null)
				{
					model.Value1 = row["Value1"].ToString();
				}
				if (row["Value2"] != null)
				{
					model.Value2 = row["Value2"].ToString();
				}
				if (row["Value3"] != null)
				{
					model.Value3 = row["Value3"].ToString();
				}
			}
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
				strSql.Append(" FROM FloorDetail ");
				// A null strWhere throws on Trim, and the catch then returns null. Otherwise the
				// first table of Query's DataSet is returned.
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
				// With top 0 or below, no TOP clause is added. For example, top 5, fileNames
				// "Id,ImgUrl", strWhere "FloorId=3" and orderBy "SortNumber" give "select  top 5
				// Id,ImgUrl FROM FloorDetail  where FloorId=3 order by SortNumber".
				if (top > 0)
				{
					strSql.Append(" top " + top);
				}
				strSql.Append(" " + fileNames + " FROM FloorDetail ");
				if (strWhere.Trim() != "")
				{
					strSql.Append(" where " + strWhere);
				}
				// The ORDER BY clause is always added, so callers must pass a non-empty ordering
				// expression.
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
				// BaseDal.GetListByPager does the paging over all columns and fills Counts, whose
				// summary above gives it as the total row count.
				return GetListByPager("FloorDetail", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
			}
			catch (Exception e)
			{
				BraveRel.Comm.ExceptionHandler.HandleException(e);
				// An out parameter must be assigned on every path, so the catch sets Counts to 0
				// before returning null.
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
				// Same as the overload above, except that fldName is used as the select list
				// instead of "*".
				return GetListByPager("FloorDetail", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
			}
			catch (Exception e)
			{
				BraveRel.Comm.ExceptionHandler.HandleException(e);
				Counts = 0;
				return null;
			}
		}
		#endregion  BasicMethod

        //获取商品信息
        public virtual RetData ProductInforString(long ProductId)
        {
            // This method has no try block, so exceptions from the lookups or from long.Parse
            // reach the caller. The local named ProductData holds a ProductSpecData instance, and
            // the model type below is written out in full as BraveRel.Model.ProductData.
            ProductData bll = new ProductData();
            ProductSpecData ProductData = new ProductSpecData();
            ProductSpecName psnBLL = new ProductSpecName();
            ProductSpecValue psvBLL = new ProductSpecValue();

            RetData RData = new RetData();

            BraveRel.Model.ProductData model = bll.GetModel(ProductId);

            System.String name = "";
            System.String code = "";

            String SpecName = "";
            String SpecValue = "";

            int ProductSpecNum = 0;

            // When no product has this Id, Name and Code both stay empty strings.
            if (model != null) {

                {
                    // Finds spec rows whose productId matches. Only the first row's specNameId and
                    // specValueId are looked up, and long.Parse throws if either one is empty.
                    System.String sqlWhere1 = string.Format(" productId='{0}' ", ProductId.ToString());
                    DataTable ProductSpecDataD = ProductData.GetList(sqlWhere1);

                    if (ProductSpecDataD != null && ProductSpecDataD.Rows.Count > 0) {
                        BraveRel.Model.ProductSpecName ptn = psnBLL.GetModel(long.Parse(ProductSpecDataD.Rows[0]["specNameId"].ToString().Trim()));
                        if (ptn != null) {

                            SpecName = ptn.Name;
                        }

                        BraveRel.Model.ProductSpecValue ptv = psvBLL.GetModel(long.Parse(ProductSpecDataD.Rows[0]["specValueId"].ToString().Trim()));

                        if (ptv != null) {

                            SpecValue = ptv.Value;
                        }
                    }

                }


                {
                    // Counts the spec rows that share the product's AffiliationId. That count
                    // becomes the number of specs shown in the code text.
                    System.String sqlWhere1 = string.Format(" affiliationId='{0}' ", model.AffiliationId.ToString());
                    DataTable ProductSpecDataD = ProductData.GetList(sqlWhere1);

                    if (ProductSpecDataD != null && ProductSpecDataD.Rows.Count > 0) {
                        ProductSpecNum = ProductSpecDataD.Rows.Count;
                    }


                }


              

                // For example, ProductCode "A100" with 3 matching rows gives "编码：A100 (3种规格）".
                // With no rows it is just "编码：A100".
                if (ProductSpecNum > 0) {
                    code = "编码：" + model.ProductCode + " (" + ProductSpecNum + "种规格）";
                } else {
                    code = "编码：" + model.ProductCode;
                }

                // The bracket is added only when both the spec name and the spec value were found.
                // For example, Name "Sofa", SpecName "Color" and SpecValue "Red" give "Sofa 【Color
                // Red】".
                if (SpecName != "" && SpecValue != "") {
                    name = model.Name + " 【" + SpecName + " " + SpecValue + "】";
                } else {
                    name = model.Name;
                }

            }

            RData.Name = name;
            RData.Code = code;

            return RData;

        }
	}
}
