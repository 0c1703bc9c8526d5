/*
 * Reads and writes rows of the SupplyCategory table by assembling SQL strings and running them
 * through a BaseDal opened on the SupplyDB connection name. Methods keyed by Id bind a typed
 * BigInt parameter, whereas where, set, id-list, column and order-by strings from the caller are
 * appended to the statement text as they are. Every write offers one overload that passes a null
 * transaction and one that forwards a SqlTransaction, letting callers group several writes. Any
 * exception is passed to Comm.ExceptionHandler.HandleException and the method then returns false,
 * 0 or null.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;


namespace BraveRel.DAL
{
    /// <summary>
	/// 数据访问类:SupplyCategory
	/// </summary>
	public class SupplyCategory:BaseDal
	{
        /// <summary>
        /// Every access constructs a fresh BaseDal for SupplyDB, so each data method works through
        /// a new object and not through the one this class inherits.
        /// </summary>
        BaseDal NewBaseDal
        {
            get
            {
                return new BaseDal("SupplyDB");
            }
        }
        /// <summary>
        /// Only the base class's parameterless constructor runs here; the data methods reach the
        /// database through NewBaseDal instead.
        /// </summary>
        public SupplyCategory()
		{}
        

		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(Int64 Id, SqlTransaction tran = null)
		{
            try
            {
                // Counts rows with the given Id; tran may stay null and is handed on as is, and
                // BaseDal.Exists turns the count into the answer.
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select count(1) from SupplyCategory");
                strSql.Append(" where ");
                strSql.Append(" Id = @Id  ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;

                return  NewBaseDal.Exists(tran, strSql.ToString(), parameters);
            }
            catch (Exception ex)
            {
                // A failure to build or run the query ends as false, which looks the same to
                // callers as a missing Id.
                Comm.ExceptionHandler.HandleException(ex);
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
                strSql.Append("select count(1) from SupplyCategory");
                // An empty or whitespace-only where counts every row; a null where throws on Trim
                // inside the try and returns false.
                if (where.Trim() != "")
                {
                    // The condition goes in unchanged, e.g. "Parent = 0" gives select count(1)
                    // from SupplyCategory where Parent = 0.
                    strSql.Append(" where " + where);
                }

                return NewBaseDal.Exists(strSql.ToString(), null);
            }
            catch (Exception ex)
            {
                Comm.ExceptionHandler.HandleException(ex);
                return false;
            }
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.SupplyCategory model)
		{

            // Forwards a null transaction so the insert stands alone.
            return Add(model,null);
		}
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.SupplyCategory model, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("insert into SupplyCategory(");
                // Id is part of the insert, so model.Id has to be set by the caller; this
                // statement does not produce a key.
                strSql.Append("Id,Name,Parent,LevelNum,ImgName,OrderIndex,Release");
                strSql.Append(") values (");
                strSql.Append("@Id,@Name,@Parent,@LevelNum,@ImgName,@OrderIndex,@Release");
                strSql.Append(") ");

                // Column types and lengths are fixed here, with NVarChar 50 for Name and ImgName
                // and Bit for Release; the index assignments below rely on this order.
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@Name", SqlDbType.NVarChar,50),
					new SqlParameter("@Parent", SqlDbType.BigInt,8),
					new SqlParameter("@LevelNum", SqlDbType.Int,4),
					new SqlParameter("@ImgName", SqlDbType.NVarChar,50),
					new SqlParameter("@OrderIndex", SqlDbType.Int,4),
					new SqlParameter("@Release", SqlDbType.Bit,1)};
                parameters[0].Value = model.Id;
                parameters[1].Value = model.Name;
                parameters[2].Value = model.Parent;
                parameters[3].Value = model.LevelNum;
                parameters[4].Value = model.ImgName;
                parameters[5].Value = model.OrderIndex;
                parameters[6].Value = model.Release;
                // Succeeds only when ExecuteSqlTran reports more than zero affected rows; any
                // other value gives false.
                if (NewBaseDal.ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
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
                Comm.ExceptionHandler.HandleException(ex);
            
                return false;
            }

        }
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.SupplyCategory model)
		{


            // Forwards null so the update is not part of a transaction.
            return Update(model, null);
		}

        public virtual bool Update(BraveRel.Model.SupplyCategory model, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("update SupplyCategory set ");
                // Id is set to its own value and used again in the where clause, so the row is
                // found by model.Id, keeps its key, and all other six columns are replaced from
                // the model.
                strSql.Append(" Id = @Id , ");
                strSql.Append(" Name = @Name , ");
                strSql.Append(" Parent = @Parent , ");
                strSql.Append(" LevelNum = @LevelNum , ");
                strSql.Append(" ImgName = @ImgName , ");
                strSql.Append(" OrderIndex = @OrderIndex , ");
                strSql.Append(" Release = @Release  ");
                strSql.Append(" where ");
                strSql.Append(" Id = @Id  ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@Name", SqlDbType.NVarChar,50),
					new SqlParameter("@Parent", SqlDbType.BigInt,8),
					new SqlParameter("@LevelNum", SqlDbType.Int,4),
					new SqlParameter("@ImgName", SqlDbType.NVarChar,50),
					new SqlParameter("@OrderIndex", SqlDbType.Int,4),
					new SqlParameter("@Release", SqlDbType.Bit,1)};
                parameters[0].Value = model.Id;
                parameters[1].Value = model.Name;
                parameters[2].Value = model.Parent;
                parameters[3].Value = model.LevelNum;
                parameters[4].Value = model.ImgName;
                parameters[5].Value = model.OrderIndex;
                parameters[6].Value = model.Release;

                // A model whose Id is not in the table affects no rows, so the result is false.
                if (NewBaseDal.ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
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
                Comm.ExceptionHandler.HandleException(ex);
           
                return false;
            }

        }



        /// <summary>
		/// 更新一条数据
		/// </summary>
        public virtual bool Update(string setAttSql, string where)
        {
            // Forwards null for the transaction.
            return Update(setAttSql, where, null);
        }

        public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
        {
            try
            {
                // Both arguments are inserted verbatim, e.g. setAttSql "OrderIndex = 2" and where
                // "Id = 7" produce UPDATE SupplyCategory  SET OrderIndex = 2 WHERE Id = 7.
                string strSql = string.Format("UPDATE SupplyCategory  SET {0} WHERE {1}", setAttSql, where);
                if (NewBaseDal.ExecuteSqlTran(tran, strSql) > 0)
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
                Comm.ExceptionHandler.HandleException(ex);
                return false;
            }
           
        }


		/// <summary>
		/// 删除一条数据
		/// </summary>
		public virtual bool Delete(Int64 Id)
		{

            // Forwards null for the transaction.
            return Delete(Id, null);
		}
        public virtual bool Delete(Int64 Id, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                // Deletes the row whose Id matches the bound value; if none matches, the result is
                // false.
                strSql.Append("delete from SupplyCategory ");
                strSql.Append(" where Id=@Id ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;
                if (NewBaseDal.ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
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
                Comm.ExceptionHandler.HandleException(ex);
                return false;
            }
          
        }
		/// <summary>
		/// 批量删除数据
        /// 格式为"'aaa','bbb		/// </summary>
		public virtual bool DeleteList(string ids)
		{
            return DeleteList(ids, null);
		}

        public virtual bool DeleteList(string ids, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from SupplyCategory ");
                // ids is placed inside IN (...) unchanged, so it must be a ready comma list; for
                // the bigint key e.g. "4,5,9" gives delete from SupplyCategory  where ID in
                // (4,5,9).
                strSql.Append(" where ID in (" + ids + ")  ");
                // True once at least one listed row is deleted, so a list that mixes existing and
                // missing ids still succeeds.
                if (NewBaseDal.ExecuteSqlTran(tran, strSql.ToString()) > 0)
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
                Comm.ExceptionHandler.HandleException(ex);
                return false;
            }
         
        }
        /// <summary>
		/// 按条件批量删除数据
        /// </summary>
		public virtual int DeleteByWhere(string where)
		{
            // Forwards null for the transaction.
            return DeleteByWhere(where, null);
		}

        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from SupplyCategory ");
                strSql.Append(string.Format(string.Format(" where {0} ", where)));
                // Returns the number from ExecuteSqlTran rather than a flag; the catch returns 0
                // as well, so 0 covers both no match and failure.
                return NewBaseDal.ExecuteSqlTran(tran, strSql.ToString());
            }
            catch (Exception ex)
            {
                Comm.ExceptionHandler.HandleException(ex);
                return 0;
            }
        }
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public virtual BraveRel.Model.SupplyCategory GetModel(Int64 Id)
		{
            try
            {
                StringBuilder strSql = new StringBuilder();
                // Names the seven mapped columns and reads only the first row that comes back.
                strSql.Append("select Id, Name, Parent, LevelNum, ImgName, OrderIndex, Release  ");
                strSql.Append("  from SupplyCategory ");
                strSql.Append(" where Id=@Id ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;

                // The model is allocated before querying but returned only if a row exists; an
                // unknown Id yields null.
                BraveRel.Model.SupplyCategory model = new BraveRel.Model.SupplyCategory();
                DataSet ds = NewBaseDal.Query(strSql.ToString(), parameters);
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // NULL columns print as empty strings, so numbers are parsed only from
                    // non-empty text and otherwise keep the model's default.
                    if (ds.Tables[0].Rows[0]["Id"].ToString() != "")
                    {
                        model.Id = long.Parse(ds.Tables[0].Rows[0]["Id"].ToString());
                    }
                    // Name is copied through ToString, so a NULL value becomes "" rather than
                    // null; ImgName below works the same way.
                    model.Name = ds.Tables[0].Rows[0]["Name"].ToString();
                    if (ds.Tables[0].Rows[0]["Parent"].ToString() != "")
                    {
                        model.Parent = long.Parse(ds.Tables[0].Rows[0]["Parent"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["LevelNum"].ToString() != "")
                    {
                        model.LevelNum = int.Parse(ds.Tables[0].Rows[0]["LevelNum"].ToString());
                    }
                    model.ImgName = ds.Tables[0].Rows[0]["ImgName"].ToString();
                    if (ds.Tables[0].Rows[0]["OrderIndex"].ToString() != "")
                    {
                        model.OrderIndex = int.Parse(ds.Tables[0].Rows[0]["OrderIndex"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["Release"].ToString() != "")
                    {
                        // A bit column is read as a bool whose text "True" lowercases to "true";
                        // "1" is also accepted, and any other text such as "False" or "0" sets
                        // false.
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
                Comm.ExceptionHandler.HandleException(ex);
                return null;
            }
		}

        public virtual DataTable GetList(string strWhere)
		{
            try
            {
                // Returns all columns of the matching rows from the first table of the DataSet
                // returned by Query; a blank strWhere reads the whole table and a null one ends in
                // the catch with null.
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select * ");
                strSql.Append(" FROM SupplyCategory ");
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                return NewBaseDal.Query(strSql.ToString()).Tables[0];
            }
            catch (Exception ex)
            {
                Comm.ExceptionHandler.HandleException(ex);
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
                // A top of 0 or less writes no TOP clause, so all matching rows come back.
                if (top > 0)
                {
                    strSql.Append(" top " + top);
                }
                // fileNames is the column list as written, e.g. "*" or "Id,Name".
                strSql.Append(" " + fileNames + " ");
                strSql.Append(" FROM  SupplyCategory ");
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                // ORDER BY is always added, so orderBy must not be empty; top=5, fileNames
                // "Id,Name", strWhere "Release=1", orderBy "OrderIndex" build select  top 5
                // Id,Name  FROM  SupplyCategory  where Release=1 order by OrderIndex.
                strSql.Append(" order by " + orderBy);
                return NewBaseDal.Query(strSql.ToString()).Tables[0];
            }
            catch (Exception ex)
            {
                Comm.ExceptionHandler.HandleException(ex);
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
                // BaseDal.GetListByPager handles the paging and fills Counts; this overload
                // requests every column.
                return NewBaseDal.GetListByPager("SupplyCategory", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);

            }
            catch (Exception ex)
            {
                Comm.ExceptionHandler.HandleException(ex);
                // Counts is an out parameter and needs a value on this path as well; 0 together
                // with a null table marks the failure.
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
                // Same as the overload above, but the column list comes from fldName.
                return NewBaseDal.GetListByPager("SupplyCategory", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {
                Comm.ExceptionHandler.HandleException(ex);
                Counts = 0;
                return null;
            }
        }

		#endregion  BasicMethod
	}
}
