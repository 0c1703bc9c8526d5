/*
 * Reads and writes rows of the StockInventory table, fifteen columns covering room, people,
 * manufacturer, customer and bill fields, through the inherited BaseDal helpers Exists,
 * ExecuteSqlTran, Query and GetListByPager. Write methods come in pairs where the shorter one
 * forwards a null SqlTransaction, so several writes can share a transaction the caller owns.
 * Lookups and deletes by Id bind a typed UniqueIdentifier parameter, while the string-based
 * methods splice caller text into the SQL. Each method catches any exception, passes it to
 * ExceptionHandler.HandleException and returns false, 0 or null, so callers cannot tell a failure
 * from an empty result by the return value alone.
 */
using System; 
using BraveRel.Model;
using System.Data;
using System.Data.SqlClient; 
using System.Text;
using BraveRel.Comm;

namespace BraveRel.DAL
{
    /// <summary>
    /// 仓库盘点单( StockInventory )数据访问层。
    /// </summary>
    public class StockInventory : BaseDal
    {

        /// <summary>
        /// Passes null to BaseDal; the overload below passes a database name to the same base
        /// constructor instead.
        /// </summary>
        public StockInventory()
            : base(null)
        {
        }
        ///<summary>
        /// 数据库名称
        /// </summary>
        public StockInventory(string dbname)
            : base(dbname)
        {
        }
        
        #region BasicMethod
        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public virtual bool Exists(Guid  Id, SqlTransaction tran = null)
        {
            try
            {
                // Counts rows with this Id; the query and its parameter go to the inherited Exists
                // overload, whose result is returned as is.
                StringBuilder strSql=new StringBuilder();
                strSql.Append("select count(1) from StockInventory");
                strSql.Append(" where ");
				strSql.Append(" Id = @Id  ");
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16)			};
				// Id is bound as a 16-byte UniqueIdentifier parameter, not concatenated into the
				// text.
				parameters[0].Value = Id;

