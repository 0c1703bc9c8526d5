/*
 * Business logic for logistics companies. It offers a condition-based lookup that returns the
 * first matching row, a delete that is refused while released logistics records still use the
 * company, and an edit that updates the company row and its KdLogisticsCompany row inside one SQL
 * transaction. Inherited DAL members such as GetList and Update work alongside a separately held
 * DAL instance. The logistics-data and base DAL fields are created on demand inside the methods
 * that use them.
 */
using System.Data;
using System.Data.SqlClient;
using BraveRel.DAL;
using BraveRel.Model;
using BraveRel.Comm;

namespace BraveRel.BLL
{
    /// <summary>
    /// 物流公司数据表(iCare_LogisticCompanyData)业务类
    /// </summary>
    public class LogisticsCompanyDataBll : DAL.LogisticsCompanyData
    {
        private string _dbName;
        private DAL.LogisticsCompanyData logisticsCompanyDal;
        private LogisticsDataDal logisticsDal;
        private BaseDal baseDal;
        public LogisticsCompanyDataBll()
        {
            this._dbName = "";
            logisticsCompanyDal = new DAL.LogisticsCompanyData();
        }

        public LogisticsCompanyDataBll(string dbName)
            : base(dbName)
        {
            this._dbName = dbName;
            logisticsCompanyDal = new DAL.LogisticsCompanyData(dbName);
        }

        /// <summary>
        /// 得到一个对象实体，通过条件查询（无则返回null）
        /// </summary>
        public BraveRel.Model.LogisticsCompanyData GetModel(string strWhere)
        {
            // strWhere is passed unchanged into GetList. When several rows match, only the first
            // row of the converted list is returned.
            var list = GetList(strWhere).DataTableToList<BraveRel.Model.LogisticsCompanyData>();
            return list.Count > 0 ? list[0] : null;
        }

        /// <summary>
        /// 物流公司数据表(iCare_LogisticCompanyData)
        /// </summary>
        /// <param name="companyId"></param>
        /// <returns></returns>
        public ReturnData CheckAndDelete(long companyId)
        {
            logisticsDal = new LogisticsDataDal(this._dbName);
            ReturnData returnData = new ReturnData();
            // A company referenced by any logistics record with Release=1 is not deleted, and only
            // this message is set on the result.
            if (logisticsDal.Exists(string.Format("[logisticsCompany]={0} AND [Release]=1", companyId)))
            {
                returnData.Message = "该物流公司正在使用，不能删除";
                return returnData;
            }
            if (logisticsCompanyDal.Delete(companyId))
            {
                returnData.Result = true;
            }
            else
            {
                returnData.Message = "删除失败，刷新重试";
            }
            return returnData;

        }

        /// <summary>
        /// 编辑物流公司物流公司【不全，只有集成kd100的】
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public bool AndUpdateKd(Model.LogisticsCompanyData item)
        {
            bool flag = true;
            // An empty database name is turned into null before it reaches BaseDal. The resulting
            // connection string opens the single connection that both updates share.
            baseDal = new BaseDal(string.IsNullOrEmpty(this._dbName) ? null : this._dbName);
            using (SqlConnection conn = new SqlConnection(baseDal.ConnectionString))
            {
                conn.Open();
                SqlTransaction sqlTran = conn.BeginTransaction();
                try
                {

                    // This Update overload takes the open transaction, so the company row and the
                    // Kd row are committed or rolled back together.
                    if (!Update(item, sqlTran))
                    {
                        sqlTran.Rollback();//回滚事务
                        return false;
                    }
                    SqlParameter[] values = {
                     new SqlParameter("@LogisticId",SqlDbType.BigInt),
                     new SqlParameter("@Name",SqlDbType.NVarChar),
                    new SqlParameter("@Code",SqlDbType.NVarChar)
                                            };
                    values[0].Value = item.Id;
                    values[1].Value = item.Name;
                    values[2].Value = item.Code;
                    // Only a negative row count is treated as failure. Zero affected rows, meaning
                    // no Kd entry exists for this company, still commits the company update.
                    if (baseDal.ExecuteSqlTran(sqlTran, @"update KdLogisticsCompany set CompanyName=@Name,CompanyCode=@Code where LogisticId=@LogisticId", values) < 0)
                    {
                        sqlTran.Rollback();//回滚事务
                        return false;
                    }
                    else
                    {
                        sqlTran.Commit();//提交

                    }
                }
                catch
                {
                    // Any exception rolls back both updates and makes the method return false
                    // instead of rethrowing.
                    flag = false;
                    sqlTran.Rollback();//回滚事务
                }
            }
            return flag;

        }



    }
}
