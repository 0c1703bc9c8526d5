/*
 * Maintains Notice_Sys rows, keyed by a caller-supplied Guid, through BaseDal. Exists, Add,
 * Update, Delete and GetModel bind typed parameters. The condition-based update and delete and the
 * list reads paste caller SQL text into the statement. GetModel maps its single row inline rather
 * than through a separate row mapper, turning NULL strings into "" and skipping NULL numbers,
 * dates and flags. Each overload without a SqlTransaction passes null to the transactional
 * version. Errors are handed to Comm.ExceptionHandler and become false, 0 or null. The
 * string-based update and delete pass an explicitly empty parameter array to ExecuteSqlTran.
 */
using System.Data;
using System.Data.SqlClient;
namespace BraveRel.DAL
{
    public class Notice_Sys : BaseDal
    {
        #region  构造函数
        /// <summary>
        /// The parameterless form passes null as the database name to BaseDal, and the other form
        /// forwards dbname.
        /// </summary>
        public Notice_Sys():base(null) { }
        public Notice_Sys(string dbname):base(dbname) { }
        #endregion


        #region  根据主键判断记录是否存在
        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public virtual bool Exists(System.Guid Id, SqlTransaction tran = null)
        {
        try {
            System.Text.StringBuilder strSql=new System.Text.StringBuilder();
            strSql.Append("select count(1) from Notice_Sys");
            strSql.Append(" where ");
            strSql.Append(" Id = @Id  ");
            SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16)};
            parameters[0].Value = Id;

