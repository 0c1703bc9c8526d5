/*
 * Reads and writes rows of the ReturnPurchaseOrders table via BaseDal, converting between rows and
 * BraveRel.Model.ReturnPurchaseOrders. The Id-based methods and Add and Update bind typed
 * SqlParameters. The string-taking Exists, Update, DeleteByWhere and GetList overloads append
 * caller SQL fragments verbatim, while DeleteList parses its id string into numbered parameters.
 * Overloads without a transaction forward null to the ones taking a SqlTransaction, which is
 * handed to ExecuteSqlTran so several writes can share one transaction. DateTime.MinValue marks an
 * unset date: writes store it as NULL, and reads skip NULL columns so the model keeps its default.
 */
using BraveRel.Comm;
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using BraveRel.Model;
using System.Collections.Generic;
namespace BraveRel.DAL
{
	/// <summary>
	/// 数据访问类:ReturnPurchaseOrders
	/// </summary>
	public class ReturnPurchaseOrders:BaseDal
	{
		#region  构造函数 —— [public ReturnPurchaseOrders()]
		/// <summary>
		/// Passes null as the database name so BaseDal chooses the connection; the string overload
		/// below names it explicitly.
		/// </summary>
		public ReturnPurchaseOrders()
            : base(null)
		{}
        public ReturnPurchaseOrders(string dbname)
            : base(dbname)
		{}
		#endregion  构造函数 —— [public ReturnPurchaseOrders()]

		#region  ExistsXXXX ——  [ExistsId(long Id) | Exists(string where)]
        /// <summary>
        /// 是否存在该记录
        /// </summary>
		public virtual bool Exists(long Id, SqlTransaction tran = null)
		{
			try
			{
				// Counts rows with this Id and lets BaseDal.Exists turn the count into a bool,
				// inside tran when one is given.
				StringBuilder strSql=new StringBuilder();
				strSql.Append("select count(1) from ReturnPurchaseOrders");
				strSql.Append(" where ");
				strSql.Append("Id = @Id ");			
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)};
				parameters[0].Value = Id;

