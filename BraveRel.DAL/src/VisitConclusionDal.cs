/*
 * Records a visit conclusion and queries conclusions and plans. AddConclusion runs four steps on
 * one connection and one SqlTransaction: insert the conclusion, mark its visit record, mark the
 * linked plan, and optionally add the next plan with its record. Any failing step rolls everything
 * back and returns false. The VisitRecords and VisitPlan helpers are created per call with the
 * same database name and run on the caller's transaction. The query methods either build SQL from
 * caller filters or call a stored procedure, and they log failures and return null.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using BraveRel.Model;
using BraveRel.Comm;

namespace BraveRel.DAL
{
    public class VisitConclusionDal : VisitConclusion
    {
        private BaseDal baseDal;
        private VisitRecords visitRecordsDal;
        private VisitPlan visitPlanDal;
        public VisitConclusionDal() : base()
        {
        }


        public VisitConclusionDal(string dbName) : base(dbName)
        {
           
        }

        /// <summary>
        /// result stays true unless an exception is caught; each failing step rolls back and
        /// returns false on its own, so Commit is reached only when every step passed.
        /// </summary>
        public bool AddConclusion(Model.VisitConclusion item, Model.VisitPlan plan, Model.VisitRecords record)
        {
            bool result = true;
            baseDal = new BaseDal(_dbName);
            visitRecordsDal = new VisitRecords(_dbName);
            visitPlanDal = new VisitPlan(_dbName);
            using (SqlConnection conn = new SqlConnection(baseDal.ConnectionString))
            {
                conn.Open();
                SqlTransaction trans = conn.BeginTransaction();
                try
                {
                    //1.新增小结
                    if (!base.Add(item, trans))
                    {
                        trans.Rollback();
                        return false;
                    }

                    #region 拜访计划更新
                    SqlParameter[] parameters ={ new SqlParameter("@RecordId", SqlDbType.UniqueIdentifier) };
                    parameters[0].Value = item.VisitRecordId;

                    //2.真实拜访表更新
                    if (visitRecordsDal.ExecuteSqlTran(trans, "UPDATE VisitRecords SET VisitState = 3 WHERE Id = @RecordId ", parameters) < 1)
                    {
                        trans.Rollback();
                        return false;
                    }

                    // A fresh parameter array is built because a SqlParameter already held by one
                    // command's collection cannot be added to another.
                    SqlParameter[] parameterPlans ={ new SqlParameter("@RecordId", SqlDbType.UniqueIdentifier) };
                    parameterPlans[0].Value = item.VisitRecordId;

                    //3.计划拜访表更新
                    if (visitPlanDal.ExecuteSqlTran(trans, "UPDATE VisitPlan SET IsVisit = 2 WHERE Id = (select PlanId from VisitRecords where Id = @RecordId) ", parameterPlans) < 0)
                    {
                        trans.Rollback();
                        return false;
                    }

                    //4. 生成下次拜访计划以及对应的拜访记录
                    if (plan.VisitTime != TimeHelper.SqlMinTime&&plan.VisitTime != System.DateTime.MinValue)
                    {
                        if (!visitPlanDal.Add(plan, trans))
                        {
                            trans.Rollback();
                            return false;
                        }

                        if (!visitRecordsDal.Add(record, trans))
                        {
                            trans.Rollback();
                            return false;
                        }
                    }
                    #endregion
                        trans.Commit();
                }
                catch (Exception ex)
                {
                    // The exception is logged and reported as false, not rethrown.
                    result = false;
                    trans.Rollback();
                    ExceptionHandler.HandleException(ex);
                }
            }
            return result;
        }




        /// <summary>
        /// 查询小结
        /// </summary>
        /// <param name="whereStr"></param>
        /// <returns></returns>
        public DataTable QueryConclusion(string whereStr)
        {
            string strSql = @"SELECT * FROM(SELECT vc.*,
                              u.CustomerName,
                              u.Province as [CustomerProvince],
                              u.City as [CustomerCity],
                              u.Area as [CustomerArea],
                              u.ParentId as [CustomerParentId],
                              u.Address as [CustomerAddress]
                              FROM VisitConclusion vc
                              LEFT JOIN CustomerData u ON vc.VisitCustomerId = u.Id)t
                              WHERE 1=1 ";

            // whereStr follows "WHERE 1=1 ", so it must be empty or start with a connector such as
            // " AND CustomerCity = ..."; the outer select lets it use the aliased customer
            // columns.
            strSql += whereStr;
            strSql += " ORDER BY CreateTime desc ";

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
                // Parameters are bound to the procedure by name; @Counts is an output parameter
                // whose value comes back through Counts.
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
                // Runs Proc_GetVisitPlan with the paging and filter values taken from page and
                // returns its first table; on failure Counts is 0 and null is returned.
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