            // The Guid is bound as UniqueIdentifier, and the count query goes to BaseDal with the
            // optional transaction.
            return Exists(tran, strSql.ToString(),parameters);
        } catch(System.Exception ex) {
            Comm.ExceptionHandler.HandleException(ex);
            return false;
        }
        }
        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public virtual bool Exists(string where)
        {
        try {
            System.Text.StringBuilder strSql=new System.Text.StringBuilder();
            strSql.Append("select count(1) from Notice_Sys");
            // Whitespace-only text counts all notices. Other text becomes the WHERE clause
            // unchanged, and a null argument ends in the catch with false.
            if (where.Trim()!="")
            {
                strSql.Append(" where "+where);
            }
            return Exists(strSql.ToString(), null);
        } catch(System.Exception ex) {
            Comm.ExceptionHandler.HandleException(ex);
            return false;
        }
        }
        #endregion  


        #region  增删改查

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.Notice_Sys model)
        {
            // Inserts without a transaction by passing null.
            return Add(model, null);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.Notice_Sys model, SqlTransaction tran)
        {
        try {
            System.Text.StringBuilder strSql=new System.Text.StringBuilder();
            strSql.Append("insert into Notice_Sys(");			
            // Unlike the MultiLevel tables, Id is written explicitly, so the caller must set
            // model.Id, e.g. to Guid.NewGuid(), before calling. All nine columns are written.
            strSql.Append("Id,Title,Content,Type,CreateTime,Creater,Remark,UpdateTime,Release");
            strSql.Append(") values (");
            strSql.Append("@Id,@Title,@Content,@Type,@CreateTime,@Creater,@Remark,@UpdateTime,@Release");
            strSql.Append(") ");
            // Content uses size -1, which ADO.NET uses for nvarchar(max). Title and Creater are
            // declared at 50 characters and Remark at 100.
            SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@Title", SqlDbType.NVarChar,50),
					new SqlParameter("@Content", SqlDbType.NVarChar,-1),
					new SqlParameter("@Type", SqlDbType.Int,4),
					new SqlParameter("@CreateTime", SqlDbType.DateTime),
					new SqlParameter("@Creater", SqlDbType.NVarChar,50),
					new SqlParameter("@Remark", SqlDbType.NVarChar,100),
					new SqlParameter("@UpdateTime", SqlDbType.DateTime),
					new SqlParameter("@Release", SqlDbType.Bit,1)};
            parameters[0].Value = model.Id;
            parameters[1].Value = model.Title;
            parameters[2].Value = model.Content;
            parameters[3].Value = model.Type;
            parameters[4].Value = model.CreateTime;
            parameters[5].Value = model.Creater;
            parameters[6].Value = model.Remark;
            parameters[7].Value = model.UpdateTime;
            parameters[8].Value = model.Release;

            // Returns true when ExecuteSqlTran gives a positive result, and false when it gives
            // zero or an exception was caught.
            if (ExecuteSqlTran(tran,strSql.ToString(),parameters)>0)
            {
                return true;
            }
            else
            {
                return false;
            }
        } catch(System.Exception ex) {
            Comm.ExceptionHandler.HandleException(ex);
            return false;
        }
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.Notice_Sys model)
        {
            return Update(model, null);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.Notice_Sys model, SqlTransaction tran)
        {
        try {
            
            System.Text.StringBuilder strSql=new System.Text.StringBuilder();
            strSql.Append("update Notice_Sys set ");
            // Id is set to the same value it is matched on, so the key does not change. CreateTime
            // is absent from the SET list, so the stored creation time survives every update while
            // UpdateTime is overwritten from the model.
            strSql.Append(" Id = @Id , ");
            strSql.Append(" Title = @Title , ");
            strSql.Append(" Content = @Content , ");
            strSql.Append(" Type = @Type , ");
            strSql.Append(" Creater = @Creater , ");
            strSql.Append(" Remark = @Remark , ");
            strSql.Append(" UpdateTime = @UpdateTime , ");
            strSql.Append(" Release = @Release  ");
            strSql.Append(" where ");
            strSql.Append(" Id = @Id  ");
            // Eight parameters for eight placeholders. Index 4 is Creater here, not CreateTime as
            // in Add, so the Value assignments below follow this array.
            SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@Title", SqlDbType.NVarChar,50),
					new SqlParameter("@Content", SqlDbType.NVarChar,-1),
					new SqlParameter("@Type", SqlDbType.Int,4),
					new SqlParameter("@Creater", SqlDbType.NVarChar,50),
					new SqlParameter("@Remark", SqlDbType.NVarChar,100),
					new SqlParameter("@UpdateTime", SqlDbType.DateTime),
					new SqlParameter("@Release", SqlDbType.Bit,1)};
            parameters[0].Value = model.Id;
            parameters[1].Value = model.Title;
            parameters[2].Value = model.Content;
            parameters[3].Value = model.Type;
            parameters[4].Value = model.Creater;
            parameters[5].Value = model.Remark;
            parameters[6].Value = model.UpdateTime;
            parameters[7].Value = model.Release;

            // False when no notice has model.Id, or when an exception was caught.
            if (ExecuteSqlTran(tran,strSql.ToString(),parameters) > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        } catch(System.Exception ex) {
            Comm.ExceptionHandler.HandleException(ex);
            return false;
        }
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(string setAttSql, string where) 
        {
            return Update(setAttSql, where, null);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(string setAttSql, string where, SqlTransaction tran) 
        {
        try
        {
            // An empty parameter array is passed because the whole statement is literal text.
            SqlParameter[] parameters = {};
            // For example, "Release = 0" and "Type = 2" give "UPDATE Notice_Sys  SET Release = 0
            // WHERE Type = 2". Both texts must be non-empty.
            string strSql = string.Format("UPDATE Notice_Sys  SET {0} WHERE {1}", setAttSql, where);

            if (ExecuteSqlTran(tran, strSql, parameters) > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        } catch(System.Exception ex) {
            Comm.ExceptionHandler.HandleException(ex);
            return false;
        }
    }
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public virtual bool Delete(System.Guid Id)
        {
            return Delete(Id, null);
        }
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public virtual bool Delete(System.Guid Id, SqlTransaction tran)
        {
        try {
            System.Text.StringBuilder strSql=new System.Text.StringBuilder();
            strSql.Append("delete from Notice_Sys ");
            strSql.Append(" where Id=@Id ");
            SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16)};
            parameters[0].Value =Id;

            // Removes at most the one row with this Guid. A Guid that matches nothing gives false.
            if (ExecuteSqlTran(tran,strSql.ToString(),parameters) > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        } catch(System.Exception ex) {
            Comm.ExceptionHandler.HandleException(ex);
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
                SqlParameter[] parameters = { };
                System.Text.StringBuilder strSql = new System.Text.StringBuilder();
                strSql.Append("delete from Notice_Sys ");
                // Guid keys must be quoted inside the list, so ids looks like "'a','b'" with each
                // item a quoted Guid string; unquoted Guids do not parse and the call returns
                // false.
                strSql.Append(" where ID in (" + ids + ")  ");

                // True if at least one listed notice was deleted.
                if (ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            } catch(System.Exception ex) {
                Comm.ExceptionHandler.HandleException(ex);
                return false;
            }
        }

        /// <summary>
        /// 根据条件删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where)
        {
            return DeleteByWhere(where, null);
        }

        /// <summary>
        /// 根据条件删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
        try
        {
            SqlParameter[] parameters = { };
            System.Text.StringBuilder strSql = new System.Text.StringBuilder();
            strSql.Append("delete from Notice_Sys ");
            // The condition is inserted unchanged, e.g. "Type = 3".
            strSql.Append(string.Format(" where {0} ", where));

            // Returns how many rows were deleted. Zero also stands for a caught exception.
            return ExecuteSqlTran(tran, strSql.ToString(), parameters);
        } catch(System.Exception ex) {
            Comm.ExceptionHandler.HandleException(ex);
            return 0;
        }
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual BraveRel.Model.Notice_Sys GetModel(System.Guid Id)
        {
        try {
            System.Text.StringBuilder strSql=new System.Text.StringBuilder();
            // The explicit column list matches the fields read below, so columns added to the
            // table later are not fetched.
            strSql.Append("select Id, Title, Content, Type, CreateTime, Creater, Remark, UpdateTime, Release  ");
            strSql.Append("  from Notice_Sys ");
            strSql.Append(" where Id=@Id ");
            SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16)			};
            parameters[0].Value = Id;

            // The model is built before the row check but returned only when a row exists. No
            // matching row gives null.
            BraveRel.Model.Notice_Sys model=new BraveRel.Model.Notice_Sys();
        	DataSet ds=Query(strSql.ToString(),parameters);
            if(ds.Tables[0].Rows.Count>0)
            {
                // A NULL Id prints as "" and leaves model.Id at Guid.Empty.
                if (ds.Tables[0].Rows[0]["Id"].ToString() != "")
                {
                    model.Id= System.Guid.Parse(ds.Tables[0].Rows[0]["Id"].ToString());
                }
                // String columns are copied through ToString, so a NULL Title, Content, Creater or
                // Remark becomes "" rather than null.
                model.Title= ds.Tables[0].Rows[0]["Title"].ToString();
                model.Content= ds.Tables[0].Rows[0]["Content"].ToString();
                if (ds.Tables[0].Rows[0]["Type"].ToString() != "")
                {
                    model.Type = int.Parse(ds.Tables[0].Rows[0]["Type"].ToString());
                }
                if (ds.Tables[0].Rows[0]["CreateTime"].ToString() != "")
                {
                    // The date round-trips through its text form and DateTime.Parse, both of which
                    // use the current culture. A NULL date leaves the model's default.
                    model.CreateTime = System.DateTime.Parse(ds.Tables[0].Rows[0]["CreateTime"].ToString());
                }
                model.Creater= ds.Tables[0].Rows[0]["Creater"].ToString();
                model.Remark= ds.Tables[0].Rows[0]["Remark"].ToString();
                if (ds.Tables[0].Rows[0]["UpdateTime"].ToString() != "")
                {
                    model.UpdateTime = System.DateTime.Parse(ds.Tables[0].Rows[0]["UpdateTime"].ToString());
                }
                if (ds.Tables[0].Rows[0]["Release"].ToString() != "")
                {
                    // Both "1" and "True" in any casing map to true. Any other non-empty value
                    // maps to false, and NULL leaves the default.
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
        } catch(System.Exception ex) {
            Comm.ExceptionHandler.HandleException(ex);
            return null;
        }
        }
        #endregion  


        #region  扩展方法
        /// <summary>
        /// Returns all columns of the notices that match strWhere, or all notices for a blank
        /// filter. A null filter or a query error gives null.
        /// </summary>
        public virtual System.Data.DataTable GetList(string strWhere)
        {
        try {
            System.Text.StringBuilder strSql=new System.Text.StringBuilder();
            strSql.Append("select * ");
            strSql.Append(" FROM Notice_Sys ");
            if (strWhere.Trim()!="")
            {
                strSql.Append(" where "+strWhere);
            }
            return Query(strSql.ToString()).Tables[0];
        } catch(System.Exception ex) {
            Comm.ExceptionHandler.HandleException(ex);
            return null;
        }
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual DataTable GetList(int top, string fileNames, string strWhere,string orderBy)
        {
        try {
            System.Text.StringBuilder strSql=new System.Text.StringBuilder();
            strSql.Append("select ");
            // No TOP clause for top zero or below. For example, top 5, fileNames "Id,Title", where
            // "Release = 1" and orderBy "UpdateTime desc" give "select  top 5 Id,Title FROM
            // Notice_Sys  where Release = 1 order by UpdateTime desc".
            if (top>0)
            {
                strSql.Append(" top "+top);
            }
            strSql.Append(" "+fileNames+" FROM  Notice_Sys ");
            if(strWhere.Trim()!="")
            {
                strSql.Append(" where "+strWhere);
            }
            // Always appended, so an empty orderBy breaks the statement and the method returns
            // null.
            strSql.Append(" order by " + orderBy);
            return Query(strSql.ToString()).Tables[0];
        } catch(System.Exception ex) {
            Comm.ExceptionHandler.HandleException(ex);
            return null;
        }
        }

        /// <summary>
        /// 分页查询数据
        /// </summary>
        public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
        try {
            // Pages all columns through GetListByPager, which fills Counts with the total. On
            // error Counts is forced to 0 to satisfy the out parameter.
            return GetListByPager("Notice_Sys", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
        } catch(System.Exception ex) {
            Comm.ExceptionHandler.HandleException(ex);
            Counts = 0;
            return null;
        }
        }

        /// <summary>
        /// 分页查询数据
        /// </summary>
        public virtual DataTable GetList(string fldName,string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
        try {
            // Same paging as above, but fldName limits the returned columns, e.g.
            // "Id,Title,UpdateTime".
            return GetListByPager("Notice_Sys", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
        } catch(System.Exception ex) {
            Comm.ExceptionHandler.HandleException(ex);
            Counts = 0;
            return null;
        }
        }
        #endregion  
    }
}
