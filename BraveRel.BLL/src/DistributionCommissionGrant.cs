/*
 * Forwards operations on distribution commission grant rows to a DAL object and turns the
 * DataTables it returns into model lists. Nearly every member is a virtual pass-through to the
 * matching DAL call, and the readonly dal chosen in a constructor is the only state. Save picks
 * Update or Add by calling Exists first, and all three use the caller's transaction. Every read
 * that returns models, including GetModel(string) and GetPageData, goes through DataTableToList,
 * which parses each column's text into the typed property.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using BraveRel.Model;
namespace BraveRel.BLL
{
	/// <summary>
    /// 数据访问类:DistributionCommissionGrant
	/// </summary>
	public class DistributionCommissionGrant
	{
        /// <summary>
        /// Assigned only in the constructors; all reads and writes, including those Save makes, use
        /// this one instance.
        /// </summary>
        private readonly BraveRel.DAL.DistributionCommissionGrant dal;
        public DistributionCommissionGrant()
		{
		    // Relies on the DAL's parameterless constructor to pick the database.
		    dal = new BraveRel.DAL.DistributionCommissionGrant();
        }
        public DistributionCommissionGrant(string dbName)
        {
            // dbName is forwarded to the DAL constructor unchanged.
            dal = new BraveRel.DAL.DistributionCommissionGrant(dbName);
        }
        #region  BasicMethod

        /// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(long Id, SqlTransaction tran = null)
		{
			// tran defaults to null, so calls with and without a transaction share this method,
			// and the DAL receives the transaction or null exactly as given.
			return dal.Exists(Id, tran);
		}
        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public virtual bool Exists(string where)
        {
            // This overload takes no transaction; the where text reaches the DAL as written.
            return dal.Exists(where);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Save(BraveRel.Model.DistributionCommissionGrant model)
        {
            // A null tran makes Save call Exists, Update or Add without a transaction.
            return Save(model, null);
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Save(BraveRel.Model.DistributionCommissionGrant model, SqlTransaction tran)
        {
            // Upsert on Id: an existing Id is updated, and any other is inserted. The existence
            // check is given tran too, so it sees rows written earlier in that transaction. Because
            // Exists, Update and Add are virtual, overriding any of them alters this method.
            if (Exists(model.Id, tran))
            {
                return Update(model, tran);
            }
            else
            {
                return Add(model, tran);
            }
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.DistributionCommissionGrant model)
        {
            return dal.Add(model);
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.DistributionCommissionGrant model, SqlTransaction tran)
        {
            return dal.Add(model, tran);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.DistributionCommissionGrant model)
        {
            return dal.Update(model);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.DistributionCommissionGrant model, SqlTransaction tran)
        {
            return dal.Update(model, tran);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(string setAttSql, string where)
        {
            return dal.Update(setAttSql, where);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
        {
            // Both strings and tran go straight to the DAL; this layer builds no SQL itself.
            return dal.Update(setAttSql, where, tran);
        }


		/// <summary>
		/// 删除一条数据
		/// </summary>
		public virtual bool Delete(long Id)
		{
			return dal.Delete(Id);
		}
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public virtual bool Delete(long Id, SqlTransaction tran)
        {
            return dal.Delete(Id, tran);
        }
        /// <summary>
        /// 批量删除数据
        /// </summary>
        public virtual bool DeleteList(string ids)
		{
			// ids is forwarded in whatever format the DAL expects; nothing here parses it.
			return dal.DeleteList(ids );
		}
        /// <summary>
        /// 批量删除数据
        /// </summary>
        public virtual bool DeleteList(string ids, SqlTransaction tran)
        {
            return dal.DeleteList(ids, tran);
        }
        /// <summary>
        /// 根据条件删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where)
        {
            // Returns the DAL's int, while Delete and DeleteList return bool.
            return dal.DeleteByWhere(where);
        }
        /// <summary>
        /// 根据条件删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            return dal.DeleteByWhere(where, tran);
        }
        #endregion  BasicMethod

        #region  ExtensionMethod

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual BraveRel.Model.DistributionCommissionGrant GetModel(long Id)
        {
            return dal.GetModel(Id);
        }
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual BraveRel.Model.DistributionCommissionGrant GetModel(string strWhere)
        {
            // Converts every row that matches strWhere before taking the first; when several rows
            // match, which one comes first depends on the row order of the DAL's table.
            var list = GetModelList(strWhere);
            if (list.Count > 0)
            {
                return list[0];
            }

            // Null means no match; it never comes from a null list, since DataTableToList always
            // returns a list.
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
            // All four arguments are forwarded unchanged.
            return dal.GetList(top, fileNames, strWhere, orderBy);
        }
        /// <summary>
        /// 获得数据实体列表
        /// </summary>
        public virtual List<BraveRel.Model.DistributionCommissionGrant> GetModelList()
        {
            DataTable dt = dal.GetList("");
            return DataTableToList(dt);
        }
        /// <summary>
        /// 获得数据实体列表
        /// </summary>
        public virtual List<BraveRel.Model.DistributionCommissionGrant> GetModelList(string strWhere)
        {
            DataTable dt = dal.GetList(strWhere);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 获得前几行数据实体列表
        /// </summary>
        public virtual List<BraveRel.Model.DistributionCommissionGrant> GetModelList(int top, string fileNames, string strWhere, string orderBy)
        {
            // fileNames must cover every column DataTableToList reads, or the row indexer throws
            // ArgumentException during conversion.
            DataTable dt = dal.GetList(top, fileNames, strWhere, orderBy);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 获得查询数据实体列表
        /// </summary>
        public virtual List<BraveRel.Model.DistributionCommissionGrant> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // Counts comes from the DAL; this method only converts the returned table.
            DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 数据表TO实体列表
        /// </summary>
        public virtual List<BraveRel.Model.DistributionCommissionGrant> DataTableToList(DataTable dt)
        {
            // Starts empty and is returned as it is for a null table or for zero rows.
            List<BraveRel.Model.DistributionCommissionGrant> modelList = new List<BraveRel.Model.DistributionCommissionGrant>();
            if (dt == null) return modelList;
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                BraveRel.Model.DistributionCommissionGrant model;
                for (int n = 0; n < rowsCount; n++)
                {
                    model = new BraveRel.Model.DistributionCommissionGrant();
                                     // A DBNull value turns into "" through ToString, which these
                                     // checks treat as absent, so the model keeps its default
                                     // value. Any column named below that the table lacks makes
                                     // the indexer throw ArgumentException.
                                     if(dt.Rows[n]["Id"].ToString()!="")
                        {
                   	                    model.Id=long.Parse(dt.Rows[n]["Id"].ToString());
                        }
                                                                                if(dt.Rows[n]["CheckDays"].ToString()!="")
                        {
                   	                    // int.Parse throws FormatException on text that is not a
                   	                    // plain integer, and the exception is not caught, so it
                   	                    // ends the whole conversion.
                   	                    model.CheckDays=int.Parse(dt.Rows[n]["CheckDays"].ToString());
                        }
                                                                                if(dt.Rows[n]["IsTimingType"].ToString()!="")
                        {
                   	                    model.IsTimingType=int.Parse(dt.Rows[n]["IsTimingType"].ToString());
                        }
                                                                                if(dt.Rows[n]["TimingDays"].ToString()!="")
                        {
                   	                    model.TimingDays=int.Parse(dt.Rows[n]["TimingDays"].ToString());
                        }
                                                                                if(dt.Rows[n]["SalesOneId"].ToString()!="")
                        {
                   	                    // SalesOneId and SalesTwoId are parsed as long, like Id
                   	                    // and OrderId.
                   	                    model.SalesOneId=long.Parse(dt.Rows[n]["SalesOneId"].ToString());
                        }
                                                                                if(dt.Rows[n]["SalesOneAmount"].ToString()!="")
                        {
                   	                    // decimal.Parse follows the current culture; for example,
                   	                    // "1.5" parses as 1.5 only where a dot is the decimal
                   	                    // separator.
                   	                    model.SalesOneAmount=decimal.Parse(dt.Rows[n]["SalesOneAmount"].ToString());
                        }
                                                                                if(dt.Rows[n]["SalesTwoId"].ToString()!="")
                        {
                   	                    model.SalesTwoId=long.Parse(dt.Rows[n]["SalesTwoId"].ToString());
                        }
                                                                                if(dt.Rows[n]["SalesTwoAmount"].ToString()!="")
                        {
                   	                    model.SalesTwoAmount=decimal.Parse(dt.Rows[n]["SalesTwoAmount"].ToString());
                        }
                                                                                if(dt.Rows[n]["SettlementTime"].ToString()!="")
                        {
                   	                    // DateTime.Parse follows the current culture; text made by
                   	                    // a DateTime's default ToString has no fractional seconds,
                   	                    // so such values come back cut to whole seconds.
                   	                    model.SettlementTime=DateTime.Parse(dt.Rows[n]["SettlementTime"].ToString());
                        }
                                                                                if(dt.Rows[n]["UpdateTime"].ToString()!="")
                        {
                   	                    model.UpdateTime=DateTime.Parse(dt.Rows[n]["UpdateTime"].ToString());
                        }
                        																// Copied without a check: a NULL becomes an empty
                        																// string, whereas the parsed fields keep their
                        																// defaults.
                        																model.SettlementRemark=dt.Rows[n]["SettlementRemark"].ToString();
                                                                                if(dt.Rows[n]["ManufacturersId"].ToString()!="")
                        {
                   	                    // Guid.Parse throws FormatException on text that is not a
                   	                    // GUID.
                   	                    model.ManufacturersId=Guid.Parse(dt.Rows[n]["ManufacturersId"].ToString());
                        }
                        																model.RuleDetail=dt.Rows[n]["RuleDetail"].ToString();
                        																model.RuleDescription=dt.Rows[n]["RuleDescription"].ToString();
                                                                                if(dt.Rows[n]["IsChange"].ToString()!="")
                        {
                        // Only "1", or "true" in any letter case, yields true; any other non-empty
                        // value such as "0" or "False" yields false, and an empty value leaves the
                        // default.
                        if((dt.Rows[n]["IsChange"].ToString()=="1")||(dt.Rows[n]["IsChange"].ToString().ToLower()=="true"))
                        {
                        model.IsChange=true;
                        }
                        else
                        {
                        model.IsChange=false;
                        }
                        }
                                                                                if(dt.Rows[n]["Release"].ToString()!="")
                        {
                        if((dt.Rows[n]["Release"].ToString()=="1")||(dt.Rows[n]["Release"].ToString().ToLower()=="true"))
                        {
                        model.Release=true;
                        }
                        else
                        {
                        model.Release=false;
                        }
                        }
                                                                                if(dt.Rows[n]["CreateTime"].ToString()!="")
                        {
                   	                    model.CreateTime=DateTime.Parse(dt.Rows[n]["CreateTime"].ToString());
                        }
                                                                                if(dt.Rows[n]["CustomerId"].ToString()!="")
                        {
                   	                    model.CustomerId=Guid.Parse(dt.Rows[n]["CustomerId"].ToString());
                        }
                                                                                if(dt.Rows[n]["OrderId"].ToString()!="")
                        {
                   	                    model.OrderId=long.Parse(dt.Rows[n]["OrderId"].ToString());
                        }
                                                                                if(dt.Rows[n]["OrderAmount"].ToString()!="")
                        {
                   	                    model.OrderAmount=decimal.Parse(dt.Rows[n]["OrderAmount"].ToString());
                        }
                                                                                if(dt.Rows[n]["SettlementStatus"].ToString()!="")
                        {
                   	                    // Status and type codes are kept as plain ints with no
                   	                    // range check here.
                   	                    model.SettlementStatus=int.Parse(dt.Rows[n]["SettlementStatus"].ToString());
                        }
                                                                                if(dt.Rows[n]["GrantType"].ToString()!="")
                        {
                   	                    model.GrantType=int.Parse(dt.Rows[n]["GrantType"].ToString());
                        }
                                                                                if(dt.Rows[n]["IsOneself"].ToString()!="")
                        {
                        if((dt.Rows[n]["IsOneself"].ToString()=="1")||(dt.Rows[n]["IsOneself"].ToString().ToLower()=="true"))
                        {
                        model.IsOneself=true;
                        }
                        else
                        {
                        model.IsOneself=false;
                        }
                        }
                                                                                if(dt.Rows[n]["IsCheck"].ToString()!="")
                        {
                        if((dt.Rows[n]["IsCheck"].ToString()=="1")||(dt.Rows[n]["IsCheck"].ToString().ToLower()=="true"))
                        {
                        model.IsCheck=true;
                        }
                        else
                        {
                        model.IsCheck=false;
                        }
                        }
                                                                                if(dt.Rows[n]["SelfType"].ToString()!="")
                        {
                   	                    model.SelfType=int.Parse(dt.Rows[n]["SelfType"].ToString());
                        }
                                                                                if(dt.Rows[n]["SalesOneIncome"].ToString()!="")
                        {
                   	                    model.SalesOneIncome=decimal.Parse(dt.Rows[n]["SalesOneIncome"].ToString());
                        }
                                                                                if(dt.Rows[n]["SalesTwoIncome"].ToString()!="")
                        {
                   	                    model.SalesTwoIncome=decimal.Parse(dt.Rows[n]["SalesTwoIncome"].ToString());
                        }
                                                                                if(dt.Rows[n]["FinishProfitState"].ToString()!="")
                        {
                   	                    // Last mapped column; any column not listed above is
                   	                    // ignored even if the table has it.
                   	                    model.FinishProfitState=int.Parse(dt.Rows[n]["FinishProfitState"].ToString());
                        }
                    
                    // One model per row, so the list keeps the count and order of dt.Rows.
                    modelList.Add(model);
                }
            }
            return modelList;
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual DataTable GetAllList()
        {
            // Same as GetList(""); the DAL decides what an empty condition returns.
            return GetList("");
        }

        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            return dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
        }

        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            return dal.GetList(fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
        }
        /// <summary>
        /// Combines the paged query with DataTableToList and returns the page's models plus the
        /// count the DAL reports.
        /// </summary>
        public virtual PageData<BraveRel.Model.DistributionCommissionGrant> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            PageData<BraveRel.Model.DistributionCommissionGrant> page = new PageData<BraveRel.Model.DistributionCommissionGrant>();
            // Replaced by the out argument of GetList before it is read.
            int count = 0;
            var dt = GetList(strWhere, orderBy, pageSize, pageIndex, out count);
            // Models are added in table order; a null table gives an empty list, so nothing is
            // added.
            foreach (var model in this.DataTableToList(dt))
            {
                page.Items.Add(model);
            }
            // RecordCount is the DAL's Counts value, kept apart from the number of items added.
            page.RecordCount = count;
            return page;
        }
        #endregion  ExtensionMethod
    }
}
