/*
 * Maps rows of the MemberPointOrderDetail table to and from BraveRel.Model.MemberPointOrderDetail
 * objects through the data helpers inherited from BaseDal. Single-record calls (Add, Update,
 * Delete, GetModel, Exists by Id) build SQL with typed parameters. The filter-based calls splice
 * caller-written SQL fragments straight into the statement text. Most write methods come in pairs:
 * the short form forwards to the long form with a null SqlTransaction, so several writes can share
 * one transaction when the caller passes one in. Every method catches its exceptions, hands them
 * to ExceptionHandler.HandleException, and returns false, 0 or null instead of throwing.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using BraveRel.Comm;

namespace BraveRel.DAL
{
	/// <summary>
	/// 数据访问类:MemberPointOrderDetail
	/// </summary>
	public class MemberPointOrderDetail:BaseDal
	{
		/// <summary>
		/// Passes null as the database name to BaseDal. The overload below passes the caller's name
		/// instead; how that name picks a connection is decided in BaseDal.
		/// </summary>
		public MemberPointOrderDetail():base(null)
		{}
		public MemberPointOrderDetail(string dbname):base(dbname)
		{}

		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(long Id, SqlTransaction tran = null)
		{
			try{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(1) from MemberPointOrderDetail");
			strSql.Append(" where ");
			strSql.Append(" Id = @Id  ");
			// The Id is bound as a BigInt parameter rather than spliced into the text, so only the
			// numeric value reaches the query. The count(1) result is turned into a bool by the
			// base Exists overload that takes a transaction.
			SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)
			};
			parameters[0].Value = Id;

			return Exists(tran, strSql.ToString(),parameters);}
			catch(Exception ex){BraveRel.Comm.ExceptionHandler.HandleException(ex);return false;}
		}
		public virtual bool Exists(string where)
		{
			try{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(1) from MemberPointOrderDetail");
			// A blank filter leaves out the WHERE clause, so the count then covers the whole
			// table. A null filter throws on Trim, the catch handles it, and the method returns
			// false.
			if (where.Trim()!="")
			{ strSql.Append(" where "+where); }
			return Exists(strSql.ToString(),null);}
			catch(Exception ex){BraveRel.Comm.ExceptionHandler.HandleException(ex);return false;}
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.MemberPointOrderDetail model)
		{
			// Forwards with a null transaction; the insert then runs however ExecuteSqlTran treats
			// a missing transaction.
			return Add(model,null);
		}
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.MemberPointOrderDetail model, SqlTransaction tran)
		{
			try{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into MemberPointOrderDetail(");
			// The column list and the @-name list must keep the same order. Id is written from the
			// model, not generated by this statement, so the caller supplies the key.
			strSql.Append("Id,OrderId,ProductId,Point,OrderCount,IsGift,OldPoint,UnitId,UnitCount,Conversion,OrderIndex,State,Remark,Release");
			strSql.Append(") values (");
			strSql.Append("@Id,@OrderId,@ProductId,@Point,@OrderCount,@IsGift,@OldPoint,@UnitId,@UnitCount,@Conversion,@OrderIndex,@State,@Remark,@Release");
			strSql.Append(") ");
			SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@OrderId", SqlDbType.BigInt,8),
					new SqlParameter("@ProductId", SqlDbType.BigInt,8),
					new SqlParameter("@Point", SqlDbType.Int,4),
					new SqlParameter("@OrderCount", SqlDbType.Decimal,9),
					new SqlParameter("@IsGift", SqlDbType.Bit,1),
					new SqlParameter("@OldPoint", SqlDbType.Int,4),
					new SqlParameter("@UnitId", SqlDbType.BigInt,8),
					new SqlParameter("@UnitCount", SqlDbType.Decimal,9),
					new SqlParameter("@Conversion", SqlDbType.Decimal,9),
					new SqlParameter("@OrderIndex", SqlDbType.Int,4),
					new SqlParameter("@State", SqlDbType.Int,4),
					new SqlParameter("@Remark", SqlDbType.NVarChar,1000),
					new SqlParameter("@Release", SqlDbType.Bit,1)};
			// Values are assigned by array index, so each index must match the position of its
			// parameter in the array above. Adding a column means changing both the array and
			// these assignments.
			parameters[0].Value = model.Id;
			parameters[1].Value = model.OrderId;
			parameters[2].Value = model.ProductId;
			parameters[3].Value = model.Point;
			parameters[4].Value = model.OrderCount;
			parameters[5].Value = model.IsGift;
			parameters[6].Value = model.OldPoint;
			parameters[7].Value = model.UnitId;
			parameters[8].Value = model.UnitCount;
			parameters[9].Value = model.Conversion;
			parameters[10].Value = model.OrderIndex;
			parameters[11].Value = model.State;
			parameters[12].Value = model.Remark;
			parameters[13].Value = model.Release;
			// Returns true only when ExecuteSqlTran reports at least one affected row. A database
			// error is caught and also gives false, so callers cannot tell a failed insert from
			// one that inserted nothing.
			if (ExecuteSqlTran(tran,strSql.ToString(),parameters)>0)
				{
					return true;
				}
				else
				{
					return false;
				}}
			catch(Exception ex){BraveRel.Comm.ExceptionHandler.HandleException(ex);return false;}
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.MemberPointOrderDetail model)
		{
			return Update(model,null);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.MemberPointOrderDetail model, SqlTransaction tran)
		{
			try{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update MemberPointOrderDetail set ");
			// Id is both set from @Id and matched by @Id, so the key never changes. Every other
			// column, Remark included, is overwritten with the model's current value.
			strSql.Append(" Id = @Id , ");
			strSql.Append(" OrderId = @OrderId , ");
			strSql.Append(" ProductId = @ProductId , ");
			strSql.Append(" Point = @Point , ");
			strSql.Append(" OrderCount = @OrderCount , ");
			strSql.Append(" IsGift = @IsGift , ");
			strSql.Append(" OldPoint = @OldPoint , ");
			strSql.Append(" UnitId = @UnitId , ");
			strSql.Append(" UnitCount = @UnitCount , ");
			strSql.Append(" Conversion = @Conversion , ");
			strSql.Append(" OrderIndex = @OrderIndex , ");
			strSql.Append(" State = @State , ");
			strSql.Append(" Remark = @Remark , ");
			strSql.Append(" Release = @Release  ");
			strSql.Append(" where ");
			strSql.Append(" Id = @Id  ");
			SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@OrderId", SqlDbType.BigInt,8),
					new SqlParameter("@ProductId", SqlDbType.BigInt,8),
					new SqlParameter("@Point", SqlDbType.Int,4),
					new SqlParameter("@OrderCount", SqlDbType.Decimal,9),
					new SqlParameter("@IsGift", SqlDbType.Bit,1),
					new SqlParameter("@OldPoint", SqlDbType.Int,4),
					new SqlParameter("@UnitId", SqlDbType.BigInt,8),
					new SqlParameter("@UnitCount", SqlDbType.Decimal,9),
					new SqlParameter("@Conversion", SqlDbType.Decimal,9),
					new SqlParameter("@OrderIndex", SqlDbType.Int,4),
					new SqlParameter("@State", SqlDbType.Int,4),
					new SqlParameter("@Remark", SqlDbType.NVarChar,1000),
					new SqlParameter("@Release", SqlDbType.Bit,1)};
			parameters[0].Value = model.Id;
			parameters[1].Value = model.OrderId;
			parameters[2].Value = model.ProductId;
			parameters[3].Value = model.Point;
			parameters[4].Value = model.OrderCount;
			parameters[5].Value = model.IsGift;
			parameters[6].Value = model.OldPoint;
			parameters[7].Value = model.UnitId;
			parameters[8].Value = model.UnitCount;
			parameters[9].Value = model.Conversion;
			parameters[10].Value = model.OrderIndex;
			parameters[11].Value = model.State;
			parameters[12].Value = model.Remark;
			parameters[13].Value = model.Release;

			// False when no row carries the model's Id, because zero rows are affected.
			if (ExecuteSqlTran(tran,strSql.ToString(),parameters)>0)
				{
					return true;
				}
				else
				{
					return false;
				}}
			catch(Exception ex){BraveRel.Comm.ExceptionHandler.HandleException(ex);return false;}
		}
		public virtual bool Update(string setAttSql,string where)
		{return Update( setAttSql,  where,  null);}
		public virtual bool Update(string setAttSql,  string where, SqlTransaction tran)
		{
			try{
			// Both fragments are inserted verbatim. For example, setAttSql "State=2" with where
			// "OrderId=10" gives "UPDATE MemberPointOrderDetail  SET State=2 WHERE OrderId=10". An
			// empty where leaves a bare WHERE, which the server rejects; the error is caught and
			// the method returns false.
			string strSql = string.Format("UPDATE MemberPointOrderDetail  SET {0} WHERE {1}", setAttSql, where);
			if (ExecuteSqlTran(tran,strSql)>0)
				{
					return true;
				}
				else
				{
					return false;
				}}
			catch(Exception ex){BraveRel.Comm.ExceptionHandler.HandleException(ex);return false;}
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public virtual bool Delete(long Id)
		{
			return Delete(Id,null);
		}
		/// <summary>
		/// 删除一条数据
		/// </summary>
		public virtual bool Delete(long Id, SqlTransaction tran)
		{
			try{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from MemberPointOrderDetail ");
			strSql.Append(" where Id=@Id ");
			SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
			parameters[0].Value = Id;
			if (ExecuteSqlTran(tran,strSql.ToString(),parameters)>0)
				{
					return true;
				}
				else
				{
					return false;
				}}
			catch(Exception ex){BraveRel.Comm.ExceptionHandler.HandleException(ex);return false;}
		}
		public virtual bool DeleteList(string ids)
		{return DeleteList(ids,null);}
		public virtual bool DeleteList(string ids, SqlTransaction tran)
		{
			try{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from MemberPointOrderDetail ");
			// ids is a comma-separated list placed inside the IN list: "3,5,8" becomes "ID in
			// (3,5,8)". The result is true if any row was deleted. An empty string produces "in
			// ()", which fails and returns false.
			strSql.Append(" where ID in ("+ids+")  ");
			if (ExecuteSqlTran(tran,strSql.ToString())>0)
				{
					return true;
				}
				else
				{
					return false;
				}}
			catch(Exception ex){BraveRel.Comm.ExceptionHandler.HandleException(ex);return false;}
		}
        public virtual int DeleteByWhere(string where)
        { return DeleteByWhere(where, null); }

        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from MemberPointOrderDetail ");
                // Unlike Exists and GetList, this always adds WHERE, so an empty filter fails
                // instead of deleting every row. It returns the affected row count from
                // ExecuteSqlTran, and 0 on error.
                strSql.Append(string.Format(string.Format(@" where {0} ", where)));
                return ExecuteSqlTran(tran, strSql.ToString());
            }
            catch (Exception ex)
            {
                BraveRel.Comm.ExceptionHandler.HandleException(ex);
                return 0;
            }
        }


		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public virtual BraveRel.Model.MemberPointOrderDetail GetModel(long Id)
		{
			try{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select Id, OrderId, ProductId, Point, OrderCount, IsGift, OldPoint, UnitId, UnitCount, Conversion, OrderIndex, State, Remark, Release  ");
			strSql.Append("  from MemberPointOrderDetail ");
			strSql.Append(" where Id=@Id ");
			SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
			parameters[0].Value = Id;

			// The model is created before the query but returned only when a row comes back; zero
			// rows give null.
			BraveRel.Model.MemberPointOrderDetail model=new BraveRel.Model.MemberPointOrderDetail();
			DataSet ds=Query(strSql.ToString(),parameters);
			if(ds.Tables[0].Rows.Count>0)
			{
				// A database NULL converts to an empty string through ToString, so each guard
				// leaves the model's default value in place for a null column.
				if(ds.Tables[0].Rows[0]["Id"].ToString()!="")
				{
					model.Id=long.Parse(ds.Tables[0].Rows[0]["Id"].ToString());
				}
				if(ds.Tables[0].Rows[0]["OrderId"].ToString()!="")
				{
					model.OrderId=long.Parse(ds.Tables[0].Rows[0]["OrderId"].ToString());
				}
				if(ds.Tables[0].Rows[0]["ProductId"].ToString()!="")
				{
					model.ProductId=long.Parse(ds.Tables[0].Rows[0]["ProductId"].ToString());
				}
				if(ds.Tables[0].Rows[0]["Point"].ToString()!="")
				{
					model.Point=int.Parse(ds.Tables[0].Rows[0]["Point"].ToString());
				}
				if(ds.Tables[0].Rows[0]["OrderCount"].ToString()!="")
				{
					model.OrderCount=decimal.Parse(ds.Tables[0].Rows[0]["OrderCount"].ToString());
				}
				if(ds.Tables[0].Rows[0]["IsGift"].ToString()!="")
				{
					// "1" or "true" in any letter case maps to true; any other non-empty text maps
					// to false.
					if((ds.Tables[0].Rows[0]["IsGift"].ToString()=="1")||(ds.Tables[0].Rows[0]["IsGift"].ToString().ToLower()=="true"))
					{
					model.IsGift= true;
					}
					else
					{
						model.IsGift=false;
					}
				}
				if(ds.Tables[0].Rows[0]["OldPoint"].ToString()!="")
				{
					model.OldPoint=int.Parse(ds.Tables[0].Rows[0]["OldPoint"].ToString());
				}
				if(ds.Tables[0].Rows[0]["UnitId"].ToString()!="")
				{
					model.UnitId=long.Parse(ds.Tables[0].Rows[0]["UnitId"].ToString());
				}
				if(ds.Tables[0].Rows[0]["UnitCount"].ToString()!="")
				{
					model.UnitCount=decimal.Parse(ds.Tables[0].Rows[0]["UnitCount"].ToString());
				}
				if(ds.Tables[0].Rows[0]["Conversion"].ToString()!="")
				{
					model.Conversion=decimal.Parse(ds.Tables[0].Rows[0]["Conversion"].ToString());
				}
				if(ds.Tables[0].Rows[0]["OrderIndex"].ToString()!="")
				{
					model.OrderIndex=int.Parse(ds.Tables[0].Rows[0]["OrderIndex"].ToString());
				}
				if(ds.Tables[0].Rows[0]["State"].ToString()!="")
				{
					model.State=int.Parse(ds.Tables[0].Rows[0]["State"].ToString());
				}
				// Remark is copied without a guard, so a NULL column becomes an empty string
				// rather than null.
				model.Remark=ds.Tables[0].Rows[0]["Remark"].ToString();
				if(ds.Tables[0].Rows[0]["Release"].ToString()!="")
				{
					if((ds.Tables[0].Rows[0]["Release"].ToString()=="1")||(ds.Tables[0].Rows[0]["Release"].ToString().ToLower()=="true"))
					{
					model.Release= true;
					}
					else
					{
						model.Release=false;
					}
				}
				return model;
			}
			else
			{
				return null;
			}
			}
			catch(Exception ex){BraveRel.Comm.ExceptionHandler.HandleException(ex);return null;}
		}



		/// <summary>
		/// 获得数据列表
		/// </summary>
		public virtual DataTable GetList(string strWhere)
		{
			try{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select * ");
			strSql.Append(" FROM MemberPointOrderDetail ");
			// A blank filter returns every row. A null filter throws on Trim, and the catch then
			// returns null.
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			return Query(strSql.ToString()).Tables[0];}
			catch(Exception ex){BraveRel.Comm.ExceptionHandler.HandleException(ex);return null;}
		}
		/// <summary>
		/// 获得前几行数据
		/// </summary>
		public virtual DataTable GetList(int top,string fileNames,string strWhere,string orderBy)
		{
			try{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select ");
			// top of 0 or less leaves out the TOP clause. For example, top 5, fileNames
			// "Id,Point", where "State=1" and orderBy "OrderIndex" give "select  top 5 Id,Point
			// FROM  MemberPointOrderDetail  where State=1 order by OrderIndex".
			if(top>0)
			{
				strSql.Append(" top "+top.ToString());
			}
			strSql.Append(" "+fileNames+" FROM  MemberPointOrderDetail ");
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			// ORDER BY is always appended, so an empty orderBy makes the statement invalid, and
			// the method returns null.
			strSql.Append(" order by " + orderBy );
			return Query(strSql.ToString()).Tables[0];}
			catch(Exception ex){BraveRel.Comm.ExceptionHandler.HandleException(ex);return null;}
		}

		/// <summary>
		/// 分页获取数据列表
		/// </summary>
		public virtual DataTable GetList(string strWhere,string orderBy, int pageSize, int pageIndex,out int Counts)
		{
			try{
			// Paging, row limits and the total count all come from GetListByPager, with "*" as the
			// column list. The out parameter must be assigned on every path, so the catch sets
			// Counts to 0 before returning null.
			return GetListByPager("MemberPointOrderDetail", "*",strWhere,orderBy,pageSize,pageIndex,out Counts);}
			catch(Exception ex){BraveRel.Comm.ExceptionHandler.HandleException(ex);Counts=0;return null;}
		}

		/// <summary>
		/// Same as the overload above, except that fldName picks the columns handed to
		/// GetListByPager.
		/// </summary>
		public virtual DataTable GetList(string fldName,string strWhere,string orderBy, int pageSize, int pageIndex,out int Counts)
		{
			try{
			return GetListByPager("MemberPointOrderDetail", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);}
			catch(Exception ex){BraveRel.Comm.ExceptionHandler.HandleException(ex);Counts=0;return null;}
		}

		#endregion  BasicMethod
	}
}
