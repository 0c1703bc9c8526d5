/*
 * Reads and writes rows of the MaterialLibraryDetail table, whose columns are Id,
 * MaterialLibraryId, ImgPath, ImgDescription and SortNumber, using the query and execute helpers
 * inherited from BaseDal. Most operations come in pairs: the short overload forwards a null
 * SqlTransaction to the overload that takes one, which passes it on so a caller can group several
 * writes. Key-based methods bind Id as a typed parameter, while the string-based overloads splice
 * caller-supplied WHERE, SET, column and ORDER BY text into the statement. Exceptions raised while
 * building or running a statement are caught, passed to Comm.ExceptionHandler and turned into
 * false, 0 or null, so callers see failure only through the return value.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;

namespace BraveRel.DAL
{
        /// <summary>
        /// 素材详细表数据库操作
        /// </summary>
    public   class MaterialLibraryDetail:BaseDal
    {
        /// <summary>
        /// Passes null to BaseDal, leaving the choice of connection to the base class; the other
        /// constructor names it instead.
        /// </summary>
        public MaterialLibraryDetail() : base(null)
        {

        } /// <summary>
        /// 选定连接字符串
        /// </summary>
        /// <param name="dbname">连接字符串</param>
        public MaterialLibraryDetail(string dbname)
            : base(dbname)
        {
        }

        #region  BasicMethod

        


        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public virtual bool Exists(long Id, SqlTransaction tran = null)
        {
            // Builds a count query on the key and takes its true or false answer from the
            // inherited Exists overload that accepts the caller's transaction, which is null when
            // omitted.
            try
            {  
                StringBuilder strSql=new StringBuilder();
                strSql.Append("select count(1) from MaterialLibraryDetail");
                strSql.Append(" where ");
                                strSql.Append(" Id = @Id  ");
                                // BigInt with size 8 matches the 64-bit long Id.
                                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
		parameters[0].Value = Id;

                return Exists(tran, strSql.ToString(),parameters);
            }
            catch(Exception ex)
            {
                // Any failure, including one from the database, is reported and answered with
                // false, so false can mean either "not found" or "query failed".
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
                strSql.Append("select count(1) from MaterialLibraryDetail");
                // A blank or whitespace-only condition counts the whole table; a null where throws
                // here and ends in the catch, returning false.
                if (where.Trim() != "")
                {
                    // The condition is appended as written, e.g. "MaterialLibraryId = 4" gives
                    // "select count(1) from MaterialLibraryDetail where MaterialLibraryId = 4".
                    strSql.Append(" where " + where);
                }
                // Uses the inherited overload that takes no transaction, so this check cannot join
                // a caller's transaction.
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
        public virtual bool Add(BraveRel.Model.MaterialLibraryDetail model)
        {
            return Add(model, null);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.MaterialLibraryDetail model,SqlTransaction tran)
        {
            try
            {  
                StringBuilder strSql=new StringBuilder();
                strSql.Append("insert into MaterialLibraryDetail(");
                // Id is inserted from the model rather than generated here, so the caller supplies
                // the key before calling Add.
                strSql.Append("Id,MaterialLibraryId,ImgPath,ImgDescription,SortNumber");
                strSql.Append(") values (");
                strSql.Append("@Id,@MaterialLibraryId,@ImgPath,@ImgDescription,@SortNumber");
                strSql.Append(") ");
            
                // The order of this array must match the index assignments below; the size 200 on
                // the two VarChar parameters sets the declared length sent for ImgPath and
                // ImgDescription.
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@MaterialLibraryId", SqlDbType.BigInt,8),
					new SqlParameter("@ImgPath", SqlDbType.VarChar,200),
					new SqlParameter("@ImgDescription", SqlDbType.VarChar,200),
					new SqlParameter("@SortNumber", SqlDbType.Int,4)
                                    };
		                parameters[0].Value = model.Id;
		                                    parameters[1].Value = model.MaterialLibraryId;
		                                    parameters[2].Value = model.ImgPath;
		                                    parameters[3].Value = model.ImgDescription;
		                                    parameters[4].Value = model.SortNumber;
		        
        // Succeeds only when at least one affected row is reported; a result of 0 returns false
        // without any exception.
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
        public virtual bool Update(BraveRel.Model.MaterialLibraryDetail model)
        {
            return Update(model, null);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>			
        public virtual bool Update(BraveRel.Model.MaterialLibraryDetail model,SqlTransaction tran)
        {
            try
            {  
                StringBuilder strSql=new StringBuilder();
                strSql.Append("update MaterialLibraryDetail set ");
                                // Id is set to its own value and also used to find the row, so the
                                // key stays the same while every other column is overwritten with
                                // the model's values.
                                strSql.Append("Id = @Id , ");								strSql.Append("MaterialLibraryId = @MaterialLibraryId , ");								strSql.Append("ImgPath = @ImgPath , ");								strSql.Append("ImgDescription = @ImgDescription , ");								strSql.Append("SortNumber = @SortNumber  ");			strSql.Append(" where ");
                                strSql.Append(" Id = @Id  ");
                  
                                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@MaterialLibraryId", SqlDbType.BigInt,8),
					new SqlParameter("@ImgPath", SqlDbType.VarChar,200),
					new SqlParameter("@ImgDescription", SqlDbType.VarChar,200),
					new SqlParameter("@SortNumber", SqlDbType.Int,4)};
                                    parameters[0].Value = model.Id;
                                                        parameters[1].Value = model.MaterialLibraryId;
                                                        parameters[2].Value = model.ImgPath;
                                                        parameters[3].Value = model.ImgDescription;
                                                        parameters[4].Value = model.SortNumber;
                            // Returns false when no row has the model's Id, because the affected
                            // count is then 0.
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
            return Update(setAttSql, where, null);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(string setAttSql ,string where,SqlTransaction tran)
        {
            try
            {
		   // Both fragments are inserted as written, e.g. setAttSql "SortNumber = 2" and where "Id
		   // = 5" give "UPDATE MaterialLibraryDetail  SET SortNumber = 2 WHERE Id = 5".
		   string strSql= string.Format("UPDATE MaterialLibraryDetail  SET {0} WHERE {1}",setAttSql,where);
		
        
            // No parameters are bound, so any values must already be written into setAttSql and
            // where.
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
                strSql.Append("delete from MaterialLibraryDetail ");
                strSql.Append(" where Id=@Id ");
                
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			
};
		parameters[0].Value = Id;

                 // Returns false when no row had that Id, since nothing was deleted.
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
		 /// Forwards to the transactional overload with a null transaction.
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
                strSql.Append("delete from MaterialLibraryDetail ");
                // ids is placed inside IN (...) as written, so it must be a comma-separated list
                // of numeric ids, e.g. "3,7,9" gives "where ID in (3,7,9)".
                strSql.Append(" where ID in (" + ids + ")  ");
                                // True as soon as at least one listed row was deleted, even when
                                // some of the other ids did not exist.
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
	         return DeleteByWhere(where, null);
        }
        /// <summary>
        /// 条件删除一批数据
        /// </summary>
        public virtual int DeleteByWhere(string where,SqlTransaction tran)
        {
	        // Starts at 0 so a failure reports no rows deleted, the same value returned when the
	        // condition matched nothing.
	        int result = 0;
            try
            {  
                StringBuilder strSql=new StringBuilder();
                strSql.Append("delete from MaterialLibraryDetail ");
                // Unlike Exists and GetList there is no blank check on the condition, so callers
                // must always pass one.
                strSql.Append(string.Format(" where {0} ",where));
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
        public virtual BraveRel.Model.MaterialLibraryDetail GetModel(long Id)
        {
            
            try
            {  
                StringBuilder strSql=new StringBuilder();
                strSql.Append("select Id, MaterialLibraryId, ImgPath, ImgDescription, SortNumber  ");
                strSql.Append("  from MaterialLibraryDetail ");
                strSql.Append(" where Id=@Id ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
		parameters[0].Value = Id;

		// The model is created before the query but is only returned when a row is found.
		BraveRel.Model.MaterialLibraryDetail model= new BraveRel.Model.MaterialLibraryDetail()  ;
                DataSet ds=   Query(strSql.ToString(), parameters);
                // Only the first row is read.
                if(ds.Tables[0].Rows.Count>0)
                {
                                                          // Database NULLs become empty strings through
                                                          // ToString, so numeric fields are parsed only when
                                                          // non-empty and otherwise keep the model's defaults.
                                                          if(ds.Tables[0].Rows[0]["Id"].ToString()!="")
                     {
                    model.Id=long.Parse(ds.Tables[0].Rows[0]["Id"].ToString());
                     }
                                                if(ds.Tables[0].Rows[0]["MaterialLibraryId"].ToString()!="")
                     {
                    model.MaterialLibraryId=long.Parse(ds.Tables[0].Rows[0]["MaterialLibraryId"].ToString());
                     }
                     // Text columns are copied straight from ToString, so a NULL becomes an empty
                     // string rather than null.
                     model.ImgPath=  ds.Tables[0].Rows[0]["ImgPath"].ToString();
                     model.ImgDescription=  ds.Tables[0].Rows[0]["ImgDescription"].ToString();
                                                if(ds.Tables[0].Rows[0]["SortNumber"].ToString()!="")
                     {
                    model.SortNumber=int.Parse(ds.Tables[0].Rows[0]["SortNumber"].ToString());
                     }
                     
                return model;
                }
                else
                {
                  // null means no matching row; the catch also returns null, so a missing row and
                  // a failure look the same to callers.
                  return null;
                }
            }
            catch(Exception ex)
            {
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
                strSql.Append(" FROM MaterialLibraryDetail ");
                // An empty or whitespace condition returns every row; a null strWhere throws and
                // ends in the catch, returning null.
                if(strWhere.Trim()!="")
                {
                    strSql.Append(" where "+strWhere);
                }
                
                // Only the first table of the result set is returned.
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
                // A top of 0 or less omits TOP, so every matching row comes back.
                if(top>0)
                {
                strSql.Append(" top "+top) ;
                }
		// For example, top 5, fileNames "Id,ImgPath", an empty strWhere and orderBy "SortNumber"
		// give "select  top 5 Id,ImgPath FROM  MaterialLibraryDetail  order by SortNumber".
		strSql.Append(" "+fileNames+" FROM  MaterialLibraryDetail ");
		if(strWhere.Trim()!="")
                {
                    strSql.Append(" where "+strWhere);
                }
                   // ORDER BY is always appended, so orderBy must hold a non-empty sort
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
     
        /// <summary>
        /// Only delegates to the inherited GetListByPager with every column ("*"); paging rules,
        /// such as where pageIndex starts, belong to that method.
        /// </summary>
        public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                return GetListByPager("MaterialLibraryDetail", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {
                Comm.ExceptionHandler.HandleException(ex);
                // Counts is an out parameter and must be assigned on every path, so the catch sets
                // it to 0 next to the null table.
                Counts = 0;
                return null;
            }
        }

        /// <summary>
        /// Same as the previous overload, but selects only the columns named in fldName.
        /// </summary>
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                return GetListByPager("MaterialLibraryDetail", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {
                Comm.ExceptionHandler.HandleException(ex);
                Counts = 0;
                return null;
            }
        }

        #endregion

    }
}
