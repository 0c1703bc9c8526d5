/*
 * Business-layer front for recharge records of type BraveRel.Model.EDRecharge, keyed by a Guid Id.
 * Every operation goes through one BraveRel.DAL.EDRecharge object held in a field, and most calls
 * can take an optional SqlTransaction. Save decides between Update and Add by first calling
 * Exists. The list reads fetch a DataTable from the data layer and turn it into models with
 * DataTableToList, which reads columns by name. GetModel(string) and GetPageData are built on top
 * of those list reads.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Data.SqlClient;
using BraveRel.Model;
using BraveRel.DAL;
namespace BraveRel.BLL
{
	/// <summary>
	/// Every member is virtual, and Save calls Exists, Update and Add through this, so overriding
	/// any of those three also changes what Save does.
	/// </summary>
	public class EDRecharge
	{
		/// <summary>
		/// The field initializer creates this object, and this class has no constructor that takes
		/// a database name. Every instance therefore uses the data layer's parameterless
		/// constructor.
		/// </summary>
		private readonly BraveRel.DAL.EDRecharge dal=new BraveRel.DAL.EDRecharge();
		public EDRecharge()
		{}
		#region  BasicMethod
        /// <summary>
        /// 是否存在
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        public virtual bool Exists(Guid Id, SqlTransaction tran = null)
        {
            // tran defaults to null, which is also what Save(model) passes, so a plain call runs
            // without a transaction; the value reaches the data layer unchanged.
            return dal.Exists(Id, tran);
        }
        /// <summary>
        /// 某个属性是否存在
        /// </summary>
        /// <param name="where"></param> 
        /// <returns></returns>
        public virtual bool Exists(string where)
        {
            // The condition text is handed to the data layer as is; nothing here checks or
            // rewrites it.
            return dal.Exists(where);
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Save(BraveRel.Model.EDRecharge model)
        {
            // Passing null makes this overload run the insert-or-update without a transaction.
            return Save(model, null);
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Save(BraveRel.Model.EDRecharge model, SqlTransaction tran)
        {
            // Exists, Update and Add all receive the same tran, so when one is given, the check
            // and the write both run in it. The decision uses only model.Id: if a row with that Id
            // exists it is updated, otherwise the model is inserted. The bool returned comes from
            // whichever write ran.
            if (Exists(model.Id, tran))
            {
                return this.Update(model, tran);
            }
            else
            {
                return this.Add(model, tran);
            }
        }


        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.EDRecharge model)
        {
            return dal.Add(model);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.EDRecharge model, SqlTransaction tran)
        {
            return dal.Add(model, tran);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.EDRecharge model)
        {
            return dal.Update(model);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.EDRecharge model, SqlTransaction tran)
        {
            return dal.Update(model, tran);
        }

        /// <summary>
        /// 按条件更新某个字段 
        /// </summary>
        /// <param name="setAttSql">设置属性的SQL语句，属性之间以逗号分隔</param>
        /// <param name="where"></param>
        /// <returns></returns>
        public virtual bool Update(string setAttSql, string where)
        {
            // Both strings go to the data layer unchanged, and the bool it reports is returned.
            return dal.Update(setAttSql, where);
        }

        /// <summary>
        /// 按条件更新某个字段 
        /// </summary>
        /// <param name="setAttSql">设置属性的SQL语句，属性之间以逗号分隔</param>
        /// <param name="where"></param>
        /// <returns></returns>
        public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
        {
            return dal.Update(setAttSql, where, tran);
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public virtual bool Delete(Guid Id)
        {
            return dal.Delete(Id);
        }
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public virtual bool Delete(Guid Id, SqlTransaction tran)
        {
            return dal.Delete(Id, tran);
        }
        /// <summary>
        /// 删除数据
        /// </summary>
        public virtual bool DeleteList(string ids)
        {
            // ids is one string that holds several keys. Nothing here splits it, so its format is
            // whatever the data layer expects.
            return dal.DeleteList(ids);
        }

        /// <summary>
        /// 删除数据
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
            // Unlike Delete and DeleteList, this overload returns the int that the data layer
            // reports, not a bool.
            return dal.DeleteByWhere(where);
        }

        /// <summary>
        /// 根据条件删除数据 
        /// </summary>
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            return dal.DeleteByWhere(where, tran);
        }
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual BraveRel.Model.EDRecharge GetModel(Guid Id)
        {
            return dal.GetModel(Id);
        }
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual BraveRel.Model.EDRecharge GetModel(string strWhere)
        {
            // All matching rows are loaded and converted, and only the first is kept, so the row
            // order decides which model comes back. No match returns null instead of throwing.
            List<BraveRel.Model.EDRecharge> models = GetModelList(strWhere);
            if (models.Count > 0)
            {
                return models[0];
            }
            else
            {
                return null;
            }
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
            return dal.GetList(top, fileNames, strWhere, orderBy);
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.EDRecharge> GetModelList()
        {
            // Passes an empty filter string, the same call GetAllList makes, but converts the rows
            // to models.
            DataTable dt = dal.GetList("");
            List<BraveRel.Model.EDRecharge> models = DataTableToList(dt);
            return models;
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.EDRecharge> GetModelList(string strWhere)
        {
            DataTable dt = dal.GetList(strWhere);
            List<BraveRel.Model.EDRecharge> models = DataTableToList(dt);
            return models;
        }

        /// <summary>
        /// 获得前几行数据
        /// </summary>
        public virtual List<BraveRel.Model.EDRecharge> GetModelList(int top, string fileNames, string strWhere, string orderBy)
        {
            // fileNames chooses the columns. DataTableToList reads Id, ManufacturersId,
            // CustomerId, EDOrderNo, RechargeMoney, RechargeQty, Creater, CreatedDate, State,
            // InvoiceState and Release by name, and the DataRow indexer throws ArgumentException
            // for a missing column, so the list must include all of them.
            DataTable dt = dal.GetList(top, fileNames, strWhere, orderBy);
            List<BraveRel.Model.EDRecharge> models = DataTableToList(dt);
            return models;
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.EDRecharge> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // Counts is passed straight through from the data layer; it is not derived from the
            // rows returned here.
            DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            List<BraveRel.Model.EDRecharge> models = DataTableToList(dt);
            return models;
        }

        /// <summary>
        /// 转换为泛型（DataTable To List<BraveRel.Model.EDRecharge>
        /// </summary>
        public virtual List<BraveRel.Model.EDRecharge> DataTableToList(DataTable dt)
        {
            List<BraveRel.Model.EDRecharge> modelList = new List<BraveRel.Model.EDRecharge>();
            // dt must not be null, because reading Rows on a null table throws
            // NullReferenceException.
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                BraveRel.Model.EDRecharge model;
                for (int n = 0; n < rowsCount; n++)
                {
                    model = new BraveRel.Model.EDRecharge();
                    // A DBNull value becomes an empty string through ToString. Each nullable
                    // column is therefore tested against "" and skipped when empty, which leaves
                    // the model's default for that property.
                    if (dt.Rows[n]["Id"].ToString() != "")
                    {
                        // Guid.Parse throws FormatException on text that is not a GUID, so one bad
                        // row stops the conversion of the whole table.
                        model.Id = Guid.Parse(dt.Rows[n]["Id"].ToString());
                    }
                    if (dt.Rows[n]["ManufacturersId"].ToString() != "")
                    {
                        model.ManufacturersId = Guid.Parse(dt.Rows[n]["ManufacturersId"].ToString());
                    }
                    if (dt.Rows[n]["CustomerId"].ToString() != "")
                    {
                        model.CustomerId = Guid.Parse(dt.Rows[n]["CustomerId"].ToString());
                    }
                    // String columns skip the empty check, so a DBNull here becomes "" rather than
                    // null.
                    model.EDOrderNo = dt.Rows[n]["EDOrderNo"].ToString();
                    if (dt.Rows[n]["RechargeMoney"].ToString() != "")
                    {
                        // This parse and the int and DateTime parses below use the current
                        // culture. That matches the text ToString produced for the same cell.
                        model.RechargeMoney = decimal.Parse(dt.Rows[n]["RechargeMoney"].ToString());
                    }
                    if (dt.Rows[n]["RechargeQty"].ToString() != "")
                    {
                        model.RechargeQty = int.Parse(dt.Rows[n]["RechargeQty"].ToString());
                    }
                    model.Creater = dt.Rows[n]["Creater"].ToString();
                    if (dt.Rows[n]["CreatedDate"].ToString() != "")
                    {
                        model.CreatedDate = DateTime.Parse(dt.Rows[n]["CreatedDate"].ToString());
                    }
                    if (dt.Rows[n]["State"].ToString() != "")
                    {
                        model.State = int.Parse(dt.Rows[n]["State"].ToString());
                    }
                    if (dt.Rows[n]["InvoiceState"].ToString() != "")
                    {
                        model.InvoiceState = int.Parse(dt.Rows[n]["InvoiceState"].ToString());
                    }
                    if (dt.Rows[n]["Release"].ToString() != "")
                    {
                        // Release is true for "1" or for "true" in any letter case. Any other
                        // non-empty text, such as "0" or "False", sets it to false.
                        if ((dt.Rows[n]["Release"].ToString() == "1") || (dt.Rows[n]["Release"].ToString().ToLower() == "true"))
                        {
                            model.Release = true;
                        }
                        else
                        {
                            model.Release = false;
                        }
                    }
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
            // Returns the raw DataTable for an empty filter, without converting it to models.
            return GetList("");
        }

        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // Both paging overloads return the data layer's table unconverted, so no column
            // requirement applies to them.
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
        /// 获得数据列表
        /// </summary>
        public virtual PageData<BraveRel.Model.EDRecharge> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            PageData<BraveRel.Model.EDRecharge> result = new PageData<BraveRel.Model.EDRecharge>();
            int count = 0;
            // This calls the virtual paging GetList of this class, so an override of it also
            // changes what GetPageData returns.
            DataTable dt = GetList(strWhere, orderBy, pageSize, pageIndex, out count);
            List<BraveRel.Model.EDRecharge> modelList = DataTableToList(dt);
            foreach (BraveRel.Model.EDRecharge model in modelList)
            {
                result.Items.Add(model);
            }
            // RecordCount takes the Counts value from the paging call; it can differ from the
            // number of rows added to Items.
            result.RecordCount = count;
            return result;
        }


        #endregion  BasicMethod

    }
}
