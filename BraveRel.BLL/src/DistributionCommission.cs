/*
 * Wraps a DAL object for distribution commission rows and exposes its queries, updates and deletes
 * as virtual methods, most of which pass their arguments unchanged to the matching DAL call. Every
 * read that returns models goes through DataTableToList, which turns each DataRow into a model by
 * reading columns by name and parsing the text of each value. Save builds an upsert from Exists,
 * Update and Add. GetPageData joins the paged DAL query with DataTableToList and returns the
 * models together with a count. The only state is the readonly dal chosen at construction, and
 * every member reaches the database through it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using BraveRel.Model;
namespace BraveRel.BLL
{
	/// <summary>
    /// 数据访问类:DistributionCommission
	/// </summary>
	public class DistributionCommission
	{
        /// <summary>
        /// Set once in a constructor and never reassigned; every data operation in the class goes
        /// through this instance, so the database chosen at construction applies to all calls made
        /// on the object.
        /// </summary>
        private readonly BraveRel.DAL.DistributionCommission dal;
        /// <summary>
        /// Uses the DAL's parameterless constructor, so which database is used is left to the DAL.
        /// </summary>
        public DistributionCommission()
		{
		    dal = new BraveRel.DAL.DistributionCommission();
        }
        /// <summary>
        /// Hands dbName straight to the DAL constructor; this object then reads and writes only
        /// through that DAL.
        /// </summary>
        public DistributionCommission(string dbName)
        {
            dal = new BraveRel.DAL.DistributionCommission(dbName);
        }
        #region  BasicMethod

        /// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(long Id)
		{
			return dal.Exists(Id);
		}
        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public virtual bool Exists(string where)
        {
            // The where text goes to the DAL as is; this layer does no checking or quoting, so the
            // caller must supply a condition the DAL can use directly.
            return dal.Exists(where);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Save(BraveRel.Model.DistributionCommission model)
        {
            // Passing null selects the branch of Save without a transaction, where Exists decides
            // between Update and Add.
            return Save(model, null);
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Save(BraveRel.Model.DistributionCommission model, SqlTransaction tran)
        {
            // This is an upsert keyed on Id: an Id that exists updates the row, and any other Id
            // inserts one. With a transaction, Update is tried first under tran and Add follows
            // when it changes no row; without one, Exists decides. Exists, Update and Add are
            // virtual, so overrides in a derived class change what Save does.
            if (tran != null)
            {
                // Because || short-circuits, Add is called only when Update returns false.
                // Example: for a new Id, Update returns false, so Add runs and its result becomes
                // Save's result; for an Id already stored, Add is never reached.
                return Update(model, tran) || Add(model, tran);
            }
            // Reached only when tran is null. No Exists overload in this class takes a
            // transaction, so the check always runs outside any transaction.
            if (Exists(model.Id))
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
        public virtual bool Add(BraveRel.Model.DistributionCommission model)
        {
            return dal.Add(model);
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.DistributionCommission model, SqlTransaction tran)
        {
            return dal.Add(model, tran);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.DistributionCommission model)
        {
            return dal.Update(model);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.DistributionCommission model, SqlTransaction tran)
        {
            return dal.Update(model, tran);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(string setAttSql, string where)
        {
            // setAttSql and where go to the DAL unchanged, and the caller gets back the DAL's
            // bool, not a count of changed rows.
            return dal.Update(setAttSql, where);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
        {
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
			// ids is passed as one string in whatever format the DAL expects; nothing here splits
			// or checks it.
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
            // Unlike Delete and DeleteList, this returns the DAL's int rather than a bool.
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
        public virtual BraveRel.Model.DistributionCommission GetModel(long Id)
        {
            return dal.GetModel(Id);
        }
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual BraveRel.Model.DistributionCommission GetModel(string strWhere)
        {
            // Loads and converts every row that matches strWhere, then keeps only the first and
            // discards the rest.
            var list = GetModelList(strWhere);
            // list is never null, because DataTableToList returns an empty list for a null table,
            // so having no match gives null here and not an exception.
            if (list.Count > 0)
            {
                return list[0];
            }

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
            // top, fileNames, strWhere and orderBy are forwarded unchanged to the DAL.
            return dal.GetList(top, fileNames, strWhere, orderBy);
        }
        /// <summary>
        /// 获得数据实体列表
        /// </summary>
        public virtual List<BraveRel.Model.DistributionCommission> GetModelList()
        {
            // Passes an empty condition, as GetAllList does, and converts whatever table the DAL
            // returns for it.
            DataTable dt = dal.GetList("");
            return DataTableToList(dt);
        }
        /// <summary>
        /// 获得数据实体列表
        /// </summary>
        public virtual List<BraveRel.Model.DistributionCommission> GetModelList(string strWhere)
        {
            DataTable dt = dal.GetList(strWhere);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 获得前几行数据实体列表
        /// </summary>
        public virtual List<BraveRel.Model.DistributionCommission> GetModelList(int top, string fileNames, string strWhere, string orderBy)
        {
            // If fileNames selects fewer columns than DataTableToList reads, the DataRow indexer
            // there throws ArgumentException at the first missing column, so the column list must
            // include every field mapped below.
            DataTable dt = dal.GetList(top, fileNames, strWhere, orderBy);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 获得查询数据实体列表
        /// </summary>
        public virtual List<BraveRel.Model.DistributionCommission> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // Counts is assigned by the DAL call; this method only converts the returned table.
            DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 数据表TO实体列表
        /// </summary>
        public virtual List<BraveRel.Model.DistributionCommission> DataTableToList(DataTable dt)
        {
            // A new list is returned on every call, empty when dt is null or has no rows, so
            // callers can iterate without checking for null.
            List<BraveRel.Model.DistributionCommission> modelList = new List<BraveRel.Model.DistributionCommission>();
            if (dt == null) return modelList;
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                BraveRel.Model.DistributionCommission model;
                for (int n = 0; n < rowsCount; n++)
                {
                    model = new BraveRel.Model.DistributionCommission();
                                     // Each column is read by name, so a table missing any column
                                     // below throws ArgumentException. A database NULL arrives as
                                     // DBNull, whose ToString is an empty string, so these != ""
                                     // checks keep the model's default value for NULLs and do not
                                     // pass them to Parse.
                                     if(dt.Rows[n]["Id"].ToString()!="")
                        {
                   	                    // long.Parse throws FormatException or OverflowException
                   	                    // on text that is not an integer in range; nothing is
                   	                    // caught, so one bad row stops the whole conversion.
                   	                    model.Id=long.Parse(dt.Rows[n]["Id"].ToString());
                        }
                                                                                if(dt.Rows[n]["ManufacturersId"].ToString()!="")
                        {
                   	                    // Guid.Parse accepts the standard GUID text forms and
                   	                    // throws FormatException on anything else.
                   	                    model.ManufacturersId=Guid.Parse(dt.Rows[n]["ManufacturersId"].ToString());
                        }
                                                                                if(dt.Rows[n]["CustomerId"].ToString()!="")
                        {
                   	                    model.CustomerId=Guid.Parse(dt.Rows[n]["CustomerId"].ToString());
                        }
                                                                                if(dt.Rows[n]["Switch"].ToString()!="")
                        {
                        // Only "1", or "true" in any letter case, maps to true; any other
                        // non-empty text such as "0", "False" or "yes" maps to false. Example: a
                        // bool value's ToString gives "True", and "True".ToLower() equals "true".
                        if((dt.Rows[n]["Switch"].ToString()=="1")||(dt.Rows[n]["Switch"].ToString().ToLower()=="true"))
                        {
                        model.Switch=true;
                        }
                        else
                        {
                        model.Switch=false;
                        }
                        }
                        																// Text columns are copied without an empty check, so
                        																// a NULL Title becomes an empty string, not null.
                        																model.Title=dt.Rows[n]["Title"].ToString();
                                                                                if(dt.Rows[n]["DistributionLevel"].ToString()!="")
                        {
                   	                    // int.Parse needs plain integer text; a value such as
                   	                    // "2.0" throws FormatException.
                   	                    model.DistributionLevel=int.Parse(dt.Rows[n]["DistributionLevel"].ToString());
                        }
                                                                                if(dt.Rows[n]["Type"].ToString()!="")
                        {
                   	                    model.Type=int.Parse(dt.Rows[n]["Type"].ToString());
                        }
                                                                                if(dt.Rows[n]["OrderAmount"].ToString()!="")
                        {
                   	                    // decimal.Parse uses the current culture, so the text must
                   	                    // use that culture's decimal separator; for example,
                   	                    // "12.50" parses as 12.50 under a culture whose separator
                   	                    // is a dot.
                   	                    model.OrderAmount=decimal.Parse(dt.Rows[n]["OrderAmount"].ToString());
                        }
                                                                                if(dt.Rows[n]["OneRecruitState"].ToString()!="")
                        {
                   	                    model.OneRecruitState=int.Parse(dt.Rows[n]["OneRecruitState"].ToString());
                        }
                                                                                if(dt.Rows[n]["TwoRecruitState"].ToString()!="")
                        {
                   	                    model.TwoRecruitState=int.Parse(dt.Rows[n]["TwoRecruitState"].ToString());
                        }
                                                                                if(dt.Rows[n]["LevelOne"].ToString()!="")
                        {
                   	                    model.LevelOne=decimal.Parse(dt.Rows[n]["LevelOne"].ToString());
                        }
                                                                                if(dt.Rows[n]["LevelTwo"].ToString()!="")
                        {
                   	                    model.LevelTwo=decimal.Parse(dt.Rows[n]["LevelTwo"].ToString());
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
                                                                                if(dt.Rows[n]["CheckDays"].ToString()!="")
                        {
                   	                    model.CheckDays=int.Parse(dt.Rows[n]["CheckDays"].ToString());
                        }
                                                                                if(dt.Rows[n]["IsTiming"].ToString()!="")
                        {
                        if((dt.Rows[n]["IsTiming"].ToString()=="1")||(dt.Rows[n]["IsTiming"].ToString().ToLower()=="true"))
                        {
                        model.IsTiming=true;
                        }
                        else
                        {
                        model.IsTiming=false;
                        }
                        }
                                                                                if(dt.Rows[n]["TimingDays"].ToString()!="")
                        {
                   	                    model.TimingDays=int.Parse(dt.Rows[n]["TimingDays"].ToString());
                        }
                        																model.Remark=dt.Rows[n]["Remark"].ToString();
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
                        																model.Creater=dt.Rows[n]["Creater"].ToString();
                                                                                if(dt.Rows[n]["CreateTime"].ToString()!="")
                        {
                   	                    // DateTime.Parse follows the current culture. If the
                   	                    // column holds a DateTime, its ToString text has no
                   	                    // fractional seconds, so the parsed value is cut to whole
                   	                    // seconds.
                   	                    model.CreateTime=DateTime.Parse(dt.Rows[n]["CreateTime"].ToString());
                        }
                        																model.Modifier=dt.Rows[n]["Modifier"].ToString();
                                                                                if(dt.Rows[n]["UpdateTime"].ToString()!="")
                        {
                   	                    model.UpdateTime=DateTime.Parse(dt.Rows[n]["UpdateTime"].ToString());
                        }
                                                                                if(dt.Rows[n]["IsSumAll"].ToString()!="")
                        {
                        if((dt.Rows[n]["IsSumAll"].ToString()=="1")||(dt.Rows[n]["IsSumAll"].ToString().ToLower()=="true"))
                        {
                        model.IsSumAll=true;
                        }
                        else
                        {
                        model.IsSumAll=false;
                        }
                        }
                                                                                if(dt.Rows[n]["IsUpgradeCondition"].ToString()!="")
                        {
                        if((dt.Rows[n]["IsUpgradeCondition"].ToString()=="1")||(dt.Rows[n]["IsUpgradeCondition"].ToString().ToLower()=="true"))
                        {
                        model.IsUpgradeCondition=true;
                        }
                        else
                        {
                        model.IsUpgradeCondition=false;
                        }
                        }
                                                                                if(dt.Rows[n]["IsUpgradePay"].ToString()!="")
                        {
                        if((dt.Rows[n]["IsUpgradePay"].ToString()=="1")||(dt.Rows[n]["IsUpgradePay"].ToString().ToLower()=="true"))
                        {
                        model.IsUpgradePay=true;
                        }
                        else
                        {
                        model.IsUpgradePay=false;
                        }
                        }
                                                                                if(dt.Rows[n]["IsPayOne"].ToString()!="")
                        {
                        if((dt.Rows[n]["IsPayOne"].ToString()=="1")||(dt.Rows[n]["IsPayOne"].ToString().ToLower()=="true"))
                        {
                        model.IsPayOne=true;
                        }
                        else
                        {
                        model.IsPayOne=false;
                        }
                        }
                                                                                if(dt.Rows[n]["PayOnePercent"].ToString()!="")
                        {
                   	                    // Last mapped column; like the other amounts, it is parsed
                   	                    // as decimal.
                   	                    model.PayOnePercent=decimal.Parse(dt.Rows[n]["PayOnePercent"].ToString());
                        }
                    
                    // Each row gives exactly one model, so the list's order and count match
                    // dt.Rows.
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
            // Equivalent to GetList(""); what an empty condition returns is decided by the DAL.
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
        /// Runs the paged query, converts the rows it returns and puts them in a PageData, together
        /// with the count the DAL reports through Counts.
        /// </summary>
        public virtual PageData<BraveRel.Model.DistributionCommission> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            PageData<BraveRel.Model.DistributionCommission> page = new PageData<BraveRel.Model.DistributionCommission>();
            // Overwritten by the out argument; the initial 0 is never read.
            int count = 0;
            var dt = GetList(strWhere, orderBy, pageSize, pageIndex, out count);
            // Models are added in table order; for a null table DataTableToList returns an empty
            // list, so the loop adds nothing.
            foreach (var model in this.DataTableToList(dt))
            {
                page.Items.Add(model);
            }
            // RecordCount takes the DAL's Counts value, which is set separately from how many
            // items were added.
            page.RecordCount = count;
            return page;
        }
        #endregion  ExtensionMethod
    }
}
