/*
 * Reads and writes rows of the StockInDetail table through the inherited BaseDal helpers Exists,
 * ExecuteSqlTran, Query and GetListByPager. Each write comes as a pair of overloads: the short one
 * forwards a null SqlTransaction, and the long one lets a caller pass its own transaction so
 * several writes can share it. Methods keyed by Id bind a typed UniqueIdentifier parameter, while
 * the string-based methods paste caller text straight into the SQL. Every method catches any
 * exception, hands it to ExceptionHandler.HandleException and returns false, 0 or null instead of
 * throwing, so a failed statement and a statement that matched nothing give the caller the same
 * result.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using BraveRel.Comm;
using System.Linq;
namespace BraveRel.DAL
{
	 	//StockInDetail
		public class StockInDetail:BaseDal
	{
         #region  BasicMethod

        /// <summary>
        /// Passes null to BaseDal; the string overload below passes a database name to the same
        /// base constructor instead.
        /// </summary>
        public StockInDetail()
            : base(null)
        { }
         public StockInDetail(String dbname)
             : base(dbname)
         {

         }

        #region  BasicMethod

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public virtual bool Exists(Guid Id, SqlTransaction tran = null)
        {
            try
            {
                // Counts rows with this Id; the count query and its parameter go to the inherited
                // Exists overload, whose result is returned as is.
                StringBuilder strSql=new StringBuilder();
                strSql.Append("select count(1) from StockInDetail");
                strSql.Append(" where ");
                strSql.Append(" Id = @Id  ");
                // Id is bound as a 16-byte UniqueIdentifier parameter rather than concatenated, so
                // the Guid reaches SQL Server as a typed value.
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16)			};
                parameters[0].Value = Id;

                // tran defaults to null, so callers outside a transaction can leave it out.
                return Exists(tran, strSql.ToString(), parameters);
            }
            catch (Exception e)
            {
                // Any exception, such as a failed connection, is routed to ExceptionHandler and
                // then reported as false, the same value as when no row exists.
                ExceptionHandler.HandleException(e);
                return false;
            }
        }
        /// <summary>
        /// where is raw T-SQL placed after WHERE, for example "RowNo = 1 and Qty &gt; 0"; it must
        /// be valid on its own because it is not parameterised.
        /// </summary>
        public virtual bool Exists(string where)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select count(1) from StockInDetail");
                // A blank or whitespace-only where counts every row in the table; a null where
                // throws on Trim, lands in the catch and returns false.
                if (where.Trim() != "")
                {
                    strSql.Append(" where " + where);
                }
                // Unlike the Guid overload, no transaction is passed here.
                return Exists(strSql.ToString(), null);
            }
            catch (Exception e)
            {
                ExceptionHandler.HandleException(e);
                return false;
            }
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.StockInDetail model)
        {
            // Forwards with a null transaction.
            return Add(model, null);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.StockInDetail model,SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql=new StringBuilder();
                strSql.Append("insert into StockInDetail(");
                // The column list and the VALUES placeholder list must stay in the same order; a
                // new column needs an entry in both, in the parameter array and in the value
                // assignments, all at matching positions.
                strSql.Append("Id,BillId,RowNo,RoomId,ProductId,OrderId,Qty,Price,Remark,IsCustomized,CustomContent,CustomeOutQty");
                strSql.Append(") values (");
                strSql.Append("@Id,@BillId,@RowNo,@RoomId,@ProductId,@OrderId,@Qty,@Price,@Remark,@IsCustomized,@CustomContent,@CustomeOutQty");
                strSql.Append(") ");
                // Sizes mirror the column types: the three decimals use size 9, Remark allows 400
                // and CustomContent 500 VarChar characters, ProductId and OrderId are BigInt.
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@BillId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@RowNo", SqlDbType.Int,4),
					new SqlParameter("@RoomId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@ProductId", SqlDbType.BigInt,8),
					new SqlParameter("@OrderId", SqlDbType.BigInt,8),
					new SqlParameter("@Qty", SqlDbType.Decimal,9),
					new SqlParameter("@Price", SqlDbType.Decimal,9),
					new SqlParameter("@Remark", SqlDbType.VarChar,400),
					new SqlParameter("@IsCustomized", SqlDbType.Bit,1),					
					new SqlParameter("@CustomContent", SqlDbType.VarChar,500),
					new SqlParameter("@CustomeOutQty", SqlDbType.Decimal,9)
					};
                // Values are assigned by array index, so indexes 0 to 11 must follow the order of
                // the parameter array above.
                parameters[0].Value = model.Id;
                parameters[1].Value = model.BillId;
                parameters[2].Value = model.RowNo;
                parameters[3].Value = model.RoomId;
                parameters[4].Value = model.ProductId;
                parameters[5].Value = model.OrderId;
                parameters[6].Value = model.Qty;
                parameters[7].Value = model.Price;
                parameters[8].Value = model.Remark;
                parameters[9].Value = model.IsCustomized;
                parameters[10].Value = model.CustomContent;
                parameters[11].Value = model.CustomeOutQty;

                // Success means ExecuteSqlTran returned a count above zero; a return of 0 gives
                // false just like an exception does.
                if (ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception e)
            {
                ExceptionHandler.HandleException(e);
                return false;
            }
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.StockInDetail model)
        {
            // Forwards with a null transaction.
            return Update(model, null);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.StockInDetail model,SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql=new StringBuilder();
                // All twelve columns are overwritten from the model, including Id, which is set to
                // the same value the WHERE clause matches on, so the key does not change.
                strSql.Append("update StockInDetail set ");
                strSql.Append(" Id = @Id , ");
                strSql.Append(" BillId = @BillId , ");
                strSql.Append(" RowNo = @RowNo , ");
                strSql.Append(" RoomId = @RoomId , ");			
                strSql.Append(" ProductId = @ProductId , ");
                strSql.Append(" OrderId = @OrderId , ");			
                strSql.Append(" Qty = @Qty , ");
                strSql.Append(" Price = @Price , ");
                strSql.Append(" Remark = @Remark,  ");	
                strSql.Append(" IsCustomized = @IsCustomized , ");
                strSql.Append(" CustomContent = @CustomContent , ");
                // The last SET item carries no trailing comma; adding a column after it means
                // adding a comma here.
                strSql.Append(" CustomeOutQty = @CustomeOutQty  ");
	            strSql.Append(" where ");
                strSql.Append(" Id = @Id  ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@BillId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@RowNo", SqlDbType.Int,4),
					new SqlParameter("@RoomId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@ProductId", SqlDbType.BigInt,8),
					new SqlParameter("@OrderId", SqlDbType.BigInt,8),			
					new SqlParameter("@Qty", SqlDbType.Decimal,9),
					new SqlParameter("@Price", SqlDbType.Decimal,9),
					new SqlParameter("@Remark", SqlDbType.VarChar,400),
					new SqlParameter("@IsCustomized", SqlDbType.Bit,1),					
					new SqlParameter("@CustomContent", SqlDbType.VarChar,500),
					new SqlParameter("@CustomeOutQty", SqlDbType.Decimal,9)
					};
                parameters[0].Value = model.Id;
                parameters[1].Value = model.BillId;
                parameters[2].Value = model.RowNo;
                parameters[3].Value = model.RoomId;
                parameters[4].Value = model.ProductId;
                parameters[5].Value = model.OrderId;
                parameters[6].Value = model.Qty;
                parameters[7].Value = model.Price;
                parameters[8].Value = model.Remark;
                parameters[9].Value = model.IsCustomized;
                parameters[10].Value = model.CustomContent;
                parameters[11].Value = model.CustomeOutQty;
                // Returns false both when no row has this Id and when the statement fails.
                if (ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception e)
            {
                ExceptionHandler.HandleException(e);
                return false;
            }
        }
        /// <summary>
        ///  根据条件,更新一条或多条数据 
        /// </summary>
        public virtual bool Update(string setAttSql, string where)
        {
            // Forwards with a null transaction.
            return Update(setAttSql,where, null);
        }

        /// <summary>
        ///根据条件,更新一条或多条数据
        /// </summary>
        public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
        {
            try
            {
                // Both strings are inserted verbatim and may touch many rows; for example
                // setAttSql "Qty = 5" and where "RowNo = 2" give "UPDATE StockInDetail  SET Qty =
                // 5 WHERE RowNo = 2". An empty where leaves nothing after WHERE, so the statement
                // fails and the catch returns false.
                string strSql = string.Format("UPDATE StockInDetail  SET {0} WHERE {1}", setAttSql, where);
                // An empty parameter array is passed because every value is already in the text;
                // true means the returned count was above zero.
                if (ExecuteSqlTran(tran, strSql, new SqlParameter[] { }) > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception e)
            {
                ExceptionHandler.HandleException(e);
                return false;
            }
        }
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public virtual bool Delete(Guid Id)
        {
            // Forwards with a null transaction.
            return Delete(Id, null);
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public virtual bool Delete(Guid Id,SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql=new StringBuilder();
                strSql.Append("delete from StockInDetail ");
                // Only the row with this exact Id is removed, bound through the typed @Id
                // parameter.
                strSql.Append(" where Id=@Id ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16)			};
                parameters[0].Value = Id;

                // Returns false when no row matched, so deleting an Id that is already gone looks
                // the same as a failure.
                if (ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception e)
            {
                ExceptionHandler.HandleException(e);
                return false;
            }
        }	
        
        /// <summary>
        /// 批量删除数据
        /// </summary>
        public virtual bool DeleteList(string ids)
        {
            // Forwards with a null transaction.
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
                strSql.Append("delete from StockInDetail ");
                // ids is pasted inside IN (...), so it must already be a comma-separated list of
                // SQL literals, such as quoted Guid strings 'a','b'; an empty string gives IN ()
                // and the statement fails, returning false.
                strSql.Append(" where ID in ("+ids+")  ");
                // Returns true when at least one listed row was deleted, even if other entries in
                // the list matched nothing.
                if (ExecuteSqlTran(tran, strSql.ToString(), new SqlParameter[] { }) > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception e)
            {
                ExceptionHandler.HandleException(e);
                return false;
            }
        }

        /// <summary>
        /// 按条件批量删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where)
        {
            // Forwards with a null transaction.
            return DeleteByWhere(where, null);
        }
        /// <summary>
        /// 按条件批量删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from StockInDetail ");
                // Unlike GetList, where is not checked for blank, so WHERE is always written out
                // and a blank condition makes the statement fail.
                strSql.Append(string.Format(" where {0} ", where));
                // Returns the count from ExecuteSqlTran as is, rather than a bool, so callers can
                // see how many detail rows were removed.
                return ExecuteSqlTran(tran, strSql.ToString(), new SqlParameter[] { });
            }
            catch (Exception e)
            {
                // 0 on failure is the same value as when nothing matched.
                ExceptionHandler.HandleException(e);
                return 0;

            }
        }
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual BraveRel.Model.StockInDetail GetModel(Guid Id)
        {   
            try
            {
                StringBuilder strSql=new StringBuilder();
                // Columns are named one by one, so the row read below holds exactly these twelve
                // fields in this table's names.
                strSql.Append("select Id, BillId, RowNo, RoomId, ProductId,OrderId,  Qty, Price, Remark , IsCustomized, CustomContent, CustomeOutQty ");
                strSql.Append("  from StockInDetail ");
                strSql.Append(" where Id=@Id ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16)			};
                parameters[0].Value = Id;

			    // The model is created before the query but returned only when a row is found;
			    // otherwise the result is null.
			    BraveRel.Model.StockInDetail model=new BraveRel.Model.StockInDetail();
                DataSet ds = Query(strSql.ToString(), parameters);
                // Only Rows[0] is read, even if the query returns more.
                if (ds.Tables[0].Rows.Count > 0)
                {
               
                    // A database NULL turns into an empty string through DBNull.ToString(), so
                    // each non-string field is parsed only when its text is non-empty and
                    // otherwise keeps the model's default value.
                    if (ds.Tables[0].Rows[0]["Id"].ToString() != "")
                    {
                        model.Id = Guid.Parse(ds.Tables[0].Rows[0]["Id"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["BillId"].ToString() != "")
                    {
                        model.BillId = Guid.Parse(ds.Tables[0].Rows[0]["BillId"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["RowNo"].ToString() != "")
                    {
                        model.RowNo = int.Parse(ds.Tables[0].Rows[0]["RowNo"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["RoomId"].ToString() != "")
                    {
                        model.RoomId = Guid.Parse(ds.Tables[0].Rows[0]["RoomId"].ToString());
                    }
                    if(ds.Tables[0].Rows[0]["ProductId"].ToString() !="")
                    {
                        model.ProductId=long.Parse(ds.Tables[0].Rows[0]["ProductId"].ToString());
                    }
                    if(ds.Tables[0].Rows[0]["OrderId"].ToString() !="")
                    {
                        model.OrderId=long.Parse(ds.Tables[0].Rows[0]["OrderId"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["Qty"].ToString() != "")
                    {
                        model.Qty = decimal.Parse(ds.Tables[0].Rows[0]["Qty"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["Price"].ToString() != "")
                    {
                        model.Price = decimal.Parse(ds.Tables[0].Rows[0]["Price"].ToString());
                    }
                    // String fields are copied without a check, so a NULL Remark becomes an empty
                    // string, not null.
                    model.Remark = ds.Tables[0].Rows[0]["Remark"].ToString();

                    // IsCustomized is read only when the column is present and not NULL; otherwise
                    // the model keeps its default.
                    if (ds.Tables[0].Columns.Contains("IsCustomized")&& ds.Tables[0].Rows[0]["IsCustomized"].ToString() != "")
                    {
                        // A bit column comes back as a bool whose ToString() is "True" or "False";
                        // lower-casing matches "true", and "1" covers a numeric form. Any other
                        // text sets false.
                        if ((ds.Tables[0].Rows[0]["IsCustomized"].ToString() == "1") || (ds.Tables[0].Rows[0]["IsCustomized"].ToString().ToLower() == "true"))
                        {
                            model.IsCustomized = true;
                        }
                        else
                        {
                            model.IsCustomized = false;
                        }
                    }

                    // CustomContent keeps its default when the column is absent; a NULL value
                    // becomes an empty string.
                    if (ds.Tables[0].Columns.Contains("CustomContent"))
                    {
                        model.CustomContent = ds.Tables[0].Rows[0]["CustomContent"].ToString();
                    }

                    // CustomeOutQty is parsed only when the column is present and not NULL, the
                    // same pattern as Qty and Price.
                    if (ds.Tables[0].Columns.Contains("CustomeOutQty") && ds.Tables[0].Rows[0]["CustomeOutQty"].ToString() != "")
                    {
                        model.CustomeOutQty = decimal.Parse(ds.Tables[0].Rows[0]["CustomeOutQty"].ToString());
                    }

					return model;
                }
                else
                {
                    // No matching row gives null, the same value the catch below returns after an
                    // exception.
                    return null;
                }
            }
            catch (Exception e)
            {
                // A parse failure on any field, for example text that Guid.Parse rejects, also
                // ends here and returns null rather than a partly filled model.
                ExceptionHandler.HandleException(e);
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
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select * ");
                strSql.Append(" FROM StockInDetail ");
                // A blank strWhere returns the whole table; a null strWhere throws on Trim and the
                // catch returns null.
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                // Only the first table of the returned DataSet is handed back.
                return Query(strSql.ToString()).Tables[0];
            }
            catch (Exception e)
            {
                ExceptionHandler.HandleException(e);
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
                // A top of 0 or less leaves out TOP and returns every matching row; for example
                // top 5, fileNames "Id,Qty", empty strWhere and orderBy "RowNo" build "select  top
                // 5 Id,Qty FROM  StockInDetail  order by RowNo".
                if (top > 0)
                {
                    strSql.Append(" top " + top);
                }
                // fileNames is the raw column list placed after SELECT; "*" selects every column.
                strSql.Append(" " + fileNames + " FROM  StockInDetail ");
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                // ORDER BY is always added, so orderBy must name at least one column or expression
                // for the statement to parse.
                strSql.Append(" order by " + orderBy);
                return Query(strSql.ToString()).Tables[0];
            }
            catch (Exception e)
            {
                ExceptionHandler.HandleException(e);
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
                // Paging is handed to the inherited GetListByPager with the table name and "*" as
                // the column list; Counts is set by that call.
                return GetListByPager("StockInDetail","*", strWhere,orderBy, pageSize, pageIndex,out Counts);
            }
            catch (Exception e)
            {
                ExceptionHandler.HandleException(e);
                // An out parameter must be assigned on every path, so the catch sets Counts to 0
                // before returning null.
                Counts = 0;
                return null;
            }
        }

        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public virtual DataTable GetList(string fldName,string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                // Same as the overload above, except fldName chooses the columns instead of "*".
                return GetListByPager("StockInDetail", fldName,  strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception e)
            {
                ExceptionHandler.HandleException(e);
                // Counts is again set to 0 so the out parameter is assigned on the failure path.
                Counts = 0;
                return null;
            }
        }

        #endregion
        #endregion



    }

}
