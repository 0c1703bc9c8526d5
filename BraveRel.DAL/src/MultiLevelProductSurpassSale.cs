/*
 * Reads and writes rows of the MultiLevelProductSurpassSale table, where each row pairs a
 * CustomerId with a ManuProductId and carries an IsSurpassSale bit. Each method builds SQL text
 * and passes it to helpers inherited from BaseDal: Exists, ExecuteSqlTran, Query and
 * GetListByPager. Overloads without a transaction argument pass null to the overload that takes
 * one. Every method catches any exception, passes it to Comm.ExceptionHandler.HandleException and
 * returns a fallback of false, 0 or null, so callers learn of a failure only through the return
 * value. Key lookups use SQL parameters, while the overloads that take where, set, id or column
 * strings insert that text into the statement as given.
 */
using System;
using System.Data;
using System.Data.SqlClient;
namespace BraveRel.DAL
{
    public class MultiLevelProductSurpassSale : BaseDal
    {
        #region  构造函数
        /// <summary>
        /// The parameterless constructor passes null as the database name to BaseDal, and the other
        /// constructor passes the given name on unchanged.
        /// </summary>
        public MultiLevelProductSurpassSale():base(null) { }
        public MultiLevelProductSurpassSale(string dbname):base(dbname) { }
        #endregion


        #region  根据主键判断记录是否存在
        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public virtual bool Exists(System.Guid CustomerId,Int64 ManuProductId)
        {
        try {
            System.Text.StringBuilder strSql=new System.Text.StringBuilder();
            strSql.Append("select count(1) from MultiLevelProductSurpassSale");
            strSql.Append(" where ");
            strSql.Append(" CustomerId = @CustomerId and  ");
            strSql.Append(" ManuProductId = @ManuProductId  ");
            // The two values are bound as parameters, so a Guid or Int64 key never appears in the
            // SQL text itself.
            SqlParameter[] parameters = {
					new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier,16),			
					new SqlParameter("@ManuProductId", SqlDbType.BigInt,8)};
            // The indexes follow the order in which the array above declares the parameters.
            parameters[0].Value = CustomerId;
            parameters[1].Value = ManuProductId;

            return Exists(strSql.ToString(),parameters);
        } catch(System.Exception ex) {
            Comm.ExceptionHandler.HandleException(ex);
            // False therefore means either that no matching row exists or that the check itself
            // threw.
            return false;
        }
        }
        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public virtual bool Exists(string where)
        {
        try {
            System.Text.StringBuilder strSql=new System.Text.StringBuilder();
            strSql.Append("select count(1) from MultiLevelProductSurpassSale");
            // A null where makes Trim throw, and the catch below turns that into false. A blank
            // string drops the filter, so the count covers the whole table.
            if (where.Trim()!="")
            {
                // The fragment is added verbatim. For example, "IsSurpassSale = 1" yields "select
                // count(1) from MultiLevelProductSurpassSale where IsSurpassSale = 1", and the
                // query runs with no parameters.
                strSql.Append(" where "+where);
            }
            return Exists(strSql.ToString(), null);
        } catch(System.Exception ex) {
            Comm.ExceptionHandler.HandleException(ex);
            return false;
        }
        }
        #endregion  