                // tran defaults to null, so a plain call passes no transaction.
                return Exists(tran, strSql.ToString(),parameters);
            }
            catch (Exception ex)
            {
                // Any exception is routed to ExceptionHandler and reported as false, the same
                // value as when no row exists.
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
                StringBuilder strSql=new StringBuilder();
                strSql.Append("select count(1) from StockInventory");
                // A blank or whitespace-only where counts every row; a null where throws on Trim
                // and the catch returns false.
                if(where.Trim()!="")
                {
                    strSql.Append(" where "+where);
                }

                // where is raw T-SQL, for example "Release = 1"; no transaction is passed on this
                // path.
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
        public virtual bool Add(BraveRel.Model.StockInventory model)
        {
            // Forwards with a null transaction.
            return Add(model, null);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.StockInventory model, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql=new StringBuilder();
                strSql.Append("insert into StockInventory(");			
				// Fifteen columns; this list, the VALUES placeholders, the parameter array and the
				// value assignments must all keep one order.
				strSql.Append("Id,RoomId,Remark,InventoryMan,CreateMan,CreateTime,Release,ManufacturersId,CustomerId,BillId,BillNo,BillDate,BillName,BillTypeId,BillStatusId");
				strSql.Append(") values (");
				strSql.Append("@Id,@RoomId,@Remark,@InventoryMan,@CreateMan,@CreateTime,@Release,@ManufacturersId,@CustomerId,@BillId,@BillNo,@BillDate,@BillName,@BillTypeId,@BillStatusId");
				strSql.Append(") ");
				// BillNo is NVarChar while the other text columns are VarChar; CreateTime and
				// BillDate are DateTime and carry no size.
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@RoomId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@Remark", SqlDbType.VarChar,400),
					new SqlParameter("@InventoryMan", SqlDbType.VarChar,20),
					new SqlParameter("@CreateMan", SqlDbType.VarChar,20),
					new SqlParameter("@CreateTime", SqlDbType.DateTime),
					new SqlParameter("@Release", SqlDbType.Bit,1),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@BillId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@BillNo", SqlDbType.NVarChar,50),
					new SqlParameter("@BillDate", SqlDbType.DateTime),
					new SqlParameter("@BillName", SqlDbType.VarChar,90),
					new SqlParameter("@BillTypeId", SqlDbType.Int,4),
					new SqlParameter("@BillStatusId", SqlDbType.Int,4)};
				// Values are set by index, so 0 to 14 must follow the order of the parameter array
				// above.
				parameters[0].Value = model.Id;
				parameters[1].Value = model.RoomId;
				parameters[2].Value = model.Remark;
				parameters[3].Value = model.InventoryMan;
				parameters[4].Value = model.CreateMan;
				parameters[5].Value = model.CreateTime;
				parameters[6].Value = model.Release;
				parameters[7].Value = model.ManufacturersId;
				parameters[8].Value = model.CustomerId;
				parameters[9].Value = model.BillId;
				parameters[10].Value = model.BillNo;
				parameters[11].Value = model.BillDate;
				parameters[12].Value = model.BillName;
				parameters[13].Value = model.BillTypeId;
				parameters[14].Value = model.BillStatusId;

                // Success means ExecuteSqlTran returned a count above zero; 0 or an exception
                // gives false.
                if (this.ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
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
                ExceptionHandler.HandleException(ex);
                return false;
            }
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.StockInventory model)
        {
            // Forwards with a null transaction.
            return Update(model, null);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.StockInventory model, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql=new StringBuilder();
                // CreateTime is not in the SET list, so an update keeps the stored creation time
                // while every other column, including Id, is overwritten from the model.
                strSql.Append("update StockInventory set ");
				strSql.Append(" Id = @Id , ");
				strSql.Append(" RoomId = @RoomId , ");
				strSql.Append(" Remark = @Remark , ");
				strSql.Append(" InventoryMan = @InventoryMan , ");
				strSql.Append(" CreateMan = @CreateMan , ");
				strSql.Append(" Release = @Release , ");
				strSql.Append(" ManufacturersId = @ManufacturersId , ");
				strSql.Append(" CustomerId = @CustomerId , ");
				strSql.Append(" BillId = @BillId , ");
				strSql.Append(" BillNo = @BillNo , ");
				strSql.Append(" BillDate = @BillDate , ");
				strSql.Append(" BillName = @BillName , ");
				strSql.Append(" BillTypeId = @BillTypeId , ");
				// The last SET item has no trailing comma; adding a column after it means adding
				// one here.
				strSql.Append(" BillStatusId = @BillStatusId  ");
				strSql.Append(" where ");
				strSql.Append(" Id = @Id  ");
				// This array has fourteen entries, one fewer than in Add, because @CreateTime is
				// absent; indexes shift accordingly, for example Release is index 5 here and index
				// 6 in Add.
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@RoomId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@Remark", SqlDbType.VarChar,400),
					new SqlParameter("@InventoryMan", SqlDbType.VarChar,20),
					new SqlParameter("@CreateMan", SqlDbType.VarChar,20),
					new SqlParameter("@Release", SqlDbType.Bit,1),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@BillId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@BillNo", SqlDbType.NVarChar,50),
					new SqlParameter("@BillDate", SqlDbType.DateTime),
					new SqlParameter("@BillName", SqlDbType.VarChar,90),
					new SqlParameter("@BillTypeId", SqlDbType.Int,4),
					new SqlParameter("@BillStatusId", SqlDbType.Int,4)};
				parameters[0].Value = model.Id;
				parameters[1].Value = model.RoomId;
				parameters[2].Value = model.Remark;
				parameters[3].Value = model.InventoryMan;
				parameters[4].Value = model.CreateMan;
				parameters[5].Value = model.Release;
				parameters[6].Value = model.ManufacturersId;
				parameters[7].Value = model.CustomerId;
				parameters[8].Value = model.BillId;
				parameters[9].Value = model.BillNo;
				parameters[10].Value = model.BillDate;
				parameters[11].Value = model.BillName;
				parameters[12].Value = model.BillTypeId;
				parameters[13].Value = model.BillStatusId;

