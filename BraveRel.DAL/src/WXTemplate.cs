/*
 * Maps rows of the WXTemplate table to BraveRel.Model.WXTemplate objects and back. It builds SQL
 * text and hands it to the inherited BaseDal members Exists, ExecuteSqlTran, Query and
 * GetListByPager. Keyed operations bind the Id and field values as typed SqlParameters, while the
 * where, set and id-list arguments are spliced into the statement as raw SQL text. Most write
 * methods have a short overload that forwards a null transaction to the transactional one. Each
 * method that builds SQL catches any exception, reports it to ExceptionHandler.HandleException and
 * returns false, 0 or null, so to the caller a failure looks like "no match".
 */
namespace BraveRel.DAL
{
	using System;
    using System.Data;
    using System.Text;
    using System.Data.SqlClient;
	/// <summary>
	/// 数据访问类:WXTemplate
	/// </summary>
	public class WXTemplate:BaseDal
	{
        /// <summary>
        /// Passes null as the database name to BaseDal; the other constructor forwards a name
        /// chosen by the caller.
        /// </summary>
        public WXTemplate() : base(null) { }

        public WXTemplate(string dbname)
            : base(dbname)
        { }
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual  bool Exists(long Id, SqlTransaction tran = null)
		{
			// Id is bound as a BigInt parameter, and the optional transaction goes through to the
			// base Exists. An exception yields false, which the caller cannot tell apart from a
			// missing row.
			try{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(1) from WXTemplate");
			strSql.Append(" where ");
			strSql.Append(" Id = @Id  ");
			SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
			parameters[0].Value = Id;
			return this.Exists(tran, strSql.ToString(),parameters);
			}catch(System.Exception error){
				BraveRel.Comm.ExceptionHandler.HandleException(error);
				return false;
			}
		}
        /// <summary>
        /// 根据条件判断记录是否存在
        /// </summary>
        /// <param name="where">条件</param>
        /// <returns>bool</returns>
        public virtual bool Exists(string where)
        {
            try{
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from WXTemplate");
            // A blank or whitespace condition counts every row of the table. A null condition
            // throws at Trim, and the catch turns that into false.
            if (where.Trim() != "")
            {
                strSql.Append(" where " + where);
            }
            // Calls the base Exists overload with no transaction argument, unlike the keyed
            // overload above.
            return this.Exists(strSql.ToString(), null);
            }catch(System.Exception error){
				BraveRel.Comm.ExceptionHandler.HandleException(error);
				return false;
			}
        }
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.WXTemplate model)
		{
			// Forwards a null transaction; the two-argument overload does the work.
			return this.Add(model,null);

		}
		public virtual bool Add(BraveRel.Model.WXTemplate model,SqlTransaction tran)
		{
			try
			{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into WXTemplate(");
			strSql.Append("ManufacturersId,AppId,Template_id,Template_id_short,Template_type,TemplateContent,Remark,CreateTime");
			strSql.Append(") values (");
			strSql.Append("@ManufacturersId,@AppId,@Template_id,@Template_id_short,@Template_type,@TemplateContent,@Remark,@CreateTime");
			strSql.Append(") ");
			strSql.Append(";select @@IDENTITY");
			// TemplateContent has size -1, which SqlClient maps to varchar(max). The other string
			// fields are capped at 50 or 200 characters.
			SqlParameter[] parameters = {
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@AppId", SqlDbType.VarChar,50),
					new SqlParameter("@Template_id", SqlDbType.VarChar,50),
					new SqlParameter("@Template_id_short", SqlDbType.VarChar,50),
					new SqlParameter("@Template_type", SqlDbType.Int,4),
					new SqlParameter("@TemplateContent", SqlDbType.VarChar,-1),
					new SqlParameter("@Remark", SqlDbType.VarChar,200),
					new SqlParameter("@CreateTime", SqlDbType.DateTime)};
			// Values are assigned by index in the same order as the column and placeholder lists.
			// CreateTime is written here but left out of Update, so it keeps its inserted value.
			parameters[0].Value = model.ManufacturersId;
			parameters[1].Value = model.AppId;
			parameters[2].Value = model.Template_id;
			parameters[3].Value = model.Template_id_short;
			parameters[4].Value = model.Template_type;
			parameters[5].Value = model.TemplateContent;
			parameters[6].Value = model.Remark;
			parameters[7].Value = model.CreateTime;

			// Success means ExecuteSqlTran returned a value above zero.
			if (this.ExecuteSqlTran(tran,strSql.ToString(),parameters) > 0)
			{
				return true;
			}
			else
			{
				return false;
			}
			}catch(System.Exception error){
				BraveRel.Comm.ExceptionHandler.HandleException(error);
				return false;
			}
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.WXTemplate model)
		{
			// Forwards a null transaction to the overload below.
			return this.Update(model,null);
		}
		public virtual bool Update(BraveRel.Model.WXTemplate model,SqlTransaction tran)
		{
			try
			{
			StringBuilder strSql=new StringBuilder();
			// Every column except Id and CreateTime is overwritten from the model. A field left at
			// its default therefore replaces what is stored, so load the current row before
			// changing one field.
			strSql.Append("update WXTemplate set ");
			strSql.Append(" ManufacturersId = @ManufacturersId , ");
			strSql.Append(" AppId = @AppId , ");
			strSql.Append(" Template_id = @Template_id , ");
			strSql.Append(" Template_id_short = @Template_id_short , ");
			strSql.Append(" Template_type = @Template_type , ");
			strSql.Append(" TemplateContent = @TemplateContent , ");
			strSql.Append(" Remark = @Remark  ");
			strSql.Append(" where ");
			strSql.Append(" Id = @Id  ");
			SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@AppId", SqlDbType.VarChar,50),
					new SqlParameter("@Template_id", SqlDbType.VarChar,50),
					new SqlParameter("@Template_id_short", SqlDbType.VarChar,50),
					new SqlParameter("@Template_type", SqlDbType.Int,4),
					new SqlParameter("@TemplateContent", SqlDbType.VarChar,-1),
					new SqlParameter("@Remark", SqlDbType.VarChar,200)};
			parameters[0].Value = model.Id;
			parameters[1].Value = model.ManufacturersId;
			parameters[2].Value = model.AppId;
			parameters[3].Value = model.Template_id;
			parameters[4].Value = model.Template_id_short;
			parameters[5].Value = model.Template_type;
			parameters[6].Value = model.TemplateContent;
			parameters[7].Value = model.Remark;

			// Returns false when no row has the model's Id, and also on any exception.
			if (this.ExecuteSqlTran(tran,strSql.ToString(),parameters) > 0)
			{
				return true;
			}
			else
			{
				return false;
			}
			}catch(System.Exception error){
				BraveRel.Comm.ExceptionHandler.HandleException(error);
				return false;
			}
		}
		public virtual bool Update(string setAttSql,string where)
        {
			return this.Update(setAttSql,where,null);
		}
		public virtual bool Update(string setAttSql,string where,SqlTransaction tran)
        {
			try
			{
				// For example, setAttSql "Remark='a'" with where "Id=5" gives UPDATE WXTemplate
				// SET Remark='a' WHERE Id=5. Both strings go in as raw SQL, and an empty where
				// leaves WHERE with nothing after it, so the statement fails and false is
				// returned.
				string strSql=string.Format("UPDATE WXTemplate  SET {0} WHERE {1}",setAttSql,where);

				// An empty parameter array is passed because all values are already in the SQL
				// text.
				if (this.ExecuteSqlTran(tran,strSql,new SqlParameter[0]) > 0)
				{
					return true;
				}
				else
				{
					return false;
				}
			}catch(System.Exception error){
				BraveRel.Comm.ExceptionHandler.HandleException(error);
				return false;
			}
        }
		/// <summary>
		/// 删除一条数据
		/// </summary>
		public virtual bool Delete(long Id)
		{
			return this.Delete(Id,null);
		}
		public virtual bool Delete(long Id,SqlTransaction tran)
		{
			try
			{
			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from WXTemplate ");
			strSql.Append(" where Id=@Id ");
			SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
			parameters[0].Value = Id;

			// True only when ExecuteSqlTran reports more than zero, so deleting an Id that does
			// not exist returns false.
			if (this.ExecuteSqlTran(tran,strSql.ToString(),parameters) > 0)
			{
				return true;
			}
			else
			{
				return false;
			}
			}catch(System.Exception error){
				BraveRel.Comm.ExceptionHandler.HandleException(error);
				return false;
			}
		}
		public virtual bool DeleteList(string ids)
		{
			return this.DeleteList(ids,null);
		}
		public virtual bool DeleteList(string ids,SqlTransaction tran)
		{
			try
			{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from WXTemplate ");
			// ids is a comma-separated list inserted verbatim: "3,7" gives where ID in (3,7). An
			// empty string produces in (), and the resulting failure returns false.
			strSql.Append(" where ID in ("+ids+")  ");
			if (this.ExecuteSqlTran(tran,strSql.ToString(),new SqlParameter[0])>0)
			{
				return true;
			}
			else
			{
				return false;
			}
			}catch(System.Exception error){
				BraveRel.Comm.ExceptionHandler.HandleException(error);
				return false;
			}
		}
		/// <summary>
		/// 批量删除数据
		/// </summary>
		public virtual int DeleteByWhere(string where)
		{
			return this.DeleteByWhere(where,null);

		}
		public virtual int DeleteByWhere(string where,SqlTransaction tran)
		{
			try
			{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from WXTemplate ");
			// A condition is required: the text always starts with where, so an empty condition
			// makes the statement fail and 0 is returned.
			strSql.Append(string.Format(string.Format(@" where {0} ",where)));

			// Returns the ExecuteSqlTran result itself rather than a bool, so callers get the
			// count.
			return this.ExecuteSqlTran(tran,strSql.ToString(),new SqlParameter[0]);

			}catch(System.Exception error){
				BraveRel.Comm.ExceptionHandler.HandleException(error);
				return 0;
				}
		}
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public virtual BraveRel.Model.WXTemplate GetModel(long Id)
		{
			try{
			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select *  ");
			strSql.Append("  from WXTemplate ");
			strSql.Append(" where Id=@Id ");
			SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
			parameters[0].Value = Id;

			BraveRel.Model.WXTemplate model=new BraveRel.Model.WXTemplate();
			DataSet ds=this.Query(strSql.ToString(),parameters);
			// No matching row gives null, the same value an exception gives.
			if(ds.Tables[0].Rows.Count>0)
			{
				// A database NULL arrives as DBNull, whose ToString is empty. Each numeric, Guid
				// and date column is therefore parsed only when its text is non-empty; otherwise
				// the model keeps its default.
				if(ds.Tables[0].Rows[0]["Id"].ToString()!="")
				{
					model.Id=long.Parse(ds.Tables[0].Rows[0]["Id"].ToString());
				}
					if(ds.Tables[0].Rows[0]["ManufacturersId"].ToString()!="")
				{
					model.ManufacturersId= Guid.Parse( ds.Tables[0].Rows[0]["ManufacturersId"].ToString());
				}
				// String columns are copied without a check, so a NULL becomes an empty string
				// rather than null.
				model.AppId=ds.Tables[0].Rows[0]["AppId"].ToString();
				model.Template_id=ds.Tables[0].Rows[0]["Template_id"].ToString();
				model.Template_id_short=ds.Tables[0].Rows[0]["Template_id_short"].ToString();
				if(ds.Tables[0].Rows[0]["Template_type"].ToString()!="")
				{
					model.Template_type=int.Parse(ds.Tables[0].Rows[0]["Template_type"].ToString());
				}
				model.TemplateContent=ds.Tables[0].Rows[0]["TemplateContent"].ToString();
				model.Remark=ds.Tables[0].Rows[0]["Remark"].ToString();
				if(ds.Tables[0].Rows[0]["CreateTime"].ToString()!="")
				{
					// DateTime.Parse reads the text produced by the row value's ToString, and both
					// steps use the current culture.
					model.CreateTime=DateTime.Parse(ds.Tables[0].Rows[0]["CreateTime"].ToString());
				}
				return model;
			}
			else
			{
				return null;
			}
			}catch(System.Exception error){
				BraveRel.Comm.ExceptionHandler.HandleException(error);
				return null;
			}
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public virtual DataTable GetList(string strWhere)
		{
			try{
			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select * ");
			strSql.Append(" FROM WXTemplate ");
			// A blank strWhere returns the whole table. The first table of the Query result is
			// returned, or null on failure.
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			return this.Query(strSql.ToString()).Tables[0];
			}catch(System.Exception error){
				BraveRel.Comm.ExceptionHandler.HandleException(error);
				return null;
			}
		}
		/// <summary>
		/// 获得可显示条数的数据列表
		/// </summary>
		public virtual DataTable GetList(int top,string fileNames,string strWhere,string orderBy)
		{
			try{
			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select ");
			// A top of zero or less drops the TOP clause and returns every matching row. For
			// example, top 10 with fields "Id" gives "select  top 10 Id FROM  WXTemplate".
			if(top>0)
			{
			strSql.Append(" top "+top.ToString());
			}
			strSql.Append(" "+fileNames+" FROM  WXTemplate ");
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			// orderBy is appended unconditionally, so it must name at least one column. An empty
			// value leaves a bare order by, and the call returns null.
			strSql.Append(" order by " + orderBy);
			return this.Query(strSql.ToString()).Tables[0];
			}catch(System.Exception error){
				BraveRel.Comm.ExceptionHandler.HandleException(error);
				return null;
			}
		}
		/// <summary>
        /// 分页获取数据列表
        /// </summary>
        public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
			try{
            // Paging and the total count are delegated to GetListByPager over all columns, and
            // Counts receives the total from it.
            return this.GetListByPager("WXTemplate","*",strWhere,orderBy,pageSize,pageIndex, out Counts);
			}catch(System.Exception error){
				BraveRel.Comm.ExceptionHandler.HandleException(error);
				// An out parameter must be assigned on every path, so the catch sets Counts to 0
				// before returning null.
				Counts=0;
				return null;
			}
        }
		 /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
			try{
            // Same as the overload above, but with a column list chosen by the caller in place of
            // *.
            return this.GetListByPager("WXTemplate", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
			}catch(System.Exception error){
				BraveRel.Comm.ExceptionHandler.HandleException(error);
				Counts=0;
				return null;
			}
        }
		#endregion  BasicMethod
	}
}
