/*
 * Reads and writes rows of the PromotionData table. Each row describes a promotion for one
 * ProductId and UnitId under a manufacturer Guid, with a begin and end time, state, category, id
 * lists for levels, areas and customers, and several bit flags. Methods assemble SQL text and bind
 * typed SqlParameter values where the input is a model or a key. They run it through helpers
 * inherited from BaseDal: Exists, ExecuteSqlTran, Query and GetListByPager. Each overload lacking
 * a SqlTransaction forwards null to its transaction overload, so callers can group writes.
 * Failures are handed to BraveRel.Comm.ExceptionHandler and turned into false, 0 or null, the same
 * values that signal no matching row.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using BraveRel.Model;

namespace BraveRel.DAL
{
    /// <summary>
    /// 数据访问类:PromotionData
    /// </summary>
    public class PromotionData : BaseDal
    {
        
		/// <summary>
		/// 构造函数
		/// </summary>
        public PromotionData()
        { }
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dbname"></param>
        public PromotionData(string dbname)
            : base(dbname)
        { }
        #region  方法
        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public virtual bool Exists(long Id, SqlTransaction tran = null)
        {
              // Binds Id as a BigInt and hands the count(1) query plus the optional transaction to
              // the inherited Exists. An exception is passed to the handler and reported as false.
              try
              {
                  StringBuilder strSql = new StringBuilder();
                  strSql.Append("select count(1) from PromotionData");
                  strSql.Append(" where ");
                  strSql.Append(" Id = @Id  ");
                  SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                  parameters[0].Value = Id;

                  return Exists(tran, strSql.ToString(), parameters);
              }
              catch (Exception e)
              {
                  BraveRel.Comm.ExceptionHandler.HandleException(e);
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
                  strSql.Append("select count(1) from PromotionData");
                  // A whitespace-only where counts the whole table, while a null where throws at
                  // Trim and yields false through the catch. The condition is used exactly as
                  // written, for example "ProductId = 12 and Release = 1".
                  if (where.Trim() != "")
                  {
                      strSql.Append(" where "+where);
                  }
                  return Exists(strSql.ToString(), null);
              }
              catch (Exception e)
              {
                  BraveRel.Comm.ExceptionHandler.HandleException(e);
                  return false;
              }
		}
        
        
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Add(Model.PromotionData model)
		{
		    // Forwards with a null transaction to the overload that performs the insert.
		    return Add(model, null);
		}
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(Model.PromotionData model, SqlTransaction tran)
        {
              try
              {
                  // Twenty columns are inserted, including CreateTime and UpdateTime taken from
                  // the model. The column list, placeholders, parameter array and index
                  // assignments share one order and must be edited together.
                  StringBuilder strSql = new StringBuilder();
                  strSql.Append("insert into PromotionData(");
                  strSql.Append("Id,ManufacturersId,ActivityId,SalesType,ProductId,UnitId,Name,BeginTime,EndTime,State,LevelIds,AttributionAreaIds,CustomerIds,Category,IsLadder,CreateTime,UpdateTime,Release,IsFirstSingle,PromotionMainId");
                  strSql.Append(") values (");
                  strSql.Append("@Id,@ManufacturersId,@ActivityId,@SalesType,@ProductId,@UnitId,@Name,@BeginTime,@EndTime,@State,@LevelIds,@AttributionAreaIds,@CustomerIds,@Category,@IsLadder,@CreateTime,@UpdateTime,@Release,@IsFirstSingle,@PromotionMainId");
                  strSql.Append(") ");


                  // An NVarChar size of -1 declares nvarchar(max), so the three id-list strings
                  // have no length limit on the parameter. Name is declared with a size of 50.
                  SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@ActivityId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@SalesType", SqlDbType.Int,4),
					new SqlParameter("@ProductId", SqlDbType.BigInt,8),
					new SqlParameter("@UnitId", SqlDbType.BigInt,8),
					new SqlParameter("@Name", SqlDbType.NVarChar,50),
					new SqlParameter("@BeginTime", SqlDbType.DateTime),
					new SqlParameter("@EndTime", SqlDbType.DateTime),
					new SqlParameter("@State", SqlDbType.Int,4),
					new SqlParameter("@LevelIds", SqlDbType.NVarChar,-1),
					new SqlParameter("@AttributionAreaIds", SqlDbType.NVarChar,-1),
					new SqlParameter("@CustomerIds", SqlDbType.NVarChar,-1),
					new SqlParameter("@Category", SqlDbType.Int,4),
					new SqlParameter("@IsLadder", SqlDbType.Bit,1),
					new SqlParameter("@CreateTime", SqlDbType.DateTime),
					new SqlParameter("@UpdateTime", SqlDbType.DateTime),
					new SqlParameter("@Release", SqlDbType.Bit,1),
					new SqlParameter("@IsFirstSingle", SqlDbType.Bit,1),
					new SqlParameter("@PromotionMainId", SqlDbType.UniqueIdentifier,16)};
                  // Index i here must match position i in the array above; for example, index 6 is
                  // Name and index 15 is CreateTime. Inserting a parameter therefore means
                  // renumbering every later line.
                  parameters[0].Value = model.Id;
                  parameters[1].Value = model.ManufacturersId;
                  parameters[2].Value = model.ActivityId;
                  parameters[3].Value = model.SalesType;
                  parameters[4].Value = model.ProductId;
                  parameters[5].Value = model.UnitId;
                  parameters[6].Value = model.Name;
                  parameters[7].Value = model.BeginTime;
                  parameters[8].Value = model.EndTime;
                  parameters[9].Value = model.State;
                  parameters[10].Value = model.LevelIds;
                  parameters[11].Value = model.AttributionAreaIds;
                  parameters[12].Value = model.CustomerIds;
                  parameters[13].Value = model.Category;
                  parameters[14].Value = model.IsLadder;
                  parameters[15].Value = model.CreateTime;
                  parameters[16].Value = model.UpdateTime;
                  parameters[17].Value = model.Release;
                  parameters[18].Value = model.IsFirstSingle;
                  parameters[19].Value = model.PromotionMainId;

                  // True when the insert affected at least one row; false when it affected none or
                  // an exception was handled.
                  if (ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
                  {
                      return true;
                  }
                  else
                 {
                     return false;
                 }
              }
              catch (Exception e)
              {
                  BraveRel.Comm.ExceptionHandler.HandleException(e);
                 return  false;
              }
        }


		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(Model.PromotionData model)
		{
		    // Forwards with a null transaction; the overload below decides what is written and
		    // which row is matched.
		    return Update(model, null);
		}

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(Model.PromotionData model, SqlTransaction tran)
        {
              try
              {
                  // CreateTime is absent from both the SET list and the parameters, so an update
                  // keeps the stored creation time whatever the model holds.
                  StringBuilder strSql = new StringBuilder();
                  strSql.Append("update PromotionData set ");
                                        strSql.Append(" Id = @Id , ");
                      strSql.Append(" ManufacturersId = @ManufacturersId , ");
                      strSql.Append(" ActivityId = @ActivityId , ");
                      strSql.Append(" SalesType = @SalesType , ");
                      strSql.Append(" ProductId = @ProductId , ");
                      strSql.Append(" UnitId = @UnitId , ");
                      strSql.Append(" Name = @Name , ");
                      strSql.Append(" BeginTime = @BeginTime , ");
                      strSql.Append(" EndTime = @EndTime , ");
                      strSql.Append(" State = @State , ");
                      strSql.Append(" LevelIds = @LevelIds , ");
                      strSql.Append(" AttributionAreaIds = @AttributionAreaIds , ");
                      strSql.Append(" CustomerIds = @CustomerIds , ");
                      strSql.Append(" Category = @Category , ");
                      strSql.Append(" IsLadder = @IsLadder , ");
                      strSql.Append(" UpdateTime = @UpdateTime , ");
                      strSql.Append(" Release = @Release , ");
                      strSql.Append(" IsFirstSingle = @IsFirstSingle , ");
                      strSql.Append(" PromotionMainId = @PromotionMainId  ");
                      strSql.Append(" where ");
                      // The row is matched on Id, ManufacturersId and ProductId together, and the
                      // same three values are written back in SET, so none of them can be changed
                      // here. A model whose ManufacturersId or ProductId differs from the stored
                      // row matches nothing, and the call returns false.
                      strSql.Append(" Id = @Id and  ");
                      strSql.Append(" ManufacturersId = @ManufacturersId and  ");
                      strSql.Append(" ProductId = @ProductId  ");
                  // This array has nineteen entries because CreateTime is left out, so its indexes
                  // differ from those in the insert from UpdateTime onward.
                  SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@ActivityId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@SalesType", SqlDbType.Int,4),
					new SqlParameter("@ProductId", SqlDbType.BigInt,8),
					new SqlParameter("@UnitId", SqlDbType.BigInt,8),
					new SqlParameter("@Name", SqlDbType.NVarChar,50),
					new SqlParameter("@BeginTime", SqlDbType.DateTime),
					new SqlParameter("@EndTime", SqlDbType.DateTime),
					new SqlParameter("@State", SqlDbType.Int,4),
					new SqlParameter("@LevelIds", SqlDbType.NVarChar,-1),
					new SqlParameter("@AttributionAreaIds", SqlDbType.NVarChar,-1),
					new SqlParameter("@CustomerIds", SqlDbType.NVarChar,-1),
					new SqlParameter("@Category", SqlDbType.Int,4),
					new SqlParameter("@IsLadder", SqlDbType.Bit,1),
					new SqlParameter("@UpdateTime", SqlDbType.DateTime),
					new SqlParameter("@Release", SqlDbType.Bit,1),
					new SqlParameter("@IsFirstSingle", SqlDbType.Bit,1),
					new SqlParameter("@PromotionMainId", SqlDbType.UniqueIdentifier,16)};
                  parameters[0].Value = model.Id;
                  parameters[1].Value = model.ManufacturersId;
                  parameters[2].Value = model.ActivityId;
                  parameters[3].Value = model.SalesType;
                  parameters[4].Value = model.ProductId;
                  parameters[5].Value = model.UnitId;
                  parameters[6].Value = model.Name;
                  parameters[7].Value = model.BeginTime;
                  parameters[8].Value = model.EndTime;
                  parameters[9].Value = model.State;
                  parameters[10].Value = model.LevelIds;
                  parameters[11].Value = model.AttributionAreaIds;
                  parameters[12].Value = model.CustomerIds;
                  parameters[13].Value = model.Category;
                  parameters[14].Value = model.IsLadder;
                  // Index 15 is UpdateTime here, whereas in Add index 15 is CreateTime and
                  // UpdateTime is 16. Copying assignment lines between the two methods would bind
                  // wrong values.
                  parameters[15].Value = model.UpdateTime;
                  parameters[16].Value = model.Release;
                  parameters[17].Value = model.IsFirstSingle;
                  parameters[18].Value = model.PromotionMainId;

                  // False can mean that no row matched all three key columns, as well as a handled
                  // error.
                  if (ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
                  {
                      return true;
                  }
                  else
                 {
                     return false;
                 }
              }
              catch (Exception e)
              {
                  BraveRel.Comm.ExceptionHandler.HandleException(e);
                 return  false;
              }
        }

		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(string setAttSql, string where)
		{
		    // Forwards the raw SET and WHERE fragments with a null transaction.
		    return Update(setAttSql,where, null);
		}

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
        {
              try
              {
                  // Both fragments go into the text unchanged: setAttSql "State = 2" and where "Id
                  // = 5" give UPDATE PromotionData  SET State = 2 WHERE Id = 5. An empty where
                  // leaves a bare WHERE, which fails at execution and returns false.
                  string strSql = string.Format("UPDATE PromotionData  SET {0} WHERE {1}", setAttSql, where);

                  if (ExecuteSqlTran(tran, strSql) > 0)
                  {
                      return true;
                  }
                  else
                  {
                      return false;
                  }
              }
              catch (Exception e)
              {
                  BraveRel.Comm.ExceptionHandler.HandleException(e);
                  return false;
              }
        }
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public virtual bool Delete(long Id)
		{
			
            // Forwards with a null transaction to the overload that runs the delete.
            return Delete(Id, null);
		}
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public virtual bool Delete(long Id, SqlTransaction tran)
        {
              try
              {
                  // Deletes by the BigInt key alone, without the extra key columns the model
                  // Update matches on. Returns true when at least one row was removed.
                  StringBuilder strSql = new StringBuilder();
                  strSql.Append("delete from PromotionData ");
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
              catch (Exception e)
              {
                  BraveRel.Comm.ExceptionHandler.HandleException(e);
                 return  false;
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
                  strSql.Append("delete from PromotionData ");
                  // ids is placed inside IN as text, so it must look like "4,8,15". An empty
                  // string gives in (), the SQL fails, and the catch returns false.
                  strSql.Append(" where ID in (" + ids + ")  ");
                  if (ExecuteSqlTran(tran, strSql.ToString()) > 0)
                  {
                      return true;
                  }
                  else
                 {
                     return false;
                 }
              }
              catch (Exception e)
              {
                  BraveRel.Comm.ExceptionHandler.HandleException(e);
                 return  false;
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
                // The where keyword is always written, so an empty condition produces invalid SQL
                // and a handled 0. Otherwise the affected-row count from ExecuteSqlTran is
                // returned as it is.
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from PromotionData ");
                strSql.Append(string.Format($@" where {where} "));
                return ExecuteSqlTran(tran, strSql.ToString());
            }
            catch (Exception e)
            {
                BraveRel.Comm.ExceptionHandler.HandleException(e);
                return 0;
            }
        }

		
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public virtual BraveRel.Model.PromotionData GetModel(long Id)
		{
			
			// Unlike Product_logistics_mid.GetModel, the SQL building also sits inside the try, so
			// any failure here returns null, the same as a missing Id.
			try {
				  
                  StringBuilder strSql = new StringBuilder();
                  strSql.Append("select Id, ManufacturersId, ActivityId, SalesType, ProductId, UnitId, Name, BeginTime, EndTime, State, LevelIds, AttributionAreaIds, CustomerIds, Category, IsLadder, CreateTime, UpdateTime, Release, IsFirstSingle, PromotionMainId  ");
                  strSql.Append("  from PromotionData ");
                  strSql.Append(" where Id=@Id ");
                  SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                  parameters[0].Value = Id;

                  BraveRel.Model.PromotionData model=new BraveRel.Model.PromotionData();
                  DataSet ds = Query(strSql.ToString(), parameters);

                  // Only the first row is read; an empty result returns null, not an empty model.
                  if (ds.Tables[0].Rows.Count > 0)
                  {
                     													  // Columns whose ToString is empty, which is how a
                     													  // database NULL appears, are skipped and leave the
                     													  // model's default value. The remaining columns are
                     													  // parsed from their text.
                     													  if (ds.Tables[0].Rows[0]["Id"].ToString() != "")
                     {
                         model.Id = long.Parse(ds.Tables[0].Rows[0]["Id"].ToString());
                     }
						if (ds.Tables[0].Rows[0]["ManufacturersId"].ToString() != "")
						{
						// Guid columns are rebuilt from their text form with Guid.Parse, and a
						// NULL leaves the model's default Guid in place.
						model.ManufacturersId= Guid.Parse( ds.Tables[0].Rows[0]["ManufacturersId"].ToString());
						}
																if (ds.Tables[0].Rows[0]["ActivityId"].ToString() != "")
					{
					model.ActivityId= Guid.Parse( ds.Tables[0].Rows[0]["ActivityId"].ToString());
					}
																if (ds.Tables[0].Rows[0]["SalesType"].ToString() != "")
					{
						model.SalesType=int.Parse(ds.Tables[0].Rows[0]["SalesType"].ToString());
					}
																if (ds.Tables[0].Rows[0]["ProductId"].ToString() != "")
					{
						model.ProductId=long.Parse(ds.Tables[0].Rows[0]["ProductId"].ToString());
					}
																if (ds.Tables[0].Rows[0]["UnitId"].ToString() != "")
					{
						model.UnitId=long.Parse(ds.Tables[0].Rows[0]["UnitId"].ToString());
					}
																// Name and the three id-list columns are copied
																// without the empty check, so a NULL becomes ""
																// rather than null.
																model.Name= ds.Tables[0].Rows[0]["Name"].ToString();
																if (ds.Tables[0].Rows[0]["BeginTime"].ToString() != "")
					{
						// DateTime columns are rebuilt from their string form with DateTime.Parse,
						// which reads it back under the same current culture that ToString used.
						model.BeginTime=DateTime.Parse(ds.Tables[0].Rows[0]["BeginTime"].ToString());
					}
																if (ds.Tables[0].Rows[0]["EndTime"].ToString() != "")
					{
						model.EndTime=DateTime.Parse(ds.Tables[0].Rows[0]["EndTime"].ToString());
					}
																if (ds.Tables[0].Rows[0]["State"].ToString() != "")
					{
						model.State=int.Parse(ds.Tables[0].Rows[0]["State"].ToString());
					}
																model.LevelIds= ds.Tables[0].Rows[0]["LevelIds"].ToString();
																model.AttributionAreaIds= ds.Tables[0].Rows[0]["AttributionAreaIds"].ToString();
																model.CustomerIds= ds.Tables[0].Rows[0]["CustomerIds"].ToString();
																if (ds.Tables[0].Rows[0]["Category"].ToString() != "")
					{
						model.Category=int.Parse(ds.Tables[0].Rows[0]["Category"].ToString());
					}
																if (ds.Tables[0].Rows[0]["IsLadder"].ToString()!="")
					{
						// A bit column's text is usually "True" or "False"; lowercasing matches
						// "true", "1" is also accepted, and any other text gives false. Release
						// and IsFirstSingle follow the same rule.
						if((ds.Tables[0].Rows[0]["IsLadder"].ToString()=="1")||(ds.Tables[0].Rows[0]["IsLadder"].ToString().ToLower()=="true"))
						{
						model.IsLadder = true;
						}
						else
						{
							model.IsLadder = false;
						}
					}
																if (ds.Tables[0].Rows[0]["CreateTime"].ToString() != "")
					{
						model.CreateTime=DateTime.Parse(ds.Tables[0].Rows[0]["CreateTime"].ToString());
					}
																if (ds.Tables[0].Rows[0]["UpdateTime"].ToString() != "")
					{
						model.UpdateTime=DateTime.Parse(ds.Tables[0].Rows[0]["UpdateTime"].ToString());
					}
																if (ds.Tables[0].Rows[0]["Release"].ToString()!="")
					{
						if((ds.Tables[0].Rows[0]["Release"].ToString()=="1")||(ds.Tables[0].Rows[0]["Release"].ToString().ToLower()=="true"))
						{
						model.Release = true;
						}
						else
						{
							model.Release = false;
						}
					}
																if (ds.Tables[0].Rows[0]["IsFirstSingle"].ToString()!="")
					{
						if((ds.Tables[0].Rows[0]["IsFirstSingle"].ToString()=="1")||(ds.Tables[0].Rows[0]["IsFirstSingle"].ToString().ToLower()=="true"))
						{
						model.IsFirstSingle = true;
						}
						else
						{
							model.IsFirstSingle = false;
						}
					}
																if (ds.Tables[0].Rows[0]["PromotionMainId"].ToString() != "")
					{
					model.PromotionMainId= Guid.Parse( ds.Tables[0].Rows[0]["PromotionMainId"].ToString());
					}
																
						// The model is returned only after every column has been mapped. A parse
						// failure in any column sends control to the catch, which returns null.
						return model;
					}
					else
					{
						return null;
					}
			}
              catch (Exception e)
              {
                  BraveRel.Comm.ExceptionHandler.HandleException(e);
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
                  strSql.Append(" FROM PromotionData ");
                  // A blank strWhere returns all rows and columns. The method returns the first
                  // table of the query result, or null on any error, including a null strWhere
                  // failing at Trim.
                  if(strWhere.Trim()!="")
                  {
                      strSql.Append(" where "+strWhere);
                  }
                  return Query(strSql.ToString()).Tables[0];
              }
              catch (Exception e)
              {
                  BraveRel.Comm.ExceptionHandler.HandleException(e);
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
                  // A top below 1 drops TOP. For top 10, fileNames "Id,Name", strWhere "State=1"
                  // and orderBy "BeginTime desc", the text is select top 10 Id,Name FROM
                  // PromotionData where State=1 order by BeginTime desc.
                  if (top > 0)
                  {
                      strSql.Append(" top " + top);
                  }
                  strSql.Append(" " + fileNames + " FROM  PromotionData ");
                  if (strWhere.Trim() != "")
                  {
                      strSql.Append(" where " + strWhere);
                  }
                  // orderBy is required: the clause is always added, so an empty value makes the
                  // query fail and null is returned.
                  strSql.Append(" order by " + orderBy);
                  return Query(strSql.ToString()).Tables[0];
              }
              catch (Exception e)
              {
                  BraveRel.Comm.ExceptionHandler.HandleException(e);
                  return null;
              }
		}

        /// <summary>
        /// 获得查询分页数据
        /// </summary>
        public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                // Paging goes to the inherited GetListByPager with this table name and * as the
                // column list; the remaining arguments pass through unchanged.
                return GetListByPager("PromotionData", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception e)
            {
                BraveRel.Comm.ExceptionHandler.HandleException(e);
                // Counts is an out parameter and must be assigned before returning, so a failure
                // reports 0 together with a null table.
                Counts = 0;
                return null;
            }
        }
        /// <summary>
        /// 获得查询分页数据
        /// </summary>
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                // Works like the overload above, but with fldName as the selected column list in
                // place of *.
                return GetListByPager("PromotionData", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception e)
            {
                BraveRel.Comm.ExceptionHandler.HandleException(e);
                // Assigned for the same out-parameter reason; 0 together with null marks a handled
                // failure.
                Counts = 0;
                return null;
            }
        }
        #endregion  方法
	}
}
