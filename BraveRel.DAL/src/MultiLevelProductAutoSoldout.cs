/*
 * Data-access routines for the MultiLevelProductAutoSoldout table, whose rows are addressed by
 * CustomerId and ManuProductId together and carry an IsAutoSoldout flag. Each method builds a SQL
 * string, binds typed parameters when values come from arguments or a model, and calls a BaseDal
 * helper: Exists, ExecuteSqlTran, Query or GetListByPager. Writers come in pairs: one forwards a
 * null transaction and one accepts a SqlTransaction, so callers can group statements. Any
 * exception goes to BraveRel.Comm.ExceptionHandler.HandleException and is turned into false, 0 or
 * null.
 */
using System;
using System.Text;
using System.Data.SqlClient;
using System.Data;

namespace BraveRel.DAL
{
    public class MultiLevelProductAutoSoldout : BaseDal
    {
        /// <summary>
        /// Passes null as the database name to BaseDal; the other constructor forwards the caller's
        /// dbname instead.
        /// </summary>
        public MultiLevelProductAutoSoldout() : base(null) { }

        public MultiLevelProductAutoSoldout(string dbname) : base(dbname) { }

        /// <summary>
        /// A row matches only when both CustomerId and ManuProductId are equal. The optional
        /// transaction defaults to null.
        /// </summary>
        public virtual bool Exists(Guid CustomerId, Int64 ManuProductId, SqlTransaction tran = null)
        {
            try
            {
                StringBuilder sb = new StringBuilder();
                sb.Append("select count(1) from MultiLevelProductAutoSoldout");
                sb.Append(" where ");

                sb.Append(" CustomerId = @CustomerId and  ");
                sb.Append(" ManuProductId = @ManuProductId  ");

                // Parameters are bound by array position, so the order here must match the value
                // assignments that follow.
                SqlParameter[] parameters = {

					new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier,16),			
					new SqlParameter("@ManuProductId", SqlDbType.BigInt,8)			
			};
                parameters[0].Value = CustomerId;
                parameters[1].Value = ManuProductId;

                return Exists(tran, sb.ToString(), parameters);
            }
            catch (Exception ex)
            {
                BraveRel.Comm.ExceptionHandler.HandleException(ex);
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
                strSql.Append("select count(1) from MultiLevelProductAutoSoldout");
                // A blank or whitespace-only where counts the whole table. A null where throws at
                // Trim and returns false through the catch.
                if (where.Trim() != "")
                {
                    strSql.Append(" where " + where);
                }
                return Exists(strSql.ToString(), null);
            }
            catch (Exception ex)
            {
                BraveRel.Comm.ExceptionHandler.HandleException(ex);
                return false;
            }
        }
		
		/// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.MultiLevelProductAutoSoldout model)
        {
            // Forwards to the transactional overload with no transaction.
            return Add(model,null);
        }

		
		
