/*
 * Reads and writes rows of the MaterialLibrary table through helpers inherited from BaseDal:
 * Exists, ExecuteSqlTran, Query and GetListByPager. Each write method has a convenience overload
 * that passes null as the transaction to a version taking a SqlTransaction, so several writes can
 * share one transaction owned by the caller. Inserts, updates by Id, deletes by Id and single-row
 * lookups bind typed SqlParameters. The where, set, id-list, column and order-by strings taken by
 * the other methods are spliced into the statement text as given. The methods that build and run
 * SQL catch any exception, pass it to Comm.ExceptionHandler.HandleException and return false, 0 or
 * null instead of rethrowing, so a failure often looks the same to a caller as "nothing found".
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;

namespace BraveRel.DAL
{
        /// <summary>
        /// 素材库数据库操作
        /// </summary>
    public   class MaterialLibrary:BaseDal
    {
        /// <summary>
        /// The parameterless constructor passes null to BaseDal as the connection-string name,
        /// while the other overload passes the caller's dbname through unchanged.
        /// </summary>
        public MaterialLibrary() : base(null)
        {

        } /// <summary>
        /// 选定连接字符串
        /// </summary>
        /// <param name="dbname">连接字符串</param>
        public MaterialLibrary(string dbname)
            : base(dbname)
        {
        }

        #region  BasicMethod

        


        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public virtual bool Exists(long Id, SqlTransaction tran = null)
        {
            // Counts rows with the given Id and leaves the true/false answer to the inherited
            // Exists(tran, sql, parameters), which receives the optional transaction unchanged.
            try
            {  
                StringBuilder strSql=new StringBuilder();
                strSql.Append("select count(1) from MaterialLibrary");
                strSql.Append(" where ");
                                strSql.Append(" Id = @Id  ");
                                // @Id is typed BigInt with size 8 to match the long key, and
                                // binding it as a parameter keeps the Id value out of the SQL
                                // text.
                                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
		parameters[0].Value = Id;

                return Exists(tran, strSql.ToString(),parameters);
            }
            catch(Exception ex)
            {
                // Any database or conversion error is sent to the shared handler and reported as
                // false, the same result as "no such row".
                Comm.ExceptionHandler.HandleException(ex);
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
                strSql.Append("select count(1) from MaterialLibrary");
                // A null where makes Trim throw inside the try, so the handler runs and false
                // comes back; a blank where counts the whole table, giving "select count(1) from
                // MaterialLibrary".
                if (where.Trim() != "")
                {
                    // The caller's text is appended as is after the keyword, e.g. "State = 1"
                    // gives "select count(1) from MaterialLibrary where State = 1".
                    strSql.Append(" where " + where);
                }
                // This overload takes no transaction and calls the two-argument Exists with no
                // parameters, since any values are already inside the where text.
                return Exists(strSql.ToString(),null);
            }
            catch(Exception ex)
            {
                Comm.ExceptionHandler.HandleException(ex);
                return false;
            }
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.MaterialLibrary model)
        {
            // Forwards with a null transaction so both overloads share one insert path.
            return Add(model, null);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.MaterialLibrary model,SqlTransaction tran)
        {
            try
            {  
                StringBuilder strSql=new StringBuilder();
                strSql.Append("insert into MaterialLibrary(");
                // Id is written explicitly from the model, so the caller supplies the key value
                // before calling Add.
                strSql.Append("Id,Creater,CreateTime,Modifier,UpdateTime,QRSource,QRItemId,CompositePath,State,Release,OrderIndex,Name,ManufacturersId,CustomerId,ImgSource,ImgPath,QRCodePath,MaterialContent,MaterialContent2");
                strSql.Append(") values (");
                strSql.Append("@Id,@Creater,@CreateTime,@Modifier,@UpdateTime,@QRSource,@QRItemId,@CompositePath,@State,@Release,@OrderIndex,@Name,@ManufacturersId,@CustomerId,@ImgSource,@ImgPath,@QRCodePath,@MaterialContent,@MaterialContent2");
                strSql.Append(") ");
            
                // The array order differs from the column list above. SqlParameter binds by name,
                // so only the index assignments below must match this array's order. A new column
                // must be added to the column list, the values list, this array and the index
                // block together.
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@ImgSource", SqlDbType.Int,4),
					new SqlParameter("@ImgPath", SqlDbType.VarChar,500),
					new SqlParameter("@QRCodePath", SqlDbType.VarChar,50),
					new SqlParameter("@MaterialContent", SqlDbType.VarChar,2000),
					new SqlParameter("@Creater", SqlDbType.VarChar,50),
					new SqlParameter("@CreateTime", SqlDbType.DateTime),
					new SqlParameter("@Modifier", SqlDbType.VarChar,50),
					new SqlParameter("@UpdateTime", SqlDbType.DateTime),
					new SqlParameter("@QRSource", SqlDbType.Int,4),
					new SqlParameter("@QRItemId", SqlDbType.VarChar,50),
					new SqlParameter("@CompositePath", SqlDbType.VarChar,50),
					new SqlParameter("@State", SqlDbType.Int,4),
					new SqlParameter("@Release", SqlDbType.Bit,1),
					new SqlParameter("@OrderIndex", SqlDbType.Int,4),
					new SqlParameter("@Name", SqlDbType.VarChar,20),
					new SqlParameter("@MaterialContent2", SqlDbType.VarChar,2000)
                                    };
		                // Each index must point at the parameter of the same name in the array:
		                // index 3 is @ImgSource here, not Modifier, the fourth column of the
		                // insert list.
		                parameters[0].Value = model.Id;
		                                    parameters[1].Value = model.ManufacturersId;
		                                    parameters[2].Value = model.CustomerId;
		                                    parameters[3].Value = model.ImgSource;
		                                    parameters[4].Value = model.ImgPath;
		                                    parameters[5].Value = model.QRCodePath;
		                                    parameters[6].Value = model.MaterialContent;
		                                    parameters[7].Value = model.Creater;
		                                    parameters[8].Value = model.CreateTime;
		                                    parameters[9].Value = model.Modifier;
		                                    parameters[10].Value = model.UpdateTime;
		                                    parameters[11].Value = model.QRSource;
		                                    parameters[12].Value = model.QRItemId;
		                                    parameters[13].Value = model.CompositePath;
		                                    parameters[14].Value = model.State;
		                                    parameters[15].Value = model.Release;
		                                    parameters[16].Value = model.OrderIndex;
		                                    parameters[17].Value = model.Name;
		                                            parameters[18].Value = model.MaterialContent2;
		          // An insert that reports zero affected rows returns false, just like an
		          // exception does.
		          if (ExecuteSqlTran(tran,strSql.ToString(), parameters) > 0)
            {
                return true;
            }
            return false;
            }
            catch(Exception ex)
            {
                Comm.ExceptionHandler.HandleException(ex);
                return false;
            }
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.MaterialLibrary model)
        {
            // Forwards with a null transaction so both overloads share one update path.
            return Update(model, null);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>			
        public virtual bool Update(BraveRel.Model.MaterialLibrary model,SqlTransaction tran)
        {
            try
            {  
                StringBuilder strSql=new StringBuilder();
                strSql.Append("update MaterialLibrary set ");
                                // Every column except CreateTime is rewritten, so the creation
                                // time stored by Add survives later updates. Id is also assigned
                                // from @Id, the same value used in the where, so the key itself
                                // never changes here.
                                strSql.Append("Id = @Id , ");								strSql.Append("Name = @Name , ");								strSql.Append("ManufacturersId = @ManufacturersId , ");								strSql.Append("CustomerId = @CustomerId , ");								strSql.Append("ImgSource = @ImgSource , ");								strSql.Append("ImgPath = @ImgPath , ");								strSql.Append("QRCodePath = @QRCodePath , ");								strSql.Append("MaterialContent = @MaterialContent , ");								strSql.Append("Creater = @Creater , ");								        strSql.Append("Modifier = @Modifier , ");								strSql.Append("UpdateTime = @UpdateTime , ");								strSql.Append("QRSource = @QRSource , ");								strSql.Append("QRItemId = @QRItemId , ");								strSql.Append("CompositePath = @CompositePath , ");								strSql.Append("State = @State , ");								strSql.Append("Release = @Release , ");								strSql.Append("OrderIndex = @OrderIndex,  ");						strSql.Append("MaterialContent2 = @MaterialContent2  ");			strSql.Append(" where ");
                                strSql.Append(" Id = @Id  ");
                  
                                // This array has no @CreateTime, so from @Modifier on its indexes
                                // are one lower than in Add: @Modifier is index 8 here but 9 in
                                // Add.
                                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@ImgSource", SqlDbType.Int,4),
					new SqlParameter("@ImgPath", SqlDbType.VarChar,500),
					new SqlParameter("@QRCodePath", SqlDbType.VarChar,50),
					new SqlParameter("@MaterialContent", SqlDbType.VarChar,2000),
					new SqlParameter("@Creater", SqlDbType.VarChar,50),
					new SqlParameter("@Modifier", SqlDbType.VarChar,50),
					new SqlParameter("@UpdateTime", SqlDbType.DateTime),
					new SqlParameter("@QRSource", SqlDbType.Int,4),
					new SqlParameter("@QRItemId", SqlDbType.VarChar,50),
					new SqlParameter("@CompositePath", SqlDbType.VarChar,50),
					new SqlParameter("@State", SqlDbType.Int,4),
					new SqlParameter("@Release", SqlDbType.Bit,1),
					new SqlParameter("@OrderIndex", SqlDbType.Int,4),
					new SqlParameter("@Name", SqlDbType.VarChar,20),
					new SqlParameter("@MaterialContent2", SqlDbType.VarChar,2000)};
                                    // Every model field is written, including empty or default
                                    // ones, so a partly filled model overwrites stored values;
                                    // load the row with GetModel first when only some fields
                                    // should change.
                                    parameters[0].Value = model.Id;
                                                        parameters[1].Value = model.ManufacturersId;
                                                        parameters[2].Value = model.CustomerId;
                                                        parameters[3].Value = model.ImgSource;
                                                        parameters[4].Value = model.ImgPath;
                                                        parameters[5].Value = model.QRCodePath;
                                                        parameters[6].Value = model.MaterialContent;
                                                        parameters[7].Value = model.Creater;
                                                        parameters[8].Value = model.Modifier;
                                                        parameters[9].Value = model.UpdateTime;
                                                        parameters[10].Value = model.QRSource;
                                                        parameters[11].Value = model.QRItemId;
                                                        parameters[12].Value = model.CompositePath;
                                                        parameters[13].Value = model.State;
                                                        parameters[14].Value = model.Release;
                                                        parameters[15].Value = model.OrderIndex;
                                                        parameters[16].Value = model.Name;
                                                          parameters[17].Value = model.MaterialContent2;

            // An Id that matches no row updates nothing and returns false.
            if (ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
            {
                return true;
            }
            return false;
                
            }
            catch(Exception ex)
            {
                Comm.ExceptionHandler.HandleException(ex);
                return false;
            }
        }
        
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update( string setAttSql ,string where)
        {
            // Forwards with a null transaction to the three-argument overload.
            return Update(setAttSql, where, null);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(string setAttSql ,string where,SqlTransaction tran)
        {
            try
            {
		   // Both fragments go into the statement verbatim, e.g. setAttSql "State = 1" and where
		   // "Id = 5" give "UPDATE MaterialLibrary  SET State = 1 WHERE Id = 5". Neither may be
		   // empty, since the SET and WHERE keywords are always present.
		   string strSql= string.Format("UPDATE MaterialLibrary  SET {0} WHERE {1}",setAttSql,where);
		
        
            // The ExecuteSqlTran overload without parameters is used because the fragments carry
            // their own values; true means at least one row changed.
            if (ExecuteSqlTran(tran, strSql) > 0)
            {
                return true;
            }
            return false;
            }
            catch(Exception ex)
            {
                Comm.ExceptionHandler.HandleException(ex);
                return false;
            }
        }

     


        /// <summary>
        /// 删除一条数据
        /// </summary>
        public virtual bool Delete(long Id)
        {
	 // Forwards with a null transaction to the transactional delete.
	 return Delete(Id, null);	
        }
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public virtual bool Delete(long Id,SqlTransaction tran)
        {
            
            try
            {  
                StringBuilder strSql=new StringBuilder();
                strSql.Append("delete from MaterialLibrary ");
                strSql.Append(" where Id=@Id ");
                
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			
};
		parameters[0].Value = Id;

                 // Deletes by primary key, so an unknown Id affects no row and yields false.
                 if (ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
                 {
                      return true;
                 }
                 return false;
            }
            catch(Exception ex)
            {
                Comm.ExceptionHandler.HandleException(ex);
                return false;
            }
        }
		 /// <summary>
		 /// Forwards with a null transaction; ids is a comma-separated list of key values such as
		 /// "1,2,3".
		 /// </summary>
		 public virtual bool DeleteList(string ids)
        {
	        return DeleteList(ids, null);
        }
        /// <summary>
        /// 批量删除数据
        /// </summary>
        public virtual bool DeleteList(string ids,SqlTransaction tran)
        {
            try
            {  
                StringBuilder strSql=new StringBuilder();
                strSql.Append("delete from MaterialLibrary ");
                // The list is placed inside IN ( ), e.g. "1,2,3" gives "where ID in (1,2,3)". An
                // empty list produces "in ()", which SQL Server rejects, so the call lands in the
                // catch and returns false.
                strSql.Append(" where ID in (" + ids + ")  ");
                                // True when any listed row was deleted, so a list where only some
                                // Ids exist still returns true.
                                if (ExecuteSqlTran(tran,strSql.ToString()) > 0)
                {
                    return true;
                }
                else
                {
                  return false;
                }
            }
            catch(Exception ex)
            {
                Comm.ExceptionHandler.HandleException(ex);
                return false;
            }
        }
        
        /// <summary>
        /// 条件删除一批数据
        /// </summary>
        public virtual int DeleteByWhere(string where)
        {
	         // Forwards with a null transaction to the transactional overload.
	         return DeleteByWhere(where, null);
        }
        /// <summary>
        /// 条件删除一批数据
        /// </summary>
        public virtual int DeleteByWhere(string where,SqlTransaction tran)
        {
	        // result starts at 0, so a failure caught below returns 0, the same value as a where
	        // that matched nothing.
	        int result = 0;
            try
            {  
                StringBuilder strSql=new StringBuilder();
                strSql.Append("delete from MaterialLibrary ");
                // The where text is required and formatted in verbatim, e.g. "State = 0" gives
                // "delete from MaterialLibrary  where State = 0 ".
                strSql.Append(string.Format(" where {0} ",where));
                                // Unlike the other deletes, this returns the affected-row count
                                // itself rather than a bool.
                                result = ExecuteSqlTran(tran,strSql.ToString());                
            }
            catch(Exception ex)
            {
                Comm.ExceptionHandler.HandleException(ex);

            }

            return result;
        }
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual BraveRel.Model.MaterialLibrary GetModel(long Id)
        {
            
            try
            {  
                StringBuilder strSql=new StringBuilder();
                // Columns are listed by name, and the row below is read by column name, not by
                // position, so the order here does not matter.
                strSql.Append("select Id, Creater, CreateTime, Modifier, UpdateTime, QRSource, QRItemId, CompositePath, State, Release, OrderIndex, Name, ManufacturersId, CustomerId, ImgSource, ImgPath, QRCodePath, MaterialContent, MaterialContent2  ");
                strSql.Append("  from MaterialLibrary ");
                strSql.Append(" where Id=@Id ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
		parameters[0].Value = Id;

		BraveRel.Model.MaterialLibrary model= new BraveRel.Model.MaterialLibrary()  ;
                // This lookup takes no transaction parameter and calls Query with only the SQL and
                // the bound Id.
                DataSet ds=   Query(strSql.ToString(), parameters);
                // Id is the key, so only the first row is read. When there is no row, the method
                // returns null rather than an empty model.
                if(ds.Tables[0].Rows.Count>0)
                {
                                                          // A NULL column comes back as DBNull, whose ToString
                                                          // is "". Each non-string field is therefore parsed
                                                          // only when its text is non-empty, and otherwise
                                                          // keeps the model's default.
                                                          if(ds.Tables[0].Rows[0]["Id"].ToString()!="")
                     {
                    model.Id=long.Parse(ds.Tables[0].Rows[0]["Id"].ToString());
                     }
                     // String columns are copied without that check, so a NULL Name, path or
                     // content becomes "" rather than null.
                     model.Name=  ds.Tables[0].Rows[0]["Name"].ToString();
                                                if(ds.Tables[0].Rows[0]["ManufacturersId"].ToString()!="")
                     {
                    // Guid.Parse reads back the text produced by the Guid's own ToString, so any
                    // stored uniqueidentifier round-trips.
                    model.ManufacturersId= Guid.Parse( ds.Tables[0].Rows[0]["ManufacturersId"].ToString());
                     }
                                                if(ds.Tables[0].Rows[0]["CustomerId"].ToString()!="")
                     {
                    model.CustomerId= Guid.Parse( ds.Tables[0].Rows[0]["CustomerId"].ToString());
                     }
                                                if(ds.Tables[0].Rows[0]["ImgSource"].ToString()!="")
                     {
                    model.ImgSource=int.Parse(ds.Tables[0].Rows[0]["ImgSource"].ToString());
                     }
                     model.ImgPath=  ds.Tables[0].Rows[0]["ImgPath"].ToString();
                     model.QRCodePath=  ds.Tables[0].Rows[0]["QRCodePath"].ToString();
                     model.MaterialContent=  ds.Tables[0].Rows[0]["MaterialContent"].ToString();
                       model.MaterialContent2 = ds.Tables[0].Rows[0]["MaterialContent2"].ToString();
                     model.Creater=  ds.Tables[0].Rows[0]["Creater"].ToString();
                                                if(ds.Tables[0].Rows[0]["CreateTime"].ToString()!="")
                     {
                    model.CreateTime=DateTime.Parse(ds.Tables[0].Rows[0]["CreateTime"].ToString());
                     }
                     model.Modifier=  ds.Tables[0].Rows[0]["Modifier"].ToString();
                                                if(ds.Tables[0].Rows[0]["UpdateTime"].ToString()!="")
                     {
                    model.UpdateTime=DateTime.Parse(ds.Tables[0].Rows[0]["UpdateTime"].ToString());
                     }
                                                if(ds.Tables[0].Rows[0]["QRSource"].ToString()!="")
                     {
                    model.QRSource=int.Parse(ds.Tables[0].Rows[0]["QRSource"].ToString());
                     }
                     model.QRItemId=  ds.Tables[0].Rows[0]["QRItemId"].ToString();
                     model.CompositePath=  ds.Tables[0].Rows[0]["CompositePath"].ToString();
                                                if(ds.Tables[0].Rows[0]["State"].ToString()!="")
                     {
                    model.State=int.Parse(ds.Tables[0].Rows[0]["State"].ToString());
                     }
                                                if(ds.Tables[0].Rows[0]["Release"].ToString()!="")
                     {
                    // A bit column reads back as "True" or "False", which the lower-cased "true"
                    // test catches; "1" covers a numeric form, and any other non-empty text gives
                    // false.
                    if((ds.Tables[0].Rows[0]["Release"].ToString()=="1")||(ds.Tables[0].Rows[0]["Release"].ToString().ToLower()=="true"))
                    {
                    model.Release=true;
                    }
                    else
                    {
                    model.Release=false;
                    }
                     }
                                                if(ds.Tables[0].Rows[0]["OrderIndex"].ToString()!="")
                     {
                    model.OrderIndex=int.Parse(ds.Tables[0].Rows[0]["OrderIndex"].ToString());
                     }
                     
                // Reached only after every selected column has been copied into the model.
                return model;
                }
                else
                {
                  return null;
                }
            }
            catch(Exception ex)
            {
                // Any error, including a failure to parse one column, discards the partly filled
                // model and returns null.
                Comm.ExceptionHandler.HandleException(ex);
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
                strSql.Append(" FROM MaterialLibrary ");
                // A null strWhere throws on Trim, so the handler runs and null is returned; a
                // blank strWhere returns every row of the table.
                if(strWhere.Trim()!="")
                {
                    // The filter is appended verbatim after the keyword, so it must be a complete
                    // SQL condition.
                    strSql.Append(" where "+strWhere);
                }
                
                // Only the first table of the returned DataSet is handed back, which holds the
                // rows of this single select.
                return Query(strSql.ToString()).Tables[0];
            }
            catch(Exception ex)
            {
                Comm.ExceptionHandler.HandleException(ex);
                return null;
            }
        }

        ///<summary>
        /// 获得前几行数据
        /// </summary>
        public virtual DataTable GetList(int top,string fileNames,string strWhere,string orderBy)
        {
                try
            {  
                StringBuilder strSql=new StringBuilder();
                strSql.Append("select ");
                // A top of 0 or less omits the TOP clause. For example, top 10, fileNames
                // "Id,Name", strWhere "State = 1" and orderBy "OrderIndex" give "select  top 10
                // Id,Name FROM  MaterialLibrary  where State = 1 order by OrderIndex".
                if(top>0)
                {
                strSql.Append(" top "+top) ;
                }
		// fileNames is the column list and must be non-empty, e.g. "*" for all columns.
		strSql.Append(" "+fileNames+" FROM  MaterialLibrary ");
		if(strWhere.Trim()!="")
                {
                    strSql.Append(" where "+strWhere);
                }
                   // The order clause is appended unconditionally, so orderBy must hold a sort
                   // expression.
                   strSql.Append(" order by " + orderBy);
                return Query(strSql.ToString()).Tables[0];
            }
            catch(Exception ex)
            {
                Comm.ExceptionHandler.HandleException(ex);
                return null;
            }
        }

        #endregion  BasicMethod

   
        #region  作者加入的扩展方法
     
        public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                // The pager helper receives the table name, "*" for every column, and the caller's
                // filter, sort, page size and page index; the total count comes back through
                // Counts.
                return GetListByPager("MaterialLibrary", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {
                Comm.ExceptionHandler.HandleException(ex);
                // An out parameter must be assigned on every path, so the catch sets Counts to 0
                // alongside the null table.
                Counts = 0;
                return null;
            }
        }

        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                // Same as the previous overload, except that the caller's fldName column list
                // replaces "*".
                return GetListByPager("MaterialLibrary", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {
                Comm.ExceptionHandler.HandleException(ex);
                // Counts is assigned here for the same out-parameter rule, so a failure reads as
                // zero rows with a null table.
                Counts = 0;
                return null;
            }
        }

        #endregion

    }
}
