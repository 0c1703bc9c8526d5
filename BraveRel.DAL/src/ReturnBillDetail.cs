/*
 * Maps rows of the ReturnBillDetail table to BraveRel.Model.ReturnBillDetail objects and back. It
 * builds SQL text and hands it to the inherited BaseDal helpers Exists, ExecuteSqlTran, Query and
 * GetListByPager. Each write method has a plain overload that forwards a null transaction to its
 * transactional twin, so a caller can run several writes inside one SqlTransaction it owns. Every
 * method catches its own exceptions, reports them to ExceptionHandler.HandleException and returns
 * false, 0 or null, so a caller sees a failure and a missing row the same way. Lookups by Id bind
 * the Guid as a parameter, while the where, set, id-list and order-by variants put caller text
 * straight into the statement.
 */
using System;
using System.Text;
using System.Data.SqlClient;
using System.Data;
using BraveRel.Model;
using BraveRel.Comm;
namespace BraveRel.DAL
{

    /// <summary>
    /// Declares no fields, so any state comes from BaseDal through the constructors.
    /// </summary>
    public class ReturnBillDetail : BaseDal
    {
       /// <summary>
       /// Gives BaseDal a null database name; the overload below passes the caller's dbname
       /// instead.
       /// </summary>
       public ReturnBillDetail() : base(null)
        {
        }
       public ReturnBillDetail(string dbname) : base(dbname)
        {
        }
        /// <summary>
        /// 是否存在
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        public virtual bool Exists(Guid Id)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select count(1) from ReturnBillDetail");
                strSql.Append(" where ");
                strSql.Append(" Id = @Id  ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16)			};
                parameters[0].Value = Id;

                // Asks BaseDal.Exists about a count of rows with this Id; the parameter is typed
                // UniqueIdentifier, so the Guid is bound as a value rather than spliced into the
                // text.
                return this.Exists(strSql.ToString(), parameters);
            }
            catch(Exception e)
            {
                //写日志
               ExceptionHandler.HandleException(e);
                // Any exception, such as a lost connection, also returns false, so false does not
                // prove that the row is absent.
                return false;
            }
        }
        /// <summary>
        /// 是否存在(不用参数)
        /// </summary>
        public virtual bool Exists(string where)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select count(1) from ReturnBillDetail");
                // An empty or all-blank where counts the whole table, which asks whether any row
                // exists at all; a null where throws on Trim inside the try and comes back as
                // false.
                if (where.Trim() != "")
                {
                    // The condition is appended as written, e.g. where "ReturnBillId = 5" gives
                    // "select count(1) from ReturnBillDetail where ReturnBillId = 5", so it must
                    // be valid SQL over this table's columns.
                    strSql.Append(" where " + where);
                }
                // No parameters are passed, because the condition carries its values inline.
                return this.Exists(strSql.ToString(), null);
            }
            catch(Exception e)
            {
               ExceptionHandler.HandleException(e);
                return false;
            }
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.ReturnBillDetail model)
        {
         // Forwards a null transaction to the overload below; call that overload to enlist the
         // insert in a caller's SqlTransaction.
         return    this.Add(model, null);
        }
        /// <summary>
        /// 增加一条数据(可以带事务)
        /// </summary>
        public virtual bool Add(BraveRel.Model.ReturnBillDetail model, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("insert into ReturnBillDetail(");
                // Each column here pairs with the placeholder at the same position in the values
                // list, and each placeholder pairs with the SqlParameter at the same index below.
                // A new column needs an entry in all three places plus a matching Value
                // assignment.
                strSql.Append("Id,ReturnBillId,RelevanceOutPutId,ProductId,InStockId,InStockRoomId,Qty,Conversion,UnitPrice,BaseUnitId,BaseUnitName,ApprovedPrice,Description,Sort,DataState");
                strSql.Append(") values (");
                strSql.Append("@Id,@ReturnBillId,@RelevanceOutPutId,@ProductId,@InStockId,@InStockRoomId,@Qty,@Conversion,@UnitPrice,@BaseUnitId,@BaseUnitName,@ApprovedPrice,@Description,@Sort,@DataState");
                strSql.Append(") ");
            
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@ReturnBillId", SqlDbType.BigInt,8),
					new SqlParameter("@RelevanceOutPutId", SqlDbType.BigInt,8),
					new SqlParameter("@ProductId", SqlDbType.BigInt,8),
					new SqlParameter("@InStockId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@InStockRoomId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@Qty", SqlDbType.Decimal,9),
					new SqlParameter("@Conversion", SqlDbType.Decimal,9),
					new SqlParameter("@UnitPrice", SqlDbType.Decimal,9),
					new SqlParameter("@BaseUnitId", SqlDbType.BigInt,8),
					new SqlParameter("@BaseUnitName", SqlDbType.NVarChar,30),
					new SqlParameter("@ApprovedPrice", SqlDbType.Decimal,9),
					new SqlParameter("@Description", SqlDbType.NVarChar,50),
					new SqlParameter("@Sort", SqlDbType.Int,4),
					new SqlParameter("@DataState", SqlDbType.Int,4)};
						// Index n must be the parameter declared n-th above, e.g. index 6 is @Qty.
						// A shift by one would put Conversion into Qty without any error, because
						// both are Decimal.
						parameters[0].Value = model.Id;
						parameters[1].Value = model.ReturnBillId;
						parameters[2].Value = model.RelevanceOutPutId;
						parameters[3].Value = model.ProductId;
						parameters[4].Value = model.InStockId;
						parameters[5].Value = model.InStockRoomId;
						parameters[6].Value = model.Qty;
						parameters[7].Value = model.Conversion;
						parameters[8].Value = model.UnitPrice;
						parameters[9].Value = model.BaseUnitId;
						parameters[10].Value = model.BaseUnitName;
						parameters[11].Value = model.ApprovedPrice;
						parameters[12].Value = model.Description;
						parameters[13].Value = model.Sort;
						parameters[14].Value = model.DataState;
						

                // The affected-row count from ExecuteSqlTran decides the result: any positive
                // count is success, and the caller's tran, which may be null, is passed through
                // unchanged.
                int rows = this.ExecuteSqlTran(tran, strSql.ToString(), parameters);
                if (rows > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch(Exception e)
            {
                //写日志
               ExceptionHandler.HandleException(e);
                // A database error such as a constraint violation ends here as false, so a caller
                // sharing a transaction has to act on the false itself.
                return false;
            }
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.ReturnBillDetail model)
        {
            // Same null-transaction forwarding as Add.
            return Update(model,null);
        }
        /// <summary>
        /// 更新一条数据(可以带事务)
        /// </summary>
        public virtual bool Update(BraveRel.Model.ReturnBillDetail model,SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("update ReturnBillDetail set ");
                               // Id is set from the same @Id that the WHERE matches, so the key
                               // never changes. The other fourteen columns are all overwritten
                               // from the model, so a partly filled model resets the rest to
                               // whatever it holds.
                               strSql.Append(" Id = @Id , ");
                               strSql.Append(" ReturnBillId = @ReturnBillId , ");
                               strSql.Append(" RelevanceOutPutId = @RelevanceOutPutId , ");
                               strSql.Append(" ProductId = @ProductId , ");
                               strSql.Append(" InStockId = @InStockId , ");
                               strSql.Append(" InStockRoomId = @InStockRoomId , ");
                               strSql.Append(" Qty = @Qty , ");
                               strSql.Append(" Conversion = @Conversion , ");
                               strSql.Append(" UnitPrice = @UnitPrice , ");
                               strSql.Append(" BaseUnitId = @BaseUnitId , ");
                               strSql.Append(" BaseUnitName = @BaseUnitName , ");
                               strSql.Append(" ApprovedPrice = @ApprovedPrice , ");
                               strSql.Append(" Description = @Description , ");
                               strSql.Append(" Sort = @Sort , ");
                               strSql.Append(" DataState = @DataState  ");
                               strSql.Append(" where ");
                               strSql.Append(" Id = @Id  ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@ReturnBillId", SqlDbType.BigInt,8),
					new SqlParameter("@RelevanceOutPutId", SqlDbType.BigInt,8),
					new SqlParameter("@ProductId", SqlDbType.BigInt,8),
					new SqlParameter("@InStockId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@InStockRoomId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@Qty", SqlDbType.Decimal,9),
					new SqlParameter("@Conversion", SqlDbType.Decimal,9),
					new SqlParameter("@UnitPrice", SqlDbType.Decimal,9),
					new SqlParameter("@BaseUnitId", SqlDbType.BigInt,8),
					new SqlParameter("@BaseUnitName", SqlDbType.NVarChar,30),
					new SqlParameter("@ApprovedPrice", SqlDbType.Decimal,9),
					new SqlParameter("@Description", SqlDbType.NVarChar,50),
					new SqlParameter("@Sort", SqlDbType.Int,4),
					new SqlParameter("@DataState", SqlDbType.Int,4)};
						// The index-to-parameter pairing is the same as in Add; @Id at index 0
						// serves both the SET and the WHERE.
						parameters[0].Value = model.Id;
						parameters[1].Value = model.ReturnBillId;
						parameters[2].Value = model.RelevanceOutPutId;
						parameters[3].Value = model.ProductId;
						parameters[4].Value = model.InStockId;
						parameters[5].Value = model.InStockRoomId;
						parameters[6].Value = model.Qty;
						parameters[7].Value = model.Conversion;
						parameters[8].Value = model.UnitPrice;
						parameters[9].Value = model.BaseUnitId;
						parameters[10].Value = model.BaseUnitName;
						parameters[11].Value = model.ApprovedPrice;
						parameters[12].Value = model.Description;
						parameters[13].Value = model.Sort;
						parameters[14].Value = model.DataState;

                // Zero rows means that no row has this Id, and it returns false just as an error
                // does.
                int rows = this.ExecuteSqlTran(tran, strSql.ToString(), parameters);
                if (rows > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch(Exception e)
            {
               ExceptionHandler.HandleException(e);
                return false;
            }
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        /// <param name="setAttSql">要更新的属性和更新后的值</param>
        /// <param name="where">要更新的记录的条件</param>
        /// <returns></returns>
        public virtual bool Update(string setAttSql, string where)
        {
          // Forwards with a null transaction.
          return  this.Update(setAttSql, where, null);
        }
        /// <summary>
        /// 更新一条数据(可以带事务)
        /// </summary>
        /// <param name="setAttSql">要更新的属性和更新后的值</param>
        /// <param name="where">要更新的记录的条件</param>
        /// <returns></returns>
        public virtual bool Update(string setAttSql, string where,SqlTransaction tran)
        {
            try
            {
                // Both strings are inserted as written, e.g. setAttSql "DataState = 1" and where
                // "ReturnBillId = 7" give "UPDATE ReturnBillDetail  SET DataState = 1 WHERE
                // ReturnBillId = 7". An empty where leaves a bare WHERE that the server rejects,
                // so the method returns false.
                string sql = string.Format("UPDATE ReturnBillDetail  SET {0} WHERE {1}", setAttSql, where);
                // No parameters go with this statement, so every value must already be written
                // into the two strings.
                int rows = this.ExecuteSqlTran(tran, sql);
                // Returns true once at least one row changed, even when the condition matched many
                // rows.
                if (rows > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch(Exception e)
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
          return  Delete(Id,null);
        }
        /// <summary>
        /// 删除一条数据(可以带事务)
        /// </summary>
        public virtual bool Delete(Guid Id,SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from ReturnBillDetail ");
                strSql.Append(" where Id=@Id ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16)			};
                parameters[0].Value = Id;

                // Returns true only when a row with this Id was removed; deleting an Id that is
                // already gone returns false.
                int rows = this.ExecuteSqlTran(tran, strSql.ToString(), parameters);
                if (rows > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch(Exception e)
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
            return DeleteList(ids,null);
        }
        /// <summary>
        /// 批量删除数据(可以带事务)
        /// </summary>
        public virtual bool DeleteList(string ids,SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from ReturnBillDetail ");
                // ids goes into the IN list unchanged, so each Guid must arrive quoted and
                // comma-separated. An empty string yields "in ()", which the server rejects, so
                // the method returns false.
                strSql.Append(" where ID in ("+ids+")  ");

                // Any deleted row counts as success, so removing two of three listed ids still
                // returns true.
                int rows = this.ExecuteSqlTran(tran,strSql.ToString());
                if (rows > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch(Exception e)
            {
               ExceptionHandler.HandleException(e);
                return false;
            }
        }

        /// <summary>
        /// 按条件删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where)
        {
          // Forwards with a null transaction.
          return  DeleteByWhere(where, null);
        }
        /// <summary>
        /// 按条件删除数据(可以带事务)
        /// </summary>
        public virtual int DeleteByWhere(string where,SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from ReturnBillDetail ");
                // Unlike Exists and GetList, this method has no blank check, so where must be
                // present; it alone sets the scope of the delete.
                strSql.Append(string.Format(@" where {0} ",where));

                int rows = this.ExecuteSqlTran(tran, strSql.ToString());
               
                    // Returns the raw count, e.g. 3 when "ReturnBillId = 7" matches three detail
                    // lines.
                    return rows;
               
            }
            catch(Exception e)
            {
               ExceptionHandler.HandleException(e);
                // Also returns 0 on failure, the same value as when nothing matched.
                return 0;
            }
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual BraveRel.Model.ReturnBillDetail GetModel(Guid Id)
        {
            try
            {

                StringBuilder strSql = new StringBuilder();
                strSql.Append("select Id, ReturnBillId, RelevanceOutPutId, ProductId, InStockId, InStockRoomId, Qty, Conversion, UnitPrice, BaseUnitId, BaseUnitName, ApprovedPrice, Description, Sort, DataState  ");
                strSql.Append("  from ReturnBillDetail ");
                strSql.Append(" where Id=@Id ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16)			};
                parameters[0].Value = Id;

                // The model is created before the query but returned only when a row comes back.
                BraveRel.Model.ReturnBillDetail model = new BraveRel.Model.ReturnBillDetail();
                // Only Rows[0] is read below; any further rows are ignored.
                DataSet ds = Query(strSql.ToString(), parameters);

                if (ds.Tables[0].Rows.Count > 0)
                {
                                        // A NULL column arrives as DBNull, whose ToString is "",
                                        // so each check leaves the model's own default in place.
                                        // Values are turned into text and parsed back with the
                                        // current culture on both sides.
                                        if (ds.Tables[0].Rows[0]["Id"].ToString() != "")
                    {
                        model.Id = Guid.Parse(ds.Tables[0].Rows[0]["Id"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["ReturnBillId"].ToString() != "")
                    {
                        model.ReturnBillId = long.Parse(ds.Tables[0].Rows[0]["ReturnBillId"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["RelevanceOutPutId"].ToString() != "")
                    {
                        model.RelevanceOutPutId = long.Parse(ds.Tables[0].Rows[0]["RelevanceOutPutId"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["ProductId"].ToString() != "")
                    {
                        model.ProductId = long.Parse(ds.Tables[0].Rows[0]["ProductId"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["InStockId"].ToString() != "")
                    {
                        model.InStockId = Guid.Parse(ds.Tables[0].Rows[0]["InStockId"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["InStockRoomId"].ToString() != "")
                    {
                        model.InStockRoomId = Guid.Parse(ds.Tables[0].Rows[0]["InStockRoomId"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["Qty"].ToString() != "")
                    {
                        model.Qty = decimal.Parse(ds.Tables[0].Rows[0]["Qty"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["Conversion"].ToString() != "")
                    {
                        model.Conversion = decimal.Parse(ds.Tables[0].Rows[0]["Conversion"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["UnitPrice"].ToString() != "")
                    {
                        model.UnitPrice = decimal.Parse(ds.Tables[0].Rows[0]["UnitPrice"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["BaseUnitId"].ToString() != "")
                    {
                        model.BaseUnitId = long.Parse(ds.Tables[0].Rows[0]["BaseUnitId"].ToString());
                    }
                    // The two text columns skip the check, so a NULL becomes "" rather than
                    // staying null.
                    model.BaseUnitName = ds.Tables[0].Rows[0]["BaseUnitName"].ToString();
                    if (ds.Tables[0].Rows[0]["ApprovedPrice"].ToString() != "")
                    {
                        model.ApprovedPrice = decimal.Parse(ds.Tables[0].Rows[0]["ApprovedPrice"].ToString());
                    }
                    model.Description = ds.Tables[0].Rows[0]["Description"].ToString();
                    if (ds.Tables[0].Rows[0]["Sort"].ToString() != "")
                    {
                        model.Sort = int.Parse(ds.Tables[0].Rows[0]["Sort"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["DataState"].ToString() != "")
                    {
                        model.DataState = int.Parse(ds.Tables[0].Rows[0]["DataState"].ToString());
                    }

                    return model;
                }
                else
                {
                    // No row with this Id returns null, the same value the catch below returns.
                    return null;
                }
            }
            catch(Exception e)
            {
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
                strSql.Append(" FROM ReturnBillDetail ");
                // A blank filter returns the whole table; a null filter throws on Trim and comes
                // back as null.
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where "+strWhere);
                }
                // Takes the first table of the DataSet. select * means the columns follow the
                // table's schema, not the fixed list that GetModel reads.
                return Query(strSql.ToString()).Tables[0];
            }
            catch(Exception e)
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
                // A top of 0 or less leaves out TOP and returns every matching row. E.g. top 10,
                // fileNames "Id,Qty", strWhere "" and orderBy "Sort" give "select  top 10 Id,Qty
                // FROM  ReturnBillDetail  order by Sort".
                if (top > 0)
                {
                    strSql.Append(" top " + top);
                }
                strSql.Append(" " + fileNames + " FROM  ReturnBillDetail ");
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                // order by is always appended, so orderBy must name at least one column; a blank
                // one makes the statement invalid, and the method returns null.
                strSql.Append(" order by " + orderBy);
                return Query(strSql.ToString()).Tables[0];
            }
            catch(Exception e)
            {
                ExceptionHandler.HandleException(e);
                return null;
            }
        }
        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public virtual DataTable GetList(string strWhere,string orderBy,int pageSize,int pageIndex,out int Counts)
        {
            try 
	        {
                // GetListByPager does the paging and counting with every column selected; the
                // filter, order and page arguments are passed through as given.
                return GetListByPager("ReturnBillDetail", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
	        }
	        catch (Exception e)
	        {
               ExceptionHandler.HandleException(e);
                // An out parameter must be assigned on every path, so the failure path sets Counts
                // to 0 along with the null table.
                Counts = 0;
                return null ;
                
	        }
        }
        /// <summary>
        /// 分页获取数据列表(可自定义查询的字段)
        /// 标签:fldName 查询字段
        /// 标签:pageSize 一页大小
        /// 标签:pageIndex 第几页
        /// 标签:Counts 共查出几条记录
        /// </summary>
        public virtual DataTable GetList(string fldName,string strWhere,string orderBy,int pageSize,int pageIndex,out int Counts)
        {
            try 
	        {
                // Same as above, but fldName supplies the caller's column list as text.
                return GetListByPager("ReturnBillDetail", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
	        }
	        catch (Exception e)
	        {
               ExceptionHandler.HandleException(e);
                Counts = 0;
                return null ;
                
	        }
        }
    }
}
