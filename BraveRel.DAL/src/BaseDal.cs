/*
 * Runs SQL text, stored procedures, row-by-row inserts and ROW_NUMBER paging against SQL Server.
 * It uses the connection string of a TSDBSetting chosen by database name, unless ConnectionString
 * has been assigned. Text commands pass through PrepareCommand, which opens the connection,
 * attaches the optional transaction and turns null input values into DBNull; stored procedures
 * pass through BuildQueryCommand. Methods given a SqlTransaction run on its connection and leave
 * it open; with a null transaction they open their own connection and dispose it before returning.
 * Parameters are cleared from each command after it runs, so the caller's SqlParameter objects can
 * go into another command.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using BraveRel.Comm;

namespace BraveRel.DAL
{
    /// <summary>
    /// 数据访问基类: 按数据库名取得 TSDBSetting 的连接串, 在其上执行 SQL、存储过程与分页查询
    /// (System.Data.SqlClient). 没有数据库名时用登录账户的数据库 (TSDBSetting()).
    /// </summary>
    public class BaseDal
    {
        /// <summary>
        /// Chosen once in the constructor; it supplies ConnectionString until one is assigned, and
        /// it always supplies DataBase.
        /// </summary>
        private readonly TSDBSetting _setting;
        /// <summary>
        /// Null until ConnectionString is set; while it is non-null it takes precedence over
        /// _setting.
        /// </summary>
        private string _connectionString;

        /// <summary>
        /// 构造函数: 登录账户的数据库
        /// </summary>
        public BaseDal() : this(null) { }

        /// <summary>
        /// 构造函数: dbName 为空时用登录账户的数据库
        /// </summary>
        public BaseDal(string dbName)
        {
            // An empty string is treated like null, so both use the parameterless TSDBSetting
            // constructor.
            _setting = string.IsNullOrEmpty(dbName) ? new TSDBSetting() : new TSDBSetting(dbName);
        }

        /// <summary>
        /// 连接字符串 (赋值后用所赋的连接字符串)
        /// </summary>
        public string ConnectionString
        {
            // Assigning null restores the TSDBSetting connection string.
            get { return _connectionString ?? _setting.ConnectionString; }
            // DataBase keeps reporting _setting.Database even when an assigned string points at
            // another database.
            set { _connectionString = value; }
        }

        /// <summary>
        /// 数据库名称
        /// </summary>
        public string DataBase
        {
            get { return _setting.Database; }
        }

        #region 命令

        /// <summary>
        /// Shared setup for every text command. The connection is opened only when it is not
        /// already open, so a transaction's open connection is reused as it is. Null entries in
        /// cmdParms are skipped. Input or InputOutput parameters whose Value is null are changed to
        /// DBNull.Value on the caller's own object, because ADO.NET treats a null Value as a
        /// missing parameter rather than SQL NULL.
        /// </summary>
        private static void PrepareCommand(SqlCommand cmd, SqlConnection conn, SqlTransaction trans, string cmdText, SqlParameter[] cmdParms)
        {
            if (conn.State != ConnectionState.Open)
                conn.Open();
            cmd.Connection = conn;
            cmd.CommandText = cmdText;
            // Set only when given, because a command on a connection with a pending transaction
            // must carry that transaction or execution fails.
            if (trans != null)
                cmd.Transaction = trans;
            cmd.CommandType = CommandType.Text;
            if (cmdParms != null)
            {
                foreach (SqlParameter parameter in cmdParms)
                {
                    if (parameter == null) continue;
                    if ((parameter.Direction == ParameterDirection.InputOutput || parameter.Direction == ParameterDirection.Input) &&
                        (parameter.Value == null))
                    {
                        parameter.Value = DBNull.Value;
                    }
                    cmd.Parameters.Add(parameter);
                }
            }
        }

        /// <summary>
        /// 构建存储过程命令 (参数原样加入, 空输入值为 DBNull)
        /// </summary>
        protected SqlCommand BuildQueryCommand(SqlConnection connection, string storedProcName, IDataParameter[] parameters)
        {
            // The connection is not opened here; callers open it before filling.
            SqlCommand command = new SqlCommand(storedProcName, connection);
            command.CommandType = CommandType.StoredProcedure;
            if (parameters != null)
            {
                // Elements are cast to SqlParameter, so any other IDataParameter implementation
                // throws InvalidCastException.
                foreach (SqlParameter parameter in parameters)
                {
                    if (parameter == null) continue;
                    if ((parameter.Direction == ParameterDirection.InputOutput || parameter.Direction == ParameterDirection.Input) &&
                        (parameter.Value == null))
                    {
                        parameter.Value = DBNull.Value;
                    }
                    command.Parameters.Add(parameter);
                }
            }
            return command;
        }

        /// <summary>
        /// 执行后取下参数, 使调用者可在另一命令中再用同一组参数
        /// </summary>
        private static void Release(SqlCommand cmd)
        {
            // A SqlParameter can belong to only one SqlParameterCollection at a time, which is why
            // the collection is emptied here.
            cmd.Parameters.Clear();
        }

        #endregion

        #region 执行SQL

        /// <summary>
        /// 是否存在 (sql 为 select count(1) ...)
        /// </summary>
        public bool Exists(string strSql, params SqlParameter[] cmdParms)
        {
            return Exists(null, strSql, cmdParms);
        }

        /// <summary>
        /// 在事务中判断是否存在 (tran 为 null 时自开连接; sql 为 select count(1) ...)
        /// </summary>
        public bool Exists(SqlTransaction tran, string strSql, params SqlParameter[] cmdParms)
        {
            object obj = GetSingle(tran, strSql, cmdParms);
            int cmdresult;
            // GetSingle already maps DBNull to null, and a null result counts as zero. For
            // example, a count of 3 gives true and a count of 0 gives false; int.Parse requires
            // the first column to hold an integer.
            if ((Object.Equals(obj, null)) || (Object.Equals(obj, System.DBNull.Value)))
            {
                cmdresult = 0;
            }
            else
            {
                cmdresult = int.Parse(obj.ToString());
            }
            return cmdresult != 0;
        }

        /// <summary>
        /// 执行SQL语句, 返回影响的记录数
        /// </summary>
        public int ExecuteSql(string SQLString, params SqlParameter[] cmdParms)
        {
            return ExecuteSqlTran(null, SQLString, cmdParms);
        }

        /// <summary>
        /// 在事务中执行SQL语句 (tran 为 null 时自开连接), 返回影响的记录数
        /// </summary>
        public int ExecuteSqlTran(SqlTransaction tran, string SQLString, params SqlParameter[] cmdParms)
        {
            // With a transaction, the command runs on tran.Connection, which is left open for the
            // caller's further work and commit.
            if (tran != null)
            {
                using (SqlCommand cmd = new SqlCommand())
                {
                    PrepareCommand(cmd, tran.Connection, tran, SQLString, cmdParms);
                    int rows = cmd.ExecuteNonQuery();
                    Release(cmd);
                    return rows;
                }
            }
            // Otherwise PrepareCommand opens a fresh connection, and the using block closes it.
            using (SqlConnection connection = new SqlConnection(ConnectionString))
            {
                using (SqlCommand cmd = new SqlCommand())
                {
                    PrepareCommand(cmd, connection, null, SQLString, cmdParms);
                    int rows = cmd.ExecuteNonQuery();
                    Release(cmd);
                    return rows;
                }
            }
        }

        /// <summary>
        /// 返回查询结果的第一行第一列 (无结果或 DBNull 时为 null)
        /// </summary>
        public object GetSingle(string SQLString, params SqlParameter[] cmdParms)
        {
            return GetSingle(null, SQLString, cmdParms);
        }

        /// <summary>
        /// 在事务中返回查询结果的第一行第一列
        /// </summary>
        private object GetSingle(SqlTransaction tran, string SQLString, params SqlParameter[] cmdParms)
        {
            // The caller owns a transaction's connection, so the finally block disposes only a
            // connection created here.
            SqlConnection connection = tran != null ? tran.Connection : new SqlConnection(ConnectionString);
            try
            {
                using (SqlCommand cmd = new SqlCommand())
                {
                    PrepareCommand(cmd, connection, tran, SQLString, cmdParms);
                    object obj = cmd.ExecuteScalar();
                    Release(cmd);
                    // An empty result set (null) and a SQL NULL in the first cell both come back
                    // as null.
                    if ((Object.Equals(obj, null)) || (Object.Equals(obj, System.DBNull.Value)))
                    {
                        return null;
                    }
                    return obj;
                }
            }
            finally
            {
                if (tran == null) connection.Dispose();
            }
        }

        /// <summary>
        /// 执行查询语句, 返回DataSet
        /// </summary>
        public DataSet Query(string SQLString, params SqlParameter[] cmdParms)
        {
            // The argument order differs from ExecuteSqlTran: here the transaction comes second.
            return QueryTran(SQLString, null, cmdParms);
        }

        /// <summary>
        /// 执行查询语句, 返回DataSet
        /// </summary>
        public DataSet QueryDS(string SQLString)
        {
            // With no extra arguments, this resolves to the SqlParameter overload, which returns
            // DataSet.
            return Query(SQLString);
        }

        /// <summary>
        /// 在事务中执行查询语句 (tran 为 null 时自开连接), 返回DataSet
        /// </summary>
        public DataSet QueryTran(string SQLString, SqlTransaction tran, params SqlParameter[] cmdParms)
        {
            SqlConnection connection = tran != null ? tran.Connection : new SqlConnection(ConnectionString);
            try
            {
                using (SqlCommand cmd = new SqlCommand())
                {
                    PrepareCommand(cmd, connection, tran, SQLString, cmdParms);
                    using (SqlDataAdapter da = new SqlDataAdapter(cmd))
                    {
                        DataSet ds = new DataSet();
                        // The first result table is named ds; further result sets become ds1, ds2
                        // and so on.
                        da.Fill(ds, "ds");
                        Release(cmd);
                        return ds;
                    }
                }
            }
            finally
            {
                if (tran == null) connection.Dispose();
            }
        }

        /// <summary>
        /// 用指定的连接字符串执行查询语句, 返回DataSet
        /// </summary>
        public DataSet QueryWithConn(string SQLString, string connectionString)
        {
            // Uses only the given connection string, not ConnectionString; Fill opens and closes
            // the connection itself.
            using (SqlConnection connection = new SqlConnection(connectionString))
            using (SqlDataAdapter da = new SqlDataAdapter(SQLString, connection))
            {
                DataSet ds = new DataSet();
                da.Fill(ds, "ds");
                return ds;
            }
        }

        /// <summary>
        /// 执行查询语句, 语句中的参数 (@名称, 按出现顺序) 依次取 values 的值, 返回结果表
        /// </summary>
        public DataTable Query(string SQLString, params object[] values)
        {
            // Parameter names come from the statement and are matched to values by position. For
            // example, "... where a=@a and b=@b or c=@a" yields the names @a and @b, so the values
            // (1, 2) give @a=1 and @b=2.
            string[] names = GetSqlParas(new[] { SQLString });
            // The count is the smaller of the two lengths, so extra values are ignored and names
            // without a value get no parameter.
            SqlParameter[] parms = new SqlParameter[Math.Min(names.Length, values == null ? 0 : values.Length)];
            for (int i = 0; i < parms.Length; i++)
            {
                // A null value becomes DBNull.Value and is sent as SQL NULL.
                parms[i] = new SqlParameter(names[i], values[i] ?? DBNull.Value);
            }
            // Calls the SqlParameter[] overload because parms is typed SqlParameter[]; only the
            // first result table is returned.
            return Query(SQLString, parms).Tables[0];
        }

        /// <summary>
        /// 取出SQL语句中的参数名 (@名称, 去重, 按首次出现的顺序)
        /// </summary>
        public string[] GetSqlParas(string[] sqls)
        {
            List<string> names = new List<string>();
            foreach (string sql in sqls)
            {
                // The lookbehind skips an @ that follows another @ or a word character, so
                // @@-prefixed system names and text like a@b are not taken. A null SQL string is
                // treated as empty.
                foreach (System.Text.RegularExpressions.Match m in System.Text.RegularExpressions.Regex.Matches(sql ?? "", @"(?<![@\w])@\w+"))
                {
                    // Duplicates are dropped regardless of case, keeping the spelling of the first
                    // occurrence.
                    if (!names.Exists(n => string.Equals(n, m.Value, StringComparison.OrdinalIgnoreCase)))
                        names.Add(m.Value);
                }
            }
            return names.ToArray();
        }

        /// <summary>
        /// 在事务中执行SQL语句 (tran 为 null 时自开连接), 返回结果的第一行第一列 (如 SCOPE_IDENTITY())
        /// </summary>
        public object ExecuteSqlTranAndGetIdentify(SqlTransaction tran, string SQLString, params SqlParameter[] cmdParms)
        {
            // Runs through GetSingle, so a NULL value or an empty result returns null.
            return GetSingle(tran, SQLString, cmdParms);
        }

        /// <summary>
        /// 执行查询语句, 返回SqlDataReader (关闭 reader 时关闭连接)
        /// </summary>
        public SqlDataReader ExecuteReader(string strSQL)
        {
            // The connection outlives this method: CommandBehavior.CloseConnection ties it to the
            // reader, so the caller must close or dispose the reader.
            SqlConnection connection = new SqlConnection(ConnectionString);
            SqlCommand cmd = new SqlCommand(strSQL, connection);
            try
            {
                connection.Open();
                return cmd.ExecuteReader(CommandBehavior.CloseConnection);
            }
            catch
            {
                // If opening or executing fails, no reader exists to close the connection, so it
                // is disposed before the exception is rethrown.
                connection.Dispose();
                throw;
            }
        }

        /// <summary>
        /// 取表 tableName 中列 FieldName 的最大值加一 (无记录时为1)
        /// </summary>
        public int GetMaxID(string FieldName, string tableName)
        {
            // For example, a largest value of 41 gives 42. An empty table makes max return NULL,
            // which GetSingle returns as null and which maps to 1.
            object obj = GetSingle("select max(" + FieldName + ")+1 from " + tableName);
            return obj == null ? 1 : int.Parse(obj.ToString());
        }

        /// <summary>
        /// 取某整数列在条件下的最大值 (无记录时为0)
        /// </summary>
        public int GetIntMax(string tableName, string fieldName, string where)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.AppendFormat("SELECT MAX({0}) FROM {1}", fieldName, tableName);
            // A null, empty or whitespace-only where adds no WHERE clause.
            if (!string.IsNullOrEmpty(where) && where.Trim() != "")
            {
                strSql.Append(" WHERE " + where);
            }
            object obj = GetSingle(strSql.ToString());
            // A NULL from MAX, as when no row matches, gives 0.
            return obj == null ? 0 : Convert.ToInt32(obj);
        }

        #endregion

        #region 批量写入

        /// <summary>
        /// 把 DataTable 的行写入表 tableName (按列名对应, 表中没有的列与自增列不写), 返回是否成功
        /// </summary>
        public bool ExecuteSqlBatchTran(DataTable dt, string tableName, SqlTransaction tran = null)
        {
            // With a caller's transaction, failures propagate, and committing or rolling back is
            // left to the caller; the result is true whenever no exception is thrown.
            if (tran != null)
            {
                BatchInsert(dt, tableName, tran);
                return true;
            }
            using (SqlConnection conn = new SqlConnection(ConnectionString))
            {
                conn.Open();
                // Without a caller's transaction, all rows go in under a transaction of its own.
                // If any row fails, every row already inserted is rolled back, the exception is
                // reported through ExceptionHandler, and the method returns false.
                using (SqlTransaction own = conn.BeginTransaction())
                {
                    try
                    {
                        BatchInsert(dt, tableName, own);
                        own.Commit();
                        return true;
                    }
                    catch (Exception ex)
                    {
                        own.Rollback();
                        ExceptionHandler.HandleException(ex);
                        return false;
                    }
                }
            }
        }

        private static void BatchInsert(DataTable dt, string tableName, SqlTransaction tran)
        {
            // A null or empty table inserts nothing, and ExecuteSqlBatchTran still reports true.
            if (dt == null || dt.Rows.Count == 0) return;
            // 目标表的列 (不写自增列)
            List<string> targetColumns = new List<string>();
            using (SqlCommand cmd = new SqlCommand())
            {
                // TOP 0 with SchemaOnly reads only the column metadata of the target table, on the
                // same transaction.
                PrepareCommand(cmd, tran.Connection, tran, "SELECT TOP 0 * FROM " + tableName, null);
                using (SqlDataReader reader = cmd.ExecuteReader(CommandBehavior.SchemaOnly))
                {
                    DataTable schema = reader.GetSchemaTable();
                    foreach (DataRow col in schema.Rows)
                    {
                        // Columns flagged IsAutoIncrement are left out, since an identity column
                        // takes no explicit value in a plain INSERT.
                        bool identity = schema.Columns.Contains("IsAutoIncrement") && col["IsAutoIncrement"] is bool && (bool)col["IsAutoIncrement"];
                        if (!identity) targetColumns.Add(col["ColumnName"].ToString());
                    }
                }
            }
            List<DataColumn> columns = new List<DataColumn>();
            foreach (DataColumn dc in dt.Columns)
            {
                // Only DataTable columns whose names match a target column, ignoring case, are
                // written; the others are dropped without notice.
                if (targetColumns.Exists(c => string.Equals(c, dc.ColumnName, StringComparison.OrdinalIgnoreCase)))
                    columns.Add(dc);
            }
            // When no column matches, no INSERT is built and nothing is written.
            if (columns.Count == 0) return;
            StringBuilder names = new StringBuilder();
            StringBuilder values = new StringBuilder();
            for (int i = 0; i < columns.Count; i++)
            {
                if (i > 0) { names.Append(","); values.Append(","); }
                names.Append("[" + columns[i].ColumnName + "]");
                // Placeholders are numbered by position; for example, columns Name and Qty give
                // "INSERT INTO T([Name],[Qty]) VALUES (@p0,@p1)".
                values.Append("@p" + i);
            }
            string sql = string.Format("INSERT INTO {0}({1}) VALUES ({2})", tableName, names, values);
            // Each row gets its own INSERT round trip with fresh parameters.
            foreach (DataRow row in dt.Rows)
            {
                using (SqlCommand cmd = new SqlCommand())
                {
                    SqlParameter[] parms = new SqlParameter[columns.Count];
                    for (int i = 0; i < columns.Count; i++)
                    {
                        // Empty cells read as DBNull.Value, so they are stored as NULL.
                        object v = row[columns[i]];
                        parms[i] = new SqlParameter("@p" + i, v ?? DBNull.Value);
                    }
                    PrepareCommand(cmd, tran.Connection, tran, sql, parms);
                    cmd.ExecuteNonQuery();
                    Release(cmd);
                }
            }
        }

        #endregion

        #region 分页

        /// <summary>
        /// 分页查询表(或 "(子查询)t") tableName: 第 pageIndex 页 (从1起), 每页 pageSize 条, Counts 为符合条件的总条数
        /// </summary>
        public DataTable GetListByPager(string tableName, string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // A null, empty or whitespace-only strWhere adds no WHERE. The same clause feeds both
            // the row query and the count query, so Counts matches the filtered rows.
            string where = string.IsNullOrEmpty(strWhere) || strWhere.Trim() == "" ? "" : " WHERE " + strWhere;
            // tableName can be a table or a parenthesised subquery with an alias; an empty fldName
            // selects every column.
            return Pager(string.Format("SELECT {0} FROM {1}{2}", string.IsNullOrEmpty(fldName) ? "*" : fldName, tableName, where),
                string.Format("SELECT COUNT(1) FROM {0}{1}", tableName, where), orderBy, pageSize, pageIndex, out Counts);
        }

        /// <summary>
        /// 分页查询 SQL 语句 sql 的结果 (取 fields 列, 按 orderByFields 排序), count 为总条数
        /// </summary>
        public DataTable ListByPager(string sql, int pageSize, int pageIndex, string fields, string orderByFields, out int count)
        {
            // The statement becomes a derived table named PagerSource, so fields and orderByFields
            // refer to its output columns.
            string from = string.Format("({0}) AS PagerSource", sql);
            return Pager(string.Format("SELECT {0} FROM {1}", string.IsNullOrEmpty(fields) ? "*" : fields, from),
                string.Format("SELECT COUNT(1) FROM {0}", from), orderByFields, pageSize, pageIndex, out count);
        }

        private DataTable Pager(string select, string countSql, string orderBy, int pageSize, int pageIndex, out int count)
        {
            // The total is counted by a separate query before the page is read; a NULL or missing
            // result gives 0.
            object obj = GetSingle(countSql);
            count = obj == null ? 0 : Convert.ToInt32(obj);
            // ROW_NUMBER needs an ORDER BY, so a blank orderBy falls back to the constant (SELECT
            // 0), which leaves row order up to the server.
            string order = string.IsNullOrEmpty(orderBy) || orderBy.Trim() == "" ? "(SELECT 0)" : orderBy;
            // select 形如 "SELECT 列 FROM 源": 在列前加上行号
            string numbered = "SELECT ROW_NUMBER() OVER (ORDER BY " + order + ") AS PagerRowNumber, " + select.Substring("SELECT ".Length);
            // The row-number filter sits outside the subquery, because the alias PagerRowNumber is
            // not visible in the WHERE of the query that defines it.
            string sql = "SELECT * FROM (" + numbered + ") AS PagerTable WHERE PagerRowNumber BETWEEN @PagerStart AND @PagerEnd ORDER BY PagerRowNumber";
            // Bounds are inclusive row numbers: pageIndex 3 with pageSize 20 gives rows 41 to 60,
            // while pageIndex 0 or below gives no rows.
            DataTable dt = Query(sql,
                new SqlParameter("@PagerStart", SqlDbType.Int) { Value = (pageIndex - 1) * pageSize + 1 },
                new SqlParameter("@PagerEnd", SqlDbType.Int) { Value = pageIndex * pageSize }).Tables[0];
            // The helper column is removed, so callers see only the columns they selected.
            dt.Columns.Remove("PagerRowNumber");
            return dt;
        }

        #endregion

        #region 存储过程

        /// <summary>
        /// 执行存储过程, 结果放在名为 tableName 的表中; Counts 为其输出参数的值
        /// </summary>
        public DataSet RunProcedure(string storedProcName, IDataParameter[] parameters, string tableName, out int Counts)
        {
            // Runs with timeout 0, which in ADO.NET means no time limit.
            DataSet ds = RunProcedure(storedProcName, parameters, tableName, 0);
            Counts = 0;
            if (parameters != null)
            {
                // Counts takes only the first Output or InputOutput parameter. The loop stops
                // there even when that value is NULL, which leaves Counts at 0, and ReturnValue
                // parameters are not considered.
                foreach (IDataParameter p in parameters)
                {
                    if (p != null && (p.Direction == ParameterDirection.Output || p.Direction == ParameterDirection.InputOutput))
                    {
                        if (p.Value != null && p.Value != DBNull.Value)
                            Counts = Convert.ToInt32(p.Value);
                        break;
                    }
                }
            }
            return ds;
        }

        /// <summary>
        /// 执行存储过程 (Times: 命令超时秒数, 0 不限), 结果放在名为 tableName 的表中
        /// </summary>
        public DataSet RunProcedure(string storedProcName, IDataParameter[] parameters, string tableName, int Times)
        {
            using (SqlConnection connection = new SqlConnection(ConnectionString))
            {
                connection.Open();
                DataSet dataSet = new DataSet();
                using (SqlCommand cmd = BuildQueryCommand(connection, storedProcName, parameters))
                using (SqlDataAdapter sqlDA = new SqlDataAdapter(cmd))
                {
                    // CommandTimeout is in seconds, and 0 waits without limit.
                    cmd.CommandTimeout = Times;
                    sqlDA.Fill(dataSet, tableName);
                    // Output values remain on the caller's parameter objects after the collection
                    // is cleared, which is where the Counts overload reads them.
                    cmd.Parameters.Clear();
                }
                return dataSet;
            }
        }

        /// <summary>
        /// 执行存储过程, 返回其全部结果集
        /// </summary>
        public DataSet RunProcedureOutDataSet(string storedProcName, IDataParameter[] parameters)
        {
            return RunProcedureOutDataSet(null, storedProcName, parameters);
        }

        /// <summary>
        /// 在事务中执行存储过程 (tran 为 null 时自开连接), 返回其全部结果集
        /// </summary>
        public DataSet RunProcedureOutDataSet(SqlTransaction tran, string storedProcName, IDataParameter[] parameters)
        {
            SqlConnection connection = tran != null ? tran.Connection : new SqlConnection(ConnectionString);
            try
            {
                // BuildQueryCommand does not open the connection; a transaction's connection is
                // already open and is reused.
                if (connection.State != ConnectionState.Open) connection.Open();
                DataSet dataSet = new DataSet();
                using (SqlCommand cmd = BuildQueryCommand(connection, storedProcName, parameters))
                using (SqlDataAdapter sqlDA = new SqlDataAdapter(cmd))
                {
                    // BuildQueryCommand sets no transaction, so it is attached here; null leaves
                    // the command outside any transaction.
                    cmd.Transaction = tran;
                    // Without a table name, Fill names the result tables Table, Table1, Table2 and
                    // so on.
                    sqlDA.Fill(dataSet);
                    cmd.Parameters.Clear();
                }
                return dataSet;
            }
            finally
            {
                // Only a connection created here is disposed.
                if (tran == null) connection.Dispose();
            }
        }

        /// <summary>
        /// 执行存储过程, 返回其全部结果集; responses 中每项取回与其 key 同名的输出参数的值
        /// </summary>
        public DataSet RunProcedureOutDataSet(string storedProcName, IDataParameter[] parameters, List<ResponseKeyvalue> responses)
        {
            // This overload always runs without a transaction.
            DataSet ds = RunProcedureOutDataSet(null, storedProcName, parameters);
            if (responses != null && parameters != null)
            {
                foreach (ResponseKeyvalue response in responses)
                {
                    // Each response gets the Value of every parameter whose name matches its key,
                    // ignoring case, so the key must carry the same prefix as ParameterName, such
                    // as @Total. Responses with no match keep their existing value.
                    foreach (IDataParameter p in parameters)
                    {
                        if (p != null && string.Equals(p.ParameterName, response.key, StringComparison.OrdinalIgnoreCase))
                        {
                            response.value = p.Value;
                        }
                    }
                }
            }
            return ds;
        }

        #endregion
    }
}