                // Returns false both when no row has this Id and when the statement fails.
                if (this.ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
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
                ExceptionHandler.HandleException(ex);
                return false;
            }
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
                // Both strings go in verbatim and may affect many rows; for example setAttSql
                // "Release = 1" and where "BillStatusId = 2" give "UPDATE StockInventory  SET
                // Release = 1 WHERE BillStatusId = 2".
                string strSql = string.Format("UPDATE StockInventory  SET {0} WHERE {1}", setAttSql, where);

                // Uses the ExecuteSqlTran overload without a parameter array, since every value is
                // already in the text.
                if (this.ExecuteSqlTran(tran, strSql) > 0)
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
                ExceptionHandler.HandleException(ex);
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
        public virtual bool Delete(Guid Id, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql=new StringBuilder();
                strSql.Append("delete from StockInventory ");
                // Only the row with this exact Id is removed, bound through the typed @Id
                // parameter.
                strSql.Append(" where Id=@Id ");
                SqlParameter[] parameters = {
						new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16)			};
                parameters[0].Value = Id;

                // Returns false when no row matched, so an Id that is already gone looks like a
                // failure.
                if (this.ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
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
                ExceptionHandler.HandleException(ex);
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
        /// 批量删除数据
        /// </summary>
        public virtual bool DeleteList(string ids, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from StockInventory ");
                // ids is pasted inside IN (...), so it must already be a comma-separated list of
                // SQL literals such as quoted Guid strings; an empty string gives IN () and the
                // statement fails.
                strSql.Append(" where ID in (" + ids + ")  ");
                // True when at least one listed row was deleted, even if other entries matched
                // nothing.
                if (this.ExecuteSqlTran(tran, strSql.ToString()) > 0)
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
                ExceptionHandler.HandleException(ex);
                return false;
            }
        }
        /// <summary>
        /// 根据where条件批量删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where)
        {
            // Forwards with a null transaction.
            return DeleteByWhere(where, null);
        }

