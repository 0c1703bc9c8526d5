/*
 * Reads and writes distribution-member (分销员) records: applying, auditing, enabling, disabling,
 * unbinding, deleting and upgrading members, plus paged lists, exports, counts and analysis
 * procedures. Query and write helpers come from the DistributionMember base class, while related
 * tables go through other DAL objects such as CustomerDataDal, AuthorizedInfo and
 * DistributionUpgradeLog, most of them built with the same _dbName. Multi-step writes open their
 * own SqlConnection and transaction and pass that transaction to each step. Customer-sync
 * (TGRCustomer…) calls and audit logs run only after Commit and outside the transaction. Failures
 * are passed to ExceptionHandler.HandleException and returned as false, null, 0 or a negative or
 * status code instead of being thrown.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;

using System.Data.SqlClient;
using System.Data.Common;
using BraveRel.Comm;
using BraveRel.Model;
using Newtonsoft.Json.Linq;

namespace BraveRel.DAL
{
  /// <summary>
  /// 表说明： 分销员表 数据访问类:DistributionMember
  /// [FileName]DistributionMemberDal.cs  
  /// </summary>
  public class DistributionMemberDal : DistributionMember
  {
    /// <summary>
    /// 分销员默认密码
    /// </summary>
    private const string DefaultDistributionPwd = "<DEFAULT_DISTRIBUTION_PASSWORD>";

    /// <summary>
    /// Set only by the string constructor and passed to the collaborating DAL constructors; it
    /// stays null when the parameterless constructor is used.
    /// </summary>
    private string _dbName;
    /// <summary>
    /// Shared by the upgrade methods: UpdateCommissionLevel and UpgradeLevelTwo replace it on every
    /// call, while UpgradePay and UpgradeCondition create it only when it is still null.
    /// </summary>
    private DistributionUpgradeLog upgradeLogDal;
    public DistributionMemberDal()
      : base()
    { }
    public DistributionMemberDal(string dbname)
      : base(dbname)
    {
      // Kept so that the DAL objects created inside the methods are built with the same database
      // name that was given to the base class.
      this._dbName = dbname;
    }

    /// <summary>
    /// 转义SQL字符串值中的单引号
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    private static string SqlEscape(string value)
    {
      // Doubles each single quote so the value can be placed inside a '...' literal in the
      // concatenated SQL, for example O'Neil becomes O''Neil; null is returned as null, which
      // string.Format writes as an empty string.
      return value == null ? null : value.Replace("'", "''");
    }

    /// <summary>
    /// 将逗号分隔的Id集合转换为数字Id列表
    /// </summary>
    /// <param name="ids"></param>
    /// <returns></returns>
    private static string ToIdList(string ids)
    {
      // Splits on commas, trims spaces and surrounding single quotes, parses each piece as long
      // and joins them again, so " '12', 5" becomes "12,5". An empty piece (for example from
      // "1,2,") or a non-numeric piece throws, and so does a null input; the callers' catch blocks
      // turn that into a null result.
      return string.Join(",", ids.Split(',').Select(s => long.Parse(s.Trim().Trim('\''))));
    }

    /// <summary>
    /// 申请分销员
    /// </summary>
    /// <param name="modelParam"></param>
    /// <param name="customerModel"></param>
    /// <param name="isUpdate"></param>
    /// <returns></returns>
    public bool ApplyDistributionMember(BraveRel.Model.DistributionMember modelParam, BraveRel.Model.CustomerData customerModel, out string strMsg, bool isUpdate = false)
    {
      // Starts with the success text, and every failure path below overwrites it.
      strMsg = "申请成功";
      bool isSuccess = false;
      // Declared outside the try so that the catch block can still reach the transaction to roll
      // it back.
      SqlTransaction trans = null;
      try
      {
        using (SqlConnection conn = new SqlConnection(base.ConnectionString))
        {
          // A newly constructed SqlConnection is closed, so Open always runs here.
          if (conn.State != ConnectionState.Open)
            conn.Open();

          using (trans = conn.BeginTransaction())
          {
            CustomerDataDal customerDal = new CustomerDataDal(_dbName);

            // When isUpdate is false, a new customer row is inserted for the applicant. When it is
            // true, only the LevelId of the existing customer (customerModel.Id) is changed.
            if (!isUpdate)//添加分销员
            {
              //1.添加客户做分销员
              isSuccess = customerDal.Add(customerModel, trans);
              // The early return leaves the using block with the transaction neither committed nor
              // rolled back, so disposing it discards the work; nothing has been committed yet at
              // this point.
              if (!isSuccess)
              {
                strMsg = "申请失败，添加客户信息发生异常。请联系管理员！";
                ExceptionHandler.HandleException("发生异常，生成客户信息失败");
                return isSuccess;
              }

              //2.更新会员积分客户关联数据记录
              if (isSuccess)
              {
                // Runs without the transaction and only after the customer insert succeeded. It
                // passes Guid.Empty as the last argument, where AuditDistribution passes the
                // member's InviterId.
                new MemberPointCustomerLogDal(_dbName).AddPointCustomer(customerModel.ManufacturersId, customerModel.ParentId, customerModel.Id, customerModel.CustomerName, Guid.Empty);
              }

            }
            else//修改分销员
            {

              //1.修改分销员对应的客户级别
              isSuccess = customerDal.Update("LevelId=" + customerModel.LevelId, "Id='" + customerModel.Id + "'", trans);
              // The level update builds its SET and WHERE text by concatenation, with Id quoted as
              // a GUID literal. A false result stops here, before the member row is written.
              if (!isSuccess)
              {
                strMsg = "申请失败，修改客户信息发生异常。请联系管理员！";
                ExceptionHandler.HandleException("发生异常，修改客户信息失败");
                return isSuccess;
              }
            }

            //2.更新分销员数据
            isSuccess = Add(modelParam, trans);
            // Add inserts the member row inside the same transaction, so a failure here, followed
            // by the rollback below, also undoes the customer insert or level change.
            if (!isSuccess)
            {
              strMsg = "申请失败，保存分销员信息发生异常。请联系管理员！";
              ExceptionHandler.HandleException("发生异常，生成分销员信息失败");
              trans.Rollback();
              return isSuccess;
            }
            // Commit happens before the customer sync below. Once committed, the transaction no
            // longer reports a Connection, so if the sync throws, the catch block's guard skips
            // Rollback.
            trans.Commit();

            //----------------------------TGRCustomerInfo---------------------------
            if (!isUpdate)
            {
              // A new customer is passed on its own to TGRCustomerInser.
              customerDal.TGRCustomerInser(customerModel);
            }
            else
            {
              // For an update, the caller-supplied model is passed first and the row re-read after
              // the commit is passed second.
              customerDal.TGRCustomerUpdate(customerModel, customerDal.GetModel(customerModel.Id));
            }
            return isSuccess;
          }
        }
      }
      catch (Exception ex)
      {
        ExceptionHandler.HandleException(ex);
        strMsg = "申请失败，发生异常！";
        // trans is null if the failure happened before BeginTransaction. Rollback is attempted
        // only while the transaction still reports a connection.
        if (trans != null && trans.Connection != null)
        {
          trans.Rollback();
        }
        // isSuccess holds whatever the last step set before the exception, so it is false unless
        // the failure came after the commit.
        return isSuccess;
      }
    }

    /// <summary>
    /// 公众号分销员分页
    /// </summary>
    /// <param name="fldName"></param>
    /// <param name="strWhere"></param>
    /// <param name="orderBy"></param>
    /// <param name="pageSize"></param>
    /// <param name="pageIndex"></param>
    /// <param name="Counts"></param>
    /// <returns></returns>
    public DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
    {
      try
      {
        // The caller's where text is passed through SQLHelper.whereSQLFilterKeyWord before it
        // reaches the pager.
        strWhere = SQLHelper.whereSQLFilterKeyWord(strWhere);
        // Paging over View_DistributionMember is done by the base GetListByPager, which also fills
        // Counts.
        return base.GetListByPager("View_DistributionMember", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
      }
      catch (Exception ex)
      {
        ExceptionHandler.HandleException(ex);
        // Counts must be assigned on the error path because it is an out parameter; the method
        // then returns 0 with a null table.
        Counts = 0;
        return null;
      }
    }

    /// <summary>
    /// 导出获取列表数据
    /// </summary>
    /// <param name="Ids">选中行的Id集合</param>
    /// <param name="QuarazoDataId">商家ID</param>
    /// <returns></returns>
    public DataTable GetExportList(string Ids, Guid QuarazoDataId)
    {
      try
      {
        StringBuilder strSql = new StringBuilder();
        strSql.Append("SELECT * FROM  View_DistributionMember ");
        // When Ids are given, only the selected rows are exported. Otherwise every row of the
        // QuarazoDataId merchant is exported.
        if (!string.IsNullOrEmpty(Ids))
        {
          //选择行导出
          strSql.Append(" WHERE Id IN (" + ToIdList(Ids) + ")");
        }
        else
        {
          strSql.Append(string.Format(" WHERE QuarazoDataId='{0}' ", QuarazoDataId));
        }
        // Rows are ordered newest first by CreateTime in both branches.
        strSql.Append(" Order by CreateTime desc ");
        return Query(strSql.ToString()).Tables[0];
      }
      catch (Exception ex)
      {
        ExceptionHandler.HandleException(ex);
        return null;
      }
    }
    /// <summary>
    /// 导出获取列表数据
    /// </summary>
    /// <param name="strWhere">查询条件</param>
    /// <returns></returns>
    public DataTable GetExportList(string strWhere)
    {
      try
      {
        StringBuilder strSql = new StringBuilder();
        strSql.Append("SELECT * FROM  View_DistributionMember ");
        // An empty condition returns null instead of exporting the whole view. A non-empty
        // strWhere is appended exactly as given, without the keyword filter that GetList applies.
        if (!string.IsNullOrEmpty(strWhere))
        {
          strSql.Append(" WHERE " + strWhere);
        }
        else
        {
          return null;
        }
        strSql.Append(" Order by CreateTime desc ");

        return Query(strSql.ToString()).Tables[0];
      }
      catch (Exception ex)
      {
        ExceptionHandler.HandleException(ex);
        return null;
      }
    }

    /// <summary>
    /// 根据分销Id获取分销员信息
    /// </summary>
    /// <param name="Id"></param>
    /// <returns></returns>
    public DataTable GetDistributionMemberById(long Id)
    {
      try
      {
        // Id is a long, so it is written into the SQL as a plain number and needs no quoting.
        string strSql = string.Format("SELECT * FROM  View_DistributionMemberDetail WHERE Id = {0}", Id);
        return Query(strSql).Tables[0];
      }
      catch (Exception ex)
      {
        ExceptionHandler.HandleException(ex);
        return null;
      }
    }
    /// <summary>
    /// 根据条件查询分销信息
    /// </summary>
    /// <param name="where"></param>
    /// <returns></returns>
    public DataTable GetDistributionMemberByWhere(string where)
    {
      try
      {
        string strSql = "SELECT * FROM  View_DistributionMemberDetail ";
        // With an empty or null condition, every row of View_DistributionMemberDetail is returned.
        if (!string.IsNullOrEmpty(where))
        {
          strSql = strSql + " where " + where;
        }
        return Query(strSql).Tables[0];
      }
      catch (Exception ex)
      {
        ExceptionHandler.HandleException(ex);
        return null;
      }
    }

    /// <summary>
    /// 转移会员到默认级别
    /// </summary>
    /// <param name="gCustomerId"></param>
    /// <param name="gQuarazoDataId"></param>
    /// <returns></returns>
    public bool TransferDefaultCustomer(Guid gCustomerId, Guid gQuarazoDataId)
    {
      bool isSuccess = false;
      try
      {
        // The parameters are bound by name because the command is a stored procedure, so their
        // order here does not need to match DeleteDistribution, which sends the same procedure a
        // different set and order.
        SqlParameter[] parameters = { 
                                      new SqlParameter("@Operate",SqlDbType.VarChar,50)
                                    ,new SqlParameter("@QuarazoDataId",SqlDbType.UniqueIdentifier)
                                    ,new SqlParameter("@CustomerId",SqlDbType.UniqueIdentifier)
                                    ,new SqlParameter("@ErrorInfo",SqlDbType.NVarChar,100)
                                    ,new SqlParameter("@ReturnValue",SqlDbType.Int)
                                 };
        // The Operate value chooses which action Proc_Distribution_Del performs; this call asks
        // for "recoverCustomerLevel". Its ErrorInfo output is declared but never read.
        parameters[0].Value = "recoverCustomerLevel";
        parameters[1].Value = gQuarazoDataId;
        parameters[2].Value = gCustomerId;
        parameters[3].Direction = ParameterDirection.Output;
        parameters[4].Direction = ParameterDirection.ReturnValue;

        using (SqlConnection conn = new SqlConnection(base.ConnectionString))
        {
          if (conn.State != ConnectionState.Open)
            conn.Open();
          using (SqlCommand cmd = BuildQueryCommand(conn, "Proc_Distribution_Del", parameters))
          {
            // The command type is set after BuildQueryCommand has built the command and before it
            // runs, so the procedure name is executed as a stored procedure.
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.ExecuteNonQuery();
          }
        }
        // The return value is read after the connection has closed. A null or DBNull value counts
        // as 0 and therefore as failure; only a positive value means success.
        int iResult = parameters[4].Value != null && parameters[4].Value != DBNull.Value ? Convert.ToInt32(parameters[4].Value) : 0;
        if (iResult > 0)
          isSuccess = true;
        return isSuccess;
      }
      catch (Exception ex)
      {
        ExceptionHandler.HandleException(ex);
        return isSuccess;
      }
    }

    /// <summary>
    /// 查询是否可以转移
    /// </summary>
    /// <param name="gCustomerId"></param>
    /// <returns>0存储错误 1不可以转移 2可以转移</returns>
    public int GetViliDistributionCustomerById(Guid gCustomerId, Guid gQuarazoDataId)
    {
      try
      {
        //1.判断是否是有效的分销员 2.判断是否是分销级别
        string strSql = "SELECT (CASE "
          + string.Format("WHEN (SELECT COUNT(1) FROM DistributionMember WHERE CustomerId='{0}' AND Release=1 AND AuditState=1)>0 ", gCustomerId)//存在有效的分销员
          + string.Format("AND (SELECT Switch FROM DistributionCommission WHERE CustomerId='{0}' AND Release=1)=0 THEN 2  ", gQuarazoDataId)//开关必须为关
          + string.Format("WHEN (SELECT COUNT(1) FROM CustomerData cd INNER JOIN LevelData ld ON cd.LevelId=ld.Id WHERE cd.Id='{0}' AND (ld.LevelCode='distribution'))>0 ", gCustomerId)//客户的级别为分销级别
          + string.Format("AND (SELECT Switch FROM DistributionCommission WHERE CustomerId='{0}' AND Release=1)=0 THEN 1 ", gQuarazoDataId)//开关必须为关
          + "ELSE  0 END ) TypeNum ";

        // A scalar subquery that finds more than one DistributionCommission row raises a SQL
        // error, which the catch below reports as -1.
        object objRow = GetSingle(strSql);
        // The text of the scalar result is converted with -1 as the fallback, and a null result
        // also gives -1, so callers see -1, 0, 1 or 2.
        if (objRow != null)
          return Transform.TransInt32(objRow.ToString(), -1);
        return -1;
      }
      catch (Exception ex)
      {
        ExceptionHandler.HandleException(ex);
        return -1;
      }
    }

    /// <summary>
    /// 审核分销员
    /// </summary>
    /// <param name="Id"></param>
    /// <returns></returns>
    public int AuditDistribution(long Id, int AuditState)
    {
      // Passes LevelId 0 and no preloaded models, so the member's DistributionLevelId is left
      // unchanged and both the member and customer are read from the database.
      return AuditDistribution(Id, AuditState, 0);
    }
    /// <summary>
    /// 审核分销员 【通过】 重置客户的级别同时变为分销级别  ，【拒绝】重置客户的级别为默认级别
    /// </summary>
    /// <param name="Id"></param>
    /// <returns></returns>
    public int AuditDistribution(long Id, int AuditState, long LevelId, BraveRel.Model.CustomerData customerItem = null, BraveRel.Model.DistributionMember modelMember = null, int accoutCount = 0)
    {
      // Return codes: -1 member not found, -2 no distribution customer level, -3 duplicate phone,
      // 3 or 4 customer write failed, 2 member update failed, 1 approved, 99 any other audit
      // state, 0 exception.
      bool isSuccess = false;
      SqlTransaction trans = null;
      // At most one of these three flags is set per call, one for each customer path below, and
      // each decides which sync call runs after the commit.
      bool isCustomerUpdate = false;
      bool isCustomerUpdateNew = false;
      bool isCustomerInsertNew = false;
      CustomerDataDal customerDal = new CustomerDataDal(_dbName);
      BraveRel.Model.CustomerData customerOldModel = null;

      BraveRel.Model.CustomerData customerOldModelUpdate = null;
      BraveRel.Model.CustomerData customerOldModelInsert = null;

      try
      {
        using (SqlConnection conn = new SqlConnection(base.ConnectionString))
        {
          if (conn.State != ConnectionState.Open)
            conn.Open();

          // A model supplied by the caller is used as it is. Otherwise the member is read through
          // the base class, outside the transaction that opens below.
          modelMember = modelMember == null ? GetModel(Id) : modelMember;
          if (modelMember == null)
          {
            ExceptionHandler.HandleException("审核失败，获取分销信息发生异常。请联系管理员！");
            return -1;
          }
          // Snapshot of the customer before any change, used later as the "old" side of
          // TGRCustomerUpdate. It is only used when the member already has a CustomerId.
          customerOldModel = customerDal.GetModel(modelMember.CustomerId);

          using (trans = conn.BeginTransaction())
          {
            BraveRel.Model.CustomerData customerModel = null;
            // Only approval (AuditState 1) touches customer and authorization rows. Any other
            // state goes straight to the member status update, with customerModel still null.
            if (AuditState == 1)
            {
              //获取级别
              LevelData dal = new LevelData(_dbName);
              AccountDal accDal = new AccountDal();
              long customerLevelId = 0;
              // Looks for a released customer level with LevelCode 'distribution' for the member's
              // merchant. If several exist, the first row returned is used.
              DataTable dt = dal.GetList(string.Format("ManufacturersId='{0}' AND (LevelCode='distribution') AND Release=1",
                modelMember.QuarazoDataId));
              if (dt != null && dt.Rows.Count > 0)
                customerLevelId = Transform.TransInt64(dt.Rows[0]["Id"].ToString(), 0);
              // Returns before anything has been written, so disposing the uncommitted transaction
              // loses nothing.
              if (customerLevelId == 0)
              {
                ExceptionHandler.HandleException("审核失败，获取分销客户级别发生异常。请联系管理员！");
                return -2;
              }
              // A member that already points to a customer has that customer updated in place. A
              // member without one either takes the customer passed in or gets a new customer
              // created.
              if (modelMember.CustomerId != Guid.Empty)
              {
                //判断手机号码是否重复
                if (customerDal.Exists(string.Format("ParentId='{0}' AND Id<>'{1}' AND LinkmanPhone='{2}'", modelMember.QuarazoDataId, modelMember.CustomerId,
                    SqlEscape(modelMember.PhoneNumber))))
                {
                  // Another customer of the same merchant (ParentId = QuarazoDataId) already uses
                  // this phone, so the audit stops with -3 before any write.
                  ExceptionHandler.HandleException("审核失败，客户列表中存在相同的手机号码！");
                  return -3;
                }

                //如果是会员级别，则考虑添加账户
                isCustomerUpdate = true;
                //默认密码，则改成申请时传进来的密码和账号
                if (customerDal.Exists(string.Format("Password='{0}' AND Id='{1}'", DefaultDistributionPwd, modelMember.CustomerId)) &&
                    !string.IsNullOrWhiteSpace(modelMember.Account) && !string.IsNullOrWhiteSpace(modelMember.PassWord))
                {
                  // The account and password are copied only when the stored password still equals
                  // DefaultDistributionPwd and the member supplied both values. Either way the
                  // customer gets the distribution level, FirstStaffid, the member's phone, and
                  // DistributionMemberId reset to 0.
                  isSuccess = customerDal.Update(string.Format("LevelId={0},StaffId='{1}',LinkmanPhone='{2}',DistributionMemberId=0,Account='{3}',Password='{4}'",
                        customerLevelId, modelMember.FirstStaffid, SqlEscape(modelMember.PhoneNumber), SqlEscape(modelMember.Account), SqlEscape(modelMember.PassWord)),
                        string.Format("Id='{0}'", modelMember.CustomerId), trans);
                }
                else
                {
                  isSuccess = customerDal.Update(string.Format("LevelId={0},StaffId='{1}',LinkmanPhone='{2}',DistributionMemberId=0",
                        customerLevelId, modelMember.FirstStaffid, SqlEscape(modelMember.PhoneNumber)), string.Format("Id='{0}'", modelMember.CustomerId), trans);
                }
                if (!isSuccess)
                {
                  ExceptionHandler.HandleException("审核失败，修改客户级别发生异常。请联系管理员！");
                  trans.Rollback();
                  // Rolls back explicitly and returns 3. The member row is still unchanged at this
                  // point.
                  return 3;
                }
              }
              else
              {
                if (customerItem != null)//卖课中添加客户信息
                {
                  customerItem.LevelId = customerLevelId;
                  // A staff change is recorded only when the staff differs: the previous staff
                  // goes into OldStaffId, the bind time is reset, and IsStaffRead is cleared.
                  if (customerItem.StaffId != modelMember.FirstStaffid)
                  {
                    customerItem.OldStaffId = customerItem.StaffId;
                    customerItem.BindStaffTime = DateTime.Now;
                    customerItem.IsStaffRead = false;
                  }
                  customerItem.StaffId = modelMember.FirstStaffid;
                  customerItem.LinkmanPhone = modelMember.PhoneNumber;
                  customerItem.DistributionMemberId = 0;
                  // customerModel and customerItem are the same object, so the password and
                  // account changes below also reach the Update call.
                  customerModel = customerItem;
                  //默认密码，则改成申请时传进来的密码和账号
                  if (DefaultDistributionPwd == customerItem.Password)
                  {
                    customerItem.Password = modelMember.PassWord;
                    customerItem.Account = modelMember.Account;
                  }
                  isSuccess = customerDal.Update(customerModel, trans);
                  if (!isSuccess)
                  {
                    ExceptionHandler.HandleException("审核失败，更新客户信息发生异常。请联系管理员！");
                    trans.Rollback();
                    return 4;
                  }
                  //-----------------------------TGRCustomerInfo--------------------------------
                  isCustomerUpdateNew = true;
                  // The updated model itself is kept as the "old" side for the sync after the
                  // commit, and the row is re-read as the "new" side.
                  customerOldModelUpdate = customerModel;
                }
                else
                {
                  string strAccount = modelMember.PhoneNumber;
                  // accoutCount is the caller's signal that the phone is already taken as an
                  // account. In that case a 4-character value from GenerateUniqueNumLetter is
                  // appended to the phone.
                  if (accoutCount > 0)//重复,则重新生成一个新的账号
                  {
                    strAccount = modelMember.PhoneNumber + GetRandomId.GenerateUniqueNumLetter(4);
                  }
                  // A new customer takes the member's Account and PassWord when present. Otherwise
                  // it uses strAccount and the MD5 of DefaultDistributionPwd. Both signed times
                  // are set to now, BindDisMemberTime to TimeHelper.SqlMinTime, AccountType to 3
                  // and Source to 2.
                  customerModel = new BraveRel.Model.CustomerData()
                  {
                    Id = Guid.NewGuid(),
                    ManufacturersId = modelMember.ManufacturersId,
                    CustomerName = modelMember.Nickname,
                    Account = string.IsNullOrWhiteSpace(modelMember.Account) ? (strAccount) : modelMember.Account,
                    Password = !string.IsNullOrWhiteSpace(modelMember.PassWord) ? modelMember.PassWord : MD5encryption.MD5(DefaultDistributionPwd),
                    CreateTime = DateTime.Now,
                    LevelId = customerLevelId,
                    ParentId = modelMember.QuarazoDataId,
                    SignedBeginTime = DateTime.Now,
                    SignedEndTime = DateTime.Now,
                    LinkmanName = modelMember.Nickname,
                    LinkmanPhone = modelMember.PhoneNumber,
                    Release = true,
                    IsBan = false,
                    IsMultiLevel = false,
                    StaffId = modelMember.FirstStaffid,
                    AccountType = 3,
                    BindStaffTime = DateTime.Now,
                    BindDisMemberTime = TimeHelper.SqlMinTime,
                    IsStaffRead = false,
                    Source = 2
                  };
                  isSuccess = customerDal.Add(customerModel, trans);
                  // The point-customer relation is added without the transaction, with the
                  // member's InviterId, and only after the customer insert succeeded.
                  if (isSuccess)
                  {
                    //添加关系
                    new MemberPointCustomerLogDal(_dbName).AddPointCustomer(customerModel.ManufacturersId, customerModel.ParentId, customerModel.Id, customerModel.CustomerName, modelMember.InviterId);
                  }

                  if (!isSuccess)
                  {
                    ExceptionHandler.HandleException("审核失败，添加客户信息发生异常。请联系管理员！");
                    trans.Rollback();
                    return 4;
                  }
                  //-----------------------------TGRCustomerInfo--------------------------------
                  isCustomerInsertNew = true;
                  customerOldModelInsert = customerModel;
                }
                // Runs for both the supplied-customer and the new-customer paths. It links the
                // authorization row for the merchant and AuthOpenId to the customer and phone,
                // then deletes that merchant's other authorization rows with the same phone but a
                // different OpenId. Both statements run in the transaction.
                if (customerModel != null)
                {
                  //修改授权信息
                  var modelItem = new AuthorizedInfo(_dbName);
                  modelItem.Update(string.Format("CustomerId='{0}',Mobile='{1}'", customerModel.Id, SqlEscape(customerModel.LinkmanPhone)),
                                      string.Format("ManufacturersId='{0}' AND OpenId='{1}'", customerModel.ParentId, SqlEscape(modelMember.AuthOpenId)), trans);
                  modelItem.DeleteByWhere(string.Format("ManufacturersId='{0}' AND Mobile='{1}' AND  OpenId<>'{2}'",
                                            customerModel.ParentId, SqlEscape(customerModel.LinkmanPhone), SqlEscape(modelMember.AuthOpenId)), trans);
                }
              }
            }

            //2.修改分销员审核状态
            string strSetLevel = string.Empty;
            // These hold optional ", column=value" pieces that are added to the member update.
            string strSetCustomer = string.Empty;
            // The commission level is written only on approval with a positive LevelId. The
            // two-argument overload passes 0, so it never sets one.
            if (AuditState == 1 && LevelId > 0)
            {
              strSetLevel = ",DistributionLevelId=" + LevelId;
            }
            if (customerModel != null)
            {
              // CustomerId is written only when a customer model was built. That happens on
              // approval of a member that had no CustomerId.
              strSetCustomer = string.Format(",CustomerId='{0}'", customerModel.Id);
            }

            // The optional pieces ride inside the AuditState placeholder. For example, AuditState
            // 1, LevelId 7 and customer G give
            // "AuditState=1,DistributionLevelId=7,CustomerId='G',UseState=1". Any other state sets
            // UseState 2.
            isSuccess = Update(
              string.Format("AuditState={0},UseState={1}", AuditState + strSetLevel + strSetCustomer, AuditState == 1 ? 1 : 2),
              string.Format("Id={0}", Id), trans);
            if (!isSuccess)
            {
              ExceptionHandler.HandleException("审核失败，修改分销员数据发生异常。请联系管理员！");
              trans.Rollback();
              return 2;
            }

            // Everything above is committed together. The sync and log calls below run outside the
            // transaction.
            trans.Commit();

            //-----------------------------TGRCustomerInfo--------------------------------
            if (isCustomerUpdate && customerOldModel != null)
            {
              // The snapshot taken before the transaction is compared with the row re-read after
              // the commit.
              customerDal.TGRCustomerUpdate(customerOldModel, customerDal.GetModel(customerOldModel.Id));
            }
            if (isCustomerUpdateNew && customerOldModelUpdate != null)
            {
              customerDal.TGRCustomerUpdate(customerOldModelUpdate, customerDal.GetModel(customerOldModelUpdate.Id));
            }
            if (isCustomerInsertNew && customerOldModelInsert != null)
            {
              customerDal.TGRCustomerInser(customerOldModelInsert);
            }
            //------------------------添加日志系统--------------------------
            DistributionMemberLog logDal = new DistributionMemberLog(_dbName);
            // The log is written without the transaction. Its old value is always 2, with its name
            // taken from EnumDistributionAudit, and its new value is the AuditState passed in.
            BraveRel.Model.DistributionMemberLog model = new BraveRel.Model.DistributionMemberLog();
            model.Id = GetRandomId.CreateModelId();
            model.QuarazoDataId = modelMember.QuarazoDataId;
            model.DistributionId = Id;
            model.LogType = 1;
            model.LogName = "审核状态";
            model.OldName = EnumData.GeSaveDesctionByValue<BraveRel.Model.Enum.EnumDistributionAudit>(2);
            model.OldValue = "2";
            model.NewName = EnumData.GeSaveDesctionByValue<BraveRel.Model.Enum.EnumDistributionAudit>(AuditState);
            model.NewValue = AuditState.ToString();
            model.CreateTime = DateTime.Now;
            logDal.Add(model);
            // 1 means approved; every other audit state reports 99.
            return AuditState == 1 ? 1 : 99;
          }
        }
      }
      catch (Exception ex)
      {
        ExceptionHandler.HandleException(ex);
        // The rollback is attempted only when the transaction was started and still reports a
        // connection.
        if (trans != null && trans.Connection != null)
        {
          trans.Rollback();
        }
        return 0;
      }
    }

    /// <summary>
    /// 启用分销
    /// </summary>
    /// <param name="Id"></param>
    /// <returns></returns>
    public int UseDistribution(long Id)
    {
      try
      {
        //获取一级分销的级别
        object objId = GetSingle("SELECT Id FROM dbo.DistributionLevel WHERE LevelNum=2 AND Release=1 AND "
                    + string.Format("QuarazoDataId=(SELECT QuarazoDataId FROM dbo.DistributionMember WHERE DistributionLevel=2 AND Id={0})", Id));
        string strSql = string.Empty;
        if (objId != null)
        {
          // A found level id is converted with 0 as the fallback, so an unparsable value writes
          // DistributionLevelId=0.
          strSql = ",DistributionLevelId=" + Transform.TransInt64(objId.ToString(), 0);
        }
        // The level piece rides inside the first placeholder, for example "SET
        // UseState=1,DistributionLevelId=5". The WHERE makes the statement change nothing for
        // members that are unaudited or already enabled.
        return ExecuteSql(
                string.Format("UPDATE dbo.DistributionMember SET UseState={0} WHERE Id={1} AND AuditState={2} AND  UseState!={3}"
                , 1 + strSql, Id, 1, 1));
      }
      catch (Exception ex)
      {
        ExceptionHandler.HandleException(ex);
        return -1;
      }
    }

    /// <summary>
    /// 启用分销员
    /// </summary>
    /// <param name="Id"></param>
    /// <param name="LevelId"></param>
    /// <returns></returns>
    public int UseDistribution(long Id, long LevelId)
    {
      try
      {
        // The new level is applied only to rows whose DistributionLevel is 1; other rows keep
        // their current DistributionLevelId. The audited and not-already-enabled guards work as in
        // the other overload.
        return ExecuteSql(
            string.Format("UPDATE dbo.DistributionMember SET UseState={0},DistributionLevelId=(CASE WHEN DistributionLevel=1 THEN {1} ELSE DistributionLevelId END ) "
            , 1, LevelId)
          + string.Format("WHERE Id={0} AND AuditState={1} AND UseState!={2}", Id, 1, 1));
      }
      catch (Exception ex)
      {
        ExceptionHandler.HandleException(ex);
        return -1;
      }
    }

    /// <summary>
    /// 停用分销
    /// </summary>
    /// <param name="Id"></param>
    /// <returns></returns>
    public int DisabledDistribution(long Id)
    {
      try
      {
        // Sets UseState 2 only for audited members not already at 2. ExecuteSql's result is
        // returned, and -1 is returned on exception.
        return ExecuteSql(
                string.Format("UPDATE dbo.DistributionMember SET UseState={0} WHERE Id={1} AND AuditState={2} AND  UseState!={3}"
                , 2, Id, 1, 2));
      }
      catch (Exception ex)
      {
        ExceptionHandler.HandleException(ex);
        return -1;
      }
    }

    /// <summary>
    /// 如果当前解绑的分销员是二级分销员，而客户列表处于绑定的状态，则解除所有客户对该分销员的绑定
    /// </summary>
    /// <param name="Id">分销员的ID</param>
    /// <returns></returns>
    public int UnbindDistribution(long Id)
    {
      SqlTransaction trans = null;
      try
      {
        using (SqlConnection conn = new SqlConnection(base.ConnectionString))
        {
          if (conn.State != ConnectionState.Open)
            conn.Open();

          // Both statements share one transaction, so members and customers are unbound together
          // or not at all. No level check is made here, so it runs for any Id.
          using (trans = conn.BeginTransaction())
          {
            //1.解除下级分销员与该分销员的邀请关系
            ExecuteSqlTran(trans, string.Format("UPDATE DistributionMember SET InviterId='{1}' WHERE InviterId=(SELECT TOP 1 CustomerId FROM DistributionMember WHERE Id={0})"
            , Id, Guid.Empty)
                    );

            //2.解除客户对该分销员的绑定
            new CustomerData().ExecuteSqlTran(trans, string.Format("UPDATE CustomerData SET DistributionMemberId=0 WHERE DistributionMemberId={0}", Id));
            trans.Commit();
            // 1 is returned after the commit, whether or not any rows changed.
            return 1;
          }
        }
      }
      catch (Exception ex)
      {
        ExceptionHandler.HandleException(ex);
        if (trans != null && trans.Connection != null)
        {
          trans.Rollback();
        }
        return -1;
      }
    }

    /// <summary>
    /// 删除分销员
    /// </summary>
    /// <param name="Id"></param>
    /// <returns></returns>
    public bool DeleteDistribution(long Id, out string strErrorInfo, Guid gCustomerId)
    {
      strErrorInfo = string.Empty;
      bool isSuccess = false;
      try
      {
        SqlParameter[] parameters = { 
                                      new SqlParameter("@DistributionId",SqlDbType.BigInt)
                                    , new SqlParameter("@ErrorInfo",SqlDbType.NVarChar,100)
                                    , new SqlParameter("@ReturnValue",SqlDbType.Int)
                                    , new SqlParameter("@Operate",SqlDbType.VarChar,50)
                                    , new SqlParameter("@CustomerId",SqlDbType.UniqueIdentifier)
                                 };
        parameters[0].Value = Id;
        parameters[1].Direction = ParameterDirection.Output;
        parameters[2].Direction = ParameterDirection.ReturnValue;
        // "delDistribution" makes Proc_Distribution_Del delete the member.
        // DeleteDistributionRecover sends "delDistributionL" for the resignation-recovery case.
        parameters[3].Value = "delDistribution";
        parameters[4].Value = gCustomerId;

        using (SqlConnection conn = new SqlConnection(base.ConnectionString))
        {
          if (conn.State != ConnectionState.Open)
            conn.Open();
          using (SqlCommand cmd = BuildQueryCommand(conn, "Proc_Distribution_Del", parameters))
          {
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.ExecuteNonQuery();
          }
        }
        // The procedure's ErrorInfo is returned to the caller whether the call succeeded or not. A
        // DBNull value becomes an empty string.
        strErrorInfo = parameters[1].Value != null && parameters[1].Value != DBNull.Value ? Convert.ToString(parameters[1].Value) : string.Empty;
        // Only a positive return value means success. A null or DBNull return value counts as 0.
        int iResult = parameters[2].Value != null && parameters[2].Value != DBNull.Value ? Convert.ToInt32(parameters[2].Value) : 0;
        if (iResult > 0)
          isSuccess = true;
        return isSuccess;
      }
      catch (Exception ex)
      {
        ExceptionHandler.HandleException(ex);
        // On exception strErrorInfo stays empty, so the caller sees false with no message from the
        // procedure.
        return isSuccess;
      }
    }
    /// <summary>
    /// 删除分销员离职回收
    /// </summary>
    /// <param name="Id"></param>
    /// <returns></returns>
    public bool DeleteDistributionRecover(long Id, out string strErrorInfo, Guid gCustomerId)
    {
      strErrorInfo = string.Empty;
      bool isSuccess = false;
      try
      {
        SqlParameter[] parameters = { 
                                      new SqlParameter("@DistributionId",SqlDbType.BigInt)
                                    ,new SqlParameter("@ErrorInfo",SqlDbType.NVarChar,100)
                                    ,new SqlParameter("@ReturnValue",SqlDbType.Int)
                                     ,new SqlParameter("@Operate",SqlDbType.VarChar,50)
                                    ,new SqlParameter("@CustomerId",SqlDbType.UniqueIdentifier)
                                 };
        parameters[0].Value = Id;
        parameters[1].Direction = ParameterDirection.Output;
        parameters[2].Direction = ParameterDirection.ReturnValue;
        // Same procedure and parameters as DeleteDistribution; only this Operate value differs.
        parameters[3].Value = "delDistributionL";
        parameters[4].Value = gCustomerId;
        using (SqlConnection conn = new SqlConnection(base.ConnectionString))
        {
          if (conn.State != ConnectionState.Open)
            conn.Open();
          using (SqlCommand cmd = BuildQueryCommand(conn, "Proc_Distribution_Del", parameters))
          {
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.ExecuteNonQuery();
          }
        }
        // Output values can be read here even though the connection has already been disposed.
        strErrorInfo = parameters[1].Value != null && parameters[1].Value != DBNull.Value ? Convert.ToString(parameters[1].Value) : string.Empty;
        int iResult = parameters[2].Value != null && parameters[2].Value != DBNull.Value ? Convert.ToInt32(parameters[2].Value) : 0;
        if (iResult > 0)
          isSuccess = true;
        return isSuccess;
      }
      catch (Exception ex)
      {
        ExceptionHandler.HandleException(ex);
        return isSuccess;
      }
    }

    /// <summary>
    /// 修改佣金等级
    /// </summary>
    /// <param name="Id"></param>
    /// <returns></returns>
    public bool UpdateCommissionLevel(long Id, long LevelId, string userAcount)
    {
      // A new log DAL is created on every call, replacing any earlier instance.
      upgradeLogDal = new DistributionUpgradeLog(_dbName);
      using (SqlConnection conn = new SqlConnection(base.ConnectionString))
      {
        conn.Open();
        using (SqlTransaction trans = conn.BeginTransaction())
        {
          try
          {
            // Read through the base class outside the transaction. A missing member gives a null
            // model, so the property access below throws, and the catch returns false.
            BraveRel.Model.DistributionMember modelMember = GetModel(Id);
            // When the level is unchanged, nothing is written or committed, yet the method still
            // returns true.
            if (modelMember.DistributionLevelId!=LevelId)
            {
              // Changing the level also resets AccumulationAmount to 0. Update's boolean result is
              // not checked, so only an exception counts as failure here.
              Update(string.Format("AccumulationAmount=0, DistributionLevelId={0}", LevelId), string.Format("Id={0}", Id), trans);

              // Written in the same transaction as the level change, with Type 3, the old and new
              // level, no payment, and the operator's account.
              upgradeLogDal.Add(new BraveRel.Model.DistributionUpgradeLog()
              {
                Id = GetRandomId.CreateModelId(),
                QuarazoDataId = modelMember.QuarazoDataId,
                DistributionId = Id,
                Type = 3,
                OldLevelId = modelMember.DistributionLevelId,
                NewLevelId = LevelId,
                PaymentType=0,
                UpgradeAmount = 0,
                Remark = "",
                CreateTime = DateTime.Now,
                Creater =userAcount
              }, trans);
              trans.Commit();
            }
          }
          catch (Exception ex)
          {
            trans.Rollback();
            ExceptionHandler.HandleException(ex);
            return false;
          }
        }
      }
      return true;
    }

    /// <summary>
    /// 追加where条件,不包括会员
    /// </summary>
    /// <param name="where"></param>
    /// <returns></returns>
    private string appendWhere(string where)
    {
      string newWhere = "";
      // A null where throws on Trim. GetCustomerListByView catches that and returns null with
      // Counts 0.
      if (string.IsNullOrEmpty(where.Trim()))
      {
        // Rows with AccountType 4 are excluded, and NULL AccountType rows are kept. For example ""
        // becomes "(AccountType is null or AccountType <> 4)".
        newWhere = string.Format("(AccountType is null or AccountType <> {0})", 4);
      }
      else
      {
        // The caller's text is not wrapped in parentheses, so AND binds tighter than any top-level
        // OR inside it. For example "Release=1" becomes "Release=1 and (AccountType is null or
        // AccountType <> 4)".
        newWhere = where + string.Format(" and (AccountType is null or AccountType <> {0})", 4);
      }
      return newWhere;
    }
    /// <summary>
    /// 分页获取客户列表
    /// </summary>
    /// <param name="strWhere"></param>
    /// <param name="orderBy"></param>
    /// <param name="pageSize"></param>
    /// <param name="pageIndex"></param>
    /// <param name="Counts"></param>
    /// <returns></returns>
    public DataTable GetCustomerListByView(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
    {
      try
      {
        // The exclusion is added before the keyword filter, so the combined text is what gets
        // filtered.
        strWhere = appendWhere(strWhere);
        strWhere = SQLHelper.whereSQLFilterKeyWord(strWhere);
        return base.GetListByPager("View_DistributionCustomerList", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
      }
      catch (Exception ex)
      {
        ExceptionHandler.HandleException(ex);
        Counts = 0;
        return null;
      }
    }

    /// <summary>
    /// 禁用和启用客户
    /// </summary>
    /// <param name="customerId"></param>
    /// <param name="banState"></param>
    public bool BanCustomer(Guid customerId, bool banState)
    {
      CustomerDataDal dalCustomer = new CustomerDataDal(_dbName);
      // Read before the transaction as the "old" side of the sync that runs after the commit.
      BraveRel.Model.CustomerData modelCustomerOld = dalCustomer.GetModel(customerId);

      using (SqlConnection conn = new SqlConnection(base.ConnectionString))
      {
        if (conn.State != ConnectionState.Open)
          conn.Open();

        using (SqlTransaction trans = conn.BeginTransaction())
        {
          bool isSuccess = false;
          try
          {
            //修改分销的状态
            isSuccess = Update(
              string.Format("UseState={0}", banState ? 2 : 1), string.Format("CustomerId='{0}'", customerId), trans);
            // If the member update reports failure, the customer row is not touched and the
            // uncommitted transaction is discarded when it is disposed.
            if (!isSuccess)
            {
              return isSuccess;
            }

            //修改客户的状态
            isSuccess = dalCustomer.Update(string.Format("[IsBan]={0}", banState ? 1 : 0), string.Format("[Id]='{0}'", customerId), trans);
            if (!isSuccess)
            {
              trans.Rollback();
              return isSuccess;
            }
            trans.Commit();
            //TGRCustomerInfo
            dalCustomer.TGRCustomerUpdate(modelCustomerOld, dalCustomer.GetModel(customerId));
            return isSuccess;
          }
          catch (Exception ex)
          {
            ExceptionHandler.HandleException(ex);
            trans.Rollback();
            return false;
          }
          finally
          {
            // The connection is closed on every path, including the early returns, before the
            // using blocks dispose the transaction and connection.
            conn.Close();
          }
        }
      }
    }

    /// <summary>
    /// 分销员我的客户(下线)
    /// </summary>
    /// <param name="fldName"></param>
    /// <param name="strWhere"></param>
    /// <param name="orderBy"></param>
    /// <param name="pageSize"></param>
    /// <param name="pageIndex"></param>
    /// <param name="Counts"></param>
    /// <returns></returns>
    public DataTable GetMyCustomerList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
    {
      try
      {
        // The where text goes to the pager without the keyword filter that GetList applies. The
        // source is View_DistributionMyCustomerList.
        return base.GetListByPager("View_DistributionMyCustomerList", fldName,
                                                                    strWhere, orderBy, pageSize, pageIndex, out Counts);
      }
      catch (Exception ex)
      {
        ExceptionHandler.HandleException(ex);
        Counts = 0;
        return null;
      }
    }

    /// <summary>
    /// 我的团队(下线分销员)
    /// </summary>
    /// <param name="fldName"></param>
    /// <param name="strWhere"></param>
    /// <param name="orderBy"></param>
    /// <param name="pageSize"></param>
    /// <param name="pageIndex"></param>
    /// <param name="Counts"></param>
    /// <returns></returns>
    public DataTable GetMyTeamList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
    {
      try
      {
        // Same pattern as GetMyCustomerList, over View_DistributionTwoList.
        return base.GetListByPager("View_DistributionTwoList", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
      }
      catch (Exception ex)
      {
        ExceptionHandler.HandleException(ex);
        Counts = 0;
        return null;
      }
    }

    /// <summary>
    /// 分页获取分销统计分析列表
    /// </summary>
    /// <param name="dto"></param>
    /// <param name="iDataCount"></param>
    /// <param name="strErrorInfo"></param>
    /// <returns></returns>
    public DataSet GetDistributionOrderAnalysis(BraveRel.Model.DistributionAnalysisDTO dto, out int iDataCount, out string strErrorInfo)
    {
      iDataCount = 0;
      strErrorInfo = string.Empty;
      try
      {
        // Values and outputs are addressed by array position below: index 12 is DataCount and 13
        // is ErrorInfo. Inserting a parameter means shifting every index after it.
        SqlParameter[] parameters = { 
                                      new SqlParameter("@Operate",SqlDbType.VarChar,50)
                                      ,new SqlParameter("@QuarazoDataId",SqlDbType.UniqueIdentifier)
                                     ,new SqlParameter("@FilterType",SqlDbType.Int)
                                     ,new SqlParameter("@StartTime",SqlDbType.DateTime)
                                     ,new SqlParameter("@EndTime",SqlDbType.DateTime)
                                     ,new SqlParameter("@GroupType",SqlDbType.Int)
                                     ,new SqlParameter("@AreaIds",SqlDbType.Text)
                                     ,new SqlParameter("@PageIndex",SqlDbType.Int)
                                     ,new SqlParameter("@PageCount",SqlDbType.Int)
                                     ,new SqlParameter("@SortField",SqlDbType.VarChar,50)
                                     ,new SqlParameter("@OrderBy",SqlDbType.VarChar,10)
                                     ,new SqlParameter("@CustomerIds",SqlDbType.Text)
                                     ,new SqlParameter("@DataCount",SqlDbType.Int)
                                     ,new SqlParameter("@ErrorInfo",SqlDbType.NVarChar,100)
            //DPM模式的
                                   ,new SqlParameter("@IsStaffView",SqlDbType.Bit)
                                    ,new SqlParameter("@StaffUserId",SqlDbType.UniqueIdentifier)
                                 };
        // A DTO property left null keeps its parameter Value null, which ADO.NET does not send, so
        // the procedure gets its default for that parameter or raises an error.
        parameters[0].Value = dto.Operate;
        parameters[1].Value = dto.QuarazoDataId;
        parameters[2].Value = dto.FilterType;
        parameters[3].Value = dto.StartTime;
        parameters[4].Value = dto.EndTime;
        parameters[5].Value = dto.GroupType;
        parameters[6].Value = dto.AreaIds;
        parameters[7].Value = dto.PageIndex;
        parameters[8].Value = dto.PageCount;
        parameters[9].Value = dto.SortField;
        parameters[10].Value = dto.OrderBy;
        parameters[11].Value = dto.CustomerIds;
        // DataCount and ErrorInfo are outputs and get no input value.
        parameters[12].Direction = ParameterDirection.Output;
        parameters[13].Direction = ParameterDirection.Output;
        //DPM模式的
        parameters[14].Value = dto.IsStaffView;
        parameters[15].Value = dto.StaffUserId;

        DataSet ds = RunProcedureOutDataSet("Proc_Distribution_OrderAnalysis", parameters);
        // The total row count comes back through the output parameter; an unparsable or DBNull
        // value gives 0.
        iDataCount = Transform.TransInt32(parameters[12].Value.ToString(), 0);
        //获取返回的错误信息
        strErrorInfo = Convert.ToString(parameters[13].Value);
        // A non-empty ErrorInfo is logged, but the DataSet is still returned to the caller.
        if (!string.IsNullOrEmpty(strErrorInfo))
        {
          ExceptionHandler.HandleException("获取分销订单分析信息异常(GetDistributionOrderAnalysis)：" + strErrorInfo);
        }
        return ds;
      }
      catch (Exception ex)
      {
        ExceptionHandler.HandleException(ex);
        return null;
      }
    }

    /// <summary>
    /// 分销员分析
    /// </summary>
    /// <param name="dto"></param>
    /// <param name="iDataCount"></param>
    /// <param name="strErrorInfo"></param>
    /// <returns></returns>
    public DataSet GetDistributionMemberAnalysis(BraveRel.Model.DistributionAnalysisDTO dto, out int iDataCount, out string strErrorInfo)
    {
      iDataCount = 0;
      strErrorInfo = string.Empty;
      try
      {
        // Same layout as the order analysis without @CustomerIds, so DataCount moves to index 11
        // and ErrorInfo to index 12.
        SqlParameter[] parameters = { 
                                      new SqlParameter("@Operate",SqlDbType.VarChar,50)
                                      ,new SqlParameter("@QuarazoDataId",SqlDbType.UniqueIdentifier)
                                     ,new SqlParameter("@FilterType",SqlDbType.Int)
                                     ,new SqlParameter("@StartTime",SqlDbType.DateTime)
                                     ,new SqlParameter("@EndTime",SqlDbType.DateTime)
                                     ,new SqlParameter("@GroupType",SqlDbType.Int)
                                     ,new SqlParameter("@AreaIds",SqlDbType.Text)
                                     ,new SqlParameter("@PageIndex",SqlDbType.Int)
                                     ,new SqlParameter("@PageCount",SqlDbType.Int)
                                     ,new SqlParameter("@SortField",SqlDbType.VarChar,50)
                                     ,new SqlParameter("@OrderBy",SqlDbType.VarChar,10)
                                     ,new SqlParameter("@DataCount",SqlDbType.Int)
                                     ,new SqlParameter("@ErrorInfo",SqlDbType.NVarChar,100)
            //DPM模式的
                                   ,new SqlParameter("@IsStaffView",SqlDbType.Bit)
                                    ,new SqlParameter("@StaffUserId",SqlDbType.UniqueIdentifier)
                                 };
        parameters[0].Value = dto.Operate;
        parameters[1].Value = dto.QuarazoDataId;
        parameters[2].Value = dto.FilterType;
        parameters[3].Value = dto.StartTime;
        parameters[4].Value = dto.EndTime;
        parameters[5].Value = dto.GroupType;
        parameters[6].Value = dto.AreaIds;
        parameters[7].Value = dto.PageIndex;
        parameters[8].Value = dto.PageCount;
        parameters[9].Value = dto.SortField;
        parameters[10].Value = dto.OrderBy;
        parameters[11].Direction = ParameterDirection.Output;
        parameters[12].Direction = ParameterDirection.Output;
        //DPM模式的
        parameters[13].Value = dto.IsStaffView;
        parameters[14].Value = dto.StaffUserId;

        DataSet ds = RunProcedureOutDataSet("Proc_Distribution_MemberAnalysis", parameters);
        // The count and error text are read from indexes 11 and 12, matching this shorter array.
        iDataCount = Transform.TransInt32(parameters[11].Value.ToString(), 0);
        //获取返回的错误信息
        strErrorInfo = Convert.ToString(parameters[12].Value);
        if (!string.IsNullOrEmpty(strErrorInfo))
        {
          ExceptionHandler.HandleException("获取分销员分析信息异常(GetDistributionMemberAnalysis)：" + strErrorInfo);
        }
        return ds;
      }
      catch (Exception ex)
      {
        ExceptionHandler.HandleException(ex);
        return null;
      }
    }

    /// <summary>
    /// 分销员管理，离职回收的时候根据分销员的ID获取回收客户列表
    /// </summary>
    /// <param name="strArrId">分销员的Id数组 已逗号分隔</param>
    /// <returns></returns>
    public string[] GetSetStaffDataCustomerById(string strArrId)
    {
      try
      {
        // Turns the comma list into plain numbers before it is placed in the four IN clauses. A
        // malformed id throws and returns null.
        strArrId = ToIdList(strArrId);
        StringBuilder strSql = new StringBuilder();
        // UNION ALL joins four sets: customers bound to these members, these members' own customer
        // rows, customers bound to members invited by them, and those invited members' own
        // customer rows. Duplicates are kept, so an Id can appear more than once.
        strSql.Append("SELECT Id FROM dbo.CustomerData WHERE DistributionMemberId IN(" + strArrId + ") ");
        strSql.Append("UNION ALL ");
        strSql.Append("SELECT Id FROM dbo.CustomerData WHERE Id IN(SELECT CustomerId FROM dbo.DistributionMember WHERE Id IN(" + strArrId + ")) ");
        strSql.Append("UNION ALL ");
        strSql.Append("SELECT Id FROM dbo.CustomerData WHERE DistributionMemberId IN(SELECT Id FROM dbo.DistributionMember ");
        strSql.Append("WHERE InviterId IN(SELECT CustomerId FROM dbo.DistributionMember WHERE Id IN(" + strArrId + "))) ");
        strSql.Append("UNION ALL ");
        strSql.Append("SELECT Id FROM dbo.CustomerData WHERE Id IN(SELECT CustomerId FROM dbo.DistributionMember ");
        strSql.Append("WHERE InviterId IN(SELECT CustomerId FROM dbo.DistributionMember WHERE Id IN(" + strArrId + "))) ");
        DataSet ds = Query(strSql.ToString());
        if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
        {
          // Each Id value is turned into a string in the order returned. An empty result returns
          // null, not an empty array.
          string[] arrIds = new string[ds.Tables[0].Rows.Count];
          for (int i = 0; i < arrIds.Length; i++)
          {
            DataRow dr = ds.Tables[0].Rows[i];
            arrIds[i] = Convert.ToString(dr["Id"]);
          }
          return arrIds;
        }
        return null;
      }
      catch (Exception ex)
      {
        ExceptionHandler.HandleException(ex);
        return null;
      }
    }

    /// <summary>
    /// Reads DistributionMember rows through a caller-chosen connection string, falling back to the
    /// base connection when none is given. The where text is appended as given; a null strWhere
    /// throws on Trim and returns null.
    /// </summary>
    public DataTable GetListWithConn(string strWhere, string strConn)
    {
      try
      {
        if (!string.IsNullOrEmpty(strConn))
        {
          // HandleException is used here only to record that a custom connection string was
          // supplied; the query then continues.
          ExceptionHandler.HandleException("使用指定的连接字符串\r\n");
        }
        strConn = string.IsNullOrEmpty(strConn) ? base.ConnectionString : strConn;
        StringBuilder strSql = new StringBuilder();
        strSql.Append("select * ");
        strSql.Append(" FROM DistributionMember ");
        if (strWhere.Trim() != "")
        {
          strSql.Append(" where " + strWhere);
        }
        return QueryWithConn(strSql.ToString(), strConn).Tables[0];
      }
      catch (Exception ex)
      {
        ExceptionHandler.HandleException(ex);
        return null;
      }
    }


    /// <summary>
    /// 获取某个分销I的分销员的下线个数
    /// </summary>
    /// <param name="inviterId"></param>
    /// <param name="strWhere"></param>
    /// <returns></returns>
    public int GetDistributionMemeberLevelTwoCount(Guid inviterId, string strWhere)
    {
      int iCount = 0;
      try
      {
        // Only the extra caller condition is filtered. The fixed part counts released (Release=1),
        // audited (AuditState=1) members whose InviterId is the given customer.
        strWhere = SQLHelper.whereSQLFilterKeyWord(strWhere);
        //只算有效的
        string strSql = string.Format("SELECT COUNT(1) FROM DistributionMember where InviterId='{0}' AND Release=1 AND AuditState=1 ", inviterId);
        if (!string.IsNullOrEmpty(strWhere))
        {
          // The extra condition is joined with AND, for example "... AND AuditState=1  AND
          // CreateTime>'x'".
          strSql = strSql + " AND " + strWhere;
        }
        DataSet ds = Query(strSql.ToString());
        // The count is read from the first cell. Any exception leaves iCount at 0.
        if (ds.Tables != null && ds.Tables[0].Rows.Count > 0)
        {
          iCount = Transform.TransInt32(ds.Tables[0].Rows[0][0].ToString());
        }
      }
      catch (Exception ex)
      {
        ExceptionHandler.HandleException(ex);
      }
      return iCount;
    }

    /// <summary>
    /// 获取某分销员的下线客户数量
    /// </summary>
    /// <param name="disMemberId"></param>
    /// <param name="strWhere"></param>
    /// <returns></returns>
    public int GetDistributionCustomerCount(long disMemberId, string strWhere)
    {
      int iCount = 0;
      try
      {
        strWhere = SQLHelper.whereSQLFilterKeyWord(strWhere);
        // Counts released customers bound to the member. The numeric id is written inside quotes.
        string strSql = string.Format("SELECT COUNT(1) FROM dbo.CustomerData WHERE Release=1 AND DistributionMemberId='{0}'", disMemberId);
        if (!string.IsNullOrEmpty(strWhere))
        {
          strSql = strSql + " AND " + strWhere;
        }
        DataSet ds = Query(strSql.ToString());
        if (ds.Tables != null && ds.Tables[0].Rows.Count > 0)
        {
          iCount = Transform.TransInt32(ds.Tables[0].Rows[0][0].ToString());
        }
      }
      catch (Exception ex)
      {
        ExceptionHandler.HandleException(ex);
      }
      return iCount;
    }

    /// <summary>
    /// 升级分销员
    /// </summary>
    /// <param name="model"></param>
    /// <returns></returns>
    public bool UpgradeLevelTwo(BraveRel.Model.DistributionMember model, long levelId, string userAcount)
    {
      // A new log DAL replaces any earlier one, as in UpdateCommissionLevel.
      upgradeLogDal = new DistributionUpgradeLog(_dbName);
      using (SqlConnection conn = new SqlConnection(base.ConnectionString))
      {
        conn.Open();
        using (SqlTransaction trans = conn.BeginTransaction())
        {
          try
          {
            // Moves the member to DistributionLevel 1 with the given commission level and resets
            // AccumulationAmount. Update's result is not checked.
            Update(string.Format("DistributionLevel=1,AccumulationAmount=0, DistributionLevelId={0}", levelId), string.Format("Id={0}", model.Id), trans);

            // OldLevelId comes from the caller's model, not from a fresh read, so it records
            // whatever level that model held.
            upgradeLogDal.Add(new BraveRel.Model.DistributionUpgradeLog()
            {
              Id = GetRandomId.CreateModelId(),
              QuarazoDataId = model.QuarazoDataId,
              DistributionId = model.Id,
              Type = 3,
              OldLevelId = model.DistributionLevelId,
              NewLevelId = levelId,
              PaymentType=0,
              UpgradeAmount = 0,
              Remark = "",
              CreateTime = DateTime.Now,
              Creater =userAcount
            }, trans);
            trans.Commit();
          }
          catch (Exception ex)
          {
            trans.Rollback();
            ExceptionHandler.HandleException(ex);
            return false;
          }
        }
      }
      return true;
    }
    /// <summary>
    /// 付费升级
    /// </summary>
    /// <param name="proceedItem"></param>
    /// <param name="memberItem"></param>
    /// <returns></returns>
    public bool UpgradePay(BraveRel.Model.ProceedsData proceedItem, BraveRel.Model.DistributionMember memberItem)
    {
      // Level existence is checked through a separate DAL, outside the transaction.
      DistributionLevel levelDal = new DistributionLevel(_dbName);
      if (upgradeLogDal == null)
      {
        upgradeLogDal = new DistributionUpgradeLog(_dbName);
      }
      using (SqlConnection conn = new SqlConnection(base.ConnectionString))
      {
        conn.Open();
        using (SqlTransaction trans = conn.BeginTransaction())
        {
          try
          {
            // The target level id is stored in the payment's Remark text. The level lookup below
            // decides whether that id is usable.
            long levelId = Transform.TransInt64(proceedItem.Remark);
            if (levelDal.GetModel(levelId) == null)
            {
              ExceptionHandler.HandleException(string.Format("付费升级的佣金级别{0}不存在", levelId));
              // Returns before any write, so disposing the uncommitted transaction loses nothing.
              return false;
            }
            Update(string.Format("DistributionLevel=1,AccumulationAmount=0, DistributionLevelId={0}", levelId),
                     string.Format("Id={0}", memberItem.Id), trans);
            // Logged with Type 2 and the payment's PaymentType and PayAmount, in the same
            // transaction as the level change.
            upgradeLogDal.Add(new BraveRel.Model.DistributionUpgradeLog()
            {
              Id = GetRandomId.CreateModelId(),
              QuarazoDataId = memberItem.QuarazoDataId,
              DistributionId = memberItem.Id,
              Type = 2,
              OldLevelId = memberItem.DistributionLevelId,
              NewLevelId = levelId,
              PaymentType=proceedItem.PaymentType,
              UpgradeAmount = proceedItem.PayAmount,
              Remark = "",
              CreateTime = DateTime.Now,
              Creater = ""
            }, trans);
            trans.Commit();
          }
          catch (Exception ex)
          {
            trans.Rollback();
            ExceptionHandler.HandleException(ex);
            return false;
          }
        }
      }
      return true;
    }
    /// <summary>
    /// 条件升级
    /// </summary>
    /// <param name="memberItem"></param>
    /// <param name="affliDataId"></param>
    /// <param name="newLevelId"></param>
    /// <returns></returns>
    public bool UpgradeCondition(BraveRel.Model.DistributionMember memberItem, Guid affliDataId, long newLevelId)
    {
      DistributionLevel levelDal = new DistributionLevel(_dbName);
      if (upgradeLogDal == null)
      {
        upgradeLogDal = new DistributionUpgradeLog(_dbName);
      }
      using (SqlConnection conn = new SqlConnection(base.ConnectionString))
      {
        conn.Open();
        using (SqlTransaction trans = conn.BeginTransaction())
        {
          try
          {
            // Unknown levels are rejected before any write, as in UpgradePay.
            if (levelDal.GetModel(newLevelId) == null)
            {
              ExceptionHandler.HandleException(string.Format("条件升级的佣金级别{0}不存在", newLevelId));
              return false;
            }
            Update(string.Format("DistributionLevel=1,AccumulationAmount=0, DistributionLevelId={0}", newLevelId), string.Format("Id={0}", memberItem.Id), trans);
            // Logged with Type 1. The log's QuarazoDataId comes from affliDataId rather than from
            // memberItem.
            upgradeLogDal.Add(new BraveRel.Model.DistributionUpgradeLog()
            {
              Id = GetRandomId.CreateModelId(),
              QuarazoDataId = affliDataId,
              DistributionId = memberItem.Id,
              Type = 1,
              OldLevelId = memberItem.DistributionLevelId,
              NewLevelId = newLevelId,
              PaymentType=0,
              UpgradeAmount = 0,
              Remark = "",
              CreateTime = DateTime.Now,
              Creater = ""
            }, trans);
            trans.Commit();
          }
          catch (Exception ex)
          {
            trans.Rollback();
            ExceptionHandler.HandleException(ex);
            return false;
          }
        }
      }
      // true means the level change and its log were both committed; any exception rolls both back
      // and returns false.
      return true;
    }
  }
}
