/*
 * Data access for units (UnitData) and the multi-level unit rows attached to them. Writes that
 * touch both tables open one connection and one SqlTransaction, then pass that transaction to this
 * class's own Add or Delete and to the MultiLevelUnitDal helper, so both tables commit or roll
 * back together. Read methods build SQL text from caller-supplied filter strings. They log
 * failures through ExceptionHandler and return null or an empty list instead of throwing. The
 * keyed constructor passes the same database key to the base class and the helpers.
 */
namespace BraveRel.DAL
{
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using System.Text;
    using BraveRel.Comm;
    using BraveRel.Model;
    using System.Collections.Generic;
    using System.Linq;
    using System.Web;
    using BraveRel.Redis;
    
    /// <summary>
    /// 数据访问类:UnitData
    /// </summary>
    public class UnitDataDal : UnitData
    {              
        /// <summary>
        /// Helper for the MultiLevelUnit table; it receives the transaction opened here, so its
        /// inserts and deletes join the same unit of work.
        /// </summary>
        private MultiLevelUnitDal mlUnitDal;
        private UnitData unitDal;
		private string _dbName;
        public UnitDataDal() 
        {	
			mlUnitDal = new MultiLevelUnitDal();
            unitDal = new UnitData();
        }

        /// <summary>
        /// Gives the base class and both helpers the same database key, so every statement in one
        /// call targets the same database.
        /// </summary>
        public UnitDataDal(string dbkey) : base(dbkey)
        {
			_dbName = dbkey;
            mlUnitDal = new MultiLevelUnitDal(_dbName);
            unitDal = new UnitData(_dbName);
        }

