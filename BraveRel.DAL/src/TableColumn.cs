/*
 * Reads and writes rows of the TableColumn table, where each row holds a TableId, a field name,
 * two captions, a width, three bit flags and a sort number. Every public method builds a SQL
 * string and passes it, with any parameters and an optional SqlTransaction, to a helper inherited
 * from BaseDal. The result comes back as a bool, a count, a model or a DataTable. Single-row
 * methods bind values as typed SqlParameters, while the where, set, id-list, field-list and
 * order-by overloads put caller text straight into the SQL. Each overload without a transaction
 * calls its transactional twin with null, and any exception goes to
 * ExceptionHandler.HandleException and becomes false, 0 or null.
 */
using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using BraveRel.Comm;
using BraveRel.Model;

namespace BraveRel.DAL
{
	/// <summary>
	/// 数据访问类:TableColumn
	/// </summary>
	public class TableColumn:BaseDal
	{
        /// <summary>
        /// 库连接
        /// </summary>
        public TableColumn() : base() { }
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dbname">库连接串名称</param>
        public TableColumn(string dbname) : base(dbname) { }
        /// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(Int32 Id, SqlTransaction tran = null)
		{
            // The whole body sits in the try, so a failure anywhere, from building the command to
            // running it, is reported through ExceptionHandler and becomes false instead of
            // reaching the caller.
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select count(1) from TableColumn");
                strSql.Append(" where ");
                strSql.Append(" Id = @Id  ");
                // Id is bound as a 4-byte Int parameter to match the Int32 argument, and tran is
                // passed on unchanged, so it is null when the caller has no transaction.
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.Int,4)			};
                parameters[0].Value = Id;
                #region MyRegion
                return Exists(tran, strSql.ToString(), parameters);
                #endregion
            }
            catch (Exception ex)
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
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select count(1) from TableColumn");
                // An empty or whitespace-only filter counts every row. A null filter throws on
                // Trim, lands in the catch and returns false. For example, where = "TableId = 7"
                // gives "select count(1) from TableColumn where TableId = 7".
                if (where.Trim() != "")
                {
                    strSql.Append(" where " + where);
                }
                #region MyRegion
                // The filter is plain text, so the parameter list is null, and this overload takes
                // no transaction.
                return Exists(strSql.ToString(), null);
                #endregion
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
		public virtual bool Add(BraveRel.Model.TableColumn model)
		{
            // Calls the transactional overload with a null transaction, so both paths share one
            // body and one error handling.
            return Add(model, null);
		}
        /// <summary>
        /// 增加一条数据
        /// </summary>
        /// <param name="model"></param>
        /// <param name="tran"></param>
        /// <returns></returns>
        public virtual bool Add(BraveRel.Model.TableColumn model, SqlTransaction tran)
        {
            try
            {
                // The insert lists every column except Id, which the table assigns. The trailing
                // select @@IDENTITY asks for the new identity in the same batch, but this method
                // only checks that the executor's result is positive and returns a bool, not the
                // new id.
                StringBuilder strSql = new StringBuilder();
                strSql.Append("insert into TableColumn(");
                strSql.Append("TableId,TableName,FieldName,FieldCaption,FieldCaptionEN,ColumnWidth,IsSortable,IsOptional,IsShow,SortNumber");
                strSql.Append(") values (");
                strSql.Append("@TableId,@TableName,@FieldName,@FieldCaption,@FieldCaptionEN,@ColumnWidth,@IsSortable,@IsOptional,@IsShow,@SortNumber");
                strSql.Append(") ");
                strSql.Append(";select @@IDENTITY");

                // The SQL binds parameters by name, but values are assigned by array index below,
                // so this order and the assignments must stay in step. VarChar parameters have
                // size 50, and longer strings are cut to that size.
                SqlParameter[] parameters = {
					new SqlParameter("@TableId", SqlDbType.BigInt,8),
					new SqlParameter("@TableName", SqlDbType.VarChar,50),
					new SqlParameter("@FieldName", SqlDbType.VarChar,50),
					new SqlParameter("@FieldCaption", SqlDbType.VarChar,50),
					new SqlParameter("@FieldCaptionEN", SqlDbType.VarChar,50),
					new SqlParameter("@ColumnWidth", SqlDbType.Int,4),
					new SqlParameter("@IsSortable", SqlDbType.Bit,1),
					new SqlParameter("@IsOptional", SqlDbType.Bit,1),
					new SqlParameter("@IsShow", SqlDbType.Bit,1),
					new SqlParameter("@SortNumber", SqlDbType.Int,4)};
                parameters[0].Value = model.TableId;
                parameters[1].Value = model.TableName;
                parameters[2].Value = model.FieldName;
                parameters[3].Value = model.FieldCaption;
                parameters[4].Value = model.FieldCaptionEN;
                parameters[5].Value = model.ColumnWidth;
                parameters[6].Value = model.IsSortable;
                parameters[7].Value = model.IsOptional;
                parameters[8].Value = model.IsShow;
                parameters[9].Value = model.SortNumber;
                #region MyRegion
                // A result of zero or less counts as failure, and an exception also gives false,
                // so a false result does not tell the caller which of the two happened.
                if (ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
                {
                    return true;
                }
                #endregion
                return false;
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return false;
            }
        }

		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.TableColumn model)
		{
            return Update(model, null);
		}
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.TableColumn model, SqlTransaction tran)
        {
            try
            {
                // Every column except Id is overwritten, so a model loaded with only some
                // properties set writes the defaults of the rest back to the row. The row is
                // chosen by Id alone.
                StringBuilder strSql = new StringBuilder();
                strSql.Append("update TableColumn set ");
                strSql.Append("TableId = @TableId , ");
                strSql.Append("TableName = @TableName , ");
                strSql.Append("FieldName = @FieldName , ");
                strSql.Append("FieldCaption = @FieldCaption , ");
                strSql.Append("FieldCaptionEN = @FieldCaptionEN , ");
                strSql.Append("ColumnWidth = @ColumnWidth , ");
                strSql.Append("IsSortable = @IsSortable , ");
                strSql.Append("IsOptional = @IsOptional , ");
                strSql.Append("IsShow = @IsShow , ");
                strSql.Append("SortNumber = @SortNumber  ");
                strSql.Append("where ");
                strSql.Append("Id = @Id  ");

                // Id comes first in the array but last in the SQL. Binding by name allows this,
                // but the indexes used in the assignments below must follow this array order, not
                // the SQL order.
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.Int,4),
					new SqlParameter("@TableId", SqlDbType.BigInt,8),
					new SqlParameter("@TableName", SqlDbType.VarChar,50),
					new SqlParameter("@FieldName", SqlDbType.VarChar,50),
					new SqlParameter("@FieldCaption", SqlDbType.VarChar,50),
					new SqlParameter("@FieldCaptionEN", SqlDbType.VarChar,50),
					new SqlParameter("@ColumnWidth", SqlDbType.Int,4),
					new SqlParameter("@IsSortable", SqlDbType.Bit,1),
					new SqlParameter("@IsOptional", SqlDbType.Bit,1),
					new SqlParameter("@IsShow", SqlDbType.Bit,1),
					new SqlParameter("@SortNumber", SqlDbType.Int,4)};
                parameters[0].Value = model.Id;
                parameters[1].Value = model.TableId;
                parameters[2].Value = model.TableName;
                parameters[3].Value = model.FieldName;
                parameters[4].Value = model.FieldCaption;
                parameters[5].Value = model.FieldCaptionEN;
                parameters[6].Value = model.ColumnWidth;
                parameters[7].Value = model.IsSortable;
                parameters[8].Value = model.IsOptional;
                parameters[9].Value = model.IsShow;
                parameters[10].Value = model.SortNumber;
                #region MyRegion
                if (ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
                {
                    return true;
                }
                #endregion
                return false;
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return false;
            }
        }
        /// <summary>
        /// 更新数据
        /// </summary>
        /// <param name="setAttSql">set内容sql</param>
        /// <param name="where"></param>
        /// <returns></returns>
        public virtual bool Update(string setAttSql, string where)
        {
            return Update(setAttSql,where, null);
        }
        /// <summary>
        /// 更新数据
        /// </summary>
        /// <param name="setAttSql"></param>
        /// <param name="where"></param>
        /// <param name="tran"></param>
        public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
        {
            try
            {
                // Both strings go into the statement verbatim. For example, setAttSql "IsShow = 0"
                // and where "TableId = 7" give "UPDATE TableColumn  SET IsShow = 0 WHERE TableId =
                // 7". There is no empty-where branch, so an empty where makes invalid SQL, and the
                // catch returns false.
                string updateSql = string.Format(@"UPDATE TableColumn  SET {0} WHERE {1}", setAttSql, where);
                #region MyRegion
                // Success means the executor returned more than zero, so an update that matched no
                // rows reports false, just like a failed one.
                if (ExecuteSqlTran(tran, updateSql) > 0)
                {
                    return true;
                }
                #endregion
                return false;
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return false;
            }
        }

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public virtual bool Delete(Int32 Id)
		{
            return Delete(Id, null);
		}
        /// <summary>
        /// 删除一条数据
        /// </summary>
        /// <param name="Id"></param>
        /// <param name="tran"></param>
        /// <returns></returns>
        public virtual bool Delete(Int32 Id, SqlTransaction tran)
        {
            try
            {
                // Deletes by Id only. The method returns false both when no row had this Id and
                // when the command failed.
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from TableColumn ");
                strSql.Append(" where Id=@Id ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.Int,4)			};
                parameters[0].Value = Id;
                #region MyRegion
                if (ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
                {
                    return true;
                }
                #endregion
                return false;
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return false;
            }
        }
        /// <summary>
        ///  批量删除数据
        /// </summary>
        public virtual bool DeleteList(string ids)
        {
            return DeleteList(ids, null);
        }
        /// <summary>
        ///  批量删除数据
        /// </summary>
        /// <param name="ids"></param>
        /// <param name="tran"></param>
        /// <returns></returns>
        public virtual bool DeleteList(string ids, SqlTransaction tran)
        {
            try
            {
                // ids must be a comma-separated list of values that is valid inside IN (...). For
                // example, "3,5,8" gives "where ID in (3,5,8)". An empty string produces "in ()",
                // which the server rejects, so the method returns false.
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from TableColumn ");
                strSql.Append(" where ID in (" + ids + ")  ");
                #region MyRegion
                if (ExecuteSqlTran(tran, strSql.ToString()) > 0)
                {
                    return true;
                }
                #endregion
                return false;
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return false;
            }
        }
        /// <summary>
        /// 按条件删除数据
        /// </summary>
        /// <param name="where"></param>
        /// <returns></returns>
        public virtual int DeleteByWhere(string where)
        {
            return DeleteByWhere(where, null);
        }
        /// <summary>
        /// 按条件删除数据
        /// </summary>
        /// <param name="where"></param>
        /// <returns></returns>
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from TableColumn ");
                // The where text is first formatted into " where {0} ", and the result is then
                // passed through string.Format again with no arguments. Literal braces in where
                // therefore make that second call throw, and the method returns 0.
                strSql.Append(string.Format(string.Format(" where {0} ", where), new object[0]));
                #region MyRegion
                // The executor's result is returned unchanged rather than turned into a bool. An
                // exception gives 0.
                int result = ExecuteSqlTran(tran, strSql.ToString());
                #endregion
                return result;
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
        public virtual BraveRel.Model.TableColumn GetModel(Int32 Id)
		{
            try
            {
                // The columns are listed explicitly, so every column name read from the row below
                // is sure to be in the result.
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select 	Id, TableId, TableName, FieldName, FieldCaption, FieldCaptionEN, ColumnWidth, IsSortable, IsOptional, IsShow, SortNumber 	");
                strSql.Append("  from TableColumn ");
                strSql.Append(" where Id=@Id ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.Int,4)			};
                parameters[0].Value = Id;

                // The model is created before the query but is returned only when a row comes
                // back. Otherwise the method returns null.
                BraveRel.Model.TableColumn model = new BraveRel.Model.TableColumn();

                #region MyRegion
                DataSet ds = Query(strSql.ToString(), parameters);
                #endregion

                // Only the first row of the first table is read. An empty result falls through to
                // return null.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // A database NULL becomes an empty string through ToString, so each empty
                    // check leaves that property at the model default instead of letting Parse
                    // throw. The text columns below are copied without a check, so a NULL there
                    // becomes "".
                    if (ds.Tables[0].Rows[0]["Id"].ToString() != "")
                    {
                        model.Id = int.Parse(ds.Tables[0].Rows[0]["Id"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["TableId"].ToString() != "")
                    {
                        model.TableId = long.Parse(ds.Tables[0].Rows[0]["TableId"].ToString());
                    }
                    model.TableName = ds.Tables[0].Rows[0]["TableName"].ToString();
                    model.FieldName = ds.Tables[0].Rows[0]["FieldName"].ToString();
                    model.FieldCaption = ds.Tables[0].Rows[0]["FieldCaption"].ToString();
                    model.FieldCaptionEN = ds.Tables[0].Rows[0]["FieldCaptionEN"].ToString();
                    if (ds.Tables[0].Rows[0]["ColumnWidth"].ToString() != "")
                    {
                        model.ColumnWidth = int.Parse(ds.Tables[0].Rows[0]["ColumnWidth"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["IsSortable"].ToString() != "")
                    {
                        // A bit column comes back as a bool whose text is "True" or "False".
                        // Lowercasing turns "True" into "true", which matches, and the "1" test
                        // covers a numeric form. Any other text, such as "False" or "0", sets
                        // false.
                        if ((ds.Tables[0].Rows[0]["IsSortable"].ToString() == "1") || (ds.Tables[0].Rows[0]["IsSortable"].ToString().ToLower() == "true"))
                        {
                            model.IsSortable = true;
                        }
                        else
                        {
                            model.IsSortable = false;
                        }
                    }
                    if (ds.Tables[0].Rows[0]["IsOptional"].ToString() != "")
                    {
                        if ((ds.Tables[0].Rows[0]["IsOptional"].ToString() == "1") || (ds.Tables[0].Rows[0]["IsOptional"].ToString().ToLower() == "true"))
                        {
                            model.IsOptional = true;
                        }
                        else
                        {
                            model.IsOptional = false;
                        }
                    }
                    if (ds.Tables[0].Rows[0]["IsShow"].ToString() != "")
                    {
                        if ((ds.Tables[0].Rows[0]["IsShow"].ToString() == "1") || (ds.Tables[0].Rows[0]["IsShow"].ToString().ToLower() == "true"))
                        {
                            model.IsShow = true;
                        }
                        else
                        {
                            model.IsShow = false;
                        }
                    }
                    if (ds.Tables[0].Rows[0]["SortNumber"].ToString() != "")
                    {
                        // int.Parse throws on text that is not a number. The catch then returns
                        // null, the same result as a missing row.
                        model.SortNumber = int.Parse(ds.Tables[0].Rows[0]["SortNumber"].ToString());
                    }

                    return model;
                }
                return null;
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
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
                // select * returns whatever columns the table has. An empty filter returns all
                // rows, and a null filter throws on Trim and gives null.
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select * ");
                strSql.Append(" FROM TableColumn ");
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                #region MyRegion
                return Query(strSql.ToString()).Tables[0];
                #endregion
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
        public virtual DataTable GetList(int top, string fileNames, string strWhere, string orderBy)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select ");
                // A top of zero or less leaves out TOP, so every matching row comes back. For
                // example, top 5, fileNames "Id,FieldName", strWhere "" and orderBy "SortNumber"
                // give "select  top 5 Id,FieldName FROM  TableColumn  order by SortNumber".
                if (top > 0)
                {
                    strSql.Append(" top " + top);
                }
                strSql.Append(" " + fileNames + " FROM  TableColumn ");
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                // order by is always appended, so orderBy must be a non-empty column list.
                // Otherwise the server rejects the query and null is returned.
                strSql.Append(" order by " + orderBy);
                #region MyRegion
                return Query(strSql.ToString()).Tables[0];
                #endregion
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return null;
            }
        }
        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                #region MyRegion
                // The inherited GetListByPager does the paging and sets the total count, using
                // this table name and "*" for all columns. Counts is set to 0 in the catch because
                // an out parameter must be assigned on every path.
                return GetListByPager("TableColumn", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
                #endregion
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                Counts = 0;
                return null;
            }
        }
        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public virtual DataTable GetList(String fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                #region MyRegion
                // Works like the paging overload above, but the caller names the columns, and the
                // text is passed through as given.
                return GetListByPager("TableColumn", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
                #endregion
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                Counts = 0;
                return null;
            }
        }


	}
}