		/// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.MultiLevelProductAutoSoldout model,SqlTransaction tran)
		{
		  try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("insert into MultiLevelProductAutoSoldout(");
                // All three columns, including both parts of the key, come from the model. Success
                // means a positive result from ExecuteSqlTran.
                strSql.Append("CustomerId,ManuProductId,IsAutoSoldout");
                strSql.Append(") values (");
                strSql.Append("@CustomerId,@ManuProductId,@IsAutoSoldout");
                strSql.Append(") ");

                SqlParameter[] parameters = {
					new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier,16),						
					new SqlParameter("@ManuProductId", SqlDbType.BigInt,8),						
					new SqlParameter("@IsAutoSoldout", SqlDbType.Bit,1)						
					   };
                parameters[0].Value = model.CustomerId;
                parameters[1].Value = model.ManuProductId;
                parameters[2].Value = model.IsAutoSoldout;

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
                BraveRel.Comm.ExceptionHandler.HandleException(ex);
                return false;
            }
		}
		
		/// <summary>
        ///更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.MultiLevelProductAutoSoldout model)
        {
            return Update(model,null);
        }
		
		/// <summary>
        ///更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.MultiLevelProductAutoSoldout model,SqlTransaction tran)
		{
		    try
            {
                StringBuilder strSql = new StringBuilder();
                // Both key columns are set and matched from the same parameters, so they keep
                // their current values and only IsAutoSoldout can change. For example, a model
                // with ManuProductId 42 and IsAutoSoldout true sets the flag to 1 on that
                // customer's row for 42. If no such row exists, nothing is updated and false is
                // returned.
                strSql.Append("update MultiLevelProductAutoSoldout set ");

                strSql.Append(" CustomerId = @CustomerId , ");
                strSql.Append(" ManuProductId = @ManuProductId , ");
                strSql.Append(" IsAutoSoldout = @IsAutoSoldout  ");
                strSql.Append(" where ");

                strSql.Append(" CustomerId = @CustomerId and  ");
                strSql.Append(" ManuProductId = @ManuProductId  ");
                SqlParameter[] parameters = {
					new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier,16),						
					new SqlParameter("@ManuProductId", SqlDbType.BigInt,8),						
					new SqlParameter("@IsAutoSoldout", SqlDbType.Bit,1)						
					   };
                parameters[0].Value = model.CustomerId;
                parameters[1].Value = model.ManuProductId;
                parameters[2].Value = model.IsAutoSoldout;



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
                 BraveRel.Comm.ExceptionHandler.HandleException(ex);
                return false;
            }
		}
		/// <summary>
        ///更新数据
        /// </summary>
        public virtual bool Update(string setAttSql, string where)
        {
            // Forwards to the transactional overload with no transaction.
            return Update(setAttSql,where,null);
        }
		/// <summary>
        ///更新数据
        /// </summary>
        public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
        {
            try
            {
                // No rowlock hint is added here, unlike MultiLevelProduct. Both fragments go in
                // unchanged: "IsAutoSoldout = 0" and "ManuProductId = 42" give "UPDATE
                // MultiLevelProductAutoSoldout  SET IsAutoSoldout = 0 WHERE ManuProductId = 42".
                string sql = string.Format("UPDATE MultiLevelProductAutoSoldout  SET {0} WHERE {1}", setAttSql, where);

                if (ExecuteSqlTran(tran, sql) > 0)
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
        /// 删除一条数据
        /// </summary>
        public virtual bool Delete(Guid CustomerId, Int64 ManuProductId)
        {
            // Forwards to the transactional overload with no transaction.
            return Delete(CustomerId,ManuProductId,null);
        }
		/// <summary>
        /// 删除一条数据
        /// </summary>
        public virtual bool Delete(Guid CustomerId, Int64 ManuProductId,SqlTransaction tran)
		{
		
		    try
            {
                // Deletes only the row for the exact key pair; returns false when none matched.
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from MultiLevelProductAutoSoldout ");
                strSql.Append(" where CustomerId=@CustomerId and ");
                strSql.Append(" ManuProductId = @ManuProductId  ");

                SqlParameter[] parameters = {
                    new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier,16),			
					new SqlParameter("@ManuProductId", SqlDbType.BigInt,8)			};

                parameters[0].Value = CustomerId;
                parameters[1].Value = ManuProductId;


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
                 BraveRel.Comm.ExceptionHandler.HandleException(ex);
                return false;
            }
		
		}
        /// <summary>
        /// 批量删除数据
        /// </summary>
        public virtual bool DeleteList(string ids)
        {
            // Forwards to the transactional overload with no transaction.
            return DeleteList(ids,null);
        }
        /// <summary>
        /// 批量删除数据
        /// </summary>
        public virtual bool DeleteList(string ids, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from MultiLevelProductAutoSoldout ");
                // The filter names an ID column and splices ids in as given, so "1,2" gives "where
                // ID in (1,2)". If the statement fails, the catch returns false.
                strSql.Append(" where ID in (" + ids + ")  ");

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
                BraveRel.Comm.ExceptionHandler.HandleException(ex);
                return false;
            }
        }

        /// <summary>
        /// 根据where条件批量删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where)
        {
            // Forwards to the transactional overload with no transaction.
            return DeleteByWhere(where,null);
        }
        /// <summary>
        /// 根据where条件批量删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from MultiLevelProductAutoSoldout ");
                // The clause is formatted twice, and the outer string.Format treats the
                // already-built text as a format string. A where containing braces, such as a
                // literal "{x}", therefore throws FormatException, which the catch turns into 0.
                strSql.Append(string.Format(string.Format(" where {0} ",where)));

                // Returns the helper's count directly; 0 means either no match or a caught
                // exception.
                return ExecuteSqlTran(tran, strSql.ToString());
             }
            catch (Exception ex)
            {
                BraveRel.Comm.ExceptionHandler.HandleException(ex);
                return 0;
            }
        }
		/// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual BraveRel.Model.MultiLevelProductAutoSoldout GetModel(Guid CustomerId, Int64 ManuProductId)
        {
            
            try
            {
                StringBuilder strSql = new StringBuilder();
                // Reads the three columns of the row identified by the key pair.
                strSql.Append("select CustomerId, ManuProductId, IsAutoSoldout  ");
                strSql.Append("  from MultiLevelProductAutoSoldout ");
                strSql.Append(" where CustomerId=@CustomerId and ");

                strSql.Append(" ManuProductId=@ManuProductId ");
                SqlParameter[] parameters = {
					new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier,16),			
					new SqlParameter("@ManuProductId", SqlDbType.BigInt,8)			};
                parameters[0].Value = CustomerId;
                parameters[1].Value = ManuProductId;


                // The model is returned only when a row is found; otherwise the result is null,
                // which is also what any exception produces.
                BraveRel.Model.MultiLevelProductAutoSoldout model = new BraveRel.Model.MultiLevelProductAutoSoldout();
                DataSet ds = Query(strSql.ToString(), parameters);
                if (ds.Tables[0].Rows.Count > 0)
                {
                                                // A database NULL stringifies as empty, so each
                                                // guard leaves that property at the model's default
                                                // instead of failing to parse.
                                                if(ds.Tables[0].Rows[0]["CustomerId"].ToString()!="")
                        {
                    model.CustomerId=Guid.Parse( ds.Tables[0].Rows[0]["CustomerId"].ToString());
                        }
                                                if(ds.Tables[0].Rows[0]["ManuProductId"].ToString()!="")
                        {
                    model.ManuProductId=long.Parse( ds.Tables[0].Rows[0]["ManuProductId"].ToString());
                        }
                                                if(ds.Tables[0].Rows[0]["IsAutoSoldout"].ToString()!="")
                        {
                        // The bit value arrives as a bool whose string "True" lowercases to
                        // "true"; "1" also counts as true, and any other non-empty text sets
                        // false.
                        if((ds.Tables[0].Rows[0]["IsAutoSoldout"].ToString()=="1")||(ds.Tables[0].Rows[0]["IsAutoSoldout"].ToString().ToLower()=="true"))
                        {
                        model.IsAutoSoldout=true;
                        }
                        else
                        {
                            model.IsAutoSoldout=false;
                        }
                        }
                     
                    return model;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                BraveRel.Comm.ExceptionHandler.HandleException(ex);
                return null;
            }
        }
		
		/// <summary>
        /// 得到数据列表
        /// </summary>
        public virtual DataTable GetList(string strWhere)
        {

            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select * ");
                strSql.Append(" FROM MultiLevelProductAutoSoldout ");
                // A blank or whitespace-only strWhere returns every row. A null strWhere fails at
                // Trim and yields null.
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                return Query(strSql.ToString()).Tables[0];
            }
            catch (Exception ex)
            {
                BraveRel.Comm.ExceptionHandler.HandleException(ex);
                return null;
            }
        }
		 /// <summary>
        /// 得到数据列表 按指定行数
        /// </summary>
        public virtual DataTable GetList(int top, string fileNames, string strWhere, string orderBy)
        {
        
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select ");
                // A top of 0 or less omits TOP and returns all matches. orderBy is appended
                // unconditionally below, so it must be non-empty.
                if (top > 0)
                {
                    strSql.Append(" top " + top);
                }
                strSql.Append(" " + fileNames + " FROM  MultiLevelProductAutoSoldout ");
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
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
        /// 得到数据列表 按指定行数
        /// </summary>
        public virtual DataTable GetList(string strWhere,string orderBy,int pageSize, int pageIndex, out int Counts)
        {
        
            try
            {
               // Paging and the total count are delegated to GetListByPager over all columns;
               // Counts receives the total.
               return GetListByPager("MultiLevelProductAutoSoldout", "*", strWhere,orderBy, pageSize, pageIndex,out Counts);              
            }
            catch (Exception ex)
            {
                BraveRel.Comm.ExceptionHandler.HandleException(ex);
                 // The out parameter must be assigned before leaving, so Counts is set to 0 on
                 // failure.
                 Counts = 0;
                return null;
            }
        }

        /// <summary>
        /// 得到数据列表 按指定行数
        /// </summary>
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {

            try
            {
                // Works like the previous overload, but fldName chooses the selected columns.
                return GetListByPager("MultiLevelProductAutoSoldout", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {
                BraveRel.Comm.ExceptionHandler.HandleException(ex);
                Counts = 0;
                return null;
            }
        }
    }
}
