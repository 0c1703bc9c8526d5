/*
 * Reads and writes rows of the FloorDetailDraft table using the same BaseDal helpers and the same
 * pattern. Inside the wrapped methods, an exception is passed to ExceptionHandler.HandleException
 * and becomes false, 0 or null. Unlike the FloorDetail class, inserts write a caller-supplied Id,
 * string parameters have fixed sizes, and GetModel maps its single row inline. Overloads without a
 * transaction forward null to the versions that take one. The class also builds product display
 * text and can run any SQL text it is given.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using BraveRel.Comm;
using BraveRel.Model;
namespace BraveRel.DAL
{
	/// <summary>
	/// 数据访问类:FloorDetailDraft
	/// </summary>
    public partial class FloorDetailDraft:BaseDal
	{
        public FloorDetailDraft() : base(null) { }
        public FloorDetailDraft(string dbname) : base(dbname) { }
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(Int64 Id, SqlTransaction tran = null)
		{
          
			try
			{
		// Counts rows with this Id using a bound BigInt parameter. tran defaults to null and goes
		// to BaseDal.Exists with the query. An exception is reported and gives false.
		StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(1) from FloorDetailDraft");
			strSql.Append(" where ");
						strSql.Append(" Id = @Id  ");
			SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
			parameters[0].Value = Id;

			return Exists(tran, strSql.ToString(),parameters);
}	
  catch (Exception exp)
{ 
   ExceptionHandler.HandleException(exp); 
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
		StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(1) from FloorDetailDraft");
		// where is added as raw SQL text. Whitespace counts the whole table, and a null string
		// throws on Trim, which ends in false.
		if(where.Trim()!="")
		{   
		strSql.Append(" where "+where);
         }
			return Exists(strSql.ToString(), null);
} 
  catch (Exception exp)
{ 
   ExceptionHandler.HandleException(exp); 
   return false;
} 
		}
        		
             
        /// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.FloorDetailDraft model)
		{
            return Add(model,null);
} 
        
        /// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.FloorDetailDraft model,SqlTransaction  tran )
		{
          
			// Inserts one draft row, inside tran when one is given.
			try
			{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into FloorDetailDraft(");			
            // Id is written as given, so the caller must set model.Id before calling. Nothing
            // reads a generated key back.
            strSql.Append("Id,FloorId,ItemId,ImgUrl,LinkUrl,SortNumber,Type,Flag,ImgText,ParameterFloorId,Value1,Value2,Value3");
			strSql.Append(") values (");
			strSql.Append("@Id,@FloorId,@ItemId,@ImgUrl,@LinkUrl,@SortNumber,@Type,@Flag,@ImgText,@ParameterFloorId,@Value1,@Value2,@Value3");            
			strSql.Append(") ");
			// These sizes cap what is sent: ItemId 50, ImgUrl and ImgText 100 and LinkUrl 1000
			// VarChar characters, and Value1 to Value3 200 NVarChar characters. Longer strings are
			// cut to those lengths when transmitted.
			SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@FloorId", SqlDbType.BigInt,8),
					new SqlParameter("@ItemId", SqlDbType.VarChar,50),
					new SqlParameter("@ImgUrl", SqlDbType.VarChar,100),
					new SqlParameter("@LinkUrl", SqlDbType.VarChar,1000),
					new SqlParameter("@SortNumber", SqlDbType.Int,4),
					new SqlParameter("@Type", SqlDbType.Int,4),
					new SqlParameter("@Flag", SqlDbType.Int,4),
					new SqlParameter("@ImgText", SqlDbType.VarChar,100),	
                    new SqlParameter("@ParameterFloorId", SqlDbType.BigInt,8),
                    new SqlParameter("@Value1", SqlDbType.NVarChar,200),
					new SqlParameter("@Value2", SqlDbType.NVarChar,200),
                    new SqlParameter("@Value3", SqlDbType.NVarChar,200)};

			// Assignment is by position, matching the array order above. A new column needs
			// matching entries in the SQL text, the array and here.
			parameters[0].Value = model.Id;
			parameters[1].Value = model.FloorId;
			parameters[2].Value = model.ItemId;
			parameters[3].Value = model.ImgUrl;
			parameters[4].Value = model.LinkUrl;
			parameters[5].Value = model.SortNumber;
			parameters[6].Value = model.Type;
			parameters[7].Value = model.Flag;
			parameters[8].Value = model.ImgText;
            parameters[9].Value = model.ParameterFloorId;
            parameters[10].Value = model.Value1;
            parameters[11].Value = model.Value2;
            parameters[12].Value = model.Value3;
            // True only when ExecuteSqlTran returns a number above zero.
            if (ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0) {
                return true;
            } else {
                return false;
            }
	
}
  catch (Exception exp)
{ 
   ExceptionHandler.HandleException(exp); 
   return false;
} 
		}
		
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.FloorDetailDraft model)
		{
            return Update(model, null);         
		}

		/// <summary>
		/// 更新一条数据，并加入事务操作
		/// </summary>
        public virtual bool Update(BraveRel.Model.FloorDetailDraft model, SqlTransaction tran)
		{
          
			// Rewrites all twelve data columns of the row that model.Id selects. The SET list also
			// assigns Id from the same @Id value, which leaves the key unchanged.
			try
			{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update FloorDetailDraft set ");
			
							strSql.Append(" Id = @Id , ");
							strSql.Append(" FloorId = @FloorId , ");
							strSql.Append(" ItemId = @ItemId , ");
							strSql.Append(" ImgUrl = @ImgUrl , ");
							strSql.Append(" LinkUrl = @LinkUrl , ");
							strSql.Append(" SortNumber = @SortNumber , ");
							strSql.Append(" Type = @Type , ");
							strSql.Append(" Flag = @Flag , ");
							strSql.Append(" ImgText = @ImgText , ");
							strSql.Append(" ParameterFloorId = @ParameterFloorId , ");
							strSql.Append(" Value1 = @Value1 , ");
							strSql.Append(" Value2 = @Value2 , ");
							strSql.Append(" Value3 = @Value3  ");
						strSql.Append(" where ");
 						strSql.Append(" Id = @Id  ");
SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@FloorId", SqlDbType.BigInt,8),
					new SqlParameter("@ItemId", SqlDbType.VarChar,50),
					new SqlParameter("@ImgUrl", SqlDbType.VarChar,100),
					new SqlParameter("@LinkUrl", SqlDbType.VarChar,1000),
					new SqlParameter("@SortNumber", SqlDbType.Int,4),
					new SqlParameter("@Type", SqlDbType.Int,4),
					new SqlParameter("@Flag", SqlDbType.Int,4),
					new SqlParameter("@ImgText", SqlDbType.VarChar,100),	
                    new SqlParameter("@ParameterFloorId", SqlDbType.BigInt,8),
                     new SqlParameter("@Value1", SqlDbType.NVarChar,200),
					new SqlParameter("@Value2", SqlDbType.NVarChar,200),
                     new SqlParameter("@Value3", SqlDbType.NVarChar,200)};
			
			// Index 0 is @Id, which is used both in the SET list and in the WHERE clause.
			parameters[0].Value = model.Id;
			parameters[1].Value = model.FloorId;
			parameters[2].Value = model.ItemId;
			parameters[3].Value = model.ImgUrl;
			parameters[4].Value = model.LinkUrl;
			parameters[5].Value = model.SortNumber;
			parameters[6].Value = model.Type;
			parameters[7].Value = model.Flag;
			parameters[8].Value = model.ImgText;
			parameters[9].Value = model.ParameterFloorId;
            parameters[10].Value = model.Value1;
            parameters[11].Value = model.Value2;
            parameters[12].Value = model.Value3;

            if (ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0) { return true; } else { return false; }
			
            
}
  catch (Exception exp)
{
    ExceptionHandler.HandleException(exp);
    return false; 
} 
		}

        /// <summary>
        /// 更新一条数据，并设置更新条件
        /// </summary>
        /// <param name="setAttSql"></param>//设置更新值
        /// <param name="where"></param>//条件
        public virtual bool Update(string setAttSql, string where)
        {
            return Update(setAttSql, where, null);        
        }

        /// <summary>
        /// 更新一条数据，并设置更新条件
        /// </summary>
        /// <param name="setAttSql"></param>//设置更新值
        /// <param name="where"></param>//条件
        /// <param name="tran"></param>//事务  
        public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
        {

            try
            {

                // Both strings are inserted as raw SQL. For example, "Flag=1" and "FloorId=7" give
                // "UPDATE FloorDetailDraft  SET Flag=1 WHERE FloorId=7". An empty parameter array
                // is passed because the text has no placeholders.
                string strSql = string.Format("UPDATE FloorDetailDraft  SET {0} WHERE {1}", setAttSql, where);
              

                if (ExecuteSqlTran(tran, strSql, new SqlParameter[] { }) > 0) { return true; } else { return false; }
            }
            catch (Exception exp)
            {
               ExceptionHandler.HandleException(exp);
                return false;
            }
        }
		#endregion  BasicMethod
		#region  ExtensionMethod
        /// <summary>
		/// 删除一条数据
		/// </summary>
		public virtual bool Delete(Int64 Id)
		{
             return Delete(Id, null);          
		}
        /// <summary>
		/// 删除一条数据
		/// </summary>
		public virtual bool Delete(Int64 Id,SqlTransaction tran)
		{
          
			try
			{
			 
			// Deletes by key with a bound parameter. False covers both no matching row and a
			// reported error.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from FloorDetailDraft ");
			strSql.Append(" where Id=@Id ");
			SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
			parameters[0].Value = Id;

            if (ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0) { return true; } else { return false; } 

}
  catch (Exception exp)
{
    ExceptionHandler.HandleException(exp);
    return false; 
} 
		}
		 /// <summary>
		/// 批量删除数据
		/// </summary>
		public virtual bool DeleteList(string ids )
		{
            return DeleteList(ids, null);
		}

        /// <summary>
		/// 批量删除数据
		/// </summary>
        public virtual bool DeleteList(string ids, SqlTransaction tran)
        {

            try
            {

                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from FloorDetailDraft ");
                // ids becomes a raw IN list. For example, "4,9" deletes rows with ID 4 and 9. An
                // empty string makes the statement fail, and the catch returns false.
                strSql.Append(" where ID in (" + ids + ")  ");

                if (ExecuteSqlTran(tran, strSql.ToString(), new SqlParameter[] { }) > 0) { return true; } else { return false; }

            }
            catch (Exception exp)
            {
                ExceptionHandler.HandleException(exp);
                return false;
            }
        }

        /// <summary>
		/// 批量删除数据
		/// </summary>
        public virtual int DeleteByWhere(string where)
        {
            return DeleteByWhere(where, null);
        }
        /// <summary>
        /// 批量删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {

            try
            {

                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from FloorDetailDraft ");
                strSql.Append(string.Format(string.Format(" where {0} ", where)));

                // Returns ExecuteSqlTran's count unchanged. The 0 from the catch looks the same as
                // a condition that matched nothing.
                return ExecuteSqlTran(tran, strSql.ToString(), new SqlParameter[] { });
            }
            catch (Exception exp)
            {
                ExceptionHandler.HandleException(exp);
                return 0;
            }
        }

        /// <summary>
		/// 得到一个对象实体
		/// </summary>
		public virtual BraveRel.Model.FloorDetailDraft GetModel(Int64 Id)
		{
            
			try
			{
			StringBuilder strSql=new StringBuilder();
			// Names the 13 columns explicitly. Only the first row of the result is mapped.
			strSql.Append("select Id, FloorId, ItemId, ImgUrl, LinkUrl, SortNumber, Type, Flag, ImgText, ParameterFloorId, Value1, Value2, Value3  ");
			strSql.Append("  from FloorDetailDraft ");
			strSql.Append(" where Id=@Id ");
			SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
			parameters[0].Value = Id;

			BraveRel.Model.FloorDetailDraft model=new BraveRel.Model.FloorDetailDraft();
			DataSet ds=Query(strSql.ToString(),parameters);
			if(ds.Tables[0].Rows.Count>0)
			{
				
				// Numeric columns are parsed only when their text is non-empty, so NULLs leave the
				// model's defaults. Text columns are assigned without a check and become "" for
				// NULL.
				if(ds.Tables[0].Rows[0]["Id"].ToString()!="")
				{
					model.Id=long.Parse(ds.Tables[0].Rows[0]["Id"].ToString());
				}
				if(ds.Tables[0].Rows[0]["FloorId"].ToString()!="")
				{
					model.FloorId=long.Parse(ds.Tables[0].Rows[0]["FloorId"].ToString());
				}
				model.ItemId=ds.Tables[0].Rows[0]["ItemId"].ToString();
				model.ImgUrl=ds.Tables[0].Rows[0]["ImgUrl"].ToString();
				model.LinkUrl=ds.Tables[0].Rows[0]["LinkUrl"].ToString();
				if(ds.Tables[0].Rows[0]["SortNumber"].ToString()!="")
				{
					model.SortNumber=int.Parse(ds.Tables[0].Rows[0]["SortNumber"].ToString());
				}
				if(ds.Tables[0].Rows[0]["Type"].ToString()!="")
				{
					model.Type=int.Parse(ds.Tables[0].Rows[0]["Type"].ToString());
				}
				if(ds.Tables[0].Rows[0]["Flag"].ToString()!="")
				{
					model.Flag=int.Parse(ds.Tables[0].Rows[0]["Flag"].ToString());
				}
				model.ImgText=ds.Tables[0].Rows[0]["ImgText"].ToString();
				
				if(ds.Tables[0].Rows[0]["ParameterFloorId"].ToString() != "")	{
                    model.ParameterFloorId = long.Parse(ds.Tables[0].Rows[0]["ParameterFloorId"].ToString());
				}
                model.Value1 = ds.Tables[0].Rows[0]["Value1"].ToString();
                model.Value2 = ds.Tables[0].Rows[0]["Value2"].ToString();
                model.Value3 = ds.Tables[0].Rows[0]["Value3"].ToString();
				return model;
			}
			else
			{
				// No row for this Id gives null. The catch also returns null, so the two cases
				// look the same to callers.
				return null;
			}
}
  catch (Exception exp)
{
    ExceptionHandler.HandleException(exp);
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
			    strSql.Append(" FROM FloorDetailDraft ");
			// A null strWhere throws on Trim and yields null. Whitespace selects every row.
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			return Query(strSql.ToString()).Tables[0]; 
} 
  catch (Exception exp)
{
    ExceptionHandler.HandleException(exp);
    return null; 
} 

		}
        /// <summary>
		/// 获得前几行数据
		/// </summary>
		public virtual DataTable GetList(int top,string fileNames,string strWhere,string orderBy)
		{
          
			try
			{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select ");
			// TOP is added only for a positive top. For example, top 10 and fileNames "Id" give
			// "select  top 10 Id FROM  FloorDetailDraft ".
			if(top>0)
			{
				strSql.Append(" top "+top);
			}
            strSql.Append(" " + fileNames + " FROM  FloorDetailDraft ");
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			// The ORDER BY clause is always added, so a non-empty orderBy is required.
			strSql.Append(" order by "+orderBy);
			return Query(strSql.ToString()).Tables[0]; 
} 
  catch (Exception exp)
{ 
   ExceptionHandler.HandleException(exp); 
   return null;
} 
		}
        /// <summary>
		/// 获取记录总数
		/// </summary>
		public virtual  DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
		{   
            try
			{ 
		    // GetListByPager does the paging over all columns and sets Counts.
		    return   GetListByPager("FloorDetailDraft", "*",  strWhere, orderBy,  pageSize,  pageIndex, out Counts);  

            } 
			catch (Exception exp)
			{
                ExceptionHandler.HandleException(exp); 
                // The out parameter must be assigned before leaving, so the catch sets it to 0.
                Counts = 0;
			  return null;
            } 
		}
		    
        /// <summary>
		/// 获取记录总数
		/// </summary>
		public virtual  DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
		{   
            try
			{ 
		    // Same paging as above, with fldName as the select list.
		    return   GetListByPager("FloorDetailDraft", fldName,  strWhere, orderBy,  pageSize,  pageIndex, out Counts);  

            } 
			catch (Exception exp)
			{
                ExceptionHandler.HandleException(exp); 
                Counts = 0;
			  return null;
            } 
		}


        //获取商品信息
        public virtual RetData ProductInforString(long ProductId)
        {
            // Builds the same name and code text as the FloorDetail class. With no try block here,
            // errors from the lookups or parsing reach the caller. The local named ProductData
            // holds a ProductSpecData.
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

            // A missing product leaves both Name and Code as empty strings.
            if (model != null) {

                {
                    System.String sqlWhere1 = string.Format(" productId='{0}' ", ProductId.ToString());
                    DataTable ProductSpecDataD = ProductData.GetList(sqlWhere1);

                    if (ProductSpecDataD != null && ProductSpecDataD.Rows.Count > 0) {
                        // Only the first spec row is used. An empty specNameId or specValueId
                        // makes long.Parse throw.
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
                    // The number of spec rows sharing the product's AffiliationId becomes the spec
                    // count in the code.
                    System.String sqlWhere1 = string.Format(" affiliationId='{0}' ", model.AffiliationId.ToString());
                    DataTable ProductSpecDataD = ProductData.GetList(sqlWhere1);

                    if (ProductSpecDataD != null && ProductSpecDataD.Rows.Count > 0) {
                        ProductSpecNum = ProductSpecDataD.Rows.Count;
                    }


                }


              

                if (ProductSpecNum > 0) {
                    // For example, ProductCode "B7" with 2 rows gives "编码：B7 (2种规格）".
                    code = "编码：" + model.ProductCode + " (" + ProductSpecNum + "种规格）";
                } else {
                    code = "编码：" + model.ProductCode;
                }

                if (SpecName != "" && SpecValue != "") {
                    // The bracket is added only when both the spec name and the spec value are
                    // non-empty, as in "Chair 【Size L】".
                    name = model.Name + " 【" + SpecName + " " + SpecValue + "】";
                } else {
                    name = model.Name;
                }

            }

            RData.Name = name;
            RData.Code = code;

            return RData;

        }

        //SQL语句执行
        public virtual int ExecuteSQL(String SQLstr)
        {
            try {

                // Runs the text as-is, with no parameters and no caller transaction, and returns
                // ExecuteSqlTran's count. A null string throws on ToString and, like any other
                // failure, gives 0.
                return ExecuteSqlTran(null, SQLstr.ToString(), new SqlParameter[] { });
            } catch (Exception exp) {
                ExceptionHandler.HandleException(exp);
                return 0;
            }

        }
		#endregion  ExtensionMethod
	}
}
