/*
 * Provides floor draft data access: it pushes or withdraws a floor setup through a stored
 * procedure, walks a customer's ancestor chain in CustomerData to report floor counts or a
 * blocking setting, and clears floor data for one manufacturer and ApplyTo value. Both ancestor
 * queries use a recursive common table expression that starts at the given Id with Layer 1 and
 * adds one per parent. Exceptions caught inside the try blocks go to ExceptionHandler and become
 * null, false or an error text instead of propagating.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using BraveRel.Comm;
using BraveRel.Model;

namespace BraveRel.DAL
{
    public class FloorDraftDal
        : FloorDraft
    {
        /// <summary>
        /// Kept so that the FloorDal and detail objects built in InitialFloor use the same database
        /// name as this instance; the parameterless constructor leaves it empty.
        /// </summary>
        string _dbName = "";
        /// <summary>
        /// 构造参数
        /// </summary>
        public FloorDraftDal()
            : base()
        {
            _dbName = "";
        }
        public FloorDraftDal(string dbname)
            : base(dbname)
        {
            _dbName = dbname;
        }

        #region 自定义方法

        /// <summary>
        /// 推送
        /// </summary>
        /// <param name="QuarazoDataId"></param>
        /// <param name="agencyIds"></param>
        /// <param name="ParameterFloorId"></param>
        /// <param name="SynchroType">同步类型 0推送、1撤销推送</param>
        /// <param name="selectAppType">推送范围</param>
        /// <param name="strErr"></param>
        /// <returns></returns>
        public DataSet FloorPush(Guid QuarazoDataId, string agencyIds, string ParameterFloorId, int selectAppType, int SynchroType, out string strErr)
        {
            try
            {
                // Values are assigned by array index below, so this order must stay in step with
                // them, and the sixth entry must remain the output @ErrMsg.
                SqlParameter[] parameters ={
                                              new SqlParameter("@ParameterFloorId", SqlDbType.VarChar, 50),
                                              new SqlParameter("@QuarazoDataId", SqlDbType.UniqueIdentifier),
                                              new SqlParameter("@AgencyIds", SqlDbType.NText),
                                              new SqlParameter("@ApplyTo", SqlDbType.Int),
                                              new SqlParameter("@SynchroType", SqlDbType.Int),
                                              new SqlParameter("@ErrMsg", SqlDbType.NVarChar,200)
                                          };
                parameters[0].Value = ParameterFloorId;
                parameters[1].Value = QuarazoDataId;
                parameters[2].Value = agencyIds;
                parameters[3].Value = selectAppType;
                parameters[4].Value = SynchroType;
                parameters[5].Direction = ParameterDirection.Output;

                DataSet ds = this.RunProcedureOutDataSet("Proc_SnyFloor", parameters);
                // The output parameter is read only after the procedure has run, and its text is
                // returned through strErr alongside the result set.
                strErr = Convert.ToString(parameters[5].Value);
                return ds;
            }
            catch (Exception exce)
            {
                ExceptionHandler.HandleException(exce);
                strErr = "推送异常，请联系管理员。异常信息：" + exce.Message;
                return null;
            }
        }

        /// <summary>
        /// 查询当前组织父层级架构
        /// </summary>
        /// <param name="gQuarazoDataId"></param>
        /// <param name="iApplyTo"></param>
        /// <returns></returns>
        public DataTable GetParentAndFloorInfo(Guid gQuarazoDataId, int iApplyTo)
        {
            try
            {
                // An iApplyTo of -1 means no ApplyTo filter; any other value, for example 2,
                // appends " AND f.ApplyTo=2 " to both count subqueries.
                string strWhere = iApplyTo != -1 ? string.Format(" AND f.ApplyTo={0} ", iApplyTo) : string.Empty;

                StringBuilder strSql = new StringBuilder();
                strSql.Append("WITH whFloor AS");

                strSql.Append("(");
                // Anchor row is the given customer at Layer 1; the recursive part joins each row's
                // ParentId to its parent, so a customer with two ancestors yields Layers 1, 2 and
                // 3, ending when no parent row is found.
                strSql.Append("SELECT Id as QuarazoDataId,ParentId,Layer = 1  FROM CustomerData WHERE Id='" + gQuarazoDataId + "' ");
                strSql.Append("UNION ALL ");
                strSql.Append("SELECT d.Id as QuarazoDataId,d.ParentId,Layer + 1 FROM whFloor w INNER JOIN CustomerData d  ON w.ParentId=d.Id");
                strSql.Append(")");
                // IsBeFloor and IsBeFloorDraft are counts rather than flags: the number of Floor
                // or FloorDraft rows whose ManufacturersId is the customer at that level.
                strSql.Append("SELECT *,IsBeFloor=(SELECT COUNT(1) FROM [Floor] f WHERE f.ManufacturersId=w.QuarazoDataId " + strWhere + "),");
                strSql.Append("IsBeFloorDraft=(SELECT COUNT(1) FROM [FloorDraft] f WHERE f.ManufacturersId=w.QuarazoDataId " + strWhere + ") FROM whFloor w ");

                return this.Query(strSql.ToString()).Tables[0];
            }
            catch (Exception exce)
            {
                ExceptionHandler.HandleException(exce);
                return null;
            }
        }

        /// <summary>
        ///  查询父层开关是否存在
        /// </summary>
        /// <param name="gUserId"></param>
        /// <returns></returns>
        public bool GetParentAndFloorSwitch(Guid gUserId)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("WITH whParent AS ");
                strSql.Append("(");
                strSql.Append(string.Format("SELECT Id as QuarazoDataId,ParentId,Layer = 1  FROM CustomerData WHERE Id='{0}' ", gUserId));
                strSql.Append("UNION ALL ");
                strSql.Append("SELECT d.Id as QuarazoDataId,d.ParentId,Layer + 1 FROM whParent w INNER JOIN CustomerData d  ON w.ParentId=d.Id ");
                strSql.Append(") ");
                // A setting matches only when its CustomerId is the ParentId of some row in the
                // chain, so the settings of ancestors are checked, not those of the starting
                // customer.
                strSql.Append("SELECT * FROM dbo.SystemSetting s WHERE EXISTS(SELECT 1 FROM whParent WHERE ParentId=s.CustomerId) AND s.Value='False' AND  ISNULL(s.[Type],0)=0 AND s.Code='AllowIsNullToParentFloor'");

                // True when no ancestor has AllowIsNullToParentFloor set to 'False' with Type 0 or
                // null; an exception also yields false, the same answer as a blocking setting.
                return !this.Exists(strSql.ToString(), null);
            }
            catch (Exception exce)
            {
                ExceptionHandler.HandleException(exce);
                return false;
            }
        }

        /// <summary>
        /// 初始化层架数据
        /// </summary>
        /// <param name="quarazoDataId"></param>
        /// <param name="applyTo"></param>
        /// <returns></returns>
        public bool InitialFloor(Guid quarazoDataId, int applyTo)
        {
            FloorDal dalFloor = new FloorDal(_dbName);
            FloorDetail dalDetailFloor = new FloorDetail(_dbName);
            FloorDetailDraft dalDetailDraft = new FloorDetailDraft(_dbName);

            using (var conn = new SqlConnection(this.ConnectionString))
            {
                conn.Open();
                using (var tran = conn.BeginTransaction())
                {
                    try
                    {
                        string strWhere = string.Format("ManufacturersId='{0}' AND ApplyTo={1}", quarazoDataId, applyTo);
                        // Details are deleted before their parent rows because each detail filter
                        // selects FloorId values from FloorDraft or Floor, which must still hold
                        // the matching rows; all four deletes share one transaction so they commit
                        // together.
                        dalDetailDraft.DeleteByWhere("FloorId IN (SELECT Id FROM FloorDraft WHERE " + strWhere + ")", tran);
                        this.DeleteByWhere(strWhere, tran);
                        dalDetailFloor.DeleteByWhere("FloorId IN (SELECT Id FROM Floor WHERE " + strWhere + ")", tran);
                        dalFloor.DeleteByWhere(strWhere, tran);
                        tran.Commit();
                        return true;
                    }
                    catch (Exception exce)
                    {
                        ExceptionHandler.HandleException(exce);
                        // Undoes any deletes already made in this transaction, so a failure leaves
                        // drafts and live floors as they were.
                        tran.Rollback();
                        return false;
                    }
                }
            }
        }
        
        #endregion
    }
}