        /// <summary>
        /// Moves a unit to the front of the sort order. The batch first adds 1 to orderIndex on
        /// every UnitData row, then sets the chosen row to 0. For example, rows at 0, 1, 2 with the
        /// target at 2 become 1, 2, 0, so the target sorts first and the others keep their relative
        /// order.
        /// </summary>
        public bool UpdateSort(long id)
        {
            var strSql = new StringBuilder();
            strSql.Append(@"
            UPDATE UnitData SET orderIndex = orderIndex + 1  
            UPDATE UnitData SET orderIndex = 0 WHERE id = @id");
            SqlParameter[] parameters =
           {
                new SqlParameter("@id", SqlDbType.BigInt)
            };
            parameters[0].Value = id;
            
            return ExecuteSql(strSql.ToString(), parameters)>0;
        }

        /// <summary>
        /// 获取机构列表，包含多级单位
        /// </summary>
        /// <param name="strWhere"></param>
        /// <returns></returns>
        public DataTable GetListFromView(string strWhere)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("SELECT * ");
                strSql.Append(" FROM [View_Unit_MultiLevelUnit] ");
                // A null or empty filter reads the whole view; otherwise the text is appended
                // verbatim after WHERE, so it must be a complete SQL condition.
                if (!string.IsNullOrEmpty(strWhere))
                {
                    strSql.Append(" WHERE " + strWhere);
                }
                return this.Query(strSql.ToString()).Tables[0];
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return null;
            }
        }
        /// <summary>
        /// 新增单位和多级单位
        /// </summary>
        /// <param name="item">单位model</param>
        /// <param name="mlList">多级单位集合</param>
        /// <returns>是否添加成功</returns>
        public bool AddWithMultiLevel(Model.UnitData item, List<Model.MultiLevelUnit> mlList)
        {
            bool isSucess = false;
            using (SqlConnection conn = new SqlConnection(ConnectionString))
            {
                conn.Open();
                using (SqlTransaction tran = conn.BeginTransaction())
                {
                    try
                    {
                        // The return values of these inserts are not tested: the transaction
                        // commits unless one of them throws, and any exception, including one from
                        // a null mlList, rolls back everything written so far.
                        this.Add(item,tran);//添加单位

                        for (int i = 0; i < mlList.Count; i++)//添加多级单位
                        {
                            mlUnitDal.Add(mlList[i], tran);
                        }

                        tran.Commit();
                        isSucess = true;
                    }
                    catch (Exception ex)
                    {
                        ExceptionHandler.HandleException(ex);
                        tran.Rollback();
                    }                   
                }
                conn.Close();
            }
            return isSucess;
        }
        /// <summary>
        /// 新增单位和多级单位
        /// </summary>
        /// <param name="item">单位model</param>
        /// <param name="mlList">多级单位集合</param>
        /// <returns>是否添加成功</returns>
        public bool AddWithMultiLevelBulkCopy(Model.UnitData item, List<Model.MultiLevelUnit> mlList)
        {
            // Unlike AddWithMultiLevel, this variant checks each result and writes all multi-level
            // rows in one batch call instead of one insert per row.
            bool isSucess = false;
            using (SqlConnection conn = new SqlConnection(ConnectionString))
            {
                conn.Open();
                using (SqlTransaction tran = conn.BeginTransaction())
                {
                    try
                    {
                        isSucess = this.Add(item, tran);//添加单位

                        // Multi-level rows are written only when the unit insert succeeded; a null
                        // or empty list leaves the unit insert alone to decide commit or rollback.
                        if (mlList != null&&mlList.Count>0&&isSucess)
                        {
                            // The list becomes a DataTable whose rows go to the MultiLevelUnit
                            // table through ExecuteSqlBatchTran on the same transaction.
                            var dt = DataTableHelper.ListToDataTable(mlList);                           
                            isSucess = ExecuteSqlBatchTran(dt, "MultiLevelUnit",tran);
                        }
                        if (isSucess)
                        {
                            tran.Commit();
                        }
                        else
                        {
                            tran.Rollback();
                        }
                    }
                    catch (Exception ex)
                    {
                        // Reset because isSucess may already be true from the unit insert when the
                        // batch step throws.
                        isSucess = false;
                        ExceptionHandler.HandleException(ex);
                        tran.Rollback();
                    }
                }
                conn.Close();
            }
            return isSucess;
        }
        /// <summary>
        /// 删除单位和多级单位
        /// </summary>
        /// <param name="id">单位ID</param>
        /// <returns>是否删除成功</returns>
        public bool DeleteWithMultiLevel(long id)
        {
            bool isSucess = false;
            using (SqlConnection conn = new SqlConnection(ConnectionString))
            {
                conn.Open();
                using (SqlTransaction tran = conn.BeginTransaction())
                {
                    try
                    {
                        // The unit row is deleted first, then every multi-level row whose
                        // ManuUnitId equals it; id is a long, so the filter is plain digits, e.g.
                        // [ManuUnitId]=42. An exception from either step rolls back both.
                        this.Delete(id,tran);//删除机构
                        mlUnitDal.DeleteByWhere(string.Format("[ManuUnitId]={0}",id), tran);//删除机构关联的多级单位
                        tran.Commit();
                        isSucess = true;
                    }
                    catch (Exception ex)
                    {
                        ExceptionHandler.HandleException(ex);
                        tran.Rollback();
                    }

                }
                conn.Close();
            }
            return isSucess;
        }
        /// <summary>
        /// 获取符合条件的机构排序最大值
        /// </summary>
        /// <returns>最大值</returns>
		public int GetOrderIndexMax(string wheres)
		{
            return GetIntMax("UnitData", "OrderIndex", wheres);
		}
        /// <summary>
		/// 获得数据列表
		/// </summary>
		public IList<Model.UnitData> GetList(string strWhere, SqlTransaction tran)
		{
            // Created before the try so a failed query, or a null strWhere whose Trim throws,
            // still yields an empty list rather than null.
            IList<Model.UnitData> items = new List<Model.UnitData>();
			try
			{
				System.Text.StringBuilder strSql=new System.Text.StringBuilder();
				strSql.Append("select * ");
				strSql.Append(" FROM UnitData ");
				if(strWhere.Trim()!="")
				{
					strSql.Append(" where "+strWhere);
				}
				// QueryTran runs on the given transaction, so rows that transaction wrote but has
				// not committed are visible.
				items = DataTableHelper.DataTableToList<Model.UnitData>(
					this.QueryTran(strSql.ToString(),tran).Tables[0]);
			}
            catch (Exception ex)
			{
				ExceptionHandler.HandleException(ex);
			}
			return items;
		}

        /// <summary>
		/// 得到一个对象实体
		/// </summary>
		public Model.UnitData GetModel(long Id, SqlTransaction trans)
		{
            if(trans==null)
            {
                return this.GetModel(Id);
            }
            // Looks up by Id inside the transaction and returns the first match; null when none
            // matches or the query failed, since GetList then returns an empty list.
            var dt = this.GetList(string.Format("Id={0}", Id), trans);
            if(dt != null && dt.Count > 0)
            {
                return dt[0];
            }
            return null;
		}
    }    
}
