/*
 * Reads and writes rows of the SupplierStockInventory table through methods inherited from
 * BaseDal. Key-based calls (Exists, Add, Update, Delete, GetModel) bind SqlParameter arrays, while
 * the where-, id-list- and column-based calls splice caller text into the SQL. Most public methods
 * without a SqlTransaction forward to an overload that passes null, so the same SQL runs with or
 * without a caller's transaction. Each working overload catches any exception, hands it to
 * ExceptionHandler.HandleException and returns false, 0 or null, so callers see failure only
 * through that return value. The class keeps no state of its own beyond what its constructor
 * passes to BaseDal.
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
    /// 供应商库存盘点数据访问类:SupplierStockInventory
    /// </summary>
    public class SupplierStockInventory : BaseDal
    {
        /// <summary>
        /// The parameterless constructor passes null to BaseDal where the other passes the caller's
        /// database name; choosing the database is left to BaseDal.
        /// </summary>
        public SupplierStockInventory() : base(null) { }
        public SupplierStockInventory(string dbname) : base(dbname) { }
        #region  BasicMethod
        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public virtual bool Exists(Guid Id, SqlTransaction tran = null)
        {
            // Counts rows whose Id equals the given Guid, which travels as a UniqueIdentifier
            // parameter rather than as SQL text; tran is handed unchanged to the inherited Exists,
            // so the default null supplies no transaction.
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select count(1) from SupplierStockInventory");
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
                strSql.Append("select count(1) from SupplierStockInventory");
                // A where that is empty or only spaces drops the clause and counts the whole
                // table; otherwise the text is appended as written, so "BillStatusId = 1" gives
                // "select count(1) from SupplierStockInventory where BillStatusId = 1". A null
                // where throws on Trim inside the try, and the catch turns that into false.
                if (where.Trim() != "")
                    strSql.Append(" where " + where);

                // This overload takes no transaction, and null goes in place of a parameter array
                // because the condition is plain text.
                return Exists(strSql.ToString(), null);
            }
            catch (Exception ex) { ExceptionHandler.HandleException(ex); return false; }
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.SupplierStockInventory model)
        {
            // Runs the same insert with no transaction; the overload below does the work.
            return Add(model, null);
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.SupplierStockInventory model, SqlTransaction tran)
        {
            try
            {
                // Inserts all fifteen columns, including CreateTime, which the model-based Update
                // never writes, so the CreateTime given here is what that Update leaves in place.
                StringBuilder strSql = new StringBuilder();
                strSql.Append("insert into SupplierStockInventory(");
                strSql.Append("Id,ManufacturersId,CustomerId,BillId,BillNo,BillDate,BillName,BillTypeId,BillStatusId,RoomId,Remark,InventoryMan,CreateMan,CreateTime,Release");
                strSql.Append(") values (");
                strSql.Append("@Id,@ManufacturersId,@CustomerId,@BillId,@BillNo,@BillDate,@BillName,@BillTypeId,@BillStatusId,@RoomId,@Remark,@InventoryMan,@CreateMan,@CreateTime,@Release");
                strSql.Append(") ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@BillId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@BillNo", SqlDbType.NVarChar,50),
					new SqlParameter("@BillDate", SqlDbType.DateTime),
					new SqlParameter("@BillName", SqlDbType.VarChar,90),
					new SqlParameter("@BillTypeId", SqlDbType.Int,4),
					new SqlParameter("@BillStatusId", SqlDbType.Int,4),
					new SqlParameter("@RoomId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@Remark", SqlDbType.VarChar,400),
					new SqlParameter("@InventoryMan", SqlDbType.VarChar,20),
					new SqlParameter("@CreateMan", SqlDbType.VarChar,20),
					new SqlParameter("@CreateTime", SqlDbType.DateTime),
					new SqlParameter("@Release", SqlDbType.Bit,1)};
                // Values are bound by array position, so this order must match the SqlParameter
                // array above: index 5 is BillDate and 13 is CreateTime. A new column has to be
                // added to the column list, the values list, the array and this block together.
                parameters[0].Value = model.Id;
                parameters[1].Value = model.ManufacturersId;
                parameters[2].Value = model.CustomerId;
                parameters[3].Value = model.BillId;
                parameters[4].Value = model.BillNo;
                parameters[5].Value = model.BillDate;
                parameters[6].Value = model.BillName;
                parameters[7].Value = model.BillTypeId;
                parameters[8].Value = model.BillStatusId;
                parameters[9].Value = model.RoomId;
                parameters[10].Value = model.Remark;
                parameters[11].Value = model.InventoryMan;
                parameters[12].Value = model.CreateMan;
                parameters[13].Value = model.CreateTime;
                parameters[14].Value = model.Release;
                // A result above zero gives true and zero gives false. A thrown exception also
                // ends in false through the catch, so false alone does not tell a database error
                // from an insert that changed nothing.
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
        public virtual bool Update(BraveRel.Model.SupplierStockInventory model)
        {
            // Forwards with a null transaction.
            return Update(model, null);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.SupplierStockInventory model, SqlTransaction tran)
        {
            try
            {
                // Rewrites every column except CreateTime, matched on Id; Id is also set to @Id,
                // the same value the where clause matched, so the key stays as it was. A model
                // whose Id has no row updates nothing and yields false.
                StringBuilder strSql = new StringBuilder();
                strSql.Append("update SupplierStockInventory set ");
                strSql.Append(" Id = @Id , ");
                strSql.Append(" ManufacturersId = @ManufacturersId , ");
                strSql.Append(" CustomerId = @CustomerId , ");
                strSql.Append(" BillId = @BillId , ");
                strSql.Append(" BillNo = @BillNo , ");
                strSql.Append(" BillDate = @BillDate , ");
                strSql.Append(" BillName = @BillName , ");
                strSql.Append(" BillTypeId = @BillTypeId , ");
                strSql.Append(" BillStatusId = @BillStatusId , ");
                strSql.Append(" RoomId = @RoomId , ");
                strSql.Append(" Remark = @Remark , ");
                strSql.Append(" InventoryMan = @InventoryMan , ");
                strSql.Append(" CreateMan = @CreateMan , ");
                strSql.Append(" Release = @Release  ");
                strSql.Append(" where ");
                strSql.Append(" Id = @Id  ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@BillId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@BillNo", SqlDbType.NVarChar,50),
					new SqlParameter("@BillDate", SqlDbType.DateTime),
					new SqlParameter("@BillName", SqlDbType.VarChar,90),
					new SqlParameter("@BillTypeId", SqlDbType.Int,4),
					new SqlParameter("@BillStatusId", SqlDbType.Int,4),
					new SqlParameter("@RoomId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@Remark", SqlDbType.VarChar,400),
					new SqlParameter("@InventoryMan", SqlDbType.VarChar,20),
					new SqlParameter("@CreateMan", SqlDbType.VarChar,20),
					new SqlParameter("@Release", SqlDbType.Bit,1)};
                // Positions differ from Add: with CreateTime left out, index 13 here is Release
                // and the array holds fourteen entries. Copying lines between Add and Update
                // without adjusting indexes would bind values to the wrong columns.
                parameters[0].Value = model.Id;
                parameters[1].Value = model.ManufacturersId;
                parameters[2].Value = model.CustomerId;
                parameters[3].Value = model.BillId;
                parameters[4].Value = model.BillNo;
                parameters[5].Value = model.BillDate;
                parameters[6].Value = model.BillName;
                parameters[7].Value = model.BillTypeId;
                parameters[8].Value = model.BillStatusId;
                parameters[9].Value = model.RoomId;
                parameters[10].Value = model.Remark;
                parameters[11].Value = model.InventoryMan;
                parameters[12].Value = model.CreateMan;
                parameters[13].Value = model.Release;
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
                // Both pieces go into the statement verbatim: setAttSql "BillStatusId = 2, Remark
                // = 'x'" with where "BillNo = 'A1'" gives "UPDATE SupplierStockInventory  SET
                // BillStatusId = 2, Remark = 'x' WHERE BillNo = 'A1'", changing every row that
                // matches. An empty where leaves a bare WHERE that SQL Server rejects, and the
                // catch returns false.
                string sql = string.Format("UPDATE SupplierStockInventory  SET {0} WHERE {1}", setAttSql, where);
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
                // Deletes by key through a bound UniqueIdentifier parameter; false means the
                // result was not above zero, which covers both a missing Id and a call that
                // failed.
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from SupplierStockInventory ");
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
                strSql.Append("delete from SupplierStockInventory ");
                // ids becomes the IN list as written, so it must hold SQL literals that compare
                // with the Id column, such as quoted Guid strings separated by commas. An empty
                // string leaves "in ()", which SQL Server rejects, and the catch returns false.
                // true only says the result was above zero, not that every listed Id was found.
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
                strSql.Append("delete from SupplierStockInventory ");
                // The where clause is always emitted, so an empty where leaves a bare WHERE and
                // the call ends in the catch. The inherited ExecuteSqlTran result is returned as
                // is, and the catch returns 0, the same value as a delete that matched nothing.
                strSql.Append(string.Format(" where {0} ", where));
                return ExecuteSqlTran(tran, strSql.ToString());
            }
            catch (Exception ex) { ExceptionHandler.HandleException(ex); return 0; }
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual BraveRel.Model.SupplierStockInventory GetModel(Guid Id)
        {
            try
            {
                // Reads one row by Id into a new model; columns are looked up by name in the first
                // table of the returned DataSet, so this select list and the names read below must
                // agree.
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select Id, ManufacturersId, CustomerId, BillId, BillNo, BillDate, BillName, BillTypeId, BillStatusId, RoomId, Remark, InventoryMan, CreateMan, CreateTime, Release  ");
                strSql.Append("  from SupplierStockInventory ");
                strSql.Append(" where Id=@Id ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16)			};
                parameters[0].Value = Id;

                BraveRel.Model.SupplierStockInventory model = new BraveRel.Model.SupplierStockInventory();
                DataSet ds = Query(strSql.ToString(), parameters);
                // Only the first row is read; with no row the method returns null, and any
                // exception also yields null through the catch.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // A NULL column reads back as DBNull, whose ToString is empty, so each checked
                    // column that is NULL is skipped and its property keeps whatever the freshly
                    // constructed model holds.
                    if (ds.Tables[0].Rows[0]["Id"].ToString() != "")
                    {
                        model.Id = Guid.Parse(ds.Tables[0].Rows[0]["Id"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["ManufacturersId"].ToString() != "")
                    {
                        model.ManufacturersId = Guid.Parse(ds.Tables[0].Rows[0]["ManufacturersId"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["CustomerId"].ToString() != "")
                    {
                        model.CustomerId = Guid.Parse(ds.Tables[0].Rows[0]["CustomerId"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["BillId"].ToString() != "")
                    {
                        model.BillId = Guid.Parse(ds.Tables[0].Rows[0]["BillId"].ToString());
                    }
                    // String columns are assigned without a check, so a NULL BillNo, BillName,
                    // Remark, InventoryMan or CreateMan becomes an empty string rather than null.
                    model.BillNo = ds.Tables[0].Rows[0]["BillNo"].ToString();
                    if (ds.Tables[0].Rows[0]["BillDate"].ToString() != "")
                    {
                        model.BillDate = DateTime.Parse(ds.Tables[0].Rows[0]["BillDate"].ToString());
                    }
                    model.BillName = ds.Tables[0].Rows[0]["BillName"].ToString();
                    if (ds.Tables[0].Rows[0]["BillTypeId"].ToString() != "")
                    {
                        model.BillTypeId = int.Parse(ds.Tables[0].Rows[0]["BillTypeId"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["BillStatusId"].ToString() != "")
                    {
                        model.BillStatusId = int.Parse(ds.Tables[0].Rows[0]["BillStatusId"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["RoomId"].ToString() != "")
                    {
                        model.RoomId = Guid.Parse(ds.Tables[0].Rows[0]["RoomId"].ToString());
                    }
                    model.Remark = ds.Tables[0].Rows[0]["Remark"].ToString();
                    model.InventoryMan = ds.Tables[0].Rows[0]["InventoryMan"].ToString();
                    model.CreateMan = ds.Tables[0].Rows[0]["CreateMan"].ToString();
                    if (ds.Tables[0].Rows[0]["CreateTime"].ToString() != "")
                    {
                        model.CreateTime = DateTime.Parse(ds.Tables[0].Rows[0]["CreateTime"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["Release"].ToString() != "")
                    {
                        // Release is true when its text is "1" or "true" in any letter case; a bit
                        // read back as Boolean True prints "True", which lowers to "true" and so
                        // gives true. Any other non-empty text, such as "False", gives false.
                        if ((ds.Tables[0].Rows[0]["Release"].ToString() == "1") || (ds.Tables[0].Rows[0]["Release"].ToString().ToLower() == "true"))
                        {
                            model.Release = true;
                        }
                        else
                        {
                            model.Release = false;
                        }
                    }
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
                strSql.Append(" FROM SupplierStockInventory ");
                // An empty or blank strWhere returns the whole table with every column; a null
                // strWhere throws on Trim and the catch returns null.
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
                // top is added only when positive: top 10, fileNames "Id, BillNo", empty strWhere
                // and orderBy "BillDate desc" give "select  top 10 Id, BillNo FROM
                // SupplierStockInventory  order by BillDate desc", while top 0 returns all
                // matching rows.
                if (top > 0)
                {
                    strSql.Append(" top " + top);
                }
                strSql.Append(" " + fileNames + " FROM  SupplierStockInventory ");
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                // The order by clause is always emitted, so orderBy must name at least one column;
                // empty text makes the statement fail and the method return null.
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
                // Paging goes to the inherited GetListByPager with this table name and all
                // columns; because Counts is an out parameter, the catch sets it to 0 before
                // returning null.
                return GetListByPager("SupplierStockInventory", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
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
                // Same paging, with the column list taken from fldName instead of all columns.
                return GetListByPager("SupplierStockInventory", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex) { ExceptionHandler.HandleException(ex); Counts = 0; return null; }
        }
        #endregion  BasicMethod
    }
}
