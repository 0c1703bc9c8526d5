/*
 * Reads and writes rows of the SupplierStockInventoryDetail table, whose columns hold a BillId,
 * RowNo, RoomId, ProductId and three quantities, using methods inherited from BaseDal. Key-based
 * calls bind SqlParameter arrays, while where-, id-list- and column-based calls place caller text
 * into the SQL as written. Overloads without a SqlTransaction forward a null one, and each working
 * overload sends exceptions to ExceptionHandler.HandleException and returns false, 0 or null
 * instead of throwing.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using BraveRel.Model;
using BraveRel.Comm;

namespace BraveRel.DAL
{
    /// <summary>
    /// 供应商库存明细数据访问类:SupplierStockInventoryDetail
    /// </summary>
    public class SupplierStockInventoryDetail : BaseDal
    {
        /// <summary>
        /// Without a name, null goes to BaseDal in place of a database name; the other constructor
        /// passes the caller's name through.
        /// </summary>
        public SupplierStockInventoryDetail() : base(null) { }
        public SupplierStockInventoryDetail(string dbname) : base(dbname) { }
        #region  BasicMethod
        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public virtual bool Exists(Guid Id, SqlTransaction tran = null)
        {
            // Counts detail rows with the given Id, bound as a UniqueIdentifier parameter; tran is
            // passed on unchanged and is null by default.
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select count(1) from SupplierStockInventoryDetail");
                strSql.Append(" where ");
                strSql.Append(" Id = @Id  ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16)			};
                parameters[0].Value = Id;

                return Exists(tran, strSql.ToString(), parameters);
            }
            catch (Exception ex) { ExceptionHandler.HandleException(ex); return false; }
        }
        /// <summary>
        /// 查询记录是否存在
        /// </summary>
        public virtual bool Exists(string where)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select count(1) from SupplierStockInventoryDetail");
                // A blank where counts every detail row, and text such as "RowNo > 0" is appended
                // after " where " as written; a null where throws on Trim and comes back as false
                // from the catch.
                if (where.Trim() != "")
                    strSql.Append(" where " + where);

                return Exists(strSql.ToString(), null);
            }
            catch (Exception ex) { ExceptionHandler.HandleException(ex); return false; }
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.SupplierStockInventoryDetail model)
        {
            // Forwards with a null transaction.
            return Add(model, null);
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.SupplierStockInventoryDetail model, SqlTransaction tran)
        {
            try
            {
                // Inserts all nine columns. Quantities are stored exactly as the model holds them;
                // this class computes none of OldQty, NewQty or ModifyQty, so any relation between
                // them is up to the caller.
                StringBuilder strSql = new StringBuilder();
                strSql.Append("insert into SupplierStockInventoryDetail(");
                strSql.Append("Id,BillId,RowNo,RoomId,ProductId,OldQty,NewQty,ModifyQty,Remark");
                strSql.Append(") values (");
                strSql.Append("@Id,@BillId,@RowNo,@RoomId,@ProductId,@OldQty,@NewQty,@ModifyQty,@Remark");
                strSql.Append(") ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@BillId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@RowNo", SqlDbType.Int,4),
					new SqlParameter("@RoomId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@ProductId", SqlDbType.BigInt,8),
					new SqlParameter("@OldQty", SqlDbType.Decimal,9),
					new SqlParameter("@NewQty", SqlDbType.Decimal,9),
					new SqlParameter("@ModifyQty", SqlDbType.Decimal,9),
					new SqlParameter("@Remark", SqlDbType.VarChar,400)};
                // Binding is by index and follows the array above: 4 is ProductId as BigInt, 5 to
                // 7 are OldQty, NewQty and ModifyQty as Decimal, 8 is Remark. Add and Update here
                // use the same order, so a new column must go at the same position in both.
                parameters[0].Value = model.Id;
                parameters[1].Value = model.BillId;
                parameters[2].Value = model.RowNo;
                parameters[3].Value = model.RoomId;
                parameters[4].Value = model.ProductId;
                parameters[5].Value = model.OldQty;
                parameters[6].Value = model.NewQty;
                parameters[7].Value = model.ModifyQty;
                parameters[8].Value = model.Remark;
                // true when the result is above zero; false for zero or for any exception caught
                // below.
                if (ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex) { ExceptionHandler.HandleException(ex); return false; }
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.SupplierStockInventoryDetail model)
        {
            // Forwards with a null transaction.
            return Update(model, null);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.SupplierStockInventoryDetail model, SqlTransaction tran)
        {
            try
            {
                // Rewrites all nine columns of the row matched on Id, Id included with its own
                // value; unlike the inventory header's Update, no column is left out.
                StringBuilder strSql = new StringBuilder();
                strSql.Append("update SupplierStockInventoryDetail set ");
                strSql.Append(" Id = @Id , ");
                strSql.Append(" BillId = @BillId , ");
                strSql.Append(" RowNo = @RowNo , ");
                strSql.Append(" RoomId = @RoomId , ");
                strSql.Append(" ProductId = @ProductId , ");
                strSql.Append(" OldQty = @OldQty , ");
                strSql.Append(" NewQty = @NewQty , ");
                strSql.Append(" ModifyQty = @ModifyQty , ");
                strSql.Append(" Remark = @Remark  ");
                strSql.Append(" where ");
                strSql.Append(" Id = @Id  ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@BillId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@RowNo", SqlDbType.Int,4),
					new SqlParameter("@RoomId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@ProductId", SqlDbType.BigInt,8),
					new SqlParameter("@OldQty", SqlDbType.Decimal,9),
					new SqlParameter("@NewQty", SqlDbType.Decimal,9),
					new SqlParameter("@ModifyQty", SqlDbType.Decimal,9),
					new SqlParameter("@Remark", SqlDbType.VarChar,400)};
                parameters[0].Value = model.Id;
                parameters[1].Value = model.BillId;
                parameters[2].Value = model.RowNo;
                parameters[3].Value = model.RoomId;
                parameters[4].Value = model.ProductId;
                parameters[5].Value = model.OldQty;
                parameters[6].Value = model.NewQty;
                parameters[7].Value = model.ModifyQty;
                parameters[8].Value = model.Remark;
                // false when no row has model.Id or when the call throws.
                if (ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex) { ExceptionHandler.HandleException(ex); return false; }
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(string setAttSql, string where)
        {
            // Forwards with a null transaction.
            return Update(setAttSql, where, null);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
        {
            try
            {
                // setAttSql and where are inserted as written: "Remark = 'checked'" with "RowNo =
                // 3" gives "UPDATE SupplierStockInventoryDetail  SET Remark = 'checked' WHERE
                // RowNo = 3", which changes every row whose RowNo is 3. An empty where leaves a
                // bare WHERE, and the catch returns false.
                string sql = string.Format("UPDATE SupplierStockInventoryDetail  SET {0} WHERE {1}", setAttSql, where);
                if (ExecuteSqlTran(tran, sql) > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex) { ExceptionHandler.HandleException(ex); return false; }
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
        public virtual bool Delete(Guid Id, SqlTransaction tran)
        {
            try
            {
                // Deletes one detail row by bound Id; false covers both no matching row and a
                // caught exception.
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from SupplierStockInventoryDetail ");
                strSql.Append(" where Id=@Id ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16)			};
                parameters[0].Value = Id;

                if (ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex) { ExceptionHandler.HandleException(ex); return false; }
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
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from SupplierStockInventoryDetail ");
                // ids is copied into the IN list unchanged and compared with the Id column, so it
                // needs quoted Guid strings separated by commas; an empty string yields "in ()",
                // which fails and returns false through the catch.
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
            catch (Exception ex) { ExceptionHandler.HandleException(ex); return false; }
        }
        /// <summary>
        /// 删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where)
        {
            return DeleteByWhere(where, null);
        }
        /// <summary>
        /// 删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from SupplierStockInventoryDetail ");
                // The where clause is always present, so where must not be empty; a condition on
                // BillId, for instance, removes every row carrying that value. The count comes
                // straight from ExecuteSqlTran, and the catch returns 0.
                strSql.Append(string.Format(" where {0} ", where));
                return ExecuteSqlTran(tran, strSql.ToString());
            }
            catch (Exception ex) { ExceptionHandler.HandleException(ex); return 0; }
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual BraveRel.Model.SupplierStockInventoryDetail GetModel(Guid Id)
        {
            try
            {
                // Loads one detail row by Id; the select list names the columns that the reads
                // below look up by name.
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select Id, BillId, RowNo, RoomId, ProductId, OldQty, NewQty, ModifyQty, Remark  ");
                strSql.Append("  from SupplierStockInventoryDetail ");
                strSql.Append(" where Id=@Id ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16)			};
                parameters[0].Value = Id;

                BraveRel.Model.SupplierStockInventoryDetail model = new BraveRel.Model.SupplierStockInventoryDetail();
                DataSet ds = Query(strSql.ToString(), parameters);
                // Only the first row is used; no row, or any exception, gives null.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // Empty text marks a NULL column, since DBNull.ToString is empty, so that
                    // property keeps whatever the new model held.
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
                    if (ds.Tables[0].Rows[0]["ProductId"].ToString() != "")
                    {
                        // ProductId is parsed as long to match the BigInt parameter used on write.
                        model.ProductId = long.Parse(ds.Tables[0].Rows[0]["ProductId"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["OldQty"].ToString() != "")
                    {
                        // Each quantity is turned to text and parsed back with decimal.Parse; both
                        // steps use the current culture, so the decimal separator they use
                        // matches.
                        model.OldQty = decimal.Parse(ds.Tables[0].Rows[0]["OldQty"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["NewQty"].ToString() != "")
                    {
                        model.NewQty = decimal.Parse(ds.Tables[0].Rows[0]["NewQty"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["ModifyQty"].ToString() != "")
                    {
                        model.ModifyQty = decimal.Parse(ds.Tables[0].Rows[0]["ModifyQty"].ToString());
                    }
                    // Remark is taken without a check, so NULL becomes an empty string.
                    model.Remark = ds.Tables[0].Rows[0]["Remark"].ToString();
                    return model;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex) { ExceptionHandler.HandleException(ex); return null; }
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
                strSql.Append(" FROM SupplierStockInventoryDetail ");
                // A blank strWhere returns all detail rows and columns; a null one ends in the
                // catch and returns null.
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                return Query(strSql.ToString()).Tables[0];
            }
            catch (Exception ex) { ExceptionHandler.HandleException(ex); return null; }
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
                // top 5, fileNames "RowNo, ProductId, NewQty", strWhere "RowNo > 0" and orderBy
                // "RowNo" give "select  top 5 RowNo, ProductId, NewQty FROM
                // SupplierStockInventoryDetail  where RowNo > 0 order by RowNo"; top 0 or less
                // drops the limit.
                if (top > 0)
                {
                    strSql.Append(" top " + top);
                }
                strSql.Append(" " + fileNames + " FROM  SupplierStockInventoryDetail ");
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                // orderBy is always appended, so it must name a column; empty text makes the query
                // fail and the method return null.
                strSql.Append(" order by " + orderBy);
                return Query(strSql.ToString()).Tables[0];
            }
            catch (Exception ex) { ExceptionHandler.HandleException(ex); return null; }
        }

        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                // Paging goes to the inherited GetListByPager with this table and all columns;
                // Counts is set to 0 in the catch because an out parameter must be assigned on
                // every path.
                return GetListByPager("SupplierStockInventoryDetail", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex) { ExceptionHandler.HandleException(ex); Counts = 0; return null; }
        }
        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                // Same paging, with the column list taken from fldName.
                return GetListByPager("SupplierStockInventoryDetail", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex) { ExceptionHandler.HandleException(ex); Counts = 0; return null; }
        }
        #endregion  BasicMethod
    }
}
