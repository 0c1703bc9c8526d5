/*
 * Reads and writes rows of the SupplierStock table, which hold quantity, price, state, release and
 * time columns keyed by a Guid Id. It is built on BaseDal helpers that run SQL with an optional
 * SqlTransaction. Methods build SQL either with typed parameters taken from a model or key, or by
 * splicing caller-supplied WHERE, SET, column and ORDER BY fragments. Non-transactional overloads
 * forward null as the transaction. Exceptions are passed to ExceptionHandler.HandleException and
 * turned into false, 0 or null. GetModel maps its single row to a model inline, field by field.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using System.Text;
using BraveRel.Model;
using BraveRel.Comm;
namespace BraveRel.DAL
{
	/// <summary>
	/// 运营商库存表数据访问
	/// </summary>
	public partial class SupplierStock : BaseDal
	{
		#region  BasicMethod

        /// <summary>
        /// The parameterless form passes null to BaseDal as the database name; the other form
        /// forwards the caller's name.
        /// </summary>
        public SupplierStock() : base(null) { }
        public SupplierStock(string dbname) : base(dbname) { }
		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(Guid Id, SqlTransaction tran = null)
		{
			// Builds a count query on the key and passes it, with its parameter and the optional
			// transaction, to the base Exists overload.
			try
			{
				StringBuilder strSql=new StringBuilder();
				strSql.Append("select count(1) from SupplierStock");
				strSql.Append(" where ");
						strSql.Append(" Id = @Id  ");			
				SqlParameter[] prams = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16)			};
				prams[0].Value = Id;


				return Exists(tran, strSql.ToString(),prams);
			}
			catch(Exception ex)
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
				StringBuilder strSql=new StringBuilder();
				strSql.Append("select count(1) from SupplierStock");
                // Blank or whitespace where text counts the whole table. A null where throws in
                // Trim, and the catch returns false.
                if (where.Trim() != "")
                {
                    strSql.Append(" where " + where);
                }
                return Exists(strSql.ToString(), null);
			}
			catch(Exception ex)
			{
				ExceptionHandler.HandleException(ex);
				return false;
			}
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.SupplierStock model)
		{
            return Add(model, null);
		}
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.SupplierStock model, SqlTransaction tran)
		{
			// The 18 columns, the 18 VALUES placeholders and the 18 parameters are matched by
			// position when values are assigned by index. Keep all three lists in the same order
			// when adding or removing a column.
			try
			{
				StringBuilder strSql=new StringBuilder();
				strSql.Append("insert into SupplierStock(");
				strSql.Append("Id,ManufacturersId,CustomerId,RoomId,ProductId,StockQty,FactQty,SafeQty,HighQty,LowQty,Price,State,Remark,UpdateTime,CreateTime,Release,InTransitQty,CustomSafeQty");
				strSql.Append(") values (");
				strSql.Append("@Id,@ManufacturersId,@CustomerId,@RoomId,@ProductId,@StockQty,@FactQty,@SafeQty,@HighQty,@LowQty,@Price,@State,@Remark,@UpdateTime,@CreateTime,@Release,@InTransitQty,@CustomSafeQty");
				strSql.Append(") ");
				SqlParameter[] prams = {
						new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16),
						new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
						new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier,16),
						new SqlParameter("@RoomId", SqlDbType.UniqueIdentifier,16),
						new SqlParameter("@ProductId", SqlDbType.BigInt,8),
						new SqlParameter("@StockQty", SqlDbType.Decimal,9),
						new SqlParameter("@FactQty", SqlDbType.Decimal,9),
						new SqlParameter("@SafeQty", SqlDbType.Decimal,9),
						new SqlParameter("@HighQty", SqlDbType.Decimal,9),
						new SqlParameter("@LowQty", SqlDbType.Decimal,9),
						new SqlParameter("@Price", SqlDbType.Decimal,9),
						new SqlParameter("@State", SqlDbType.Int,4),
						new SqlParameter("@Remark", SqlDbType.VarChar,400),
						new SqlParameter("@UpdateTime", SqlDbType.DateTime),
						new SqlParameter("@CreateTime", SqlDbType.DateTime),
						new SqlParameter("@Release", SqlDbType.Bit,1),
						new SqlParameter("@InTransitQty", SqlDbType.Decimal,9),
						new SqlParameter("@CustomSafeQty", SqlDbType.Decimal,9)};
				prams[0].Value = model.Id;
				prams[1].Value = model.ManufacturersId;
				prams[2].Value = model.CustomerId;
				prams[3].Value = model.RoomId;
				prams[4].Value = model.ProductId;
				prams[5].Value = model.StockQty;
				prams[6].Value = model.FactQty;
				prams[7].Value = model.SafeQty;
				prams[8].Value = model.HighQty;
				prams[9].Value = model.LowQty;
				prams[10].Value = model.Price;
				prams[11].Value = model.State;
				// A null Remark leaves the parameter without a value, which SQL Server reports as
				// not supplied. Add then returns false, so use an empty string for no remark.
				prams[12].Value = model.Remark;
				// Both times are sent exactly as the model holds them, so the caller must set real
				// dates within SQL Server's datetime range; an unset DateTime makes the insert
				// fail and return false.
				prams[13].Value = model.UpdateTime;
				prams[14].Value = model.CreateTime;
				prams[15].Value = model.Release;
				prams[16].Value = model.InTransitQty;
				prams[17].Value = model.CustomSafeQty;

                // Returns true only when a row was inserted.
                int result = ExecuteSqlTran(tran, strSql.ToString(), prams);
                if (result > 0)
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
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.SupplierStock model)
		{
            return Update(model, null);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.SupplierStock model, SqlTransaction tran)
		{
			try
			{
				StringBuilder strSql=new StringBuilder();
				// The SET list assigns Id to the same @Id that the WHERE clause matches, so the
				// key never changes. CreateTime is absent, so the stored creation time is kept.
				// UpdateTime comes from the model, so the caller must set it to record the change.
				strSql.Append("update SupplierStock set ");
						strSql.Append(" Id = @Id , ");
						strSql.Append(" ManufacturersId = @ManufacturersId , ");
						strSql.Append(" CustomerId = @CustomerId , ");
						strSql.Append(" RoomId = @RoomId , ");
						strSql.Append(" ProductId = @ProductId , ");
						strSql.Append(" StockQty = @StockQty , ");
						strSql.Append(" FactQty = @FactQty , ");
						strSql.Append(" SafeQty = @SafeQty , ");
						strSql.Append(" HighQty = @HighQty , ");
						strSql.Append(" LowQty = @LowQty , ");
						strSql.Append(" Price = @Price , ");
						strSql.Append(" State = @State , ");
						strSql.Append(" Remark = @Remark , ");
						strSql.Append(" UpdateTime = @UpdateTime , ");
						strSql.Append(" Release = @Release , ");
						strSql.Append(" InTransitQty = @InTransitQty , ");
						strSql.Append(" CustomSafeQty = @CustomSafeQty  ");
				strSql.Append(" where ");
						strSql.Append(" Id = @Id  ");

				// This array has 17 entries because CreateTime is left out. Indexes from 14 on are
				// therefore one lower than in Add: Release is prams[14] here but prams[15] in Add.
				SqlParameter[] prams = {
				new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16),
				new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
				new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier,16),
				new SqlParameter("@RoomId", SqlDbType.UniqueIdentifier,16),
				new SqlParameter("@ProductId", SqlDbType.BigInt,8),
				new SqlParameter("@StockQty", SqlDbType.Decimal,9),
				new SqlParameter("@FactQty", SqlDbType.Decimal,9),
				new SqlParameter("@SafeQty", SqlDbType.Decimal,9),
				new SqlParameter("@HighQty", SqlDbType.Decimal,9),
				new SqlParameter("@LowQty", SqlDbType.Decimal,9),
				new SqlParameter("@Price", SqlDbType.Decimal,9),
				new SqlParameter("@State", SqlDbType.Int,4),
				new SqlParameter("@Remark", SqlDbType.VarChar,400),
				new SqlParameter("@UpdateTime", SqlDbType.DateTime),
				new SqlParameter("@Release", SqlDbType.Bit,1),
				new SqlParameter("@InTransitQty", SqlDbType.Decimal,9),
				new SqlParameter("@CustomSafeQty", SqlDbType.Decimal,9)};
				prams[0].Value = model.Id;
				prams[1].Value = model.ManufacturersId;
				prams[2].Value = model.CustomerId;
				prams[3].Value = model.RoomId;
				prams[4].Value = model.ProductId;
				prams[5].Value = model.StockQty;
				prams[6].Value = model.FactQty;
				prams[7].Value = model.SafeQty;
				prams[8].Value = model.HighQty;
				prams[9].Value = model.LowQty;
				prams[10].Value = model.Price;
				prams[11].Value = model.State;
				prams[12].Value = model.Remark;
				prams[13].Value = model.UpdateTime;
				prams[14].Value = model.Release;
				prams[15].Value = model.InTransitQty;
				prams[16].Value = model.CustomSafeQty;

                // Returns false when no row has the model's Id.
                int result = ExecuteSqlTran(tran, strSql.ToString(), prams);
                if (result > 0)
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
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(string setAttSql,string where)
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
                // Both fragments are inserted verbatim. For example, setAttSql "State = 1" with
                // where "ProductId = 5" yields "UPDATE SupplierStock  SET State = 1 WHERE
                // ProductId = 5". An empty where leaves "WHERE " with nothing after it, which SQL
                // Server rejects.
                string strSql = string.Format("UPDATE SupplierStock  SET {0} WHERE {1}", setAttSql, where);
                int result =  ExecuteSqlTran(tran, strSql);
                if (result > 0)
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
				strSql.Append("delete from SupplierStock ");
				strSql.Append(" where Id=@Id ");
				SqlParameter[] prams = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16)			};
				prams[0].Value = Id;

                int result = ExecuteSqlTran(tran, strSql.ToString(), prams);
                if (result > 0)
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
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from SupplierStock ");
                // ids goes into IN (...) as raw SQL, so Guid values must be quoted and
                // comma-separated. An empty ids gives "in ()", which fails, and the method returns
                // false.
                strSql.Append(" where ID in (" + ids + ")  ");
                int result = ExecuteSqlTran(tran, strSql.ToString());
                if (result > 0)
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
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from SupplierStock ");
                // The text passes through string.Format twice. The outer call treats the finished
                // clause as a format string, so a literal { or } in where throws FormatException,
                // and the method returns 0.
                strSql.Append(string.Format(string.Format(" where {0} ", where), new object[0]));
                // Returns the number of deleted rows. The value is 0 both when nothing matched and
                // after a handled exception.
                return ExecuteSqlTran(tran, strSql.ToString());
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
		public virtual BraveRel.Model.SupplierStock GetModel(Guid Id)
		{			
			try
			{
				StringBuilder strSql=new StringBuilder();
				// The explicit column list must match the names read below. A name missing from
				// the result set makes the row indexer throw, and GetModel returns null.
				strSql.Append("select Id, ManufacturersId, CustomerId, RoomId, ProductId, StockQty, FactQty, SafeQty, HighQty, LowQty, Price, State, Remark, UpdateTime, CreateTime, Release, InTransitQty, CustomSafeQty  ");
				strSql.Append("  from SupplierStock ");
				strSql.Append(" where Id=@Id ");
				SqlParameter[] prams = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16)			};
				prams[0].Value = Id;

				// The model is created before the query and discarded when no row comes back.
				BraveRel.Model.SupplierStock model=new BraveRel.Model.SupplierStock();
				DataSet ds=Query(strSql.ToString(),prams);
				if(ds.Tables[0].Rows.Count>0)
				{
					// NULL columns arrive as DBNull with ToString() "", so each check leaves the
					// field at its default instead of parsing empty text.
					if(ds.Tables[0].Rows[0]["Id"].ToString()!="")
					{
						model.Id= Guid.Parse(ds.Tables[0].Rows[0]["Id"].ToString());
					}
					if(ds.Tables[0].Rows[0]["ManufacturersId"].ToString()!="")
					{
						model.ManufacturersId= Guid.Parse(ds.Tables[0].Rows[0]["ManufacturersId"].ToString());
					}
					if(ds.Tables[0].Rows[0]["CustomerId"].ToString()!="")
					{
						model.CustomerId= Guid.Parse(ds.Tables[0].Rows[0]["CustomerId"].ToString());
					}
					if(ds.Tables[0].Rows[0]["RoomId"].ToString()!="")
					{
						model.RoomId= Guid.Parse(ds.Tables[0].Rows[0]["RoomId"].ToString());
					}
					if(ds.Tables[0].Rows[0]["ProductId"].ToString()!="")
					{
						model.ProductId=long.Parse(ds.Tables[0].Rows[0]["ProductId"].ToString());
					}
					if(ds.Tables[0].Rows[0]["StockQty"].ToString()!="")
					{
						model.StockQty=decimal.Parse(ds.Tables[0].Rows[0]["StockQty"].ToString());
					}
					if(ds.Tables[0].Rows[0]["FactQty"].ToString()!="")
					{
						model.FactQty=decimal.Parse(ds.Tables[0].Rows[0]["FactQty"].ToString());
					}
					if(ds.Tables[0].Rows[0]["SafeQty"].ToString()!="")
					{
						model.SafeQty=decimal.Parse(ds.Tables[0].Rows[0]["SafeQty"].ToString());
					}
					if(ds.Tables[0].Rows[0]["HighQty"].ToString()!="")
					{
						model.HighQty=decimal.Parse(ds.Tables[0].Rows[0]["HighQty"].ToString());
					}
					if(ds.Tables[0].Rows[0]["LowQty"].ToString()!="")
					{
						model.LowQty=decimal.Parse(ds.Tables[0].Rows[0]["LowQty"].ToString());
					}
					if(ds.Tables[0].Rows[0]["Price"].ToString()!="")
					{
						model.Price=decimal.Parse(ds.Tables[0].Rows[0]["Price"].ToString());
					}
					if(ds.Tables[0].Rows[0]["State"].ToString()!="")
					{
						model.State=int.Parse(ds.Tables[0].Rows[0]["State"].ToString());
					}
					// Remark is read without a check, so a NULL column becomes an empty string.
					model.Remark=ds.Tables[0].Rows[0]["Remark"].ToString();
					if(ds.Tables[0].Rows[0]["UpdateTime"].ToString()!="")
					{
						model.UpdateTime=DateTime.Parse(ds.Tables[0].Rows[0]["UpdateTime"].ToString());
					}
					if(ds.Tables[0].Rows[0]["CreateTime"].ToString()!="")
					{
						model.CreateTime=DateTime.Parse(ds.Tables[0].Rows[0]["CreateTime"].ToString());
					}
					if(ds.Tables[0].Rows[0]["Release"].ToString()!="")
					{
						// A bit column comes back as a bool whose ToString() is "True" or "False",
						// matched by the lowercase compare. The "1" test covers values returned as
						// numbers, and any other text sets false.
						if((ds.Tables[0].Rows[0]["Release"].ToString()=="1")||(ds.Tables[0].Rows[0]["Release"].ToString().ToLower()=="true"))
						{
						model.Release=true;
						}
						else
						{
							model.Release=false;
						}
					}
					if(ds.Tables[0].Rows[0]["InTransitQty"].ToString()!="")
					{
						model.InTransitQty=decimal.Parse(ds.Tables[0].Rows[0]["InTransitQty"].ToString());
					}
					if(ds.Tables[0].Rows[0]["CustomSafeQty"].ToString()!="")
					{
						model.CustomSafeQty=decimal.Parse(ds.Tables[0].Rows[0]["CustomSafeQty"].ToString());
					}

					return model;
				}
				else
				{
					// null means no row has this Id; a handled exception also returns null.
					return null;
				}
			}
			catch(Exception ex)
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
				StringBuilder strSql=new StringBuilder();
				strSql.Append("select * ");
				strSql.Append(" FROM SupplierStock ");
				// Whitespace-only strWhere returns every row. A null strWhere throws in Trim, and
				// the method returns null.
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
		public virtual DataTable GetList(int top,string fileNames, string strWhere,string orderBy)
		{
			try
			{
				StringBuilder strSql=new StringBuilder();
				strSql.Append("select ");
				// top of 0 or less drops the TOP clause and returns all matching rows. For
				// example, top 5 with fileNames "Id,StockQty" gives "select  top 5 Id,StockQty
				// FROM  SupplierStock ".
				if(top>0)
				{
					strSql.Append(" top "+top);
				}
				strSql.Append(" "+fileNames+" FROM  SupplierStock ");
				if(strWhere.Trim()!="")
				{
					strSql.Append(" where "+strWhere);
				}
				// orderBy is always appended, so it must be a valid sort expression; an empty
				// value makes the query fail and return null.
				strSql.Append(" order by " + orderBy );
				return Query(strSql.ToString()).Tables[0];
			}
			catch(Exception ex)
			{
				ExceptionHandler.HandleException(ex);
				return null;		
			}
		}
		/// <summary>
		/// 分页获取数据列表
		/// </summary>
		public virtual DataTable GetList(string strWhere,string orderBy, int pageSize, int pageIndex, out int Counts)
		{
			try
			{
				// Paging and the total count are produced by BaseDal.GetListByPager over all
				// columns.
				return GetListByPager("SupplierStock","*",strWhere,orderBy,pageSize,pageIndex, out Counts);
                
			}
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                // Counts must be assigned before leaving through the catch, so it is set to zero
                // with the null table.
                Counts = 0;
                return null;
            }
		}
        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public virtual DataTable GetList(string fldName,string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                // fldName replaces "*" as the select list passed to the pager.
                return GetListByPager("SupplierStock", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);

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
