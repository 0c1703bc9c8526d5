/*
 * Data access for visit plans, with each multi-row write kept inside one SqlTransaction. AddPlan
 * inserts plans and then visit records. UpdateList updates a batch of plans. DeletePlan removes a
 * plan and the visit records pointing at it. In each write, the first failure rolls back
 * everything and returns false, and a caught exception is logged and also gives false. BaseDal
 * supplies the connection string, and the helpers are rebuilt on every call with _dbName.
 * QueryPlan returns plans joined to customer and record data, either through a filter string or
 * through a paging stored procedure.
 */
using System;
using System.Data.SqlClient;
using BraveRel.Model;
using BraveRel.Comm;
using System.Data;

namespace BraveRel.DAL
{
    public class VisitPlanDal : VisitPlan
    {
        private BaseDal baseDal;
        private VisitRecords visitRecordsDal;
        public VisitPlanDal() : base()
        {
        }


        public VisitPlanDal(string dbName) : base(dbName)
        {
           
        }

        /// <summary>
        /// All plans are inserted before any record. Empty lists commit nothing and return true; a
        /// null list throws inside the try, so the work is rolled back and false is returned.
        /// </summary>
        public bool AddPlan(System.Collections.Generic.List<Model.VisitPlan> plans, System.Collections.Generic.List<Model.VisitRecords> records)
        {
            bool result = true;
            baseDal = new BaseDal(_dbName);
            visitRecordsDal = new VisitRecords(_dbName);
            using (SqlConnection conn = new SqlConnection(baseDal.ConnectionString))
            {
                conn.Open();
                SqlTransaction trans = conn.BeginTransaction();
                try
                {
                    //1.新增计划
                    foreach (Model.VisitPlan item in plans)
                    {
                        // base.Add inserts through the inherited VisitPlan class on the shared
                        // transaction; a false result ends the method before any record is
                        // written.
                        if (!base.Add(item, trans))
                        {
                            trans.Rollback();
                            return false;
                        }
                    }

                    //2.新增visitRecords
                    foreach (Model.VisitRecords item in records)
                    {
                        if (!visitRecordsDal.Add(item, trans))
                        {
                            trans.Rollback();
                            return false;
                        }
                    }

                    trans.Commit();
                }
                catch (Exception ex)
                {
                    result = false;
                    trans.Rollback();
                    ExceptionHandler.HandleException(ex);
                }
            }
            return result;
        }

        /// <summary>
        /// Applies each plan's update in list order; one failed update undoes those already
        /// applied. An empty list returns true.
        /// </summary>
        public bool UpdateList(System.Collections.Generic.List<Model.VisitPlan> plans)
        {
            bool result = true;
            baseDal = new BaseDal(_dbName);
            visitRecordsDal = new VisitRecords(_dbName);
            using (SqlConnection conn = new SqlConnection(baseDal.ConnectionString))
            {
                conn.Open();
                SqlTransaction trans = conn.BeginTransaction();
                try
                {
                    //1.更新plan
                    foreach (Model.VisitPlan item in plans)
                    {
                        if (!base.Update(item, trans))
                        {
                            trans.Rollback();
                            return false;
                        }
                    }

                    trans.Commit();
                }
                catch (Exception ex)
                {
                    result = false;
                    trans.Rollback();
                    ExceptionHandler.HandleException(ex);
                }
            }
            return result;
        }

        public bool DeletePlan(long id)
        {
            bool result = true;
            baseDal = new BaseDal(_dbName);
            visitRecordsDal = new VisitRecords(_dbName);
            using (SqlConnection conn = new SqlConnection(baseDal.ConnectionString))
            {
                conn.Open();
                SqlTransaction trans = conn.BeginTransaction();
                try
                {
                    //1.删除计划
                    if (!Delete(id, trans))
                    {
                        trans.Rollback();
                        return false;
                    }
                    //2.批量删除真实拜访记录
                    baseDal.ExecuteSqlTran(trans, "DELETE FROM VisitRecords where PlanId = "+id);
                    trans.Commit();
                }
                catch (Exception ex)
                {
                    result = false;
                    trans.Rollback();
                    ExceptionHandler.HandleException(ex);
                }
            }
            return result;
        }



        /// <summary>
        /// 查询计划
        /// </summary>
        /// <param name="whereStr"></param>
        /// <returns></returns>
        public DataTable QueryPlan(string whereStr)
        {
            // The LEFT JOINs keep plans with no customer or no visit record (their joined columns
            // are null), and a plan with several VisitRecords rows appears once per row.
            string strSql = @"SELECT * FROM(SELECT vp.*,
                              u.CustomerName,
                              u.Province as [CustomerProvince],
                              u.City as [CustomerCity],
                              u.Area as [CustomerArea],
                              u.Address as [CustomerAddress],
                              vr.VisitTime as [RealVisitTime]
                              FROM VisitPlan vp
                              LEFT JOIN CustomerData u ON vp.VisitCustomerId = u.Id
                              LEFT JOIN VisitRecords vr ON vp.Id = vr.PlanId
                              )t WHERE 1=1 ";

            // whereStr follows "WHERE 1=1 ", so it must be empty or begin with " AND ..."; it can
            // filter on derived names such as RealVisitTime or CustomerCity.
            strSql += whereStr;
            // VisitTime here is the plan's own column from vp.*, because the record's visit time
            // is renamed RealVisitTime.
            strSql += " ORDER BY VisitTime asc ";

            return this.Query(strSql).Tables[0];
        }

        #region 存储过程查询
        /// <summary>
        /// 分页查询计划（存储过程）
        /// </summary>
        /// <param name="page"></param>
        /// <param name="Counts"></param>
        /// <returns></returns>
        public DataTable QueryPlan(CommonPageParameter page, out int Counts)
        {
            try
            {
                Counts = 0;
                // Values come from page; @Counts is marked Output and its value is handed back
                // through Counts.
                SqlParameter[] sqlPar = {
                                            new SqlParameter("@pageIndex",SqlDbType.Int),
                                            new SqlParameter("@pageSize",SqlDbType.Int),
                                            new SqlParameter("@strWhere",SqlDbType.VarChar,1000000),
                                            new SqlParameter("@orderBy",SqlDbType.NVarChar),
                                            new SqlParameter("@@orderByField",SqlDbType.NVarChar),
                                            new SqlParameter("@Counts",SqlDbType.Int)
                                          };
                sqlPar[0].Value = page.PageIndex;
                sqlPar[1].Value = page.PageSize;
                sqlPar[2].Value = page.strWhere;
                sqlPar[3].Value = page.OrderBy;
                sqlPar[4].Value = page.OrderByField;
                sqlPar[5].Direction = ParameterDirection.Output;
                // Returns the procedure's first table; on any failure Counts is reset to 0 and
                // null is returned.
                DataSet ds = RunProcedure("Proc_GetVisitPlan", sqlPar, "ds", out Counts);
                return ds.Tables[0];
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                Counts = 0;
                return null;
            }
        }

        #endregion
    }
}
