/*
 * Maps the OrderPackage table to BraveRel.Model.OrderPackage objects and back, using the query
 * helpers inherited from BaseDal. Values from a model or an Id are bound as typed SqlParameters,
 * while caller-supplied conditions, column lists and orderings are spliced into the SQL text. Each
 * operation without a SqlTransaction forwards null to its transactional overload, so both share
 * one path. Unlike the two log classes, the caller supplies Id on insert, batch deletion parses
 * and binds each Id as its own parameter, and GetModel maps its row inline instead of through a
 * separate row mapper. Every failure is passed to ExceptionHandler.HandleException and turned into
 * false, 0 or null.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using BraveRel.Model;
using BraveRel.Comm;//Please add references
namespace BraveRel.DAL
{
	/// <summary>
	/// 数据访问类:OrderPackage
	/// </summary>
	public class OrderPackage:BaseDal
	{
		public OrderPackage():base(null)
		{}
        /// <summary>
        /// 配置文件中，连接字符串的键值，
        /// 两个不同数据库，实现访问。
        /// </summary>
        /// <param name="dbname"></param>
        public OrderPackage(string dbname) : base(dbname)
        { }
        #region  BasicMethod

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public virtual bool Exists(long Id, SqlTransaction tran = null)
        {
            // The optional transaction is passed to the base Exists along with the parameterized
            // count; omitting it sends null.
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select count(1) from OrderPackage");
                strSql.Append(" where ");
                strSql.Append(" Id = @Id  ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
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
        /// 是否存在该记录
        /// </summary>
        public virtual bool Exists(string where)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select count(1) from OrderPackage");
                // A blank or whitespace-only condition counts the whole table. A null condition
                // throws on Trim and yields false. Other text is appended verbatim as the WHERE
                // condition.
                if (where.Trim() != "")
                {
                    strSql.Append(" where " + where);
                }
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
        public virtual bool Add(BraveRel.Model.OrderPackage model)
        {
            return Add(model, null);
        }
        /// <summary>
        /// This is the transactional insert that the one-argument Add calls with a null
        /// transaction.
        /// </summary>
        public virtual bool Add(BraveRel.Model.OrderPackage model, SqlTransaction tran)
        {
            try
            {
                // Id is part of the column list and is taken from model.Id, so the caller must
                // supply the key; nothing here generates one.
                StringBuilder strSql = new StringBuilder();
                strSql.Append("insert into OrderPackage(");
                strSql.Append("Id,PackageKey,OrderId,OrderIndex,State,RoomId,Remark,Creater,CreateTime,Updater,UpdateTime,Release");
                strSql.Append(") values (");
                strSql.Append("@Id,@PackageKey,@OrderId,@OrderIndex,@State,@RoomId,@Remark,@Creater,@CreateTime,@Updater,@UpdateTime,@Release");
                strSql.Append(") ");
                // The declared sizes cap Remark at 100 characters and Creater and Updater at 50;
                // the remaining types match the model fields read below.
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@PackageKey", SqlDbType.BigInt,8),
					new SqlParameter("@OrderId", SqlDbType.BigInt,8),
					new SqlParameter("@OrderIndex", SqlDbType.Int,4),
					new SqlParameter("@State", SqlDbType.Int,4),
					new SqlParameter("@RoomId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@Remark", SqlDbType.NVarChar,100),
					new SqlParameter("@Creater", SqlDbType.NVarChar,50),
					new SqlParameter("@CreateTime", SqlDbType.DateTime),
					new SqlParameter("@Updater", SqlDbType.NVarChar,50),
					new SqlParameter("@UpdateTime", SqlDbType.DateTime),
					new SqlParameter("@Release", SqlDbType.Bit,1)};
                parameters[0].Value = model.Id;
                parameters[1].Value = model.PackageKey;
                parameters[2].Value = model.OrderId;
                parameters[3].Value = model.OrderIndex;
                parameters[4].Value = model.State;
                parameters[5].Value = model.RoomId;
                parameters[6].Value = model.Remark;
                parameters[7].Value = model.Creater;
                // CreateTime and UpdateTime are sent as they are, without the
                // DateTime.MinValue-to-NULL mapping used by the log classes. An unset value lies
                // below the earliest date SQL datetime can hold, so the call throws and the catch
                // returns false.
                parameters[8].Value = model.CreateTime;
                parameters[9].Value = model.Updater;
                parameters[10].Value = model.UpdateTime;
                parameters[11].Value = model.Release;

                // The insert counts as successful only when the helper returns a positive count.
                if (ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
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
        public virtual bool Update(BraveRel.Model.OrderPackage model)
        {
            return Update(model, null);
        }
        public virtual bool Update(BraveRel.Model.OrderPackage model, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                // Id is both assigned and matched through the same @Id, so its value never
                // changes. CreateTime is absent from the SET list, so the creation time stays as
                // stored, while UpdateTime is overwritten from the model.
                strSql.Append("update OrderPackage set ");
                strSql.Append(" Id = @Id , ");
                strSql.Append(" PackageKey = @PackageKey , ");
                strSql.Append(" OrderId = @OrderId , ");
                strSql.Append(" OrderIndex = @OrderIndex , ");
                strSql.Append(" State = @State , ");
                strSql.Append(" RoomId = @RoomId , ");
                strSql.Append(" Remark = @Remark , ");
                strSql.Append(" Creater = @Creater , ");
                strSql.Append(" Updater = @Updater , ");
                strSql.Append(" UpdateTime = @UpdateTime , ");
                strSql.Append(" Release = @Release  ");
                strSql.Append(" where ");
                strSql.Append(" Id = @Id  ");
                // There is no @CreateTime here, so the array has eleven entries, and the indexes
                // below differ from Add from position 8 onward.
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@PackageKey", SqlDbType.BigInt,8),
					new SqlParameter("@OrderId", SqlDbType.BigInt,8),
					new SqlParameter("@OrderIndex", SqlDbType.Int,4),
					new SqlParameter("@State", SqlDbType.Int,4),
					new SqlParameter("@RoomId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@Remark", SqlDbType.NVarChar,100),
					new SqlParameter("@Creater", SqlDbType.NVarChar,50),
					new SqlParameter("@Updater", SqlDbType.NVarChar,50),
					new SqlParameter("@UpdateTime", SqlDbType.DateTime),
					new SqlParameter("@Release", SqlDbType.Bit,1)};
                parameters[0].Value = model.Id;
                parameters[1].Value = model.PackageKey;
                parameters[2].Value = model.OrderId;
                parameters[3].Value = model.OrderIndex;
                parameters[4].Value = model.State;
                parameters[5].Value = model.RoomId;
                parameters[6].Value = model.Remark;
                parameters[7].Value = model.Creater;
                parameters[8].Value = model.Updater;
                parameters[9].Value = model.UpdateTime;
                parameters[10].Value = model.Release;

                if (ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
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
        /// 更新一条或多条数据
        /// </summary>
        public virtual bool Update(string setAttSql, string where)
        {
            return Update(setAttSql, where, null);
        }
        public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
        {
            try
            {
                // Both fragments are inserted as raw SQL with an empty parameter array. For
                // example, "State = 2" and "OrderId = 8" update every package of order 8. An empty
                // where leaves WHERE with nothing after it, so the statement fails and false is
                // returned.
                string strSql = string.Format("UPDATE OrderPackage  SET {0} WHERE {1}", setAttSql, where);
                if (ExecuteSqlTran(tran, strSql, new SqlParameter[0]) > 0)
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
        public virtual bool Delete(long Id)
        {
            return Delete(Id, null);
        }
        public virtual bool Delete(long Id, SqlTransaction tran)
        {
            try
            {

                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from OrderPackage ");
                // Deletion is by key alone; the method returns false both when no row has the Id
                // and when the statement fails.
                strSql.Append(" where Id=@Id ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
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
        public virtual bool DeleteList(string ids, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from OrderPackage ");
                // Each Id gets its own BigInt parameter. "3, 7" splits into "3" and " 7", which
                // are trimmed and parsed to give @Id0 = 3 and @Id1 = 7 and the clause IN
                // (@Id0,@Id1). An entry that is not a long throws before the delete runs, so
                // nothing is removed and false is returned. This includes the empty piece left by
                // a trailing comma or by an empty ids.
                string[] idArr = ids.Split(',');
                SqlParameter[] parameters = new SqlParameter[idArr.Length];
                StringBuilder inList = new StringBuilder();
                for (int i = 0; i < idArr.Length; i++)
                {
                    parameters[i] = new SqlParameter("@Id" + i, SqlDbType.BigInt, 8);
                    parameters[i].Value = long.Parse(idArr[i].Trim());
                    // The comma is written before every name except the first, so the list has no
                    // leading separator.
                    inList.Append(i > 0 ? ",@Id" + i : "@Id" + i);
                }
                strSql.Append(" where ID in (" + inList.ToString() + ")  ");
                // The Ids reach the database only as bound values, never as text inside the
                // statement.
                if (ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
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
        public virtual int DeleteByWhere(string where)
        {
            return DeleteByWhere(where, null);
        }
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from OrderPackage ");
                // The condition is not checked for blankness. An empty one leaves a bare WHERE
                // that fails, so 0 comes back and nothing is deleted.
                strSql.Append(string.Format(@" where {0} ", where));
                return ExecuteSqlTran(tran, strSql.ToString(), new SqlParameter[0]);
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
        public virtual BraveRel.Model.OrderPackage GetModel(long Id)
        {

            try
            {
                StringBuilder strSql = new StringBuilder();
                // The columns are listed explicitly, so every column read below must appear in
                // this list, or reading it throws and null is returned.
                strSql.Append("select Id, PackageKey, OrderId, OrderIndex, State, RoomId, Remark, Creater, CreateTime, Updater, UpdateTime, Release  ");
                strSql.Append("  from OrderPackage ");
                strSql.Append(" where Id=@Id ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;

                // The model is created before the query but is returned only when a row is found;
                // otherwise the result is null.
                BraveRel.Model.OrderPackage model = new BraveRel.Model.OrderPackage();
                DataSet ds = Query(strSql.ToString(), parameters);
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // Only the first row is read. A NULL column reads as DBNull, whose text is
                    // empty, so each numeric, Guid and date field is parsed only when its text is
                    // non-empty and otherwise keeps the model's default.
                    if (ds.Tables[0].Rows[0]["Id"].ToString() != "")
                    {
                        model.Id = long.Parse(ds.Tables[0].Rows[0]["Id"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["PackageKey"].ToString() != "")
                    {
                        model.PackageKey = long.Parse(ds.Tables[0].Rows[0]["PackageKey"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["OrderId"].ToString() != "")
                    {
                        model.OrderId = long.Parse(ds.Tables[0].Rows[0]["OrderId"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["OrderIndex"].ToString() != "")
                    {
                        model.OrderIndex = int.Parse(ds.Tables[0].Rows[0]["OrderIndex"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["State"].ToString() != "")
                    {
                        model.State = int.Parse(ds.Tables[0].Rows[0]["State"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["RoomId"].ToString() != "")
                    {
                        // The Guid is rebuilt from its text, and the hyphenated form that
                        // Guid.ToString produces is accepted by the Guid constructor.
                        model.RoomId = new Guid(ds.Tables[0].Rows[0]["RoomId"].ToString());
                    }
                    // Text fields are copied without a check, so a NULL becomes the empty string
                    // rather than null.
                    model.Remark = ds.Tables[0].Rows[0]["Remark"].ToString();
                    model.Creater = ds.Tables[0].Rows[0]["Creater"].ToString();
                    if (ds.Tables[0].Rows[0]["CreateTime"].ToString() != "")
                    {
                        // DateTime.Parse reads back the text that ToString wrote, so both steps
                        // use the current culture's date format.
                        model.CreateTime = DateTime.Parse(ds.Tables[0].Rows[0]["CreateTime"].ToString());
                    }
                    model.Updater = ds.Tables[0].Rows[0]["Updater"].ToString();
                    if (ds.Tables[0].Rows[0]["UpdateTime"].ToString() != "")
                    {
                        model.UpdateTime = DateTime.Parse(ds.Tables[0].Rows[0]["UpdateTime"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["Release"].ToString() != "")
                    {
                        // A bit column reads as a bool whose text is "True" or "False", so the
                        // lower-cased comparison matches true, and "1" covers numeric text. Any
                        // other non-empty text sets false.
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
                strSql.Append(" FROM OrderPackage ");
                // A whitespace-only condition returns the whole table. A null one throws on Trim,
                // and the result is null.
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
        /// 获得前几行数据
        /// </summary>
        public virtual DataTable GetList(int top, string fileNames, string strWhere, string orderBy)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select ");
                // With top at 0 or below, TOP is omitted. For example, top 5, fileNames
                // "Id,State", strWhere "OrderId = 8" and orderBy "OrderIndex" give select  top 5
                // Id,State FROM  OrderPackage  where OrderId = 8 order by OrderIndex. orderBy
                // cannot be empty, since ORDER BY would then have no expression and the query
                // would fail.
                if (top > 0)
                {
                    strSql.Append(" top " + top);
                }
                strSql.Append(" " + fileNames + " FROM  OrderPackage ");
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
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
                // All columns are paged by the base helper, and Counts carries the total it
                // reports.
                return GetListByPager("OrderPackage", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);

            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                // Counts is an out parameter, so it must be assigned on the failure path too;
                // callers get 0 with a null table.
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
                // The paging is the same as above, but with a caller-chosen column list passed on
                // as given.
                return GetListByPager("OrderPackage", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);

            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                Counts = 0;
                return null;
            }
        }
        #endregion  BasicMethod
    }
}
