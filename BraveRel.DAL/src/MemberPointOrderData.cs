/*
 * Stores and retrieves rows of the MemberPointOrderData table by composing SQL and running it
 * through the BaseDal helpers Exists, ExecuteSqlTran, Query and GetListByPager. Single-row
 * operations bind Id and the model's values as typed SqlParameters. The overloads that take where
 * conditions, SET lists, id lists, column lists or ORDER BY text insert that text into the
 * statement as written. Each write method has a variant without a transaction that forwards null,
 * so a caller can group writes in one SqlTransaction. Methods that run SQL catch their own
 * exceptions, pass them to ExceptionHandler.HandleException, and return false, 0 or null.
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
	/// 会员兑换记录
	/// </summary>
	public class MemberPointOrderData:BaseDal
	{

        public MemberPointOrderData() : base(null) { }
        public MemberPointOrderData(String dbname) : base(dbname) { }

        #region  方法
        public virtual bool Exists(Int64 Id, SqlTransaction tran = null)
		{
			try {
				StringBuilder strSql=new StringBuilder();
				strSql.Append("select count(1) from MemberPointOrderData");
				strSql.Append(" where ");
				strSql.Append(" Id = @Id  ");
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
				parameters[0].Value = Id;
				// Id is bound as a BigInt parameter, and the count runs through the BaseDal
				// overload that takes a transaction; tran defaults to null.
				return Exists(tran, strSql.ToString(),parameters);
			} catch(Exception Err) {
				ExceptionHandler.HandleException(Err);
				// The method returns false both on error and when no row has the Id.
				return false;
			}

		}

        	/// <summary>
		/// 并根据条件判定符合的所有数据的条数是否存在
		/// </summary>
        public virtual bool Exists(string where)
		{
			try {
				StringBuilder strSql=new StringBuilder();
				strSql.Append("select count(1) from MemberPointOrderData");
                // A null where throws on Trim and the catch returns false. A blank where applies
                // no filter, so the whole table is counted.
                if (where.Trim() != "")			
                    strSql.Append(" where " + where);
                return Exists(strSql.ToString(), null);
			} catch(Exception Err) {
				ExceptionHandler.HandleException(Err);
				return false;
			}
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
        public virtual bool Add(BraveRel.Model.MemberPointOrderData model)
		{
            return Add(model, null);
		}

        /// <summary>
        /// 增加一条数据（带事务）
        /// </summary>
        public virtual bool Add(BraveRel.Model.MemberPointOrderData model, SqlTransaction tran)
        {
            try {
                StringBuilder strSql=new StringBuilder();
				strSql.Append("insert into MemberPointOrderData(");
				// Id and CreateTime come from the model. The caller must therefore supply a unique
				// Id, and CreateTime is written only on insert.
				strSql.Append("Id,Creater,CreateTime,Remark,ManufacturersId,CustomerId,OrderNo,OrderState,OrderPoint,ReceiveAddressId,OrderSource,Release");
				strSql.Append(") values (");
				strSql.Append("@Id,@Creater,@CreateTime,@Remark,@ManufacturersId,@CustomerId,@OrderNo,@OrderState,@OrderPoint,@ReceiveAddressId,@OrderSource,@Release");
				strSql.Append(") ");
				// The twelve entries match the column list above one-to-one and must stay in the
				// same order as the index assignments below.
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@Creater", SqlDbType.VarChar,50),
					new SqlParameter("@CreateTime", SqlDbType.DateTime),
					new SqlParameter("@Remark", SqlDbType.NVarChar,1000),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@OrderNo", SqlDbType.NVarChar,50),
					new SqlParameter("@OrderState", SqlDbType.Int,4),
					new SqlParameter("@OrderPoint", SqlDbType.Decimal,9),
					new SqlParameter("@ReceiveAddressId", SqlDbType.BigInt,8),
					new SqlParameter("@OrderSource", SqlDbType.Int,4),
					new SqlParameter("@Release", SqlDbType.Bit,1)};
				parameters[0].Value = model.Id;
				parameters[1].Value = model.Creater;
				parameters[2].Value = model.CreateTime;
				parameters[3].Value = model.Remark;
				parameters[4].Value = model.ManufacturersId;
				parameters[5].Value = model.CustomerId;
				parameters[6].Value = model.OrderNo;
				parameters[7].Value = model.OrderState;
				parameters[8].Value = model.OrderPoint;
				parameters[9].Value = model.ReceiveAddressId;
				parameters[10].Value = model.OrderSource;
				parameters[11].Value = model.Release;
                // Returns true when at least one row was inserted. Any error goes to the catch and
                // also yields false.
                if (ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0) {
                    return true;
                } else {
					return false;
				}
			} catch(Exception Err) {
				ExceptionHandler.HandleException(Err);
				return false;
			}
		}
		/// <summary>
		/// 修改一条数据
		/// </summary>
        public virtual bool Update(BraveRel.Model.MemberPointOrderData model)
		{
            return Update(model, null);
		}

        /// <summary>
        /// 修改一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.MemberPointOrderData model, SqlTransaction tran)
		{
			try {
				StringBuilder strSql=new StringBuilder();
				// Every column except CreateTime is overwritten. Id is set to its own value
				// because it also selects the row in the WHERE clause.
				strSql.Append("update MemberPointOrderData set ");
				strSql.Append(" Id = @Id , ");
				strSql.Append(" Creater = @Creater , ");
				strSql.Append(" Remark = @Remark , ");
				strSql.Append(" ManufacturersId = @ManufacturersId , ");
				strSql.Append(" CustomerId = @CustomerId , ");
				strSql.Append(" OrderNo = @OrderNo , ");
				strSql.Append(" OrderState = @OrderState , ");
				strSql.Append(" OrderPoint = @OrderPoint , ");
				strSql.Append(" ReceiveAddressId = @ReceiveAddressId , ");
				strSql.Append(" OrderSource = @OrderSource , ");
				strSql.Append(" Release = @Release  ");
				strSql.Append(" where ");
				strSql.Append(" Id = @Id  ");
				// Without CreateTime the indices shift: Remark is index 2 here but 3 in Add, and
				// Release is 10 instead of 11.
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@Creater", SqlDbType.VarChar,50),
					new SqlParameter("@Remark", SqlDbType.NVarChar,1000),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@OrderNo", SqlDbType.NVarChar,50),
					new SqlParameter("@OrderState", SqlDbType.Int,4),
					new SqlParameter("@OrderPoint", SqlDbType.Decimal,9),
					new SqlParameter("@ReceiveAddressId", SqlDbType.BigInt,8),
					new SqlParameter("@OrderSource", SqlDbType.Int,4),
					new SqlParameter("@Release", SqlDbType.Bit,1)};
				parameters[0].Value = model.Id;
				parameters[1].Value = model.Creater;
				parameters[2].Value = model.Remark;
				parameters[3].Value = model.ManufacturersId;
				parameters[4].Value = model.CustomerId;
				parameters[5].Value = model.OrderNo;
				parameters[6].Value = model.OrderState;
				parameters[7].Value = model.OrderPoint;
				parameters[8].Value = model.ReceiveAddressId;
				parameters[9].Value = model.OrderSource;
				parameters[10].Value = model.Release;
				
                // Returns false when no row has model.Id, as well as on error.
                if (ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0) {
                    return true;
                } else {
					return false;
				}
			} catch(Exception Err) {
				ExceptionHandler.HandleException(Err);
				return false;
			}
		}
        /// <summary>
        /// 修改指定条件的数据
        /// </summary>
        public virtual bool Update(string setAttSql, string where)
        {
            return Update(setAttSql, where, null);
        }

        /// <summary>
        /// 修改指定条件的数据
        /// </summary>
        public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
        {
            try {
                // Both arguments are raw SQL. For example, setAttSql "OrderState = 2" and where
                // "Id = 42" give "UPDATE MemberPointOrderData  SET OrderState = 2 WHERE Id = 42".
                string strSql = string.Format("UPDATE MemberPointOrderData  SET {0} WHERE {1}",setAttSql,where);
                // Uses the ExecuteSqlTran overload without a parameter array, since the values are
                // already in the text.
                if (ExecuteSqlTran(tran, strSql) > 0) {
                    return true;
                } else {
                    return false;
                }
            } catch(Exception Err) {
                ExceptionHandler.HandleException(Err);
                return false;
            }
        }

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public virtual bool Delete(Int64 Id)
		{
            return Delete(Id,null);
		}

        /// <summary>
        /// 删除一条数据（带事务）
        /// </summary>
        public virtual bool Delete(Int64 Id, SqlTransaction tran)
        {
            try {
                StringBuilder strSql=new StringBuilder();
                strSql.Append("delete from MemberPointOrderData ");
                strSql.Append(" where Id=@Id ");
                SqlParameter[] parameters = {
                                                new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;

                // Returns false when no row matched the Id, and also when the delete threw.
                if (ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0) {
                    return true;
                } else {
                    return false;
                }
            } catch(Exception Err) {
                ExceptionHandler.HandleException(Err);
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
        /// 批量删除数据（带事务）
        /// </summary>
        public virtual bool DeleteList(string ids, SqlTransaction tran)
        {
            try {
                StringBuilder strSql=new StringBuilder();
                strSql.Append("delete from MemberPointOrderData ");
                // ids goes inside IN unchanged, so "5,6" gives "where ID in (5,6)". An empty
                // string produces "in ()", which fails, and the method returns false.
                strSql.Append(" where ID in (" + ids + ")  ");

                // Returns true if any of the listed rows was deleted.
                if (ExecuteSqlTran(tran, strSql.ToString()) > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            } catch(Exception Err) {
                ExceptionHandler.HandleException(Err);
                return false;
            }
        }

        /// <summary>
        /// 删除指定条件的数据
        /// </summary>
        public virtual int DeleteByWhere(string where)
        {
            return DeleteByWhere(where, null);
        }

        /// <summary>
        /// 删除指定条件的数据（带事务）
        /// </summary>
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            try {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from MemberPointOrderData ");
                // The inner Format places where into the text, and the outer Format reparses the
                // result as a format string. A condition containing { or } is therefore read as a
                // format item and may throw, and the catch turns that into 0.
                strSql.Append(string.Format(string.Format(@" where {0} ", where)));

                // Returns the count from ExecuteSqlTran, so callers learn how many rows the
                // condition removed.
                return ExecuteSqlTran(tran, strSql.ToString());
            } catch(Exception Err) {
                ExceptionHandler.HandleException(Err);
                return 0;
            }
        }

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
        public virtual BraveRel.Model.MemberPointOrderData GetModel(Int64 Id)
		{
            try {
                StringBuilder strSql = new StringBuilder();
                // The columns are listed by name, so the mapping below depends only on these
                // names.
                strSql.Append(
                    @"select Id, Creater, CreateTime, Remark, ManufacturersId, CustomerId, OrderNo, OrderState, OrderPoint, ReceiveAddressId, OrderSource, Release  ");
                strSql.Append("  from MemberPointOrderData ");
                strSql.Append(" where Id=@Id ");
                SqlParameter[] parameters = {
                                                new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;

                BraveRel.Model.MemberPointOrderData model = new BraveRel.Model.MemberPointOrderData();
                DataSet ds = Query(strSql.ToString(), parameters);
                // Only the first row is mapped, and null is returned when the Id is not found.
                if (ds.Tables[0].Rows.Count > 0) {
                    // A NULL column converts to an empty string through DBNull.ToString, so each
                    // check leaves that property at its default.
                    if (ds.Tables[0].Rows[0]["Id"].ToString() != "") {
                        model.Id = long.Parse(ds.Tables[0].Rows[0]["Id"].ToString());
                    }
                    // Creater, Remark and OrderNo are copied without an empty check, so NULL
                    // values become empty strings.
                    model.Creater = ds.Tables[0].Rows[0]["Creater"].ToString();
                    if (ds.Tables[0].Rows[0]["CreateTime"].ToString() != "") {
                        model.CreateTime = DateTime.Parse(ds.Tables[0].Rows[0]["CreateTime"].ToString());
                    }
                    model.Remark = ds.Tables[0].Rows[0]["Remark"].ToString();
                    if (ds.Tables[0].Rows[0]["ManufacturersId"].ToString() != "") {
                        model.ManufacturersId = Guid.Parse(ds.Tables[0].Rows[0]["ManufacturersId"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["CustomerId"].ToString() != "") {
                        model.CustomerId = Guid.Parse(ds.Tables[0].Rows[0]["CustomerId"].ToString());
                    }
                    model.OrderNo = ds.Tables[0].Rows[0]["OrderNo"].ToString();
                    if (ds.Tables[0].Rows[0]["OrderState"].ToString() != "") {
                        model.OrderState = int.Parse(ds.Tables[0].Rows[0]["OrderState"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["OrderPoint"].ToString() != "") {
                        model.OrderPoint = decimal.Parse(ds.Tables[0].Rows[0]["OrderPoint"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["ReceiveAddressId"].ToString() != "") {
                        model.ReceiveAddressId = long.Parse(ds.Tables[0].Rows[0]["ReceiveAddressId"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["OrderSource"].ToString() != "") {
                        model.OrderSource = int.Parse(ds.Tables[0].Rows[0]["OrderSource"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["Release"].ToString() != "") {
                        // A bit column's ToString is "True" or "False", which lowercases to "true"
                        // or "false". The "1" test covers a value stored as a number.
                        if ((ds.Tables[0].Rows[0]["Release"].ToString() == "1") ||
                            (ds.Tables[0].Rows[0]["Release"].ToString().ToLower() == "true")) {
                            model.Release = true;
                        } else {
                            model.Release = false;
                        }
                    }

                    return model;
                } else {
                    return null;
                }
            } catch(Exception Err) {
                ExceptionHandler.HandleException(Err);
                // Parse and database errors return null as well, the same result as a missing row.
                return null;
            }
        }


		/// <summary>
		/// 获得数据列表
		/// </summary>
        public virtual DataTable GetList(string strWhere)
		{
			try {
				StringBuilder strSql=new StringBuilder();
				strSql.Append("select * ");
				strSql.Append(" FROM MemberPointOrderData ");
				// A null strWhere throws on Trim and the method returns null. A blank one returns
				// all rows and columns.
				if(strWhere.Trim()!="")
				{
					strSql.Append(" where "+strWhere);
				}
				return Query(strSql.ToString()).Tables[0];
			} catch(Exception Err) {
				ExceptionHandler.HandleException(Err);
				return null;
			}
		}

        public virtual DataTable GetList(int top,string fileNames, string strWhere, string orderBy)
        {
            try {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select ");
                // A top of zero or less leaves out TOP. For example, top 10, fileNames
                // "Id,OrderNo" and orderBy "Id desc" give "select  top 10 Id,OrderNo FROM
                // MemberPointOrderData  order by Id desc" when strWhere is blank.
                if (top > 0) {
                    strSql.Append(" top " + top);
                }
                strSql.Append(" " + fileNames + " FROM  MemberPointOrderData ");
                if (strWhere.Trim() != "") {
                    strSql.Append(" where " + strWhere);
                }
                // ORDER BY is always appended, so an empty orderBy makes the query fail and the
                // method return null.
                strSql.Append(" order by " + orderBy);
                return Query(strSql.ToString()).Tables[0];
            } catch (Exception Err) {
                ExceptionHandler.HandleException(Err);
                return null;
            }
        }

        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        /// <param name="strWhere">查询条件</param>
        /// <param name="orderBy">排序条件</param>
        /// <param name="pageSize">页大小</param>
        /// <param name="pageIndex">当前页</param>
        public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try {
                // GetListByPager selects every column, does the paging, and fills Counts with the
                // total.
                return GetListByPager("MemberPointOrderData", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
            } catch(Exception Err) {
                ExceptionHandler.HandleException(Err);
                // Counts is an out parameter, so it must be set to 0 here before returning null.
                Counts = 0;
                return null;
            }

        }

        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try {
                // Identical to the overload above, except that fldName replaces * as the column
                // list.
                return GetListByPager("MemberPointOrderData", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
            } catch(Exception Err) {
                ExceptionHandler.HandleException(Err);
                Counts = 0;
                return null;
            }
        }
        #endregion  方法
    }
}
