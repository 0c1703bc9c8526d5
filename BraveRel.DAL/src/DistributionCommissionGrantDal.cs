/*
 * Handles commission-grant records for distribution orders. It reads, counts, sums and pages rows
 * from distribution views, stored procedures and a table function. It also creates one grant per
 * order, recalculates the grant's commission amounts when money arrives or an order is
 * batch-edited, and writes payout log rows. AddDistributionOrderData resolves the member chain
 * (the buyer or the buyer's distributor, then that member's inviter) and the manufacturer's
 * commission setting, and stores the chosen rates as a RuleDetail string on the grant. Both
 * UpdateDistributionOrderData overloads parse that string back through ConvertToCommission, so
 * recalculation uses the rates captured at order time. Self-purchase grants pass through
 * CalSelfDistributionCommission, and AddCommissionLog runs in its own transaction while the other
 * write paths join the caller's SqlTransaction.
 */
using System;
using System.Collections.Generic;
using ModelOrderData = BraveRel.Model.OrderData;
using BraveRel.Model.Enum;
using System.Linq;
using BraveRel.Model;
using System.Data;
using System.Text;
using System.Collections;
using System.Web;
using System.Text.RegularExpressions;
using System.Data.SqlClient;
using BraveRel.Comm;


namespace BraveRel.DAL
{
    /// <summary>
    /// Query, RunProcedure, GetListByPager, Exists, GetList, Add, Update and ConnectionString used
    /// below are inherited from the base class. Helper DALs are built from _dbName, so the whole
    /// instance works against one database.
    /// </summary>
    public class DistributionCommissionGrantDal : DistributionCommissionGrant
    {
        #region 构造函数

        /// <summary>
        /// Database name handed to every helper DAL built inside the methods; the parameterless
        /// constructor leaves it empty.
        /// </summary>
        private string _dbName = "";

        /// <summary>
        /// The helper DAL fields below are reassigned at the start of each method that uses them,
        /// so no method depends on what an earlier call left in them.
        /// </summary>
        private CustomerDataDal customerDal;

        private SystemSettingDal settingDal;

        private DistributionCommissionDal commissionDal;

        private DistributionMemberDal memberDal;

        private DistributionLevel disLevel;

        private DistributionOrderProductDal disOrderProDal;

        private BillNoFormulateDal billNoFormulateDal;

        private DistributionCommissionGrantLog grantLogDal;

        /// <summary>
        /// Leaves _dbName empty, so helper DALs created later also receive an empty name.
        /// </summary>
        public DistributionCommissionGrantDal()
        {
            _dbName = "";
        }

        /// <summary>
        /// Passes the name to the base class and keeps a copy so that helper DALs opened inside
        /// these methods hit the same database.
        /// </summary>
        public DistributionCommissionGrantDal(string dbName)
            : base(dbName)
        {
            _dbName = dbName;
        }

        #endregion

        #region 分销订单列表

        /// <summary>
        /// 获取分销订单列表
        /// </summary>
        /// <returns></returns>
        public DataTable GetModelByView(string strWhere)
        {
            try
            {
                // The caller's filter text is run through the keyword filter first and then
                // appended verbatim after WHERE, so it must be a complete SQL condition.
                strWhere = SQLHelper.whereSQLFilterKeyWord(strWhere);

                System.Text.StringBuilder strSql = new System.Text.StringBuilder();
                strSql.Append("select * from View_DistributionOrder ");
                // A null or empty filter returns every row of the view.
                if (!string.IsNullOrEmpty(strWhere))
                {
                    strSql.Append(" where " + strWhere);
                }
                return Query(strSql.ToString()).Tables[0];
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                // Errors are logged and reported as null, so callers must check for null before
                // reading the table.
                return null;
            }
        }

        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        /// <returns></returns>
        public DataTable GetDistributionOrderListByView(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                strWhere = SQLHelper.whereSQLFilterKeyWord(strWhere);
                // Paging, ordering and the total row count are left to the inherited pager, which
                // fills Counts.
                return GetListByPager("View_DistributionOrder", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                // Counts must be assigned on every path because it is an out parameter; zero
                // signals no data.
                Counts = 0;
                return null;
            }
        }