        #region  增删改查

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.MultiLevelProductSurpassSale model)
        {
            // Passes a null transaction and leaves it to ExecuteSqlTran to decide how that call
            // runs.
            return Add(model, null);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.MultiLevelProductSurpassSale model, SqlTransaction tran)
        {
        try {
            System.Text.StringBuilder strSql=new System.Text.StringBuilder();
            strSql.Append("insert into MultiLevelProductSurpassSale(");			
            strSql.Append("CustomerId,ManuProductId,IsSurpassSale");
            strSql.Append(") values (");
            strSql.Append("@CustomerId,@ManuProductId,@IsSurpassSale");
            strSql.Append(") ");
            SqlParameter[] parameters = {
					new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@ManuProductId", SqlDbType.BigInt,8),
					new SqlParameter("@IsSurpassSale", SqlDbType.Bit,1)};
            parameters[0].Value = model.CustomerId;
            parameters[1].Value = model.ManuProductId;
            parameters[2].Value = model.IsSurpassSale;

            // The insert counts as a success only when ExecuteSqlTran reports at least one
            // affected row.
            if (ExecuteSqlTran(tran,strSql.ToString(),parameters)>0)
            {
                return true;
            }
            else
            {
                return false;
            }
        } catch(System.Exception ex) {
            Comm.ExceptionHandler.HandleException(ex);
            // Any exception raised while inserting, such as a database error, is reported through
            // the handler, and the caller then sees only false.
            return false;
        }
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.MultiLevelProductSurpassSale model)
        {
            return Update(model, null);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.MultiLevelProductSurpassSale model, SqlTransaction tran)
        {
        try {
            
            System.Text.StringBuilder strSql=new System.Text.StringBuilder();
            strSql.Append("update MultiLevelProductSurpassSale set ");
            // The key columns are set from the same parameters that the where clause matches on,
            // so they keep their values and only IsSurpassSale can actually change.
            strSql.Append(" CustomerId = @CustomerId , ");
            strSql.Append(" ManuProductId = @ManuProductId , ");
            strSql.Append(" IsSurpassSale = @IsSurpassSale  ");
            strSql.Append(" where ");
            strSql.Append(" CustomerId = @CustomerId and  ");
            strSql.Append(" ManuProductId = @ManuProductId  ");
            SqlParameter[] parameters = {
					new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@ManuProductId", SqlDbType.BigInt,8),
					new SqlParameter("@IsSurpassSale", SqlDbType.Bit,1)};
            parameters[0].Value = model.CustomerId;
            parameters[1].Value = model.ManuProductId;
            parameters[2].Value = model.IsSurpassSale;

            // A model whose key pair matches no row affects zero rows, and the method returns
            // false.
            if (ExecuteSqlTran(tran,strSql.ToString(),parameters) > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        } catch(System.Exception ex) {
            Comm.ExceptionHandler.HandleException(ex);
            return false;
        }
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(string setAttSql, string where) 
        {
            return Update(setAttSql, where, null);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(string setAttSql, string where, SqlTransaction tran) 
        {
        try
        {
            SqlParameter[] parameters = {};
            // Both strings are placed into the statement unchanged. For example, setAttSql
            // "IsSurpassSale = 0" with where "ManuProductId = 5" gives "UPDATE
            // MultiLevelProductSurpassSale  SET IsSurpassSale = 0 WHERE ManuProductId = 5".
            string strSql = string.Format("UPDATE MultiLevelProductSurpassSale  SET {0} WHERE {1}", setAttSql, where);

            // The parameter array is empty, so any values must already be written into setAttSql
            // and where.
            if (ExecuteSqlTran(tran, strSql, parameters) > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        } catch(System.Exception ex) {
            Comm.ExceptionHandler.HandleException(ex);
            return false;
        }
    }
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public virtual bool Delete(System.Guid CustomerId,Int64 ManuProductId)
        {
            return Delete(CustomerId, ManuProductId, null);
        }
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public virtual bool Delete(System.Guid CustomerId,Int64 ManuProductId, SqlTransaction tran)
        {
        try {
            System.Text.StringBuilder strSql=new System.Text.StringBuilder();
            strSql.Append("delete from MultiLevelProductSurpassSale ");
            strSql.Append(" where CustomerId=@CustomerId and ");
            strSql.Append(" ManuProductId = @ManuProductId  ");
            SqlParameter[] parameters = {
					new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier,16),			
					new SqlParameter("@ManuProductId", SqlDbType.BigInt,8)};
            parameters[0].Value =CustomerId;
            parameters[1].Value =ManuProductId;

            // Deleting a key pair that has no row affects zero rows and returns false, the same
            // result as a failed call.
            if (ExecuteSqlTran(tran,strSql.ToString(),parameters) > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        } catch(System.Exception ex) {
            Comm.ExceptionHandler.HandleException(ex);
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
        /// 批量删除数据
        /// </summary>
        public virtual bool DeleteList(string ids, SqlTransaction tran)
        {
            try
            {
                SqlParameter[] parameters = { };
                System.Text.StringBuilder strSql = new System.Text.StringBuilder();
                strSql.Append("delete from MultiLevelProductSurpassSale ");
                // The ids text is placed inside an IN list on a column named ID. For example,
                // "1,2,3" gives "where ID in (1,2,3)".
                strSql.Append(" where ID in (" + ids + ")  ");

                if (ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            } catch(System.Exception ex) {
                Comm.ExceptionHandler.HandleException(ex);
                return false;
            }
        }

        /// <summary>
        /// 根据条件删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where)
        {
            return DeleteByWhere(where, null);
        }

        /// <summary>
        /// 根据条件删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
        try
        {
            SqlParameter[] parameters = { };
            System.Text.StringBuilder strSql = new System.Text.StringBuilder();
            strSql.Append("delete from MultiLevelProductSurpassSale ");
            // Unlike Exists and GetList, this method does not check where for blank text; " where
            // " is always added in front of it.
            strSql.Append(string.Format(" where {0} ", where));

            // This overload returns the number of affected rows instead of a bool. A result of 0
            // covers both "nothing matched" and "an exception was caught".
            return ExecuteSqlTran(tran, strSql.ToString(), parameters);
        } catch(System.Exception ex) {
            Comm.ExceptionHandler.HandleException(ex);
            return 0;
        }
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual BraveRel.Model.MultiLevelProductSurpassSale GetModel(System.Guid CustomerId,Int64 ManuProductId)
        {
        try {
            System.Text.StringBuilder strSql=new System.Text.StringBuilder();
            strSql.Append("select CustomerId, ManuProductId, IsSurpassSale  ");
            strSql.Append("  from MultiLevelProductSurpassSale ");
            strSql.Append(" where CustomerId=@CustomerId and ");
            strSql.Append(" ManuProductId=@ManuProductId ");
            SqlParameter[] parameters = {
					new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier,16),			
					new SqlParameter("@ManuProductId", SqlDbType.BigInt,8)};
            parameters[0].Value = CustomerId;
            parameters[1].Value = ManuProductId;

            // The model is created before the query runs but is returned only when a row is found.
            BraveRel.Model.MultiLevelProductSurpassSale model=new BraveRel.Model.MultiLevelProductSurpassSale();
        	DataSet ds=Query(strSql.ToString(),parameters);
            // Only the first table in the DataSet and its first row are read, and any further rows
            // are ignored.
            if(ds.Tables[0].Rows.Count>0)
            {
                // A DBNull column turns into an empty string through ToString, so a null column
                // leaves that model property at its default value.
                if (ds.Tables[0].Rows[0]["CustomerId"].ToString() != "")
                {
                    model.CustomerId= System.Guid.Parse(ds.Tables[0].Rows[0]["CustomerId"].ToString());
                }
                if (ds.Tables[0].Rows[0]["ManuProductId"].ToString() != "")
                {
                    model.ManuProductId = Int64.Parse(ds.Tables[0].Rows[0]["ManuProductId"].ToString());
                }
                if (ds.Tables[0].Rows[0]["IsSurpassSale"].ToString() != "")
                {
                    // A bit column usually comes back as a bool, whose ToString is "True". Both
                    // "1" and "true" in any letter case map to true, and any other text maps to
                    // false.
                    if ((ds.Tables[0].Rows[0]["IsSurpassSale"].ToString() == "1") || (ds.Tables[0].Rows[0]["IsSurpassSale"].ToString().ToLower() == "true"))
                    {
                        model.IsSurpassSale = true;
                    }
                    else
                    {
                        model.IsSurpassSale = false;
                    }                
                }

                return model;
            }
            else
            {
                // Null is returned when no row matches, and the catch below also returns null on
                // failure.
                return null;
            }
        } catch(System.Exception ex) {
            Comm.ExceptionHandler.HandleException(ex);
            return null;
        }
        }
        #endregion  


        #region  扩展方法
        public virtual System.Data.DataTable GetList(string strWhere)
        {
        try {
            System.Text.StringBuilder strSql=new System.Text.StringBuilder();
            // All columns are selected. A null strWhere makes Trim throw, and the method then
            // returns null.
            strSql.Append("select * ");
            strSql.Append(" FROM MultiLevelProductSurpassSale ");
            if (strWhere.Trim()!="")
            {
                strSql.Append(" where "+strWhere);
            }
            return Query(strSql.ToString()).Tables[0];
        } catch(System.Exception ex) {
            Comm.ExceptionHandler.HandleException(ex);
            return null;
        }
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual DataTable GetList(int top, string fileNames, string strWhere,string orderBy)
        {
        try {
            System.Text.StringBuilder strSql=new System.Text.StringBuilder();
            strSql.Append("select ");
            // TOP is added only for a positive count. For example, top 10, fileNames "CustomerId",
            // strWhere "" and orderBy "CustomerId" give "select  top 10 CustomerId FROM
            // MultiLevelProductSurpassSale  order by CustomerId".
            if (top>0)
            {
                strSql.Append(" top "+top);
            }
            strSql.Append(" "+fileNames+" FROM  MultiLevelProductSurpassSale ");
            if(strWhere.Trim()!="")
            {
                strSql.Append(" where "+strWhere);
            }
            // The order by clause is always added, so orderBy has to name at least one sort
            // expression.
            strSql.Append(" order by " + orderBy);
            return Query(strSql.ToString()).Tables[0];
        } catch(System.Exception ex) {
            Comm.ExceptionHandler.HandleException(ex);
            return null;
        }
        }

        /// <summary>
        /// 分页查询数据
        /// </summary>
        public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
        try {
            // Paging and the total row count come from GetListByPager, which receives the table
            // name, "*" for all columns, and the caller's filter, order and page arguments
            // unchanged.
            return GetListByPager("MultiLevelProductSurpassSale", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
        } catch(System.Exception ex) {
            Comm.ExceptionHandler.HandleException(ex);
            // The out parameter must be assigned on every path before the method returns, so a
            // failure reports zero rows.
            Counts = 0;
            return null;
        }
        }

        /// <summary>
        /// 分页查询数据
        /// </summary>
        public virtual DataTable GetList(string fldName,string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
        try {
            // This overload works like the one above, except that the caller chooses the column
            // list through fldName.
            return GetListByPager("MultiLevelProductSurpassSale", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
        } catch(System.Exception ex) {
            Comm.ExceptionHandler.HandleException(ex);
            Counts = 0;
            return null;
        }
        }
        #endregion  
    }
}
