/*
 * Business-layer access to member point rule rows. Every data call is forwarded to the
 * BraveRel.DAL.MemberPointRule object created in the constructor, with an optional SqlTransaction
 * overload for most writes. Reads come back either as DataTable or as model lists, and every
 * list-returning model query converts its table through DataTableToList, one property per column.
 * Save chains Update and Add into one upsert, and GetPageData combines the paged GetList,
 * DataTableToList and the count the DAL reports. All members are virtual and some call others
 * through this. Overriding GetList(string) changes GetAllList, overriding DataTableToList changes
 * every model list and GetPageData, and overriding Update or Add changes Save.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace BraveRel.BLL
{
	//MemberPointRule
	public class MemberPointRule
	{
        /// <summary>
        /// Assigned once in whichever constructor runs and never replaced, so every call on one
        /// instance goes through the same DAL object.
        /// </summary>
        private readonly BraveRel.DAL.MemberPointRule dal;
		/// <summary>
		/// Leaves the choice of connection to the DAL class's parameterless constructor; nothing
		/// here selects a database.
		/// </summary>
		public MemberPointRule()
		{
            dal = new BraveRel.DAL.MemberPointRule();
		}
        /// <summary>
        /// dbName is handed to the DAL constructor unchanged; this class neither checks nor keeps
        /// it.
        /// </summary>
        public MemberPointRule(string dbName)
		{
            dal = new BraveRel.DAL.MemberPointRule(dbName);
		}

		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(long Id)
		{
			// The result is whatever the DAL reports for this Id; there is no transaction
			// overload, so it does not see uncommitted writes made on another connection's
			// transaction.
			return dal.Exists(Id);
		}
		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(string where)
		{
			// The where text reaches the DAL exactly as given; nothing is added or escaped here.
			return dal.Exists(where);
		}

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Save(BraveRel.Model.MemberPointRule model)
        {
            // Passing null for tran sends the one-argument form through the same update-then-add
            // order as the transactional overload.
            return Save(model, null);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Save(BraveRel.Model.MemberPointRule model, SqlTransaction tran)
        {
            // Insert-or-update by Id. The Update runs first under tran; when it changes no row the
            // Add runs under the same tran. The result is whatever the last call returns.
            if (Update(model, tran))
                return true;
            else
                return Add(model, tran);
        }

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.MemberPointRule model)
		{
			// The overload without tran leaves connection and transaction handling to the DAL. Use
			// the tran overload when the insert must commit or roll back together with other
			// writes.
			return dal.Add(model);
		}
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.MemberPointRule model,SqlTransaction tran)
        {
            return dal.Add(model,tran);
        }		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.MemberPointRule model)
		{
			return dal.Update(model);
		}
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.MemberPointRule model,SqlTransaction tran)
        {
            return dal.Update(model,tran);
        }

		/// <summary>
		/// 更新一条记数据
		/// </summary>
		public virtual bool Update(string setAttSql, string where)
		{
			// setAttSql and where are raw SQL fragments passed through unchanged, and the boolean
			// comes straight from the DAL.
			return dal.Update(setAttSql, where);
		}

        /// <summary>
        /// 更新一条记数据
        /// </summary>
        public virtual bool Update(string setAttSql, string where,SqlTransaction tran)
        {
            return dal.Update(setAttSql, where,tran);
        }

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public virtual bool Delete(long Id)
		{
			// Deletes by the long key; the returned flag is the DAL's own result.
			return dal.Delete(Id);
		}
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public virtual bool Delete(long Id,SqlTransaction tran)
        {
            return dal.Delete(Id,tran);
        }
        /// <summary>
        /// 批量删除数据
        /// </summary>
        public virtual bool DeleteList(string ids)
        {
            // ids travels as a single string, so its format (for example, how keys are separated)
            // is whatever the DAL expects.
            return dal.DeleteList(ids );
        }
        /// <summary>
        /// 批量删除数据
        /// </summary>
        public virtual bool DeleteList(string ids,SqlTransaction tran)
        {
            return dal.DeleteList(ids,tran );
        }

		/// <summary>
		/// 批量删除一批数据
		/// </summary>
		public virtual int DeleteByWhere(string where)
		{
			// Unlike DeleteList, this returns the DAL's int result rather than a flag.
			return dal.DeleteByWhere(where);
		}
        /// <summary>
        /// 批量删除一批数据
        /// </summary>
        public virtual int DeleteByWhere(string where,SqlTransaction tran)
        {
            return dal.DeleteByWhere(where,tran);
        }


        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual BraveRel.Model.MemberPointRule GetModel(long Id)
        {

            // Unlike GetModel(string), this does not pass through DataTableToList, so the row
            // mapping here is the DAL's own.
            return dal.GetModel(Id);
        }

		/// <summary>
		/// 得到一个对象实体，根据查询条件
		/// </summary>
		public virtual BraveRel.Model.MemberPointRule GetModel(string strWhere)
		{
			// Loads every row that matches strWhere and keeps only the first. Which row wins
			// therefore depends on the order in which the DAL returns rows, because no ordering is
			// added here.
			List<BraveRel.Model.MemberPointRule> list= GetModelList(strWhere);
            // With no match the result is null rather than an exception, so callers must check for
            // null.
            if (list.Count > 0)
                return list[0];
            else
                return null;
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public virtual DataTable GetList(string strWhere)
		{
			return dal.GetList(strWhere);
		}
        /// <summary>
        /// 获得前几行数据
        /// </summary>
        public virtual DataTable GetList(int top, string fileNames, string strWhere, string orderBy)
        {
            // fileNames limits the columns returned. A table built this way can be passed to
            // DataTableToList only if it still holds every column that method reads.
            return dal.GetList(top, fileNames, strWhere, orderBy);
        }
        
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public virtual List<BraveRel.Model.MemberPointRule> GetModelList()
		{
            // Calls the DAL directly, not the virtual GetList(""), so an override of
            // GetList(string) does not affect this list, although it does affect GetAllList.
            DataTable dt = dal.GetList("");
			return DataTableToList(dt);
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public virtual List<BraveRel.Model.MemberPointRule> GetModelList(string strWhere)
		{
            DataTable dt = dal.GetList(strWhere);
			return DataTableToList(dt);
		}
		/// <summary>
		/// 获得前几行数据
        /// </summary>
        public virtual List<BraveRel.Model.MemberPointRule> GetModelList(int top, string fileNames, string strWhere, string orderBy)
		{
			// If fileNames leaves out any column that DataTableToList reads, the DataRow indexer
			// there throws ArgumentException instead of returning partial models.
			DataTable dt = dal.GetList(top, fileNames, strWhere, orderBy);
			return DataTableToList(dt);
		}

		/// <summary>
		/// 分页获取数据列表
		/// </summary>
		public virtual List<BraveRel.Model.MemberPointRule> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
		{
			// Counts is whatever the DAL writes to it; the returned list is built only from the
			// page table.
			DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
			return DataTableToList(dt);
		}
        /// <summary>
        /// 转换DataTable  to List<T>
        /// </summary>
        public virtual List<BraveRel.Model.MemberPointRule> DataTableToList(DataTable dt)
        {
            // The result is never null: a table with no rows gives an empty list. A null dt throws
            // NullReferenceException at dt.Rows.
            List<BraveRel.Model.MemberPointRule> modelList = new List<BraveRel.Model.MemberPointRule>();
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                BraveRel.Model.MemberPointRule model;
                for (int n = 0; n < rowsCount; n++)
                {
                    // A new model for each row. Any column skipped by the checks below leaves that
                    // property at the model's default value.
                    model = new BraveRel.Model.MemberPointRule();


                    // DBNull.ToString() returns an empty string, so each != "" test skips NULL
                    // columns. Every column name read here must exist in dt, or the DataRow
                    // indexer throws ArgumentException.
                    if (dt.Rows[n]["Id"].ToString() != "")
                    {
                        // long.Parse throws FormatException on text that is not a whole number and
                        // OverflowException outside the Int64 range.
                        model.Id = long.Parse(dt.Rows[n]["Id"].ToString());
                    }
                    if (dt.Rows[n]["ManufacturersId"].ToString() != "")
                    {
                        // Guid.Parse accepts the standard textual Guid forms; any other non-empty
                        // text throws FormatException.
                        model.ManufacturersId = Guid.Parse(dt.Rows[n]["ManufacturersId"].ToString());
                    }
                    if (dt.Rows[n]["IsRegister"].ToString() != "")
                    {
                        // Only "1", or "true" in any letter case, yields true. A bit column's
                        // ToString gives "True", which ToLower matches, while any other non-empty
                        // text such as "0", "False" or "yes" yields false.
                        if ((dt.Rows[n]["IsRegister"].ToString() == "1") || (dt.Rows[n]["IsRegister"].ToString().ToLower() == "true"))
                        {
                            model.IsRegister = true;
                        }
                        else
                        {
                            model.IsRegister = false;
                        }
                    }
                    if (dt.Rows[n]["RegisterPoint"].ToString() != "")
                    {
                        // int.Parse rejects decimal text such as "2.50" and values beyond the
                        // Int32 range, so every point column here must hold whole numbers that fit
                        // an int.
                        model.RegisterPoint = int.Parse(dt.Rows[n]["RegisterPoint"].ToString());
                    }
                    if (dt.Rows[n]["IsShopping"].ToString() != "")
                    {
                        // Same "1"/"true" rule as IsRegister; a non-empty value that matches
                        // neither sets false.
                        if ((dt.Rows[n]["IsShopping"].ToString() == "1") || (dt.Rows[n]["IsShopping"].ToString().ToLower() == "true"))
                        {
                            model.IsShopping = true;
                        }
                        else
                        {
                            model.IsShopping = false;
                        }
                    }
                    if (dt.Rows[n]["ShoppingPoint"].ToString() != "")
                    {
                        model.ShoppingPoint = int.Parse(dt.Rows[n]["ShoppingPoint"].ToString());
                    }
                    if (dt.Rows[n]["IsPullnew"].ToString() != "")
                    {
                        if ((dt.Rows[n]["IsPullnew"].ToString() == "1") || (dt.Rows[n]["IsPullnew"].ToString().ToLower() == "true"))
                        {
                            model.IsPullnew = true;
                        }
                        else
                        {
                            model.IsPullnew = false;
                        }
                    }
                    if (dt.Rows[n]["PullnewPoint"].ToString() != "")
                    {
                        model.PullnewPoint = int.Parse(dt.Rows[n]["PullnewPoint"].ToString());
                    }
                    if (dt.Rows[n]["IsDeposit"].ToString() != "")
                    {
                        if ((dt.Rows[n]["IsDeposit"].ToString() == "1") || (dt.Rows[n]["IsDeposit"].ToString().ToLower() == "true"))
                        {
                            model.IsDeposit = true;
                        }
                        else
                        {
                            model.IsDeposit = false;
                        }
                    }
                    if (dt.Rows[n]["DepositPoint"].ToString() != "")
                    {
                        model.DepositPoint = int.Parse(dt.Rows[n]["DepositPoint"].ToString());
                    }
                    // Same true/false rule; the Is… flags and their …Point amounts are read
                    // independently, and nothing here checks one against the other.
                    if (dt.Rows[n]["IsDistribution"].ToString() != "")
                    {
                        if ((dt.Rows[n]["IsDistribution"].ToString() == "1") || (dt.Rows[n]["IsDistribution"].ToString().ToLower() == "true"))
                        {
                            model.IsDistribution = true;
                        }
                        else
                        {
                            model.IsDistribution = false;
                        }
                    }
                    if (dt.Rows[n]["DistributionPoint"].ToString() != "")
                    {
                        model.DistributionPoint = int.Parse(dt.Rows[n]["DistributionPoint"].ToString());
                    }
                    // Read as a plain int; this mapper does not compare it with the per-event
                    // point values.
                    if (dt.Rows[n]["MaxPointPerDay"].ToString() != "")
                    {
                        model.MaxPointPerDay = int.Parse(dt.Rows[n]["MaxPointPerDay"].ToString());
                    }
                    if (dt.Rows[n]["FlashSaleThreshold"].ToString() != "")
                    {
                        // Threshold columns are parsed like the point columns, so NULL leaves the
                        // default and decimal text throws.
                        model.FlashSaleThreshold = int.Parse(dt.Rows[n]["FlashSaleThreshold"].ToString());
                    }
                    if (dt.Rows[n]["FlashSaleAgencyTwo"].ToString() != "")
                    {
                        if ((dt.Rows[n]["FlashSaleAgencyTwo"].ToString() == "1") || (dt.Rows[n]["FlashSaleAgencyTwo"].ToString().ToLower() == "true"))
                        {
                            model.FlashSaleAgencyTwo = true;
                        }
                        else
                        {
                            model.FlashSaleAgencyTwo = false;
                        }
                    }
                    if (dt.Rows[n]["FlashSaleAgencyThree"].ToString() != "")
                    {
                        if ((dt.Rows[n]["FlashSaleAgencyThree"].ToString() == "1") || (dt.Rows[n]["FlashSaleAgencyThree"].ToString().ToLower() == "true"))
                        {
                            model.FlashSaleAgencyThree = true;
                        }
                        else
                        {
                            model.FlashSaleAgencyThree = false;
                        }
                    }
                    if (dt.Rows[n]["CrowdfundingThreshold"].ToString() != "")
                    {
                        model.CrowdfundingThreshold = int.Parse(dt.Rows[n]["CrowdfundingThreshold"].ToString());
                    }
                    if (dt.Rows[n]["CrowdfundingTwo"].ToString() != "")
                    {
                        if ((dt.Rows[n]["CrowdfundingTwo"].ToString() == "1") || (dt.Rows[n]["CrowdfundingTwo"].ToString().ToLower() == "true"))
                        {
                            model.CrowdfundingTwo = true;
                        }
                        else
                        {
                            model.CrowdfundingTwo = false;
                        }
                    }
                    if (dt.Rows[n]["CrowdfundingThree"].ToString() != "")
                    {
                        if ((dt.Rows[n]["CrowdfundingThree"].ToString() == "1") || (dt.Rows[n]["CrowdfundingThree"].ToString().ToLower() == "true"))
                        {
                            model.CrowdfundingThree = true;
                        }
                        else
                        {
                            model.CrowdfundingThree = false;
                        }
                    }
                    // Text columns are copied without the empty check, so a NULL RuleDescription
                    // or Remark becomes "" rather than null.
                    model.RuleDescription = dt.Rows[n]["RuleDescription"].ToString();
                    model.Remark = dt.Rows[n]["Remark"].ToString();
                    if (dt.Rows[n]["Release"].ToString() != "")
                    {
                        if ((dt.Rows[n]["Release"].ToString() == "1") || (dt.Rows[n]["Release"].ToString().ToLower() == "true"))
                        {
                            model.Release = true;
                        }
                        else
                        {
                            model.Release = false;
                        }
                    }
                    model.Creater = dt.Rows[n]["Creater"].ToString();
                    if (dt.Rows[n]["CreateTime"].ToString() != "")
                    {
                        // The value goes through ToString and then DateTime.Parse in the current
                        // culture. The default format has no fractions of a second, so those are
                        // lost, and text in another culture's layout may throw or swap day and
                        // month.
                        model.CreateTime = DateTime.Parse(dt.Rows[n]["CreateTime"].ToString());
                    }
                    model.Modifier = dt.Rows[n]["Modifier"].ToString();
                    if (dt.Rows[n]["UpdateTime"].ToString() != "")
                    {
                        // Same string round trip as CreateTime, with the same loss of sub-second
                        // precision.
                        model.UpdateTime = DateTime.Parse(dt.Rows[n]["UpdateTime"].ToString());
                    }
                    // Same "1"/"true" rule as the other flags.
                    if (dt.Rows[n]["IsDistributionRecommend"].ToString() != "")
                    {
                        if ((dt.Rows[n]["IsDistributionRecommend"].ToString() == "1") || (dt.Rows[n]["IsDistributionRecommend"].ToString().ToLower() == "true"))
                        {
                            model.IsDistributionRecommend = true;
                        }
                        else
                        {
                            model.IsDistributionRecommend = false;
                        }
                    }
                    if (dt.Rows[n]["DistributionRecommendPoint"].ToString() != "")
                    {
                        model.DistributionRecommendPoint = int.Parse(dt.Rows[n]["DistributionRecommendPoint"].ToString());
                    }
                    if (dt.Rows[n]["RuleRange"].ToString() != "")
                    {
                        // Stored as a plain int; which values are meaningful is not checked here.
                        model.RuleRange = int.Parse(dt.Rows[n]["RuleRange"].ToString());
                    }

                    modelList.Add(model);
                }
            }
            // Rows keep the table's order in the list.
            return modelList;
        }

        #endregion  BasicMethod
    
		#region  ExtensionMethod

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual DataTable GetAllList()
        {
            // Goes through the virtual GetList(string) with an empty filter, so an override of
            // that method changes this result but not GetModelList().
            return GetList("");
        }

        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public  virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // pageSize and pageIndex reach the DAL unchecked; zero or negative values are not
            // rejected here.
            return dal.GetList(strWhere,  orderBy,  pageSize,  pageIndex, out Counts);
        }

        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public  virtual DataTable GetList(string fldName,string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // fldName is passed through to the DAL as given; GetPageData does not use this
            // overload.
            return dal.GetList(fldName,strWhere,  orderBy,  pageSize,  pageIndex, out Counts);
        }

        /// <summary>
        /// Builds one page: the virtual paged GetList supplies the rows and the count, the virtual
        /// DataTableToList maps them, and each model is appended in table order.
        /// </summary>
        public virtual BraveRel.Model.PageData<BraveRel.Model.MemberPointRule> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            BraveRel.Model.PageData<BraveRel.Model.MemberPointRule> ret = new BraveRel.Model.PageData<Model.MemberPointRule>();
            // The 0 is never read, because the out argument overwrites it.
            int rowsCount = 0;
            DataTable dt = this.GetList(strWhere, orderBy, pageSize, pageIndex, out rowsCount);
            List<BraveRel.Model.MemberPointRule> list = this.DataTableToList(dt);
            foreach (BraveRel.Model.MemberPointRule item in list)
            {
                // Appends to the Items collection the new PageData already holds, so it must be
                // non-null after construction.
                ret.Items.Add(item);
            }
            // Taken from the DAL's out value, not from list.Count, so it need not equal the number
            // of items on this page.
            ret.RecordCount = rowsCount;
            return ret; 
            
        }
		#endregion  ExtensionMethod
	}
}