        /// <summary>
        /// 获取分销订单数量
        /// </summary>
        /// <returns></returns>
        public int GetDistributionOrderListCount(string strWhere)
        {
            // Stays 0 when the query throws or returns no row, so a failure looks the same as an
            // empty result.
            int count = 0;
            try
            {
                strWhere = SQLHelper.whereSQLFilterKeyWord(strWhere);

                StringBuilder strSql = new StringBuilder();
                strSql.Append("select Count(0) from View_DistributionOrder ");
                if (!string.IsNullOrEmpty(strWhere))
                {
                    strSql.Append(" where " + strWhere);
                }
                DataSet ds = Query(strSql.ToString());
                // Count always yields one row, so this check only guards the shape of the DataSet.
                if (ds.Tables != null && ds.Tables[0].Rows.Count > 0)
                {
                    // The scalar is converted through its string form by the shared Transform
                    // helper.
                    count = Transform.TransInt32(ds.Tables[0].Rows[0][0].ToString());
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            return count;
        }

        /// <summary>
        /// 获取分销订单金额合计
        /// </summary>
        /// <returns></returns>
        public decimal GetDistributionSumOrderPrice(string strWhere)
        {
            decimal count = 0M;
            try
            {
                strWhere = SQLHelper.whereSQLFilterKeyWord(strWhere);

                StringBuilder strSql = new StringBuilder();
                // Each row adds SpecialPrice and NewSumPrice with NULLs treated as 0; for example
                // SpecialPrice NULL and NewSumPrice 80 contributes 80. When no row matches, SUM is
                // NULL, which DataRow renders as an empty string before TransDecimal converts it.
                strSql.Append("select Sum(ISNULL([SpecialPrice], 0) + ISNULL([NewSumPrice], 0)) from View_DistributionOrder ");
                if (!string.IsNullOrEmpty(strWhere))
                {
                    strSql.Append(" where " + strWhere);
                }
                DataSet ds = Query(strSql.ToString());
                if (ds.Tables != null && ds.Tables[0].Rows.Count > 0)
                {
                    count = Transform.TransDecimal(ds.Tables[0].Rows[0][0].ToString());
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            return count;
        }

        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        /// <returns></returns>
        public DataTable GetDistributionOrderListByMember(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {

            try
            {
                strWhere = SQLHelper.whereSQLFilterKeyWord(strWhere);

                // The stored procedure receives the filter and paging values as varchar parameters
                // and returns the total through the @Counts output parameter.
                SqlParameter[] parameters = new SqlParameter[]{
					new SqlParameter("@whereStr", SqlDbType.VarChar, 1000000),
					new SqlParameter("@orderByStr",SqlDbType.VarChar,500),
					new SqlParameter("@pageSize",SqlDbType.VarChar,50),
					new SqlParameter("@pageIndex",SqlDbType.VarChar,50),
					new SqlParameter("@Counts",SqlDbType.Int)};
                // The procedure expects the filter to start with a conjunction, so " and " is
                // prefixed to the already filtered text.
                parameters[0].Value = " and " + strWhere;
                parameters[1].Value = orderBy;
                parameters[2].Value = pageSize;
                parameters[3].Value = pageIndex;
                // Marked as output so RunProcedure can read the total back into Counts.
                parameters[4].Direction = ParameterDirection.Output;
                return RunProcedure("Proc_DistributionOrderByMember", parameters, "ds", out Counts).Tables[0];
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                Counts = 0;
                return null;
            }
        }

        #endregion

        #region 更新分销订单数据

        /// <summary>
        /// 新增分销订单抽佣数据
        /// </summary>
        /// <param name="orderData">订单数据</param>
        /// <returns></returns>
        public bool AddDistributionOrderData(ModelOrderData orderData, SqlTransaction tran)
        {
            // Creates one grant row for a newly placed order and writes the resolved member and
            // level ids back onto orderData. It returns true for every case where no grant is
            // needed and false only for inconsistent data, a duplicate grant or an exception.
            customerDal = new CustomerDataDal(_dbName);
            settingDal = new SystemSettingDal(_dbName);
            commissionDal = new DistributionCommissionDal(_dbName);
            memberDal = new DistributionMemberDal(_dbName);
            disLevel = new DistributionLevel(_dbName);
            // 0 means the buyer is not buying as a distributor; otherwise it holds the buyer's own
            // DistributionLevel and later decides which tier receives the whole DistributionPrice.
            int selfType = 0;
            // Ids of the first- and second-tier members who will earn on this order; 0 means that
            // tier earns nothing.
            long salesOneId = 0;
            long salesTwoId = 0;
            long levelOneId = 0;
            long levelTwoId = 0;
            // These stay zero here; the grant is stored with no commission amounts and the update
            // overloads fill them once money is received.
            decimal salesOneAmount =0;
            decimal salesTwoAmount =0;
            // Built as "Type:OrderAmount,LevelOne,LevelTwo,LevelName,IsSumAll", the exact layout
            // ConvertToCommission reads back; for example "2:100,5,3,Gold,false".
            string ruleDetail = "";
            string ruleDescription = "";

            Model.CustomerData customer = null;
            //获取信息
            Model.DistributionCommission commission = null;
            Model.DistributionMember member = null;
            BraveRel.Model.DistributionCommissionGrant model = new BraveRel.Model.DistributionCommissionGrant();
            try
            {
                //抵用券订单不处理
                if ((orderData.OrderSource == 2) || (orderData.OrderSource == 4))
                {
                    return true;
                }
                //如果为分销会员
                DataTable dtMember = memberDal.GetList(string.Format("CustomerId='{0}' and AuditState={1} and Release=1", orderData.CustomerId, (int)DistributionStatus.Audited));
                if (dtMember != null && dtMember.Rows.Count > 0)
                {
                    // Only the first matching member row is used.
                    member = DataTableHelper.DataRowToModel<Model.DistributionMember>(dtMember.Rows[0]);
                    //会员为分销员，可自购
                    selfType = member.UseState == 1 ? member.DistributionLevel : 0;
                }
                else
                {
                    //如果为消费者
                    customer = customerDal.GetModel(orderData.CustomerId);
                    if (customer == null)
                    {
                        return false;
                    }
                    // From here on, member is either the buyer or the distributor the customer is
                    // bound to through DistributionMemberId.
                    member = memberDal.GetModel(customer.DistributionMemberId);
                    //消费者没有上级分销商则不走佣金流程
                    if (member == null)
                    {
                        return true;
                    }
                }

                //获取厂家分销佣金设置
                DataTable dtCommission = commissionDal.GetList(string.Format("[CustomerId]='{0}' and switch=1 and Release=1", orderData.ManufacturersId));
                //找不到厂家/经销商设置，不发生佣金
                if (dtCommission == null || dtCommission.Rows.Count == 0)
                {
                    return true;
                }
                else
                {
                    commission = DataTableHelper.DataRowToModel<Model.DistributionCommission>(dtCommission.Rows[0]);
                }
                //如果不能自购 不生成自己的佣金，但生成上级的佣金
                if (!commission.IsOneself && orderData.CustomerId == member.CustomerId)
                {
                    return true;
                }
                string where = "";
                // A setting with DistributionLevel 1 is single-tier, so only level rows with
                // LevelNum 1 are loaded.
                if (commission.DistributionLevel == 1)
                {
                    where = " and LevelNum=1 ";
                }
                //获取厂家经销商分销级别
                DataTable dtLevel = disLevel.GetList(100, "*", string.Format("QuarazoDataId='{0}' {1}", member.QuarazoDataId, where), "LevelNum,SortIndex");

                // Only a null table stops here; an empty table passes, and the later lookups then
                // find no rows.
                if (dtLevel == null)
                {
                    ExceptionHandler.HandleException(string.Format("厂家经销商{0}分销级别不存在", member.QuarazoDataId));
                    return false;
                }
                //获取当前分销级别
                System.Data.DataRow[] levelOne = dtLevel.Select("ID=" + member.DistributionLevelId);
                //获取佣金规则 :类型,金额,一级返点,二级返点，返佣数据，一级会员账户，二级会员账户

                ruleDetail = string.Format("{0}:{1},", commission.Type, commission.OrderAmount);
                // Type 1 describes a percentage of the paid amount; other types describe a fixed
                // sum per full step of OrderAmount.
                ruleDescription = string.Format("订单实付金额{0}", commission.Type == 1 ? "" : "每满￥" + Math.Round(commission.OrderAmount, 2));
                // Adds one clause per level row, as a percentage for type 1 or as a currency
                // amount otherwise; a blank level name falls back to the generic label.
                foreach (System.Data.DataRow dr in dtLevel.Rows)
                {
                    // Any LevelNum other than "1" is labelled as the second tier in the
                    // description.
                    bool isOneLevel = dr["LevelNum"].ToString()=="1";
                    string levelName=dr["LevelName"].ToString().Length==0?"分销":dr["LevelName"].ToString();
                    if (commission.Type == 1)
                    {
                        ruleDescription += string.Format(",{0}级{1}{2:0.00}%", isOneLevel ? "一" : "二", levelName, dr["Discount"]);
                    }
                    else
                    {
                        ruleDescription += string.Format(",{0}级{1}￥{2:0.00}", isOneLevel ? "一" : "二", levelName, dr["Discount"]);
                    }
                }
                // Single-tier setting: only one member can earn, and the second-tier rate is
                // written as 0.
                if (commission.DistributionLevel == 1)
                {
                    if (member.DistributionLevel != 1)
                    {
                        // An active second-tier member cannot earn under a single-tier setting, so
                        // this is logged as an inconsistency. An inactive one falls through to the
                        // inviter.
                        if (member.AuditState == 1 && member.UseState == 1)
                        {
                            ExceptionHandler.HandleException(string.Format("厂家/经销商{0}只开启一级分销，但订单所属分销员为二级{1}", commission.CustomerId, member.Id));
                            return false;
                        }
                        //如果不是一级分销员则找邀请人，判断是否一级分销员
                        DataTable inviterMember = memberDal.GetList(string.Format("CustomerID='{0}' and AuditState={1} and Release=1", member.InviterId, (int)DistributionStatus.Audited));
                        // Without a first-tier inviter nobody can earn, so no grant is created.
                        if (inviterMember == null || inviterMember.Rows.Count == 0 || inviterMember.Rows[0]["DistributionLevel"].ToString() != "1")
                        {
                            return true;
                        }
                        //判断上级是否能分销
                        if (Convert.ToInt32(inviterMember.Rows[0]["AuditState"]) != 1 || Convert.ToInt32(inviterMember.Rows[0]["UseState"]) != 1)
                        {
                            return true;
                        }
                        // The inviter becomes the earning first tier, and its own level row
                        // supplies the rate.
                        salesOneId = Convert.ToInt64(inviterMember.Rows[0]["ID"]);
                        levelOneId = Convert.ToInt64(inviterMember.Rows[0]["DistributionLevelId"]);
                        var drRuleOne = dtLevel.Select("Id=" + inviterMember.Rows[0]["DistributionLevelId"]);
                        // An inviter whose level is not among the loaded level rows is treated as
                        // inconsistent data.
                        if (drRuleOne.Length == 0)
                        {
                            return false;
                        }
                        ruleDetail += string.Format("{0},{1},{2}", drRuleOne[0]["Discount"].ToString(), 0, drRuleOne[0]["levelName"].ToString());


                    }
                    else
                    {
                        // A first-tier member who is not audited and in use earns nothing, so no
                        // grant is created.
                        if (member.AuditState != 1 || member.UseState != 1)
                        {
                            return true;
                        }
                        salesOneId = member.Id;
                        levelOneId = member.DistributionLevelId;
                        ruleDetail += string.Format("{0},0,{1}", levelOne[0]["Discount"].ToString(), levelOne[0]["LevelName"].ToString());
                    }
                }
                else
                {

                    // Two-tier setting: the member is either first tier (earns alone, optionally
                    // with the second-tier rate added) or second tier (shares with the inviter).
                    if (member.DistributionLevel == 1)
                    {
                        if (member.AuditState != 1 || member.UseState != 1)
                        {
                            return true;
                        }
                        //一级会员下单
                        salesOneId = member.Id;
                        levelOneId = member.DistributionLevelId;
                        //判断获取上级会员

                        string oneLevelDiscount = "0";
                        //如果支持从一级开始
                        if (commission.IsSumAll)
                        {
                            // Takes the first level row with LevelNum 2, if any.
                            System.Data.DataRow[] twoLevel = dtLevel.Select("LevelNum=2");
                            if (twoLevel.Count() > 0)
                            {
                                oneLevelDiscount = twoLevel[0]["Discount"].ToString();
                            }
                        }

                        // The argument order {0},{2},{1} puts the fields as LevelOne, LevelTwo,
                        // LevelName to match the RuleDetail layout.
                        ruleDetail += string.Format("{0},{2},{1}", levelOne[0]["Discount"].ToString(), levelOne[0]["LevelName"].ToString(), oneLevelDiscount);
                    }
                    else
                    {
                        //二级分销员下单
                        string commissionOneDiscount ="0";
                        string levelOneName="";
                        string commissionTwoDiscount = "0";
                        //如果二级分销身份无法分销则三级分销员为一级
                        if (member.AuditState != 1 || member.UseState != 1 )
                        {
                            salesTwoId = 0;
                            levelTwoId = 0;
                            commissionTwoDiscount = "0";
                        }
                        else
                        {
                            // The member's own level row gives the second-tier rate.
                            salesTwoId = member.Id;
                            levelTwoId = member.DistributionLevelId;
                            commissionTwoDiscount = levelOne[0]["Discount"].ToString();
                        }
                        //上上级不能分销 按原设置流程
                        DataTable inviterMember = memberDal.GetList(string.Format("CustomerID='{0}' and AuditState={1} and Release=1", member.InviterId, (int)DistributionStatus.Audited));
                        // Without a usable first-tier inviter, LevelOne stays "0" and the grant is
                        // created only if the second tier earns.
                        if (inviterMember == null || inviterMember.Rows.Count == 0 || inviterMember.Rows[0]["DistributionLevel"].ToString() != "1")
                        {
                            //当二三级分销员都无法分销则不赚佣金
                            if (salesTwoId == 0)
                            {
                                return true;
                            }
                        }
                        else
                        {
                            //判断上级是否能分销
                            if (Convert.ToInt32(inviterMember.Rows[0]["AuditState"]) != 1 ||
                                Convert.ToInt32(inviterMember.Rows[0]["UseState"]) != 1)
                            {
                                salesOneId = 0;
                                levelOneId = 0;
                                if (salesTwoId == 0)
                                {
                                    return true;
                                }
                            }
                            else
                            {
                                //一级会员ID
                                salesOneId = Convert.ToInt64(inviterMember.Rows[0]["ID"]);
                                levelOneId = Convert.ToInt64(inviterMember.Rows[0]["DistributionLevelId"]);
                                //获取一级分销员对应的抽佣比例
                                var drCommissionOne = dtLevel.Select("Id=" + inviterMember.Rows[0]["DistributionLevelId"]);
                                if (drCommissionOne.Length == 0)
                                {
                                    return false;
                                }
                                commissionOneDiscount = drCommissionOne[0]["Discount"].ToString();
                                levelOneName = drCommissionOne[0]["levelName"].ToString();
                            }
                        }

                        // For example, inviter rate 5 and member rate 3 under level name Gold
                        // append "5,3,Gold".
                        ruleDetail += string.Format("{0},{1},{2}", commissionOneDiscount, commissionTwoDiscount,levelOneName);
                    }
                }
                // The ",true" flag (IsSumAll) is written only for a two-tier setting with a
                // first-tier member. In that case levelTwoId records the LevelNum 2 row even
                // though no second-tier member earns.
                if (commission.DistributionLevel == 2 && commission.IsSumAll && member.DistributionLevel == 1)
                {
                    ruleDetail += ",true";
                    var twoLevel = dtLevel.Select("[LevelNum]=2");
                    if (twoLevel.Length > 0)
                    {
                        levelTwoId = Transform.TransInt64(twoLevel[0]["Id"]);
                    }
                }
                else
                {
                    ruleDetail += ",false";
                }
                //订单金额为0则不产生分销数据
                if (orderData.NewSumPrice <= 0)
                {
                    return true;
                }
                //如果已存在就不在增加
                if (Exists(string.Format("OrderID={0}", orderData.Id)))
                {
                    ExceptionHandler.HandleException(string.Format("分销订单{0}佣金数据已存在", orderData.Id));
                    return false;
                }

                model.Id = GetRandomId.CreateModelId();
                model.ManufacturersId = orderData.ManufacturersId;
                model.CustomerId = orderData.CustomerId;
                model.OrderId = orderData.Id;
                // Received money starts at zero and is accumulated by the proceeds-driven update
                // overload.
                model.OrderAmount = 0;
                model.SettlementStatus = (int)SettlementStatus.OrderCreated;
                // The smallest value a SQL Server datetime column accepts stands for "not settled
                // yet", because DateTime.MinValue would be out of range.
                model.SettlementTime = System.Data.SqlTypes.SqlDateTime.MinValue.Value;
                model.SettlementRemark = "";
                model.GrantType = 0;
                model.RuleDetail = ruleDetail;
                model.RuleDescription = ruleDescription;
                model.IsOneself = commission.IsOneself;
                model.SelfType = selfType;
                model.IsCheck = commission.IsCheck;
                model.CheckDays = commission.CheckDays;
                // The setting's boolean is stored as 1 or 0.
                model.IsTimingType = commission.IsTiming ? 1 : 0;
                model.TimingDays = commission.TimingDays;
                model.SalesOneId = salesOneId;
                model.SalesOneAmount = salesOneAmount;
                model.SalesTwoId = salesTwoId;
                model.SalesTwoAmount = salesTwoAmount;

                model.Release = true;
                model.UpdateTime = DateTime.Now;
                model.CreateTime = DateTime.Now;

                //关联订单
                orderData.DistributionCommissionGrantId = model.Id;
                orderData.DistributionMemberOneId = salesOneId;
                orderData.DistributionMemberTwoId = salesTwoId;
                orderData.DistributionLevelOneId = levelOneId;
                orderData.DistributionLevelTwoId = levelTwoId;

                //新增计算商品级别预计收入
                try
                {
                    decimal salesOneIncome = 0;
                    decimal salesTwoIncome = 0;
                    disOrderProDal = new DistributionOrderProductDal(_dbName);
                    orderData.DistributionSelfType = selfType;
                    // The rules are parsed back from the string just built, so the estimate uses
                    // the same representation that later updates will read.
                    orderData.DistributionCommission = ConvertToCommission(ruleDetail);
                    disOrderProDal.CalcDistributionIncome(salesOneId, salesTwoId, orderData.DistributionCommission, orderData, orderData.ProductDetailList, null, tran, out salesOneIncome, out salesTwoIncome);
                    // For self-purchases the buyer's own tier is credited with the whole
                    // DistributionPrice, replacing the computed estimate for that tier.
                    if (selfType == 1)
                    {
                        salesOneIncome = orderData.DistributionPrice;
                    }
                    if (selfType == 2)
                    {
                        salesTwoIncome = orderData.DistributionPrice;
                    }
                    model.SalesOneIncome = salesOneIncome;
                    model.SalesTwoIncome = salesTwoIncome;
                }
                catch (Exception ex)
                {
                    ExceptionHandler.HandleException("新增分销订单，计算预计收入失败：" + ex.Message);
                }
                // The grant is inserted inside the caller's transaction, and the insert result
                // becomes the method's result.
                return Add(model, tran);
            }
            catch (Exception ex)
            {
                // Any unexpected error, including empty level lookups indexed above, is logged and
                // reported as false.
                ExceptionHandler.HandleException(ex);
                return false;
            }
        }

        /// <summary>
        /// 修改分销订单抽佣数据
        /// </summary>
        /// <param name="orderData">订单数据</param>
        /// <param name="proceedsData">收款数据</param>
        /// <param name="tran">事务</param>
        /// <returns></returns>
        public bool UpdateDistributionOrderData(ModelOrderData orderData, Model.ProceedsData proceedsData, SqlTransaction tran)
        {
            // Recalculates a grant after a payment: proceedsData.Money is added to the grant's
            // OrderAmount on every call, so each payment must be passed exactly once.
            settingDal = new SystemSettingDal(_dbName);
            commissionDal = new DistributionCommissionDal(_dbName);
            disOrderProDal = new DistributionOrderProductDal(_dbName);
            decimal salesOneAmount = 0;
            decimal salesTwoAmount = 0;
            long salesOneId = 0;
            long salesTwoId = 0;
            //是否规则有变更
            bool isRuleChange = false;
            BraveRel.Model.DistributionCommissionGrant commissionGrant = null;
            Model.DistributionCommission commission = null;
            try
            {

                //检测是否已被修改过一次
                DataTable dt = GetList(string.Format("OrderID={0}", orderData.Id));
                // Unlike order creation, this lookup does not require switch=1; any released
                // setting of the manufacturer allows recalculation.
                DataTable dtCommissionManufacturers = commissionDal.GetList(string.Format("[CustomerId]='{0}' and Release=1", orderData.ManufacturersId));
                //订单金额为0则不产生分销数据
                if (orderData.NewSumPrice <= 0)
                {
                    return true;
                }
                //如果厂家经销商分销规则不存在跳过
                if (dtCommissionManufacturers == null || dtCommissionManufacturers.Rows.Count == 0)
                {
                    return true;
                }
                //如果分销佣金数据不存在跳过
                if (dt == null || dt.Rows.Count == 0)
                {
                    return true;
                }
                // Only the first grant row for the order is used.
                commissionGrant = DataTableHelper.DataRowToModel<BraveRel.Model.DistributionCommissionGrant>(dt.Rows[0]);
                // Once a non-self grant has left OrderCreated, its amounts are frozen; only the
                // received total grows.
                if (commissionGrant.SettlementStatus != (int)SettlementStatus.OrderCreated
                    && commissionGrant.SelfType == 0)
                {
                    //如果订单不是自购类的佣金单，则抽佣相同币种金额
                    commissionGrant.OrderAmount += proceedsData.Money;
                    commissionGrant.UpdateTime = DateTime.Now;
                    return Update(commissionGrant, tran);
                }
                else if (commissionGrant.SettlementStatus != (int)SettlementStatus.OrderCreated
                    && commissionGrant.SelfType == 1)
                {
                    //如果订单是只自购的，则抽佣自己
                    commissionGrant.OrderAmount += proceedsData.Money;
                    // CalSelfDistributionCommission zeroes the buyer's tier and sets it to
                    // DistributionPrice only when the order is fully paid, so SalesOneAmount
                    // follows payment completeness.
                    if (!CalSelfDistributionCommission(commissionGrant, orderData, tran, ref salesOneAmount, ref salesTwoAmount))
                    {
                        return false;
                    }

                    commissionGrant.SalesOneAmount = salesOneAmount;
                    commissionGrant.UpdateTime = DateTime.Now;
                    return Update(commissionGrant, tran);
                }
                else if (commissionGrant.SettlementStatus != (int)SettlementStatus.OrderCreated
                    && commissionGrant.SelfType == 2)
                {
                    //如果订单是自购及分销的，则抽佣自己+另外一个人
                    if (commissionGrant.SettlementStatus != (int)SettlementStatus.SettlementFail
                        || commissionGrant.GrantType != 0)
                    {
                        commissionGrant.OrderAmount += proceedsData.Money;
                        // The stored first-tier amount is preserved so the self-purchase helper's
                        // check on SalesOneAmount sees the real value rather than zero.
                        salesOneAmount = commissionGrant.SalesOneAmount;
                        if (!CalSelfDistributionCommission(commissionGrant, orderData, tran, ref salesOneAmount, ref salesTwoAmount))
                        {
                            return false;
                        }

                        commissionGrant.SalesTwoAmount = salesTwoAmount;
                        commissionGrant.UpdateTime = DateTime.Now;
                        return Update(commissionGrant, tran);
                    }
                }

                // Recalculation uses the rates captured at order time, not the manufacturer's
                // current setting.
                commission = ConvertToCommission(commissionGrant.RuleDetail);
                if (commission == null)
                {
                    return false;
                }
                salesOneId = commissionGrant.SalesOneId;
                salesTwoId = commissionGrant.SalesTwoId;

                //如果是厂家/经销商类的分销商 需要支付金额
                commissionGrant.OrderAmount += proceedsData.Money;
                //找到相应的比例来获取返佣价格 返佣价格则从两个员工账户中划分出来。
                decimal sumMoney = commissionGrant.OrderAmount;

                // A negative total, for example after refunds, is clamped so no negative
                // commission results.
                if (sumMoney < 0)
                {
                    sumMoney = 0;
                }
                // Only a payment total equal to the paid price adds the special price to the base.
                // For example, NewSumPrice 90, SpecialPrice 10 and received 90 give 100, while
                // received 50 gives 50.
                if (sumMoney == orderData.NewSumPrice)
                {
                    sumMoney = orderData.NewSumPrice + orderData.SpecialPrice;
                }
                //计算分销方式
                disOrderProDal.CalcDistributionOrderData(sumMoney, commission, commissionGrant, orderData, null, null, tran, out isRuleChange, out salesOneAmount, out salesTwoAmount);
                if (!isRuleChange)
                {
                    //如果是金额方式的规则按整单来计算
                    if (commission.Type == (int)DistributionType.Amount)
                    {
                        salesOneAmount = salesOneId > 0 ? Math.Round(sumMoney * commission.LevelOne / 100, 2, MidpointRounding.AwayFromZero) : 0;
                        salesTwoAmount = salesTwoId > 0 ? Math.Round(sumMoney * commission.LevelTwo / 100, 2, MidpointRounding.AwayFromZero) : 0;

                        if (commission.IsSumAll)
                        {
                            salesOneAmount += Math.Round(sumMoney * commission.LevelTwo / 100, 2, MidpointRounding.AwayFromZero);
                        }
                    }
                    else if (commission.Type == (int)DistributionType.Quantity)
                    {
                        // Per-step rule, where only full steps count. For example, base 250, step
                        // 100, LevelOne 5 and LevelTwo 3 give floor(2.5)=2 steps, so 10.00 and
                        // 6.00. A step of 0 throws and ends in the catch returning false.
                        salesOneAmount = salesOneId > 0 ? Math.Round(Math.Floor(sumMoney / commission.OrderAmount) * commission.LevelOne, 2, MidpointRounding.AwayFromZero) : 0;
                        salesTwoAmount = salesTwoId > 0 ? Math.Round(Math.Floor(sumMoney / commission.OrderAmount) * commission.LevelTwo, 2, MidpointRounding.AwayFromZero) : 0;

                        if (commission.IsSumAll)
                        {
                            salesOneAmount += Math.Round(Math.Floor(sumMoney / commission.OrderAmount) * commission.LevelTwo, 2, MidpointRounding.AwayFromZero);
                        }
                    }
                }

                // Self-purchase adjustments run last so they can overwrite the buyer's tier; for
                // SelfType 0 this call changes nothing.
                if (!CalSelfDistributionCommission(commissionGrant, orderData, tran, ref salesOneAmount, ref salesTwoAmount))
                {
                    return false;
                }

                // A full recalculation resets GrantType and clears IsChange before saving.
                commissionGrant.GrantType = 0;
                commissionGrant.SalesOneAmount = salesOneAmount;
                commissionGrant.SalesTwoAmount = salesTwoAmount;
                commissionGrant.IsChange = false;
                commissionGrant.UpdateTime = DateTime.Now;
                return Update(commissionGrant, tran);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return false;
            }
        }

        /// <summary>
        /// 批次修改分销订单抽佣数据
        /// </summary>
        /// <param name="orderData">订单数据</param>
        /// <param name="isDeposit">是否按新整单价格计算</param>
        /// <param name="disProList">分销商品数据</param>
        /// <param name="tran">事务</param>
        /// <param name="isOrderUpdate">是否重新计算预计收入</param>
        /// <returns></returns>
        public bool UpdateDistributionOrderData(ModelOrderData orderData, bool isDeposit, List<Model.DistributionOrderProduct> disProList, SqlTransaction tran, bool isOrderUpdate = false)
        {
            // Batch-edit recalculation: unlike the proceeds overload it adds no money. It chooses
            // the commission base from isDeposit and price comparisons, and it re-estimates
            // incomes when isOrderUpdate is set.
            commissionDal = new DistributionCommissionDal(_dbName);
            disOrderProDal = new DistributionOrderProductDal(_dbName);
            decimal salesOneAmount = 0;
            decimal salesTwoAmount = 0;
            long salesOneId = 0;
            long salesTwoId = 0;
            //是否规则有变更
            bool isruleChange = false;
            BraveRel.Model.DistributionCommissionGrant commissionGrant = null;
            Model.DistributionCommission commission = null;
            try
            {

                //检测是否已被修改过一次
                DataTable dt = GetList(string.Format("OrderID={0}", orderData.Id));
                DataTable dtCommissionManufacturers = commissionDal.GetList(string.Format("[CustomerId]='{0}' and Release=1", orderData.ManufacturersId));
                //订单金额为0则不产生分销数据
                if (orderData.NewSumPrice <= 0)
                {
                    return true;
                }
                //如果厂家经销商分销规则不存在跳过
                if (dtCommissionManufacturers == null || dtCommissionManufacturers.Rows.Count == 0)
                {
                    return true;
                }
                //如果分销佣金数据不存在跳过
                if (dt == null || dt.Rows.Count == 0)
                {
                    return true;
                }
                commissionGrant = DataTableHelper.DataRowToModel<BraveRel.Model.DistributionCommissionGrant>(dt.Rows[0]);
                // A non-self grant that has left OrderCreated is left untouched here, whereas the
                // proceeds overload still adds the payment.
                if (commissionGrant.SettlementStatus != (int)SettlementStatus.OrderCreated
                    && commissionGrant.SelfType == 0)
                {
                    return true;
                }
                else if (commissionGrant.SettlementStatus != (int)SettlementStatus.OrderCreated
                    && commissionGrant.SelfType == 1)
                {
                    //如果订单是只自购的，则抽佣自己
                    if (!CalSelfDistributionCommission(commissionGrant, orderData, tran, ref salesOneAmount, ref salesTwoAmount))
                    {
                        return false;
                    }

                    commissionGrant.SalesOneAmount = salesOneAmount;
                    commissionGrant.UpdateTime = DateTime.Now;
                    return Update(commissionGrant, tran);
                }
                else if (commissionGrant.SettlementStatus != (int)SettlementStatus.OrderCreated
                    && commissionGrant.SelfType == 2)
                {
                    //如果订单是自购及分销的，则抽佣自己+另外一个人
                    if (commissionGrant.SettlementStatus != (int)SettlementStatus.SettlementFail
                        || commissionGrant.GrantType != 0)
                    {

                        // The stored first-tier amount is kept so the self-purchase helper sees it
                        // when deciding the settlement status.
                        salesOneAmount = commissionGrant.SalesOneAmount;
                        if (!CalSelfDistributionCommission(commissionGrant, orderData, tran, ref salesOneAmount, ref salesTwoAmount))
                        {
                            return false;
                        }

                        commissionGrant.SalesTwoAmount = salesTwoAmount;
                        commissionGrant.UpdateTime = DateTime.Now;
                        return Update(commissionGrant, tran);
                    }
                }

                //以历史比例来进行分销
                commission = ConvertToCommission(commissionGrant.RuleDetail);
                if (commission == null)
                {
                    return false;
                }
                salesOneId = commissionGrant.SalesOneId;
                salesTwoId = commissionGrant.SalesTwoId;


                // The base defaults to the money received so far.
                decimal sumMoney = commissionGrant.OrderAmount;
                //批次修改等于新整单价格
                if (isDeposit)
                {
                    commissionGrant.OrderAmount = orderData.NewSumPrice;
                    sumMoney = orderData.NewSumPrice + orderData.SpecialPrice;
                    commissionGrant.IsChange = false;
                }
                //如果实付款价格大于订单实付 则表示有修改价格 则用新的订单价格来算比例
                else if (commissionGrant.OrderAmount > orderData.NewSumPrice)
                {
                    sumMoney = orderData.NewSumPrice + orderData.SpecialPrice;
                    commissionGrant.IsChange = true;
                }
                else
                {
                    commissionGrant.IsChange = false;
                    //闪购则以订单价格来计算
                    if (orderData.IsSpecial)
                    {
                        sumMoney = orderData.NewSumPrice + orderData.SpecialPrice;
                    }
                }

                if (sumMoney < 0)
                {
                    sumMoney = 0;
                }
                // Unlike the proceeds overload, the product details and disProList are passed so
                // product-level rules can apply.
                disOrderProDal.CalcDistributionOrderData(sumMoney, commission, commissionGrant, orderData, orderData.ProductDetailList, disProList, tran, out isruleChange, out salesOneAmount, out salesTwoAmount);
                //如果没有产生商品级别分销则走旧的流程
                if (!isruleChange)
                {
                    //如果是金额方式的规则按整单来计算
                    if (commission.Type == (int)DistributionType.Amount)
                    {
                        salesOneAmount = salesOneId > 0 ? Math.Round(sumMoney * commission.LevelOne / 100, 2, MidpointRounding.AwayFromZero) : 0;
                        salesTwoAmount = salesTwoId > 0 ? Math.Round(sumMoney * commission.LevelTwo / 100, 2, MidpointRounding.AwayFromZero) : 0;

                        if (commission.IsSumAll)
                        {
                            salesOneAmount += Math.Round(sumMoney * commission.LevelTwo / 100, 2, MidpointRounding.AwayFromZero);
                        }
                    }
                    else if (commission.Type == (int)DistributionType.Quantity)
                    {
                        salesOneAmount = salesOneId > 0 ? Math.Round(Math.Floor(sumMoney / commission.OrderAmount) * commission.LevelOne, 2, MidpointRounding.AwayFromZero) : 0;
                        salesTwoAmount = salesTwoId > 0 ? Math.Round(Math.Floor(sumMoney / commission.OrderAmount) * commission.LevelTwo, 2, MidpointRounding.AwayFromZero) : 0;

                        if (commission.IsSumAll)
                        {
                            salesOneAmount += Math.Round(Math.Floor(sumMoney / commission.OrderAmount) * commission.LevelTwo, 2, MidpointRounding.AwayFromZero);
                        }
                    }
                }
                if (!CalSelfDistributionCommission(commissionGrant, orderData, tran, ref salesOneAmount, ref salesTwoAmount))
                {
                    return false;
                }
                //重新计算订单级别预计收入
                try
                {
                    // Incomes and per-product incomes are recomputed only on request, and a
                    // failure there is logged without stopping the save.
                    if (isOrderUpdate)
                    {
                        decimal orderLevelOneIncome = 0;
                        decimal orderLevelTwoIncome = 0;
                        disOrderProDal = new DistributionOrderProductDal(_dbName);
                        orderData.DistributionSelfType = commissionGrant.SelfType;
                        // Self-purchase grants then overwrite the buyer's tier income with the
                        // whole DistributionPrice, as in order creation.
                        disOrderProDal.CalcDistributionIncome(salesOneId, salesTwoId, commission, orderData, orderData.ProductDetailList, disProList, tran, out orderLevelOneIncome, out orderLevelTwoIncome);
                        if (commissionGrant.SelfType == 1)
                        {
                            orderLevelOneIncome = orderData.DistributionPrice;
                        }
                        if (commissionGrant.SelfType == 2)
                        {
                            orderLevelTwoIncome = orderData.DistributionPrice;
                        }
                        commissionGrant.SalesOneIncome = orderLevelOneIncome;
                        commissionGrant.SalesTwoIncome = orderLevelTwoIncome;
                        disOrderProDal.CalcDistributionProductIncome(salesOneId, salesTwoId, commission, orderData, orderData.ProductDetailList, disProList, tran);
                    }
                }
                catch (Exception ex)
                {
                    ExceptionHandler.HandleException("修改分销订单，计算预计收入失败：" + ex.Message);
                }
                // As in the proceeds overload, GrantType is reset and both tier amounts are
                // replaced; IsChange keeps whatever the base selection above set.
                commissionGrant.GrantType = 0;
                commissionGrant.SalesOneAmount = salesOneAmount;
                commissionGrant.SalesTwoAmount = salesTwoAmount;

                commissionGrant.UpdateTime = DateTime.Now;
                return Update(commissionGrant, tran);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return false;
            }
        }

        #endregion

        #region 分销佣金转换

        /// <summary>
        /// 规则明细转换为分销佣金规则
        /// </summary>
        /// <param name="ruleDetail"></param>
        /// <returns></returns>
        private Model.DistributionCommission ConvertToCommission(string ruleDetail)
        {
            // Splits on both ',' and ':'. For example, "2:100,5,3,Gold,false" yields Type 2,
            // OrderAmount 100, LevelOne 5, LevelTwo 3 and IsSumAll false; the level name in the
            // fifth field is ignored.
            Model.DistributionCommission commission = new Model.DistributionCommission();
            // A missing rule string returns null, which callers treat as failure.
            if (string.IsNullOrEmpty(ruleDetail))
            {
                return null;
            }
            try
            {
                string[] rule = ruleDetail.Split(new char[] { ',', ':' });
                // Fewer than five fields cannot fill the four numeric properties, so null is
                // returned.
                if (rule.Length < 5)
                {
                    return null;
                }
                commission.Type = Convert.ToInt32(rule[0]);
                commission.OrderAmount = Convert.ToDecimal(rule[1]);
                commission.LevelOne = Convert.ToDecimal(rule[2]);
                commission.LevelTwo = Convert.ToDecimal(rule[3]);
                // Older strings without a sixth field leave IsSumAll at its default.
                if (rule.Length > 5)
                {
                    commission.IsSumAll = Transform.TransBool(rule[5]);
                }
                return commission;
            }
            catch (Exception ex)
            {
                // Any number that fails to parse is logged and reported as null.
                ExceptionHandler.HandleException(ex, "获取订单佣金规则失败！");
                return null;
            }
        }

        #endregion

        #region 归纳计算

        /// <summary>
        /// 根据员工编号获取分销订单数据集合
        /// </summary>
        /// <param name="ids"></param>
        /// <param name="affId"></param>
        /// <returns></returns>
        public DataTable GetDistributionOrderByMember(string ids, Guid affId,int settlementState)
        {
            try
            {
                // Accepts a comma-separated id list, optionally quoted. For example, "'12','34'"
                // becomes @Id0=12 and @Id1=34 in "Id in (@Id0,@Id1)". A non-numeric id throws, and
                // an empty list produces "in ()", which SQL Server rejects; both end in the catch
                // returning null.
                string[] idList = (ids ?? "").Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                List<SqlParameter> parameters = new List<SqlParameter>();
                List<string> idNames = new List<string>();
                for (int i = 0; i < idList.Length; i++)
                {
                    string name = "@Id" + i;
                    idNames.Add(name);
                    parameters.Add(new SqlParameter(name, Convert.ToInt64(idList[i].Trim().Trim('\''))));
                }
                parameters.Add(new SqlParameter("@ManufacturersId", affId));
                string sql = string.Format(@"select * from View_DistributionOrderByMember where DistributorAmount>0 and ManufacturersId=@ManufacturersId and Id in ({0})", string.Join(",", idNames));
                // Only these three states add a status filter; any other value returns rows of
                // every status.
                switch ((SettlementStatus)settlementState)
                { 
                    case SettlementStatus.OrderCreated://待结算
                        // Pending also includes failed settlements but excludes grants waiting for
                        // review.
                        sql += string.Format(" and (SettlementStatus={0} OR SettlementStatus={1})  AND GrantType!={2}", settlementState, (int)SettlementStatus.SettlementFail, (int)GrantType.WaitCheck);
                        break;
                    case SettlementStatus.SettlementSucceed://已结算
                        sql += string.Format(" and SettlementStatus={0}", settlementState);
                        break;
                    case SettlementStatus.PaymentCancelled://部分结算
                        // Keeps only rows whose pay state is unset or failed.
                        sql += string.Format(" and SettlementStatus={0} and (DistributionPayState is null or DistributionPayState={1})", settlementState, (int)DistributionPayState.PayFail);
                        break;
                }
                // Oldest first, so rows are processed in creation order.
                sql += " Order by CreateTime";
                return Query(sql, parameters.ToArray()).Tables[0];
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return null;
            }
        }

        /// <summary>
        /// 根据员工编号获取分销订单佣金详情数据集合
        /// </summary>
        /// <param name="id"></param>
        /// <param name="state"></param>
        /// <returns></returns>
        public DataTable GetDistributionCommissionLog(long id,int state)
        {
            try
            {
                // Both values are integers, so they are formatted straight into the SQL text.
                string sql = string.Format(@"select * from View_DistributionCommissionLog where DistributorAmount>0 and Id={0} AND DistributionPayState={1}", id, state);
                // Rows are ordered by distributor level, then by settlement time.
                sql += " Order by DistributionLevel,SettlementTime";
                return Query(sql).Tables[0];
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return null;
            }
        }

        /// <summary>
        /// 分页获取订单佣金详情列表
        /// </summary>
        /// <param name="strWhere"></param>
        /// <param name="orderBy"></param>
        /// <param name="pageSize"></param>
        /// <param name="pageIndex"></param>
        /// <param name="Counts"></param>
        /// <returns></returns>
        public DataTable GetDistributionCommissionLog(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                strWhere = SQLHelper.whereSQLFilterKeyWord(strWhere);
                // Paging and the total count are left to the inherited pager over the commission
                // log view.
                return GetListByPager("View_DistributionCommissionLog", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                Counts = 0;
                return null;
            }
        }

        /// <summary>
        /// 获取领取的合计金额
        /// </summary>
        /// <param name="amountType">1今日,2累计已结算,3累计待结算,4待审核</param>
        /// <returns></returns>
        public bool GetSumAmount(long id, Guid affId, string strWhere, int amountType, out int disCommissionGrantCount, out decimal totalAmount, out decimal distributionAmount)
        {
            // Outputs are zeroed first so a missing row or an unknown type still leaves them at
            // zero.
            disCommissionGrantCount = 0;
            totalAmount = 0;
            distributionAmount = 0;
            string strSql = "";
            string where = "";
            try
            {
                strWhere = SQLHelper.whereSQLFilterKeyWord(strWhere);
                // amountType chooses the extra filter; an unknown value returns false without
                // querying.
                switch (amountType)
                {
                    case 1:
                        //今日
                        where = " AND SettlementStatus <> 4 AND CreateTime > CONVERT(NVARCHAR(12), GETDATE(), 112) ";
                        break;
                    case 2:
                        //已结算
                        where = " AND DistributionPayState IN (1,2,4) ";
                        if (!string.IsNullOrEmpty(strWhere))
                        {
                            where += " AND " + strWhere;
                        }
                        break;
                    case 3:
                        //待结算
                        where = " AND DistributionPayState IN (0,3) AND SettlementStatus <> 4 ";
                        if (!string.IsNullOrEmpty(strWhere))
                        {
                            where += " AND " + strWhere;
                        }
                        break;
                    case 4:
                        //待审核
                        where = " AND DistributionPayState = 2 AND GrantType = 1 AND IsReceived = 0 ";
                        if (!string.IsNullOrEmpty(strWhere))
                        {
                            where += " AND " + strWhere;
                        }
                        break;
                    default:
                        return false;
                }
                // Grouping by the two columns that the parameters already fix yields at most one
                // row per call.
                strSql = string.Format(@"Select ManufacturersId,DistributorId,Count(0) AS DisCommissionGrantCount, Sum(OrderAmount) AS OrderAmount,Sum(DistributorAmount) AS DistributorAmount From View_DistributionOrderByMember Where ManufacturersId=@AffId And DistributorId=@DistributorId {0} Group By DistributorId, ManufacturersId", where);
                SqlParameter p1 = new SqlParameter("AffId", affId);
                SqlParameter p2 = new SqlParameter("DistributorId", id);

                DataSet ds = Query(strSql, p1, p2);

                // No row means no grants for this distributor; the zeros stand and the call still
                // reports success.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    disCommissionGrantCount = Transform.TransInt32(ds.Tables[0].Rows[0]["DisCommissionGrantCount"]);
                    totalAmount = Convert.ToDecimal(ds.Tables[0].Rows[0]["OrderAmount"]);
                    distributionAmount = Convert.ToDecimal(ds.Tables[0].Rows[0]["DistributorAmount"]);
                }
                return true;
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return false;
            }
        }

        #endregion

        #region 归纳搜索

        /// <summary>
        /// 获取分页列表
        /// </summary>
        /// <param name="strWhere"></param>
        /// <param name="orderBy"></param>
        /// <param name="pageSize"></param>
        /// <param name="pageIndex"></param>
        /// <param name="Count"></param>
        /// <returns></returns>
        public DataTable GetDistributionPaymentSum(string strWhere, string orderBy, int pageSize, int pageIndex, out int Count)
        {
            Count = 0;
            // The " and " prefix is added before keyword filtering, because this procedure appends
            // the text to its own WHERE clause.
            if (!string.IsNullOrEmpty(strWhere))
            {
                strWhere = "  and " + strWhere;
            }

            try
            {
                strWhere = SQLHelper.whereSQLFilterKeyWord(strWhere);

                SqlParameter[] parameters = new SqlParameter[]{
					new SqlParameter("@strWhere", SqlDbType.VarChar, 1000000),
					new SqlParameter("@OrderByFld",SqlDbType.VarChar,500),
					new SqlParameter("@pageSize",SqlDbType.VarChar,50),
					new SqlParameter("@pageIndex",SqlDbType.VarChar,50),
					new SqlParameter("@Counts",SqlDbType.Int)};
                parameters[0].Value = strWhere;
                parameters[1].Value = orderBy;
                parameters[2].Value = pageSize;
                parameters[3].Value = pageIndex;
                parameters[4].Direction = ParameterDirection.Output;
                return RunProcedure("Proc_GetDistributionPaymentSum", parameters, "ds", out Count).Tables[0];
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                // Unlike most readers here, failure returns an empty table rather than null.
                return new DataTable();
            }
        }

        /// <summary>
        /// 获取分销统计【数据中心】
        /// </summary>
        /// <returns></returns>
        public DataTable GetDistributionCommissionGrantSum(Guid gQuarazoDataId, string staffId)
        {
            try
            {
                System.Text.StringBuilder strSql = new System.Text.StringBuilder();
                // The table function's second and fourth arguments are always empty strings; a
                // null staffId is passed as an empty string too.
                strSql.Append("SELECT * FROM dbo.func_GetDistributionAmount(@QuarazoDataId,'',@StaffId,'')");

                DataSet ds = Query(strSql.ToString(), new SqlParameter("@QuarazoDataId", gQuarazoDataId.ToString()), new SqlParameter("@StaffId", staffId ?? ""));
                // Null is returned when the function produced no table.
                if ((ds != null) && (ds.Tables.Count > 0))
                {
                    return ds.Tables[0];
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
        /// 获取分销订单统计
        /// </summary>
        /// <returns></returns>
        public DataTable GetDistributionOrderSum(string strWhere)
        {
            try
            {
                strWhere = SQLHelper.whereSQLFilterKeyWord(strWhere);
                // DISTINCT on OrderID, NewSumPrice and OrderAmount counts each order once even
                // when the view has a row per member, and ISNULL turns an empty result into 0.
                // strWhere is required, because it always follows WHERE.
                string strSql = string.Format("Select ISNULL(Sum(NewSumPrice),0) NewSumPrice,ISNULL(Sum(OrderAmount),0) ProceedsMoney From (Select Distinct OrderID,NewSumPrice,OrderAmount From View_DistributionOrderByMember where {0})tmp", strWhere);
                return Query(strSql).Tables[0];
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return new DataTable();
            }
        }

        /// <summary>
        /// 获取分销佣金统计
        /// </summary>
        /// <returns></returns>
        public DataTable GetDistributionCommissionSum(string strWhere)
        {
            try
            {
                strWhere = SQLHelper.whereSQLFilterKeyWord(strWhere);
                // Returns the total commission and the part still waiting for review (GrantType 1
                // and not yet received), both defaulting to 0.
                string strSql = string.Format("Select IsNull(Sum(DistributorAmount),0) WaitSettleCommission,isNUll(Sum((Case When GrantType = 1 AND IsReceived = 0 Then DistributorAmount Else 0 End)),0)WaitCheckCommssioin From View_DistributionOrderByMember where {0}", strWhere);
                return Query(strSql).Tables[0];
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return new DataTable();
            }
        }

        #endregion

        #region 自购佣金

        /// <summary>
        /// 计算自购佣金
        /// </summary>
        /// <returns></returns>
        public bool CalSelfDistributionCommission(BraveRel.Model.DistributionCommissionGrant model, ModelOrderData orderData, SqlTransaction tran, ref decimal SalesOneAmount, ref decimal SalesTwoAmount)
        {
            // Adjusts tier amounts, settlement status and the self-purchase log row for SelfType 1
            // or 2 grants. SelfType 0 passes through with the amounts untouched, and errors are
            // logged and return false.
            grantLogDal = new DistributionCommissionGrantLog(_dbName);
            billNoFormulateDal = new BillNoFormulateDal(_dbName);
            try
            {
                if (model.SelfType > 0)
                {
                    // The buyer's own tier is cleared first and refilled only when the order is
                    // fully paid.
                    if (model.SelfType == 1)
                    {
                        SalesOneAmount = 0;
                    }
                    if (model.SelfType == 2)
                    {
                        SalesTwoAmount = 0;
                    }
                    BraveRel.Model.DistributionCommissionGrantLog grantLog = null;
                    // Looks up an existing self-purchase log row for this order and the buying
                    // distributor, the first or second tier according to SelfType.
                    DataTable dtm = grantLogDal.GetList(string.Format("ManufacturersId='{0}' AND OrderId={1} AND DistributorId={2}", model.ManufacturersId, model.OrderId, model.SelfType == 1 ? model.SalesOneId : model.SalesTwoId));
                    if (dtm != null && dtm.Rows.Count > 0)
                    {
                        grantLog = DataTableHelper.DataRowToModel<BraveRel.Model.DistributionCommissionGrantLog>(dtm.Rows[0]);
                    }

                    // Fully paid means received money has reached the paid price; only then is the
                    // buyer credited with the whole DistributionPrice.
                    if (model.OrderAmount >= orderData.NewSumPrice)
                    {
                        if (model.SelfType == 1)
                        {
                            SalesOneAmount = orderData.DistributionPrice;
                        }
                        else if (model.SelfType == 2)
                        {
                            SalesTwoAmount = orderData.DistributionPrice;
                        }
                        // Status changes happen only when the log row is first created; a later
                        // refresh changes just the logged amount.
                        if (grantLog == null)
                        {
                            if (model.SelfType == 1)
                            {
                                model.SettlementStatus = (int)SettlementStatus.SettlementSucceed;
                            }
                            else if (model.SelfType == 2)
                            {
                                // A SelfType 2 grant still at OrderCreated becomes settled when
                                // there is no first-tier amount or the order is a zero order;
                                // otherwise it moves to status 6.
                                if (model.SettlementStatus == (int)SettlementStatus.OrderCreated)
                                {
                                    if (orderData.IsZeroOrder || SalesOneAmount == 0)
                                    {
                                        model.SettlementStatus = (int)SettlementStatus.SettlementSucceed;
                                    }
                                    else
                                    {
                                        model.SettlementStatus = 6;
                                    }
                                }
                                else
                                {
                                    model.SettlementStatus = (int)SettlementStatus.SettlementSucceed;
                                }
                            }

                            // The log row records the self-purchase payout inside the caller's
                            // transaction, with DistributorLevel equal to SelfType and the full
                            // DistributionPrice.
                            grantLogDal.Add(new BraveRel.Model.DistributionCommissionGrantLog()
                            {
                                Id = GetRandomId.CreateModelId(),
                                ManufacturersId = model.ManufacturersId,
                                CustomerId = model.CustomerId,
                                OrderId = model.OrderId,
                                CommissionGrantId = model.Id,
                                PaymentNo = billNoFormulateDal.GetNoFunc(model.ManufacturersId, BillType.Distribution),
                                DistributorId = model.SelfType == 1 ? model.SalesOneId : model.SalesTwoId,
                                DistributorLevel = model.SelfType,
                                Money = orderData.DistributionPrice,
                                PaymentType = (int)AffiliationPaymentType.SelfPurchase,
                                IsTiming = false,
                                State = 2,
                                IsReceived = false,
                                Remark = "",
                                Release = true,
                                Creater = "",
                                CreateTime = DateTime.Now,
                                UpdateTime = DateTime.Now
                            }, tran);
                            // The bill-number counter is advanced after a number has been taken,
                            // so the next log row gets a new one.
                            billNoFormulateDal.UpdateSetting(model.ManufacturersId, BillType.Distribution);
                        }
                        else
                        {
                            // An existing log row is only resynced to the current
                            // DistributionPrice.
                            grantLog.Money = orderData.DistributionPrice;
                            grantLogDal.Update(grantLog, tran);
                        }
                    }
                    else
                    {
                        // When payment falls below the price again, for example after a refund,
                        // any existing log row is deleted and the status steps back.
                        if (grantLog != null)
                        {
                            if (model.SelfType == 1)
                            {
                                model.SettlementStatus = (int)SettlementStatus.OrderCreated;
                            }
                            else if (model.SelfType == 2)
                            {
                                // A settled SelfType 2 grant reverts to OrderCreated or status 6
                                // by the same test used when settling, and status 6 reverts to
                                // OrderCreated.
                                if (model.SettlementStatus == (int)SettlementStatus.SettlementSucceed)
                                {
                                    if (orderData.IsZeroOrder || SalesOneAmount == 0)
                                    {
                                        model.SettlementStatus = (int)SettlementStatus.OrderCreated;
                                    }
                                    else
                                    {
                                        model.SettlementStatus = 6;
                                    }
                                }
                                else if (model.SettlementStatus == 6)
                                {
                                    model.SettlementStatus = (int)SettlementStatus.OrderCreated;
                                }
                            }

                            grantLogDal.Delete(grantLog.Id, tran);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException("计算自购佣金错误：" + ex);
                return false;
            }
            return true;
        }
        #endregion

        #region 支付佣金
        /// <summary>
        /// 支付佣金
        /// </summary>
        /// <param name="item">待支付佣金</param>
        /// <param name="logList">流水日志</param>
        /// <returns></returns>
        public bool AddCommissionLog(BraveRel.Model.DistributionCommissionGrant item, List<BraveRel.Model.DistributionCommissionGrantLog> logList)
        {
            // Pays out a grant by inserting its log rows and updating its status in a connection
            // and transaction of its own, separate from any caller's transaction.
            grantLogDal = new DistributionCommissionGrantLog(_dbName);
            billNoFormulateDal = new BillNoFormulateDal(_dbName);
            using (SqlConnection oConn = new SqlConnection(ConnectionString))
            {
                oConn.Open();
                using (SqlTransaction tran = oConn.BeginTransaction())
                {
                    try
                    {
                        IList<string> sbNoList = new List<string>();
                        // Money already paid is the sum of completed log rows for this grant, read
                        // before the new rows are added; with no rows Compute yields DBNull, which
                        // TransDecimal converts.
                        decimal paidMoney = Transform.TransDecimal(grantLogDal.GetList(string.Format("CommissionGrantId={0} AND State={1}", item.Id, (int)CommissionPaymentState.Completed)).Compute("SUM(Money)", ""));

                        // Payment numbers are reserved only for rows that lack one, all inside
                        // this transaction.
                        int noCount = logList.Count(t => string.IsNullOrEmpty(t.PaymentNo));
                        if (noCount > 0)
                        {
                            sbNoList = billNoFormulateDal.GetBillNoAndUpdate(item.ManufacturersId, BillType.Distribution, noCount, tran);
                        }

                        int noIndex = 0;
                        for (int i = 0; i < logList.Count; i++)
                        {
                            if (string.IsNullOrEmpty(logList[i].PaymentNo))
                            {
                                // Reserved numbers are handed out in list order, and rows that
                                // already carry a number keep it.
                                logList[i].PaymentNo = sbNoList[noIndex++];
                            }
                            // A single failed insert rolls back every row inserted so far.
                            if (!grantLogDal.Add(logList[i], tran))
                            {
                                tran.Rollback();
                                return false;
                            }
                        }

                        // Settled only when both tiers are exactly covered. For example,
                        // SalesOneAmount 10, SalesTwoAmount 6, paid 10 and new rows 6 settle; new
                        // rows of 3 mark the grant SettlementFail. The new rows count regardless
                        // of their State.
                        if (item.SalesOneAmount + item.SalesTwoAmount == paidMoney + logList.Sum(t => t.Money))
                        {
                            item.SettlementStatus = (int)SettlementStatus.SettlementSucceed;
                        }
                        else
                        {
                            item.SettlementStatus = (int)SettlementStatus.SettlementFail;
                        }

                        // The status update is part of the same transaction, so a failure here
                        // also undoes the inserted log rows.
                        if (!Update(item, tran))
                        {
                            tran.Rollback();
                            return false;
                        }

                        tran.Commit();
                        return true;
                    }
                    catch (Exception ex)
                    {
                        // An exception is logged and the transaction is disposed without commit,
                        // which rolls it back, and the method returns false.
                        ExceptionHandler.HandleException(ex);
                    }
                }
            }
            return false;
        }

        #endregion


    }
}
