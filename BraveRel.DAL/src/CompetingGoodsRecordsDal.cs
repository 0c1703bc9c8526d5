/*
 * Data access for competing-goods records. Two paged queries run stored procedures that return one
 * page plus a total count. The write methods group a record with its spec rows in a single SQL
 * transaction. Each write method creates a BaseDal only to get a connection string, opens its own
 * connection, and passes that transaction to the inherited Add, Update or Delete and to the
 * spec-row helper, so the steps commit together or roll back together. Failures go to
 * ExceptionHandler and come back as false, null or a zero count, not as exceptions.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq.Expressions;
using BraveRel.Model;
using BraveRel.Comm;

namespace BraveRel.DAL
{
    public class CompetingGoodsRecordsDal : CompetingGoodsRecords
    {
        #region 公共数据库对象+构造函数
        /// <summary>
        /// Created again by each write method from the current database name. It supplies the
        /// connection string and, when updating, runs the raw spec-row delete inside the
        /// transaction.
        /// </summary>
        private BaseDal baseDal;
        /// <summary>
        /// 字段、属性对象
        /// </summary>
        private CompetingGoodsSpecRecords cgsrDal;
        public CompetingGoodsRecordsDal()
        { }
        public CompetingGoodsRecordsDal(string dbName)
            : base(dbName)
        {

        }
        #endregion
        /// <summary>
        /// 查询自己录入记录
        /// </summary>
        /// <param name="page"></param>
        /// <param name="Counts"></param>
        /// <returns></returns>
        public DataTable QueryRecord(BraveRel.Comm.CommonPageParameter page, out int Counts)
        {
            try
            {
                // RunProcedure assigns Counts again. The catch block also sets it, because an out
                // parameter must be assigned on every exit path.
                Counts = 0;
                // The assignments below address this array by position, so inserting a parameter
                // shifts every index that follows.
                SqlParameter[] parameters = {
					        new SqlParameter("@pageIndex", SqlDbType.Int),
					        new SqlParameter("@pageSize", SqlDbType.Int),
					        new SqlParameter("@strWhere", SqlDbType.VarChar,1000000),
					        new SqlParameter("@orderBy", SqlDbType.NVarChar),
					        new SqlParameter("@orderByField", SqlDbType.NVarChar),
					        new SqlParameter("@Counts", SqlDbType.Int) 
                                    };
                parameters[0].Value = page.PageIndex;
                parameters[1].Value = page.PageSize;
                parameters[2].Value = page.strWhere;
                parameters[3].Value = page.OrderBy;
                parameters[4].Value = page.OrderByField;
                // @Counts is output only. Its value comes back through the out argument of
                // RunProcedure, which returns the page as the first table of a data set named ds.
                parameters[5].Direction = ParameterDirection.Output;
                return this.RunProcedure("Proc_GetCompetingGoodsRecords", parameters, "ds", out Counts).Tables[0];
            }
            catch (Exception err)
            {
                ExceptionHandler.HandleException(err);
                Counts = 0;
                // On failure callers receive null, so they must check the table before reading
                // rows.
                return null;
            }
        }

        public DataTable QueryRecordRedundant(BraveRel.Comm.CommonPageParameter page, out int Counts)
        {
            try
            {
                Counts = 0;
                SqlParameter[] parameters = {
					        new SqlParameter("@pageIndex", SqlDbType.Int),
					        new SqlParameter("@pageSize", SqlDbType.Int),
					        new SqlParameter("@strWhere", SqlDbType.VarChar),
					        new SqlParameter("@orderBy", SqlDbType.NVarChar),
					        new SqlParameter("@orderByField", SqlDbType.NVarChar),
					        new SqlParameter("@Counts", SqlDbType.Int) 
                                    };
                parameters[0].Value = page.PageIndex;
                parameters[1].Value = page.PageSize;
                parameters[2].Value = page.strWhere;
                parameters[3].Value = page.OrderBy;
                parameters[4].Value = page.OrderByField;
                parameters[5].Direction = ParameterDirection.Output;
                return this.RunProcedure("Proc_GetCompetingGoodsRecordsRedundant", parameters, "ds", out Counts).Tables[0];
            }
            catch (Exception err)
            {
                ExceptionHandler.HandleException(err);
                Counts = 0;
                return null;
            }
        }


        /// <summary>
        /// Updates a list of records as one unit. The first Update that returns false rolls back
        /// everything written so far and returns false. An exception is rolled back, logged and
        /// also yields false. An empty list commits nothing and returns true.
        /// </summary>
        public bool BatchCheck(List<BraveRel.Model.CompetingGoodsRecords> items)
        {
            bool result = true;
            baseDal = new BaseDal(_dbName);

            using (SqlConnection sqlConnection = new SqlConnection(baseDal.ConnectionString))
            {
                sqlConnection.Open();

                SqlTransaction tran = sqlConnection.BeginTransaction();
                try
                {
                    foreach (Model.CompetingGoodsRecords model in items)
                    {
                        if (!base.Update(model, tran))
                        {
                            // The rollback discards updates already applied earlier in this loop;
                            // the using block then closes the connection on return.
                            tran.Rollback();
                            return false;
                        }
                    }
                    tran.Commit();
                }
                catch (Exception ex)
                {
                    result = false;
                    tran.Rollback();
                    BraveRel.Comm.ExceptionHandler.HandleException(ex);
                }
            }
            return result;
        }

        /// <summary>
        /// Inserts the record and then each spec row in one transaction. If the record insert or
        /// any spec insert returns false, nothing from this call persists. With an empty spec list
        /// only the record is added.
        /// </summary>
        public bool AddCompetingGoodsRecord(Model.CompetingGoodsRecords model, List<Model.CompetingGoodsSpecRecords> specRecords)
        {
            bool result = true;
            baseDal = new BaseDal(_dbName);
            cgsrDal = new CompetingGoodsSpecRecords(_dbName);

            using (SqlConnection sqlConnection = new SqlConnection(baseDal.ConnectionString))
            {
                sqlConnection.Open();

                SqlTransaction tran = sqlConnection.BeginTransaction();
                try
                {
                    if (!base.Add(model, tran))
                    {
                        tran.Rollback();
                        return false;
                    }
                    foreach (Model.CompetingGoodsSpecRecords specRecord in specRecords)
                    {
                        if (!cgsrDal.Add(specRecord, tran))
                        {
                            tran.Rollback();
                            return false;
                        }
                    }
                    tran.Commit();
                }
                catch (Exception ex)
                {
                    result = false;
                    tran.Rollback();
                    BraveRel.Comm.ExceptionHandler.HandleException(ex);
                }
            }
            return result;
        }

        /// <summary>
        /// Replaces a record's spec rows. The record is updated, every CompetingGoodsSpecRecords
        /// row whose RecordId equals model.Id is deleted, and the supplied list is inserted, all in
        /// one transaction. An empty list therefore leaves the record with no spec rows.
        /// </summary>
        public bool UpdateCompetingGoodsRecord(Model.CompetingGoodsRecords model, List<Model.CompetingGoodsSpecRecords> specRecords)
        {
            bool result = true;
            baseDal = new BaseDal(_dbName);
            cgsrDal = new CompetingGoodsSpecRecords(_dbName);

            using (SqlConnection sqlConnection = new SqlConnection(baseDal.ConnectionString))
            {
                sqlConnection.Open();

                SqlTransaction tran = sqlConnection.BeginTransaction();
                try
                {
                    if (!base.Update(model, tran))
                    {
                        tran.Rollback();
                        return false;
                    }
                    SqlParameter[] parameters = {
                                                new SqlParameter("@RecordId", SqlDbType.UniqueIdentifier)
                                            };
                    parameters[0].Value = model.Id;
                    // Only a negative result counts as failure, so deleting zero rows (a record
                    // with no specs yet) still goes on to the inserts.
                    if (baseDal.ExecuteSqlTran(tran, "DELETE FROM CompetingGoodsSpecRecords WHERE RecordId=@RecordId", parameters) < 0)
                    {
                        tran.Rollback();
                        return false;
                    }
                    foreach (Model.CompetingGoodsSpecRecords records in specRecords)
                    {
                        if (!cgsrDal.Add(records, tran))
                        {
                            tran.Rollback();
                            return false;
                        }
                    }
                    tran.Commit();
                }
                catch (Exception ex)
                {
                    result = false;
                    tran.Rollback();
                    BraveRel.Comm.ExceptionHandler.HandleException(ex);
                }
            }
            return result;
        }

        /// <summary>
        /// Removes the record by Id, then each listed spec row by its own Id rather than by
        /// RecordId, so spec rows missing from the list stay in the table. Any false result or
        /// exception undoes the whole call.
        /// </summary>
        public bool Delete(Model.CompetingGoodsRecords model, List<Model.CompetingGoodsSpecRecords> specRecords)
        {
            bool result = true;
            baseDal = new BaseDal(_dbName);
            cgsrDal = new CompetingGoodsSpecRecords(_dbName);

            using (SqlConnection sqlConnection = new SqlConnection(baseDal.ConnectionString))
            {
                sqlConnection.Open();

                SqlTransaction tran = sqlConnection.BeginTransaction();
                try
                {
                    if (!base.Delete(model.Id, tran))
                    {
                        tran.Rollback();
                        return false;
                    }
                    foreach (Model.CompetingGoodsSpecRecords specRecord in specRecords)
                    {
                        if (!cgsrDal.Delete(specRecord.Id, tran))
                        {
                            tran.Rollback();
                            return false;
                        }
                    }
                    tran.Commit();
                }
                catch (Exception ex)
                {
                    result = false;
                    tran.Rollback();
                    BraveRel.Comm.ExceptionHandler.HandleException(ex);
                }
            }
            return result;
        }
    }
}
