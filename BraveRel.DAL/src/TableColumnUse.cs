/*
 * Reads and writes rows of the TableColumnUse table. It has the same columns as TableColumn plus
 * two uniqueidentifier columns, ManufacturersId and AccountId, and a Remark text. Each public
 * method builds SQL and hands it, with typed parameters or caller-supplied text and an optional
 * SqlTransaction, to helpers inherited from BaseDal. The parameterless overloads call their
 * transactional twins with null. Exceptions are reported through ExceptionHandler.HandleException
 * and turned into false, 0 or null, so callers learn of failure only through the return value.
 * GetModel maps one row to a model, turning empty column text into property defaults and bit text
 * into bools.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using BraveRel.Comm;
using BraveRel.Model;

namespace BraveRel.DAL
{
	/// <summary>
	///TableColumnUse:数据访问类
	/// </summary>
    public class TableColumnUse : BaseDal
    {

        public TableColumnUse() : base(null) { }  //用默认数据库
        public TableColumnUse(string dbname) : base(dbname) { }//用指定数据库

        #region  BasicMethod

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public virtual bool Exists(int Id, SqlTransaction tran = null)
        {
            // Counts rows whose Id matches a 4-byte Int parameter. The inherited Exists helper
            // decides the result, and any exception gives false.
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select count(1) from TableColumnUse");
                strSql.Append(" where ");
                strSql.Append(" Id = @Id  ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.Int,4)			};
                parameters[0].Value = Id;
                return Exists(tran, strSql.ToString(), parameters);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return false;
            }

        }

        /// <summary>
        /// 是否存在该记录  (自定义Where语句)
        /// </summary>
        /// <param name="strWhere"></param>
        /// <returns></returns>
        public virtual bool Exists(string strWhere)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select count(1) from TableColumnUse");
                // An empty or whitespace-only filter counts the whole table, and a null filter
                // throws on Trim and gives false. For example, strWhere "AccountId = '...'" is
                // appended after " where ".
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }

                // Plain text carries no parameters, so null is passed for them, and this overload
                // runs without a transaction.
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
        public virtual bool Add(BraveRel.Model.TableColumnUse model)
        {
            // Calls the transactional overload with a null transaction.
            return Add(model, null);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(Model.TableColumnUse model, SqlTransaction tran)
        {
            try
            {
                // Every column except Id is inserted. The appended select @@IDENTITY asks for the
                // new identity, but the method reduces the executor's result to a bool, so the new
                // id is not returned.
                StringBuilder strSql = new StringBuilder();
                strSql.Append("insert into TableColumnUse(");
                strSql.Append("ManufacturersId,AccountId,TableId,TableName,FieldName,FieldCaption,FieldCaptionEN,ColumnWidth,IsShow,IsSortable,IsOptional,SortNumber,Remark");
                strSql.Append(") values (");
                strSql.Append("@ManufacturersId,@AccountId,@TableId,@TableName,@FieldName,@FieldCaption,@FieldCaptionEN,@ColumnWidth,@IsShow,@IsSortable,@IsOptional,@SortNumber,@Remark");
                strSql.Append(") ");
                strSql.Append(";select @@IDENTITY");
                // The two Guid columns are bound as 16-byte UniqueIdentifier parameters. The
                // parameters bind by name, but the assignments below use array indexes, so this
                // order must match them. VarChar values longer than 50 characters are cut to that
                // size.
                SqlParameter[] parameters = {
					 new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					 new SqlParameter("@AccountId", SqlDbType.UniqueIdentifier,16),
					 new SqlParameter("@TableId", SqlDbType.BigInt,8),
					 new SqlParameter("@TableName", SqlDbType.VarChar,50),
					 new SqlParameter("@FieldName", SqlDbType.VarChar,50),
					 new SqlParameter("@FieldCaption", SqlDbType.VarChar,50),
					 new SqlParameter("@FieldCaptionEN", SqlDbType.VarChar,50),
					 new SqlParameter("@ColumnWidth", SqlDbType.Int,4),
					 new SqlParameter("@IsShow", SqlDbType.Bit,1),
					 new SqlParameter("@IsSortable", SqlDbType.Bit,1),
					 new SqlParameter("@IsOptional", SqlDbType.Bit,1),
					 new SqlParameter("@SortNumber", SqlDbType.Int,4),
					 new SqlParameter("@Remark", SqlDbType.VarChar,50)                    
                    };
                parameters[0].Value = model.ManufacturersId;
                parameters[1].Value = model.AccountId;
                parameters[2].Value = model.TableId;
                parameters[3].Value = model.TableName;
                parameters[4].Value = model.FieldName;
                parameters[5].Value = model.FieldCaption;
                parameters[6].Value = model.FieldCaptionEN;
                parameters[7].Value = model.ColumnWidth;
                parameters[8].Value = model.IsShow;
                parameters[9].Value = model.IsSortable;
                parameters[10].Value = model.IsOptional;
                parameters[11].Value = model.SortNumber;
                parameters[12].Value = model.Remark;

                // A result above zero means success. Zero, a negative value or an exception all
                // return false.
                if (ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
                {
                    return true;
                }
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
        public virtual bool Update(BraveRel.Model.TableColumnUse model)
        {
            return Update(model, null);
        }

        public virtual bool Update(BraveRel.Model.TableColumnUse model, SqlTransaction tran)
        {
            try
            {
                // Every column except Id is overwritten, including both Guid columns and Remark,
                // so the model must carry their current values or the row loses them.
                StringBuilder strSql = new StringBuilder();
                strSql.Append("update TableColumnUse set ");
                strSql.Append(" ManufacturersId = @ManufacturersId , ");
                strSql.Append(" AccountId = @AccountId , ");
                strSql.Append(" TableId = @TableId , ");
                strSql.Append(" TableName = @TableName , ");
                strSql.Append(" FieldName = @FieldName , ");
                strSql.Append(" FieldCaption = @FieldCaption , ");
                strSql.Append(" FieldCaptionEN = @FieldCaptionEN , ");
                strSql.Append(" ColumnWidth = @ColumnWidth , ");
                strSql.Append(" IsShow = @IsShow , ");
                strSql.Append(" IsSortable = @IsSortable , ");
                strSql.Append(" IsOptional = @IsOptional , ");
                strSql.Append(" SortNumber = @SortNumber , ");
                strSql.Append(" Remark = @Remark  ");
                strSql.Append(" where ");
                strSql.Append(" Id = @Id  ");
                // Id is first in the array but last in the SQL. Binding by name allows this, and
                // the indexes assigned below follow this array order.
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.Int,4),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@AccountId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@TableId", SqlDbType.BigInt,8),
					new SqlParameter("@TableName", SqlDbType.VarChar,50),
					new SqlParameter("@FieldName", SqlDbType.VarChar,50),
					new SqlParameter("@FieldCaption", SqlDbType.VarChar,50),
					new SqlParameter("@FieldCaptionEN", SqlDbType.VarChar,50),
					new SqlParameter("@ColumnWidth", SqlDbType.Int,4),
					new SqlParameter("@IsShow", SqlDbType.Bit,1),
					new SqlParameter("@IsSortable", SqlDbType.Bit,1),
					new SqlParameter("@IsOptional", SqlDbType.Bit,1),
					new SqlParameter("@SortNumber", SqlDbType.Int,4),
					new SqlParameter("@Remark", SqlDbType.VarChar,50)                    
                    };
                parameters[0].Value = model.Id;
                parameters[1].Value = model.ManufacturersId;
                parameters[2].Value = model.AccountId;
                parameters[3].Value = model.TableId;
                parameters[4].Value = model.TableName;
                parameters[5].Value = model.FieldName;
                parameters[6].Value = model.FieldCaption;
                parameters[7].Value = model.FieldCaptionEN;
                parameters[8].Value = model.ColumnWidth;
                parameters[9].Value = model.IsShow;
                parameters[10].Value = model.IsSortable;
                parameters[11].Value = model.IsOptional;
                parameters[12].Value = model.SortNumber;
                parameters[13].Value = model.Remark;

                if (ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
                {
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return false;
            }
        }

        /// <summary>
        /// 更新一条数据  (自定义set和where语句)
        /// </summary>
        /// <param name="setAttSql"></param>
        /// <param name="strWhere"></param>
        /// <returns></returns>
        public virtual bool Update(string setAttSql, string strWhere)
        {
            return Update(setAttSql, strWhere, null);
        }

        /// <summary>
        /// 更新一条数据  (自定义set和where语句)
        /// </summary>
        /// <param name="setAttSql"></param>
        /// <param name="strWhere"></param>
        /// <returns></returns>
        public virtual bool Update(string setAttSql, string strWhere, SqlTransaction tran)
        {
            try
            {
                // The set and where strings are placed verbatim. For example, setAttSql "IsShow =
                // 1" and strWhere "TableId = 7" give "UPDATE TableColumnUse  SET IsShow = 1 WHERE
                // TableId = 7". An empty strWhere makes invalid SQL, so the catch returns false.
                string strSql = string.Format("UPDATE TableColumnUse  SET {0} WHERE {1}", setAttSql, strWhere);

                // An update that matched no rows returns a result that is not above zero, so it
                // reports false, the same as an error.
                if (ExecuteSqlTran(tran, strSql) > 0)
                {
                    return true;
                }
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
        public virtual bool Delete(int Id)
        {
            return Delete(Id, null);
        }
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public virtual bool Delete(int Id, SqlTransaction tran)
        {
            try
            {
                // Deletes by Id only. Returns false when no row matched or when the command threw.
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from TableColumnUse ");
                strSql.Append(" where Id=@Id ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.Int,4)			};
                parameters[0].Value = Id;

                if (ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
                {
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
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
                // ids is put inside IN (...) as given, so it must be a comma-separated list such
                // as "3,5,8", giving "where ID in (3,5,8)". An empty string yields "in ()", which
                // fails and returns false.
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from TableColumnUse ");
                strSql.Append(" where ID in (" + ids + ")  ");
                if (ExecuteSqlTran(tran, strSql.ToString()) > 0)
                {
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return false;
            }
        }

        /// <summary>
        /// 批量删除符合条件的数据
        /// </summary>
        public virtual int DeleteByWhere(string strWhere)
        {
            return DeleteByWhere(strWhere, null);

        }

        /// <summary>
        /// 批量删除符合条件的数据
        /// </summary>
        public virtual int DeleteByWhere(string strWhere, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from TableColumnUse ");
                // strWhere is formatted once as an argument, so braces inside it stay literal.
                // There is no empty check, so an empty filter leaves a bare " where " that the
                // server rejects.
                strSql.Append(string.Format(" where {0} ", strWhere));

                // The executor's result is returned as is. An exception gives 0.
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
        public virtual BraveRel.Model.TableColumnUse GetModel(int Id)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                // The columns are named explicitly, so each name read from the row below is sure
                // to be in the result.
                strSql.Append("select Id, ManufacturersId, AccountId, TableId, TableName, FieldName, FieldCaption, FieldCaptionEN, ColumnWidth, IsShow, IsSortable, IsOptional, SortNumber, Remark  ");
                strSql.Append("  from TableColumnUse ");
                strSql.Append(" where Id=@Id ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.Int,4)			};
                parameters[0].Value = Id;

                // The model is built only to be filled from the first row. When no row comes back,
                // the method returns null instead.
                BraveRel.Model.TableColumnUse model = new BraveRel.Model.TableColumnUse();
                DataSet ds = Query(strSql.ToString(), parameters);
                // Only the first row of the first table is used.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // A NULL column turns into "" through ToString, so each empty check keeps the
                    // model default instead of letting Parse throw.
                    if (ds.Tables[0].Rows[0]["Id"].ToString() != "")
                    {
                        model.Id = int.Parse(ds.Tables[0].Rows[0]["Id"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["ManufacturersId"].ToString() != "")
                    {
                        // A uniqueidentifier value comes back as a Guid whose ToString is the
                        // standard form, which Guid.Parse reads back. Text in another form would
                        // throw and make the method return null.
                        model.ManufacturersId = Guid.Parse(ds.Tables[0].Rows[0]["ManufacturersId"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["AccountId"].ToString() != "")
                    {
                        model.AccountId = Guid.Parse(ds.Tables[0].Rows[0]["AccountId"].ToString());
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
                    if (ds.Tables[0].Rows[0]["IsShow"].ToString() != "")
                    {
                        // A bit value comes back as a bool with text "True" or "False".
                        // Lowercasing turns "True" into "true", so it becomes true, and "1" also
                        // counts as true. "False", "0" or any other text sets false.
                        if ((ds.Tables[0].Rows[0]["IsShow"].ToString() == "1") || (ds.Tables[0].Rows[0]["IsShow"].ToString().ToLower() == "true"))
                        {
                            model.IsShow = true;
                        }
                        else
                        {
                            model.IsShow = false;
                        }
                    }
                    if (ds.Tables[0].Rows[0]["IsSortable"].ToString() != "")
                    {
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
                    if (ds.Tables[0].Rows[0]["SortNumber"].ToString() != "")
                    {
                        // int.Parse throws on text that is not a number. The catch then returns
                        // null, the same result as a missing row.
                        model.SortNumber = int.Parse(ds.Tables[0].Rows[0]["SortNumber"].ToString());
                    }
                    // Remark is copied without a check, so a NULL Remark becomes an empty string.
                    model.Remark = ds.Tables[0].Rows[0]["Remark"].ToString();
                    return model;
                }
                else
                {
                    return null;
                }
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
                // select * returns every column. An empty filter returns the whole table, and a
                // null filter throws on Trim and yields null.
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select * ");
                strSql.Append(" FROM TableColumnUse ");
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                return Query(strSql.ToString()).Tables[0];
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
        public virtual DataTable GetList(int top, string fileNames, string strWhere, string orderBy)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select ");
                // A top of zero or less leaves out TOP. For example, top 3, fileNames
                // "Id,FieldName", strWhere "IsShow = 1" and orderBy "SortNumber" give "select  top
                // 3 Id,FieldName FROM  TableColumnUse  where IsShow = 1 order by SortNumber".
                if (top > 0)
                {
                    strSql.Append(" top " + top);
                }
                strSql.Append(" " + fileNames + " FROM  TableColumnUse ");
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                // order by is always appended, so orderBy must be a non-empty column list or the
                // query fails and null comes back.
                strSql.Append(" order by " + orderBy);
                return Query(strSql.ToString()).Tables[0];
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
                // The inherited GetListByPager does the paging and fills Counts, using this table
                // name and all columns. The catch sets Counts to 0 because an out parameter must
                // be assigned before returning.
                return GetListByPager("TableColumnUse", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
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
		public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
		{
			try
			{
				// Same paging as the overload above, but fldName chooses the returned columns and
				// is passed through as given.
				return GetListByPager("TableColumnUse", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
			}
			catch (Exception ex)
			{
                ExceptionHandler.HandleException(ex);
				Counts=0;
                return null;
			}
		}

        #endregion  BasicMethod
    }
}