        /// <summary>
        /// 根据where条件批量删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from StockInventory ");
                // The clause goes through string.Format a second time, so a where text holding a
                // literal brace raises FormatException and the catch returns 0; a blank where
                // still writes WHERE, so the statement fails.
                strSql.Append(string.Format(string.Format(" where {0} ", where)));
                // Returns the count from ExecuteSqlTran as is, so callers can see how many bills
                // were removed.
                return this.ExecuteSqlTran(tran,strSql.ToString());
            }
            catch (Exception ex)
            {
                // 0 on failure is the same value as when nothing matched.
                ExceptionHandler.HandleException(ex);
                return 0;
            }
        }
        #endregion  BasicMethod
        #region  ExtensionMethod
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual BraveRel.Model.StockInventory GetModel(Guid  Id)
        {
            try
            {
                StringBuilder strSql=new StringBuilder();
                // Columns are named one by one, so the row read below always holds exactly these
                // fifteen fields.
                strSql.Append("select Id, RoomId, Remark, InventoryMan, CreateMan, CreateTime, Release, ManufacturersId, CustomerId, BillId, BillNo, BillDate, BillName, BillTypeId, BillStatusId  ");
                strSql.Append("  from StockInventory ");
                strSql.Append(" where Id=@Id ");
                SqlParameter[] parameters = {
						new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16)			};
                parameters[0].Value = Id;


                // The model is created before the query but returned only when a row is found.
                BraveRel.Model.StockInventory model=new BraveRel.Model.StockInventory();
                DataSet ds=Query(strSql.ToString(),parameters);
                // Only Rows[0] is read; no row gives null.
                if(ds.Tables[0].Rows.Count>0)
                {
					// A database NULL turns into an empty string through DBNull.ToString(), so
					// each non-string field is parsed only when its text is non-empty and
					// otherwise keeps the model's default.
					if (ds.Tables[0].Rows[0]["Id"].ToString() != "")
					{
						model.Id= Guid.Parse(ds.Tables[0].Rows[0]["Id"].ToString());
					}
					if (ds.Tables[0].Rows[0]["RoomId"].ToString() != "")
					{
						model.RoomId= Guid.Parse(ds.Tables[0].Rows[0]["RoomId"].ToString());
					}
					// Remark, InventoryMan and CreateMan are copied without a check, so NULL
					// becomes an empty string, not null.
					model.Remark=ds.Tables[0].Rows[0]["Remark"].ToString();
					model.InventoryMan=ds.Tables[0].Rows[0]["InventoryMan"].ToString();
					model.CreateMan=ds.Tables[0].Rows[0]["CreateMan"].ToString();
					if(ds.Tables[0].Rows[0]["CreateTime"].ToString()!="")
					{
						// The DateTime value goes through its text form in the current culture,
						// which by default drops fractions of a second before DateTime.Parse reads
						// it back.
						model.CreateTime=DateTime.Parse(ds.Tables[0].Rows[0]["CreateTime"].ToString());
					}
					if(ds.Tables[0].Rows[0]["Release"].ToString()!="")
					{
						// A bit column comes back as a bool whose ToString() is "True" or "False";
						// lower-casing matches "true", "1" covers a numeric form, and any other
						// text sets false.
						if((ds.Tables[0].Rows[0]["Release"].ToString()=="1")||(ds.Tables[0].Rows[0]["Release"].ToString().ToLower()=="true"))
						{
						model.Release=true;
						}
						else
						{
							model.Release=false;
						}
					}
					if (ds.Tables[0].Rows[0]["ManufacturersId"].ToString() != "")
					{
						model.ManufacturersId= Guid.Parse(ds.Tables[0].Rows[0]["ManufacturersId"].ToString());
					}
					if (ds.Tables[0].Rows[0]["CustomerId"].ToString() != "")
					{
						model.CustomerId= Guid.Parse(ds.Tables[0].Rows[0]["CustomerId"].ToString());
					}
					if (ds.Tables[0].Rows[0]["BillId"].ToString() != "")
					{
						model.BillId= Guid.Parse(ds.Tables[0].Rows[0]["BillId"].ToString());
					}
					// BillNo and BillName are strings and are copied the same way, with NULL
					// becoming an empty string.
					model.BillNo=ds.Tables[0].Rows[0]["BillNo"].ToString();
					if(ds.Tables[0].Rows[0]["BillDate"].ToString()!="")
					{
						model.BillDate=DateTime.Parse(ds.Tables[0].Rows[0]["BillDate"].ToString());
					}
					model.BillName=ds.Tables[0].Rows[0]["BillName"].ToString();
					// BillTypeId and BillStatusId are parsed as int only when present; otherwise
					// they keep the model's default.
					if(ds.Tables[0].Rows[0]["BillTypeId"].ToString()!="")
					{
						model.BillTypeId=int.Parse(ds.Tables[0].Rows[0]["BillTypeId"].ToString());
					}
					if(ds.Tables[0].Rows[0]["BillStatusId"].ToString()!="")
					{
						model.BillStatusId=int.Parse(ds.Tables[0].Rows[0]["BillStatusId"].ToString());
					}
					// Returns the filled model; any parse failure above jumps to the catch and
					// returns null instead.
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
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select * ");
                strSql.Append(" FROM StockInventory ");
                // A blank strWhere returns the whole table; a null strWhere throws on Trim and the
                // catch returns null.
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                // Only the first table of the returned DataSet is handed back.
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
                // A top of 0 or less leaves out TOP and returns every matching row; for example
                // top 10, fileNames "Id,BillNo", empty strWhere and orderBy "BillDate desc" build
                // "select  top 10 Id,BillNo FROM  StockInventory  order by BillDate desc".
                if (top > 0)
                {
                    strSql.Append(" top " + top);
                }
                // fileNames is the raw column list placed after SELECT; "*" selects every column.
                strSql.Append(" " + fileNames + " FROM  StockInventory ");
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                // ORDER BY is always added, so orderBy must be non-empty for the statement to
                // parse.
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
                // Paging is handed to the inherited GetListByPager with the table name and "*" as
                // the column list; Counts is set by that call.
                return GetListByPager("StockInventory", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                // An out parameter must be assigned on every path, so the catch sets Counts to 0
                // before returning null.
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
                // Same as the overload above, except fldName chooses the columns instead of "*".
                return GetListByPager("StockInventory", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                // Counts is again set to 0 so the out parameter is assigned on the failure path.
                Counts = 0;
                return null;
            }
        }
        #endregion  ExtensionMethod
    }
}
