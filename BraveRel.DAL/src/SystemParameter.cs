/*
 * Reads and writes rows of the SystemParameter table, an eighteen-column record keyed by a Guid Id
 * that also carries a ParentId, a Code, a Name, two value columns, a ValueType and a SortNumber.
 * Each operation builds T-SQL as text, binds key and model values as typed SqlParameters, and runs
 * it through helpers inherited from BaseDal: Exists for counts, ExecuteSqlTran for writes, Query
 * for reads and GetListByPager for pages. Overloads without a SqlTransaction forward to the ones
 * that take one and pass null, so callers may omit the transaction or supply their own. Each
 * database method catches any exception, gives it to ExceptionHandler.HandleException and returns
 * false, 0 or null, so callers see failures only as negative or empty results.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using BraveRel.Comm;

namespace BraveRel.DAL
{
    ///<summary>
    ///表数据访问类
    ///</summary>
    public class SystemParameter : BaseDal
    {
        /// <summary>
        /// Passes null to BaseDal; the second constructor passes dbname instead.
        /// </summary>
        public SystemParameter() : base(null) { }
        public SystemParameter(string dbname) : base(dbname) { }

        #region 普通的SQL执行简单操作
        #region 判断数据是否存在
        /// <summary>
        /// 根据主键判断记录是否存在
        /// </summary>
        public virtual bool Exists(Guid Id, SqlTransaction tran = null)
        {
            // Counts rows whose Id equals the given Guid, bound as UniqueIdentifier so the value
            // never enters the SQL text; the inherited Exists supplies the bool returned here, and
            // tran lets the check join a caller's transaction.
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select count(1) from SystemParameter");
                strSql.Append(" where ");
                strSql.Append(" Id = @Id  ");
                SqlParameter[] parameters ={ new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16)};
                 parameters[0].Value = Id;
                return Exists(tran, strSql.ToString(), parameters);
            }
            catch (Exception ep)
            {
                ExceptionHandler.HandleException(ep);
                return false;
            }
        }

        /// <summary>
        /// 根据自定义条件判断是否存在
        /// </summary>
        /// <param name="where"></param>
        /// <returns></returns>
        public virtual bool Exists(string where)
        {
            try {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from SystemParameter");
            // The condition is appended only when it is not blank, so an empty or whitespace where
            // counts the whole table; a null where throws on Trim and the catch returns false.
            if (where.Trim() != "")
            {
                strSql.Append(" where " + where);
            }
            return Exists(strSql.ToString(),null);
                }
            catch (Exception ep)
            {
                ExceptionHandler.HandleException(ep);
                return false;
            }
        }
        #endregion

        #region 新增数据
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(Model.SystemParameter model)
        {
            return Add(model, null);
        }
        /// <summary>
        /// Inserts every column, so model must already carry its Guid Id and every value to store;
        /// returns true only when the insert reports at least one affected row.
        /// </summary>
        public virtual bool Add(Model.SystemParameter model, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("insert into SystemParameter(");
                // The column list, the value placeholders and the parameter array all run in the
                // same order; adding a column means extending all three and the index assignments
                // together.
                strSql.Append("Id,IsDefault,State,ManufacturersId,CustomerId,Creater,CreatedDate,Modifier,ModifierDate,Type,Code,Name,Caption,ParentId,Value,Value2,ValueType,SortNumber");
                strSql.Append(") values (");
                strSql.Append("@Id,@IsDefault,@State,@ManufacturersId,@CustomerId,@Creater,@CreatedDate,@Modifier,@ModifierDate,@Type,@Code,@Name,@Caption,@ParentId,@Value,@Value2,@ValueType,@SortNumber");
                strSql.Append(") ");
                // Creater, Modifier, Code and Caption are bound as VarChar 50, Name as 250, Value
                // as 400, Value2 as 1000 and ValueType as 20, while Id, ManufacturersId,
                // CustomerId and ParentId are UniqueIdentifier.
                SqlParameter[] parameters ={
                new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16),
                new SqlParameter("@IsDefault", SqlDbType.Bit,1),
                new SqlParameter("@State", SqlDbType.Int,4),
                new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
                new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier,16),
                new SqlParameter("@Creater", SqlDbType.VarChar,50),
                new SqlParameter("@CreatedDate", SqlDbType.DateTime),
                new SqlParameter("@Modifier", SqlDbType.VarChar,50),
                new SqlParameter("@ModifierDate", SqlDbType.DateTime),
                new SqlParameter("@Type", SqlDbType.Int,4),
                new SqlParameter("@Code", SqlDbType.VarChar,50),
                new SqlParameter("@Name", SqlDbType.VarChar,250),
                new SqlParameter("@Caption", SqlDbType.VarChar,50),
                new SqlParameter("@ParentId", SqlDbType.UniqueIdentifier,16),
                new SqlParameter("@Value", SqlDbType.VarChar,400),
                new SqlParameter("@Value2", SqlDbType.VarChar,1000),
                new SqlParameter("@ValueType", SqlDbType.VarChar,20),
                new SqlParameter("@SortNumber", SqlDbType.Int,4)};
                // Index n takes the model property for the n-th placeholder, e.g. 13 is ParentId
                // and 17 is SortNumber; a shift here would store values in the wrong columns.
                parameters[0].Value = model.Id;
                parameters[1].Value = model.IsDefault;
                parameters[2].Value = model.State;
                parameters[3].Value = model.ManufacturersId;
                parameters[4].Value = model.CustomerId;
                parameters[5].Value = model.Creater;
                parameters[6].Value = model.CreatedDate;
                parameters[7].Value = model.Modifier;
                parameters[8].Value = model.ModifierDate;
                parameters[9].Value = model.Type;
                parameters[10].Value = model.Code;
                parameters[11].Value = model.Name;
                parameters[12].Value = model.Caption;
                parameters[13].Value = model.ParentId;
                parameters[14].Value = model.Value;
                parameters[15].Value = model.Value2;
                parameters[16].Value = model.ValueType;
                parameters[17].Value = model.SortNumber;

                // rows is read as the affected-row count, so a single insert gives 1 and true.
                int rows = ExecuteSqlTran(tran, strSql.ToString(), parameters);
                if (rows > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ep)
            {
                ExceptionHandler.HandleException(ep);
                return false;
            }
        }
        #endregion

        #region 更新数据
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(Model.SystemParameter model)
        {
            return Update(model,null);
        }
         /// <summary>
         /// Rewrites all seventeen non-key columns of the row whose Id equals model.Id, including
         /// Creater and CreatedDate, so any field left at its default on the model is written as
         /// that default.
         /// </summary>
         public virtual bool Update(Model.SystemParameter model,SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("update SystemParameter set ");
                // Id is assigned from the same parameter it is matched on, so the key itself never
                // changes.
                strSql.Append(" Id = @Id , ");
                strSql.Append(" IsDefault = @IsDefault , ");
                strSql.Append(" State = @State , ");
                strSql.Append(" ManufacturersId = @ManufacturersId , ");
                strSql.Append(" CustomerId = @CustomerId , ");
                strSql.Append(" Creater = @Creater , ");
                strSql.Append(" CreatedDate = @CreatedDate , ");
                strSql.Append(" Modifier = @Modifier , ");
                strSql.Append(" ModifierDate = @ModifierDate , ");
                strSql.Append(" Type = @Type , ");
                strSql.Append(" Code = @Code , ");
                strSql.Append(" Name = @Name , ");
                strSql.Append(" Caption = @Caption , ");
                strSql.Append(" ParentId = @ParentId , ");
                strSql.Append(" Value = @Value , ");
                strSql.Append(" Value2 = @Value2 , ");
                strSql.Append(" ValueType = @ValueType , ");
                strSql.Append(" SortNumber = @SortNumber  ");
                strSql.Append(" where ");
                // A model whose Id has no row matches nothing, ExecuteSqlTran returns 0 and the
                // method returns false.
                strSql.Append(" Id = @Id  ");
                SqlParameter[] parameters ={
                new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16),
                new SqlParameter("@IsDefault", SqlDbType.Bit,1),
                new SqlParameter("@State", SqlDbType.Int,4),
                new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
                new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier,16),
                new SqlParameter("@Creater", SqlDbType.VarChar,50),
                new SqlParameter("@CreatedDate", SqlDbType.DateTime),
                new SqlParameter("@Modifier", SqlDbType.VarChar,50),
                new SqlParameter("@ModifierDate", SqlDbType.DateTime),
                new SqlParameter("@Type", SqlDbType.Int,4),
                new SqlParameter("@Code", SqlDbType.VarChar,50),
                new SqlParameter("@Name", SqlDbType.VarChar,250),
                new SqlParameter("@Caption", SqlDbType.VarChar,50),
                new SqlParameter("@ParentId", SqlDbType.UniqueIdentifier,16),
                new SqlParameter("@Value", SqlDbType.VarChar,400),
                new SqlParameter("@Value2", SqlDbType.VarChar,1000),
                new SqlParameter("@ValueType", SqlDbType.VarChar,20),
                new SqlParameter("@SortNumber", SqlDbType.Int,4)};
                parameters[0].Value = model.Id;
                parameters[1].Value = model.IsDefault;
                parameters[2].Value = model.State;
                parameters[3].Value = model.ManufacturersId;
                parameters[4].Value = model.CustomerId;
                parameters[5].Value = model.Creater;
                parameters[6].Value = model.CreatedDate;
                parameters[7].Value = model.Modifier;
                parameters[8].Value = model.ModifierDate;
                parameters[9].Value = model.Type;
                parameters[10].Value = model.Code;
                parameters[11].Value = model.Name;
                parameters[12].Value = model.Caption;
                parameters[13].Value = model.ParentId;
                parameters[14].Value = model.Value;
                parameters[15].Value = model.Value2;
                parameters[16].Value = model.ValueType;
                parameters[17].Value = model.SortNumber;

                int rows= ExecuteSqlTran(tran, strSql.ToString(),parameters);
                if (rows > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ep)
            {
                ExceptionHandler.HandleException(ep);
                return false;
            }
        }
        /// <summary>
        /// 根据更新语句，修改 的一条数据 （请确保 setAttSql 语句与where条件一致）
        /// </summary>
        public virtual bool Update(string setAttSql, string where)
        {
            return Update(setAttSql, where, null);
        }
        /// <summary>
        /// 根据更新语句，修改 的一条数据 （请确保 setAttSql 语句与where条件一致）
        /// </summary>
        public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
        {
            try
            {
                // setAttSql and where are inserted as written, e.g. "SortNumber = 3" and "Code =
                // 'A'" give UPDATE SystemParameter  SET SortNumber = 3 WHERE Code = 'A'; both must
                // be non-empty, and true means one or more rows changed, however many matched.
                string execsql = string.Format("UPDATE SystemParameter  SET {0} WHERE {1}", setAttSql, where);
                if (ExecuteSqlTran(tran, execsql) > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ep)
            {
                ExceptionHandler.HandleException(ep);
                return false;
            }
        }
        #endregion

        #region 删除数据
        /// <summary>
        /// 根据对象删除一条数据
        /// </summary>
        public virtual bool Delete(Guid Id)
        {
            return Delete(Id,null);
        }
        /// <summary>
        /// Deletes the row with this Guid Id and returns false when none was found or an exception
        /// was caught.
        /// </summary>
        public virtual bool Delete(Guid Id,SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from SystemParameter ");
                strSql.Append(" where Id=@Id ");
                SqlParameter[] parameters ={
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16)			};
                        parameters[0].Value = Id;
                
                int rows= ExecuteSqlTran(tran, strSql.ToString(),parameters);
                if (rows > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ep)
            {
                ExceptionHandler.HandleException(ep);
                return false;
            }
        }
        /// <summary>
        /// 功能：根据多个主键批量删除数据
        /// </summary>
        public virtual bool DeleteList(string ids)
        {
            return DeleteList(ids,null);
        }
        /// <summary>
        /// 功能：根据多个主键批量删除数据
        /// </summary>
        public virtual bool DeleteList(string ids,SqlTransaction tran)
        {
            try {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from SystemParameter ");
                // ids goes into IN (...) unchanged, so it must hold comma-separated quoted Guid
                // literals; an empty string makes IN (), which SQL Server refuses to parse.
                strSql.Append(" where ID in (" + ids + ")  ");
                 int rows =ExecuteSqlTran(tran, strSql.ToString());
                if (rows > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ep)
            {
                ExceptionHandler.HandleException(ep);
                return false;
            }
        }

        /// <summary>
        /// 根据自定义条件删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where)
        {
            return DeleteByWhere(where,null);
        }
        /// <summary>
        /// 根据自定义条件删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            try {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from SystemParameter ");
            // No blank check is made here, unlike Exists and GetList, so where must contain a
            // condition.
            strSql.Append(string.Format(" where {0} ", where));
              // The raw count is returned; 0 means either no match or a caught exception.
              return ExecuteSqlTran(tran, strSql.ToString());
                }
            catch (Exception ep)
            {
                ExceptionHandler.HandleException(ep);
                return 0;
            }
        }
        #endregion

        #region 查询数据
        /// <summary>
        /// 根据主键得到对象实体
        /// </summary>
        public virtual Model.SystemParameter GetModel(Guid Id)
        {
            // Loads the row with this Id into a new model, returning null when the query returns
            // no row or any step throws, including a Parse of an unexpected value.
            try {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select Id, IsDefault, State, ManufacturersId, CustomerId, Creater, CreatedDate, Modifier, ModifierDate, Type, Code, Name, Caption, ParentId, Value, Value2, ValueType, SortNumber  ");
            strSql.Append("  from SystemParameter ");
            strSql.Append(" where Id=@Id ");
            SqlParameter[] parameters ={
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16)			};
            parameters[0].Value = Id;

            Model.SystemParameter model=new Model.SystemParameter();
            DataSet ds=Query(strSql.ToString(),parameters);
            // Only Rows[0] is mapped.
            if(ds.Tables[0].Rows.Count>0)
            {
                // NULL columns become "" through ToString, so each guarded column keeps the
                // model's default when NULL instead of throwing in a Parse call.
                if(ds.Tables[0].Rows[0]["Id"].ToString()!="")
                {
                    // Guid.Parse reads the text that a UniqueIdentifier column produces through
                    // ToString.
                    model.Id= Guid.Parse(ds.Tables[0].Rows[0]["Id"].ToString());
                }
                if(ds.Tables[0].Rows[0]["IsDefault"].ToString()!="")
                {
                    // A bit column reads as "True" or "False"; after ToLower the first matches
                    // "true", and "1" also counts as true, so "False" or "0" gives false.
                    if((ds.Tables[0].Rows[0]["IsDefault"].ToString()=="1")||(ds.Tables[0].Rows[0]["IsDefault"].ToString().ToLower()=="true"))
                    {
                        model.IsDefault=true;
                    }
                    else
                    {
                        model.IsDefault=false;
                    }
                }
                if(ds.Tables[0].Rows[0]["State"].ToString()!="")
                {
                    model.State=int.Parse(ds.Tables[0].Rows[0]["State"].ToString());
                }
                if(ds.Tables[0].Rows[0]["ManufacturersId"].ToString()!="")
                {
                    model.ManufacturersId= Guid.Parse(ds.Tables[0].Rows[0]["ManufacturersId"].ToString());
                }
                if(ds.Tables[0].Rows[0]["CustomerId"].ToString()!="")
                {
                    model.CustomerId= Guid.Parse(ds.Tables[0].Rows[0]["CustomerId"].ToString());
                }
                // Text columns are copied without a guard, so a NULL Creater, Modifier, Code,
                // Name, Caption, Value, Value2 or ValueType becomes "" rather than null.
                model.Creater=ds.Tables[0].Rows[0]["Creater"].ToString();
                if(ds.Tables[0].Rows[0]["CreatedDate"].ToString()!="")
                {
                    // Dates round-trip through ToString and DateTime.Parse, both using the current
                    // culture.
                    model.CreatedDate=DateTime.Parse(ds.Tables[0].Rows[0]["CreatedDate"].ToString());
                }
                model.Modifier=ds.Tables[0].Rows[0]["Modifier"].ToString();
                if(ds.Tables[0].Rows[0]["ModifierDate"].ToString()!="")
                {
                    model.ModifierDate=DateTime.Parse(ds.Tables[0].Rows[0]["ModifierDate"].ToString());
                }
                if(ds.Tables[0].Rows[0]["Type"].ToString()!="")
                {
                    model.Type=int.Parse(ds.Tables[0].Rows[0]["Type"].ToString());
                }
                model.Code=ds.Tables[0].Rows[0]["Code"].ToString();
                model.Name=ds.Tables[0].Rows[0]["Name"].ToString();
                model.Caption=ds.Tables[0].Rows[0]["Caption"].ToString();
                // ParentId stays at the model's default when the column is NULL.
                if(ds.Tables[0].Rows[0]["ParentId"].ToString()!="")
                {
                    model.ParentId= Guid.Parse(ds.Tables[0].Rows[0]["ParentId"].ToString());
                }
                model.Value=ds.Tables[0].Rows[0]["Value"].ToString();
                model.Value2=ds.Tables[0].Rows[0]["Value2"].ToString();
                model.ValueType=ds.Tables[0].Rows[0]["ValueType"].ToString();
                if(ds.Tables[0].Rows[0]["SortNumber"].ToString()!="")
                {
                    model.SortNumber=int.Parse(ds.Tables[0].Rows[0]["SortNumber"].ToString());
                }
                return model;
            }
            else
            {
                return null;
            }
                }
            catch (Exception ep)
            {
                ExceptionHandler.HandleException(ep);
                return null;
            }
        }
       
        /// <summary>
        /// 根据条件获取数据列表
        /// </summary>
        public virtual DataTable GetList(string strWhere)
        {
            try {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select * ");
            strSql.Append(" FROM SystemParameter ");
            // A blank strWhere returns every row; the first table of the Query DataSet is returned
            // with all columns.
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            return Query(strSql.ToString()).Tables[0];
                }
            catch (Exception ep)
            {
                ExceptionHandler.HandleException(ep);
                return null;
            }
        }
      
        /// <summary>
        /// 根据条件获取前几条数据列表 
        /// </summary>
        public virtual DataTable GetList(int top,string fileNames,string strWhere, string orderBy)
        {
            try {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ");
            // TOP appears only for a positive top: top 10 with fileNames "Code,Value", blank
            // strWhere and orderBy "SortNumber" yield select  top 10 Code,Value FROM
            // SystemParameter  order by SortNumber.
            if (top > 0)
            {
                strSql.Append(" top " + top);
            }
            strSql.Append(" " + fileNames + " FROM  SystemParameter ");
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            // orderBy follows " order by " unconditionally, so it must name at least one column;
            // fileNames is likewise required.
            strSql.Append(" order by " + orderBy);
            return Query(strSql.ToString()).Tables[0];
                }
            catch (Exception ep)
            {
                ExceptionHandler.HandleException(ep);
                return null;
            }
        }
        /// <summary>
        /// 获一个分页结果集
        /// </summary>
        public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try {
            // Paging, ordering and the total count are left to GetListByPager, called with this
            // table name and "*"; Counts receives its total.
            return GetListByPager("SystemParameter", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
                }
            catch (Exception ep)
            {
                ExceptionHandler.HandleException(ep);
                // Counts is an out parameter and must be set on every exit, so the catch assigns 0
                // alongside the null result.
                Counts = 0;
                return null;
            }
        }
        /// <summary>
        /// 获一个分页结果集
        /// </summary>
        public virtual DataTable GetList(string fldName,string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try {
            // fldName chooses the returned columns; everything else matches the overload above.
            return GetListByPager("SystemParameter", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
                }
            catch (Exception ep)
            {
                ExceptionHandler.HandleException(ep);
                Counts = 0;
                return null;
            }
        }
        #endregion
        #endregion
    }
}