				return this.Exists(tran, strSql.ToString(),parameters);
			}
			catch (Exception ex)
			{
                ExceptionHandler.HandleException(ex);

				// An error reads as "does not exist", the same as a missing row.
				return false;
			}
		}
		/// <summary>
		/// 是否存在该记录
		/// </summary>
		/// <param name="where">查询条件（where语句）</param>
		public virtual bool Exists(string where)
		{
		    try
		    {
		        StringBuilder strSql = new StringBuilder();
		        strSql.Append("select count(1) from ReturnPurchaseOrders");
		        // A blank where checks the whole table; a null where throws on Trim and the catch
		        // returns false.
		        if (where.Trim() != "")
		        {
		            // The condition is appended raw, e.g. "ReturnNo = 'R001'" produces select
		            // count(1) from ReturnPurchaseOrders where ReturnNo = 'R001'.
		            strSql.Append(" where " + where);
		        }
		        return this.Exists(strSql.ToString(),null);
		    }
		    catch (Exception ex)
		    {

                ExceptionHandler.HandleException(ex);
		        return false;
		    }
		}
		#endregion  ExistsXXXX ——  [ExistsId(long Id) | Exists(string where)]
		#region  AddXXXX ——  [Add(BraveRel.Model.ReturnPurchaseOrders model) | Add(BraveRel.Model.ReturnPurchaseOrders model, SqlTransaction tran)]
        /// <summary>
        /// 添加一条数据
        /// </summary>
        /// <param name="model"></param> 
        public virtual bool Add(BraveRel.Model.ReturnPurchaseOrders model)
        {
            return Add(model, null);
        }
        /// <summary>
        /// 添加一条数据
        /// </summary>
        /// <param name="model"></param> 
        /// <param name="tran"></param> 
        public virtual bool Add(BraveRel.Model.ReturnPurchaseOrders model, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("insert into ReturnPurchaseOrders(");
                // Id is supplied by the caller, not generated, so it must be set and unique before
                // the call.
                strSql.Append("Id,OrderState,Release,Remark,Creater,CreateTime,Modifier,ModifierDate,ManufacturersId,CustomerId,SupplierId,ReturnDate,ReturnNo,Agent,IsRelevanceOrder,ApprovedPriceTotal,CreaterId");
                strSql.Append(") values (");
                strSql.Append("@Id,@OrderState,@Release,@Remark,@Creater,@CreateTime,@Modifier,@ModifierDate,@ManufacturersId,@CustomerId,@SupplierId,@ReturnDate,@ReturnNo,@Agent,@IsRelevanceOrder,@ApprovedPriceTotal,@CreaterId");
                strSql.Append(") ");
                // Seventeen parameters in column order; the index assignments below depend on it,
                // @Id at 0 through @CreaterId at 16.
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@OrderState", SqlDbType.Int,4),
					new SqlParameter("@Release", SqlDbType.Bit,1),
					new SqlParameter("@Remark", SqlDbType.VarChar,500),
					new SqlParameter("@Creater", SqlDbType.NVarChar,50),
					new SqlParameter("@CreateTime", SqlDbType.DateTime),
					new SqlParameter("@Modifier", SqlDbType.NVarChar,50),
					new SqlParameter("@ModifierDate", SqlDbType.DateTime),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@SupplierId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@ReturnDate", SqlDbType.DateTime),
					new SqlParameter("@ReturnNo", SqlDbType.NVarChar,50),
					new SqlParameter("@Agent", SqlDbType.NVarChar,50),
					new SqlParameter("@IsRelevanceOrder", SqlDbType.Bit,1),
					new SqlParameter("@ApprovedPriceTotal", SqlDbType.Decimal,9),
                    new SqlParameter("@CreaterId", SqlDbType.UniqueIdentifier,16)};
                parameters[0].Value = model.Id;
                parameters[1].Value = model.OrderState;
                parameters[2].Value = model.Release;
                parameters[3].Value = model.Remark;
                parameters[4].Value = model.Creater;
                // DateTime.MinValue stands for an unset date and is stored as NULL; SQL Server's
                // datetime range starts in 1753, so it could not hold that value anyway.
                if (model.CreateTime != DateTime.MinValue)
                {
                    parameters[5].Value = model.CreateTime;
                }
                else
                {
                    parameters[5].Value = System.DBNull.Value;
                }
                parameters[6].Value = model.Modifier;
                // The same MinValue-to-NULL rule applies to ModifierDate.
                if (model.ModifierDate != DateTime.MinValue)
                {
                    parameters[7].Value = model.ModifierDate;
                }
                else
                {
                    parameters[7].Value = System.DBNull.Value;
                }
                // The three party ids are Guids bound as uniqueidentifier, unlike the bigint Id.
                parameters[8].Value = model.ManufacturersId;
                parameters[9].Value = model.CustomerId;
                parameters[10].Value = model.SupplierId;
                // The same MinValue-to-NULL rule applies to ReturnDate.
                if (model.ReturnDate != DateTime.MinValue)
                {
                    parameters[11].Value = model.ReturnDate;
                }
                else
                {
                    parameters[11].Value = System.DBNull.Value;
                }
                parameters[12].Value = model.ReturnNo;
                parameters[13].Value = model.Agent;
                parameters[14].Value = model.IsRelevanceOrder;
                parameters[15].Value = model.ApprovedPriceTotal;
                parameters[16].Value = model.CreaterId;
                // True only when ExecuteSqlTran reports a count above zero.
                if (this.ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch(Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return false;
            }
        }
		#endregion  AddXXXX ——  [Add(BraveRel.Model.ReturnPurchaseOrders model) | Add(BraveRel.Model.ReturnPurchaseOrders model, SqlTransaction tran)]
		#region  UpdateXXXX ——  [Update(BraveRel.Model.ReturnPurchaseOrders model) | Update(BraveRel.Model.ReturnPurchaseOrders model,SqlTransaction tran)|(string setAttSql,string where)...]
		/// <summary>
        /// 修改一条数据
        /// </summary>
        /// <param name="model"></param> 
        public virtual bool Update(BraveRel.Model.ReturnPurchaseOrders model)
		{
			return Update(model,null);
		} 
        /// <summary>
        /// 修改一条数据
        /// </summary>
        /// <param name="model"></param> 
        /// <param name="tran"></param> 
        public virtual bool Update(BraveRel.Model.ReturnPurchaseOrders model,SqlTransaction tran)
		{
			try
			{
				StringBuilder strSql=new StringBuilder();
				// CreateTime is not in the SET list, so updating through this method keeps the
				// stored creation time.
				strSql.Append("update ReturnPurchaseOrders set ");
				// Id is assigned from the same @Id that the WHERE clause matches on, so a row's
				// key cannot change here.
				strSql.Append("Id = @Id , ");
				strSql.Append("OrderState = @OrderState , ");
				strSql.Append("Release = @Release , ");
				strSql.Append("Remark = @Remark , ");
				strSql.Append("Creater = @Creater , ");
				strSql.Append("Modifier = @Modifier , ");
				strSql.Append("ModifierDate = @ModifierDate , ");
				strSql.Append("ManufacturersId = @ManufacturersId , ");
				strSql.Append("CustomerId = @CustomerId , ");
				strSql.Append("SupplierId = @SupplierId , ");
				strSql.Append("ReturnDate = @ReturnDate , ");
				strSql.Append("ReturnNo = @ReturnNo , ");
				strSql.Append("Agent = @Agent , ");
				strSql.Append("IsRelevanceOrder = @IsRelevanceOrder , ");
				strSql.Append("ApprovedPriceTotal = @ApprovedPriceTotal,  ");
                strSql.Append("CreaterId = @CreaterId  ");
				strSql.Append(" where ");
				strSql.Append("Id = @Id  ");
				// Sixteen parameters: with @CreateTime absent, every index from @Modifier onward
				// is one lower than in Add, e.g. @ReturnDate is 10 here and 11 there.
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@OrderState", SqlDbType.Int,4),
					new SqlParameter("@Release", SqlDbType.Bit,1),
					new SqlParameter("@Remark", SqlDbType.VarChar,500),
					new SqlParameter("@Creater", SqlDbType.NVarChar,50),
					new SqlParameter("@Modifier", SqlDbType.NVarChar,50),
					new SqlParameter("@ModifierDate", SqlDbType.DateTime),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@SupplierId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@ReturnDate", SqlDbType.DateTime),
					new SqlParameter("@ReturnNo", SqlDbType.NVarChar,50),
					new SqlParameter("@Agent", SqlDbType.NVarChar,50),
					new SqlParameter("@IsRelevanceOrder", SqlDbType.Bit,1),
					new SqlParameter("@ApprovedPriceTotal", SqlDbType.Decimal,9),
                    new SqlParameter("@CreaterId", SqlDbType.UniqueIdentifier,16)};
				parameters[0].Value = model.Id;
				parameters[1].Value = model.OrderState;
				parameters[2].Value = model.Release;
				parameters[3].Value = model.Remark;
				parameters[4].Value = model.Creater;
				parameters[5].Value = model.Modifier;
				// An unset ModifierDate or ReturnDate is written as NULL, so it clears the stored
				// date rather than keeping the old one.
				if (model.ModifierDate != DateTime.MinValue)
				{
					parameters[6].Value = model.ModifierDate;
				}
				else
				{
					parameters[6].Value = System.DBNull.Value;
				}
				parameters[7].Value = model.ManufacturersId;
				parameters[8].Value = model.CustomerId;
				parameters[9].Value = model.SupplierId;
				if (model.ReturnDate != DateTime.MinValue)
				{
					parameters[10].Value = model.ReturnDate;
				}
				else
				{
					parameters[10].Value = System.DBNull.Value;
				}
				parameters[11].Value = model.ReturnNo;
				parameters[12].Value = model.Agent;
				parameters[13].Value = model.IsRelevanceOrder;
				parameters[14].Value = model.ApprovedPriceTotal;
                parameters[15].Value = model.CreaterId;
				// Returns false when the count is zero, as when no row has the model's Id.
				if (this.ExecuteSqlTran(tran,strSql.ToString(),parameters)>0)
				{
					return true;
				}
				else
				{
					return false;
				}
			}
			catch(Exception ex)
			{
      
                ExceptionHandler.HandleException(ex);

				return false;
			}
		}


		/// <summary>
		/// 修改一条数据
		/// </summary>
		/// <param name="setAttSql">要修改的SQL语句</param>
		/// <param name="where">条件值</param>
		public virtual bool Update(string setAttSql,string where)
		{
			return Update(setAttSql,where,null);
		}
		/// <summary>
		///  修改一条数据
		/// </summary>
		/// <param name="setAttSql">要修改的SQL语句</param>
		/// <param name="where">条件值</param>
		/// <param name="tran"></param>
		public virtual bool Update(string setAttSql,string where,SqlTransaction tran)
		{
			try
			{
				// Both fragments go in verbatim and WHERE is always emitted; e.g. ("OrderState =
				// 2", "Id = 5") gives UPDATE ReturnPurchaseOrders  SET OrderState = 2 WHERE Id =
				// 5.
				string sql=string.Format("UPDATE ReturnPurchaseOrders  SET {0} WHERE {1}",setAttSql,where);
				if (this.ExecuteSqlTran(tran,sql)>0)
				{
					return true;
				}
				else
				{
					return false;
				}
			}
			catch(System.Exception e)
			{
                ExceptionHandler.HandleException(e);
				return false;
			}
		}
		#endregion  UpdateXXXX ——  [Update(BraveRel.Model.ReturnPurchaseOrders model) | Update(BraveRel.Model.ReturnPurchaseOrders model,SqlTransaction tran)]
		#region  DeleteXXXX ——  [Delete(long Id) | Delete(long Id, SqlTransaction tran)...]
		#region  DeleteXXX
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public virtual bool Delete(long Id)
        {
            return Delete(Id, null);
        }
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public virtual bool Delete(long Id, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from ReturnPurchaseOrders ");
                strSql.Append(" where Id=@Id ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;

                // True only when ExecuteSqlTran reports a count above zero for this Id.
                if (this.ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch(Exception ex)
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
        /// <summary>
        /// 批量删除数据
        /// </summary>
        public virtual bool DeleteList(string ids, SqlTransaction tran)
        {
            try
            {
                // Builds one BigInt parameter per id that parses, named @Id0, @Id1 and so on from
                // the running count, so the SQL text holds only parameter names and never the
                // caller's values.
                List<string> idNames = new List<string>();
                List<SqlParameter> parameters = new List<SqlParameter>();
                // A null ids is treated as empty; splitting it yields one empty part, which fails
                // to parse.
                foreach (string part in (ids ?? "").Split(','))
                {
                    long id;
                    // Spaces and surrounding single quotes are stripped before parsing, and parts
                    // that are not whole numbers are skipped; e.g. "12, '7',abc" yields @Id0 = 12
                    // and @Id1 = 7.
                    if (long.TryParse(part.Trim().Trim('\''), out id))
                    {
                        string name = "@Id" + parameters.Count;
                        SqlParameter parameter = new SqlParameter(name, SqlDbType.BigInt, 8);
                        parameter.Value = id;
                        parameters.Add(parameter);
                        idNames.Add(name);
                    }
                }
                // With no usable id, returns false without running a query, since an empty IN list
                // would be invalid SQL.
                if (idNames.Count == 0)
                {
                    return false;
                }
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from ReturnPurchaseOrders ");
                // Continuing the example, the condition becomes where ID in (@Id0,@Id1).
                strSql.Append(" where ID in (" + string.Join(",", idNames) + ")  ");
                if (this.ExecuteSqlTran(tran, strSql.ToString(), parameters.ToArray()) > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch(Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return false;
            }
        }
		#endregion

		#region  DeleteByWhere
		/// <summary>
		/// 删除一条数据
		/// </summary>
		public virtual int DeleteByWhere(string where)
		{
			return DeleteByWhere(where,null);
		}
		/// <summary>
		/// 根据特点条件删除一条数据
		/// </summary>
		public virtual int DeleteByWhere(string where,SqlTransaction tran)
		{
			try
			{
				StringBuilder strSql=new StringBuilder();
				strSql.Append("delete from ReturnPurchaseOrders ");
				strSql.Append(string.Format(@" where {0} ",where));

				// Returns the count from ExecuteSqlTran, or 0 after a caught exception, so 0
				// covers both no match and failure.
				return this.ExecuteSqlTran(tran,strSql.ToString());
			}
			catch(Exception ex)
			{
                ExceptionHandler.HandleException(ex);
				return 0;
			}
		}
		#endregion
		#endregion  DeleteXXXX ——  [Delete(long Id) | Delete(long Id, SqlTransaction tran)...]
		#region  GetModelXXX ——  [GetModel(long Id)...]
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
		public virtual BraveRel.Model.ReturnPurchaseOrders GetModel(long Id)
		{
			try
			{
				StringBuilder strSql=new StringBuilder();
				strSql.Append("select Id, OrderState, Release, Remark, Creater, CreateTime, Modifier, ModifierDate, ManufacturersId, CustomerId, SupplierId, ReturnDate, ReturnNo, Agent, IsRelevanceOrder, ApprovedPriceTotal,CreaterId  ");
				strSql.Append("  from ReturnPurchaseOrders ");
				strSql.Append(" where Id=@Id ");
			SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
			parameters[0].Value = Id;


			BraveRel.Model.ReturnPurchaseOrders model=new BraveRel.Model.ReturnPurchaseOrders();
			// Only the first row is read; since Id is matched by equality, at most one is
			// expected.
			DataSet ds=Query(strSql.ToString(),parameters);
			if(ds.Tables[0].Rows.Count>0)
			{
				// DBNull turns into an empty string under ToString, so each such check leaves the
				// model's default in place for a NULL column.
				if(ds.Tables[0].Rows[0]["Id"].ToString()!="")
				{
					model.Id=long.Parse(ds.Tables[0].Rows[0]["Id"].ToString());
				}
				if(ds.Tables[0].Rows[0]["OrderState"].ToString()!="")
				{
					model.OrderState=int.Parse(ds.Tables[0].Rows[0]["OrderState"].ToString());
				}
				if(ds.Tables[0].Rows[0]["Release"].ToString()!="")
				{
					// Release becomes true for "1" or any casing of "true"; other non-empty values
					// give false.
					if((ds.Tables[0].Rows[0]["Release"].ToString()=="1")||(ds.Tables[0].Rows[0]["Release"].ToString().ToLower()=="true"))
					{
						model.Release=true;
					}
					else
					{
						model.Release=false;
					}
				}
				// Text columns are copied unchecked, so NULL Remark or Creater values become empty
				// strings.
				model.Remark=ds.Tables[0].Rows[0]["Remark"].ToString();
				model.Creater=ds.Tables[0].Rows[0]["Creater"].ToString();
				if(ds.Tables[0].Rows[0]["CreateTime"].ToString()!="")
				{
					model.CreateTime=DateTime.Parse(ds.Tables[0].Rows[0]["CreateTime"].ToString());
				}
				model.Modifier=ds.Tables[0].Rows[0]["Modifier"].ToString();
				if(ds.Tables[0].Rows[0]["ModifierDate"].ToString()!="")
				{
					model.ModifierDate=DateTime.Parse(ds.Tables[0].Rows[0]["ModifierDate"].ToString());
				}
				if(ds.Tables[0].Rows[0]["ManufacturersId"].ToString()!="")
				{
					// Guid columns go through Guid.Parse of their string form; a NULL leaves the
					// model's default.
					model.ManufacturersId=System.Guid.Parse(ds.Tables[0].Rows[0]["ManufacturersId"].ToString());
				}
				if(ds.Tables[0].Rows[0]["CustomerId"].ToString()!="")
				{
					model.CustomerId=System.Guid.Parse(ds.Tables[0].Rows[0]["CustomerId"].ToString());
				}
				if(ds.Tables[0].Rows[0]["SupplierId"].ToString()!="")
				{
					model.SupplierId=System.Guid.Parse(ds.Tables[0].Rows[0]["SupplierId"].ToString());
				}
				if(ds.Tables[0].Rows[0]["ReturnDate"].ToString()!="")
				{
					model.ReturnDate=DateTime.Parse(ds.Tables[0].Rows[0]["ReturnDate"].ToString());
				}
				model.ReturnNo=ds.Tables[0].Rows[0]["ReturnNo"].ToString();
				model.Agent=ds.Tables[0].Rows[0]["Agent"].ToString();
				if(ds.Tables[0].Rows[0]["IsRelevanceOrder"].ToString()!="")
				{
					// IsRelevanceOrder follows the same "1" or "true" rule as Release.
					if((ds.Tables[0].Rows[0]["IsRelevanceOrder"].ToString()=="1")||(ds.Tables[0].Rows[0]["IsRelevanceOrder"].ToString().ToLower()=="true"))
					{
						model.IsRelevanceOrder=true;
					}
					else
					{
						model.IsRelevanceOrder=false;
					}
				}
				if(ds.Tables[0].Rows[0]["ApprovedPriceTotal"].ToString()!="")
				{
					// ApprovedPriceTotal is parsed back from its string form; a NULL keeps the
					// model default.
					model.ApprovedPriceTotal=decimal.Parse(ds.Tables[0].Rows[0]["ApprovedPriceTotal"].ToString());
				}
                if (ds.Tables[0].Rows[0]["CreaterId"].ToString()!="")
                {
                    model.CreaterId = Guid.Parse(ds.Tables[0].Rows[0]["CreaterId"].ToString());
                }
				return model;
			}
			else
			{
				// No matching row returns null, and so does a caught exception, so null does not
				// say which happened.
				return null;
			}
			}
            catch(Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return null;
            }
        }
		#endregion  GetModelXXX ——  [GetModel(long Id)...]
		#region  GetListXXX ——  [GetList(string strWhere)...]
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public virtual DataTable GetList(string strWhere)
		{
			try
			{
				StringBuilder strSql=new StringBuilder();
				strSql.Append("select * ");
				strSql.Append(" FROM ReturnPurchaseOrders ");
				// A blank strWhere returns every row; a null one throws on Trim and the catch
				// returns null.
				if(strWhere.Trim()!="")
				{
					strSql.Append(" where "+strWhere);
				}
				return Query(strSql.ToString()).Tables[0];
			}
			catch(Exception ex)
			{
                ExceptionHandler.HandleException(ex);
                return null;
			}
		}

		/// <summary>
		/// 获得前几行数据
		/// </summary>
		public virtual DataTable GetList(int top,string fileNames,string strWhere,string orderBy)
		{
			try
			{
				StringBuilder strSql=new StringBuilder();
				strSql.Append("select ");
				// A top of zero or less omits TOP; e.g. top 5 with fileNames "Id,ReturnNo" gives
				// select  top 5 Id,ReturnNo FROM  ReturnPurchaseOrders.
				if(top>0)
				{
					strSql.Append(" top "+top);
				}
				strSql.Append(" "+fileNames+" FROM  ReturnPurchaseOrders ");
				if(strWhere.Trim()!="")
				{
					strSql.Append(" where "+strWhere);
				}
				// ORDER BY is always emitted, so orderBy must name at least one column; an empty
				// value makes the query fail and the method returns null.
				strSql.Append(" order by " + orderBy);
				return Query(strSql.ToString()).Tables[0];
			}
			catch(Exception ex)
			{
                ExceptionHandler.HandleException(ex);
                return null;
			}
		}
		#endregion  GetListXXX ——  [GetList(string strWhere)...]
		#region  GetList ByPageIndex And PageSize
		/// <summary>
		/// 获取指定页数和页面大小的数据列表
		/// </summary>
		public virtual DataTable GetList(string strWhere,string orderBy, int pageSize, int pageIndex, out int Counts)
		{
			try
			{
				// Paging and the total count come from BaseDal.GetListByPager; this overload
				// selects every column.
				return GetListByPager("ReturnPurchaseOrders", "*", strWhere,orderBy,pageSize,pageIndex, out Counts);
			}
			catch(Exception ex)
			{
                ExceptionHandler.HandleException(ex);
                // Counts is an out parameter and must be assigned on every path, so a failure
                // reports 0 with a null table.
                Counts = 0;
                return null;
			}
		}
		/// <summary>
		/// Like the overload above, but selects only the columns named in fldName, e.g.
		/// "Id,ReturnNo,OrderState".
		/// </summary>
		public virtual DataTable GetList(string fldName,string strWhere,string orderBy, int pageSize, int pageIndex, out int Counts)
		{
			try
			{
				return GetListByPager("ReturnPurchaseOrders", fldName, strWhere,orderBy,pageSize,pageIndex, out Counts);
			}
			catch(Exception ex)
			{
                ExceptionHandler.HandleException(ex);
                Counts = 0;
                return null;
			}
		}
		#endregion		
	}
}
