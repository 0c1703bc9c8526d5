/*
 * Wraps DAL.BankAccountData in a business layer, forwarding most calls to one DAL object chosen by
 * the constructor. Save uses Exists to route a model to Update or Add under the same optional
 * transaction. Reads that return models pass the DAL's DataTable through DataTableToList. That
 * method maps ten named columns, turning IsDefault, IsBan and Release into bools with one rule and
 * the numeric, Guid and datetime columns by parsing their text. GetModel(string), GetAllList and
 * GetPageData are built on other virtual members of this class, so an override of those members
 * carries into them.
 */
using System;
using System.Data;
using System.Collections.Generic;
using BraveRel.Model;
using System.Data.SqlClient;
namespace BraveRel.BLL
{
	/// <summary>
	/// BankAccountData
	/// </summary>
	public class BankAccountData
	{
        /// <summary>
        /// The parameterless form builds the DAL with its default constructor; the dbName form
        /// passes the name to the DAL, and nothing else differs.
        /// </summary>
        public BankAccountData()
		{
            dal = new DAL.BankAccountData();
		}

        public BankAccountData(string dbName)
        {
            dal = new DAL.BankAccountData(dbName);
        }
		
		
		
		/// <summary>
		/// Fixed after construction and used by every method; there is no other shared state.
		/// </summary>
		private readonly DAL.BankAccountData dal;

		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(long Id, SqlTransaction tran = null)
		{
			
			return dal.Exists(Id, tran);
		}
        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public virtual bool Exists(string where)
        {

            return dal.Exists(where);
        }
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Save(BraveRel.Model.BankAccountData model)
		{	
			// Forwards with a null transaction, so the check and the chosen write each run without
			// one.
			return Save(model,null);
		}
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Save(BraveRel.Model.BankAccountData model,SqlTransaction tran)
		{
            // An existing Id goes to Update and a new one goes to Add. The existence check is given
            // tran too, so it sees rows written earlier in that transaction.
            if (Exists(model.Id, tran))
            {//已存在更新
                return Update(model, tran);
            }
            else
            {//不存在添加
                return Add(model, tran);
            }
		}



		/// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.BankAccountData model)
		{
			
			return dal.Add(model);
		}
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.BankAccountData model, SqlTransaction tran)
		{
			return dal.Add(model,tran);
		}


		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.BankAccountData model)
		{
			return dal.Update(model);
		}
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.BankAccountData model, SqlTransaction tran)
		{
			return dal.Update(model,tran);
		}
        /// <summary>
        /// 更新一条语句
        /// </summary>
        public virtual bool Update(string setAttSql, string where)
        {
            // Passes setAttSql and where on unchanged and returns the DAL's bool.
            return dal.Update(setAttSql, where);
        }
        /// <summary>
        ///更新一条语句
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
			return dal.Delete(Id,tran);
		}
		/// <summary>
		/// 批量删除数据
		/// </summary>
		public virtual bool DeleteList(string ids)
		{
			return dal.DeleteList(ids);
		}
        /// <summary>
        /// 批量删除数据
        /// </summary>
        public virtual bool DeleteList(string ids, SqlTransaction tran)
		{
			return dal.DeleteList(ids,tran);
		}
        /// <summary>
        /// 批量删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where)
        {
            return dal.DeleteByWhere(where);
        }
        /// <summary>
        /// 批量删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            return dal.DeleteByWhere(where, tran);
        }

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public virtual BraveRel.Model.BankAccountData GetModel(long Id)
		{
			return dal.GetModel(Id);
		}
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual BraveRel.Model.BankAccountData GetModel(string strWhere)
        {
            // Only the first model from the full match list is returned; three matches give the
            // first in DAL order, zero give null, so callers must handle null.
            List<BraveRel.Model.BankAccountData> models = GetModelList(strWhere);
            if (models.Count > 0) {
                return models[0];
            }
            else { return null; }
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
        public virtual List<BraveRel.Model.BankAccountData> GetModelList()
		{
			// An empty where string is passed, the same value GetAllList uses.
			DataTable ds = dal.GetList("");
            return DataTableToList(ds);
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
        public virtual List<BraveRel.Model.BankAccountData> GetModelList(string strWhere)
		{
			DataTable ds = dal.GetList(strWhere);
            return DataTableToList(ds);
		}

		/// <summary>
		/// 获得前几行数据
		/// </summary>
        public virtual List<BraveRel.Model.BankAccountData> GetModelList(int top, string fileNames, string strWhere, string orderBy)
		{
			// Whatever fileNames selects, the result must still hold every column DataTableToList
			// reads by name, or the indexer throws ArgumentException.
			DataTable ds = dal.GetList(top, fileNames, strWhere, orderBy);
            return DataTableToList(ds);
		}
		/// <summary>
		/// 分页获取数据列表
		/// </summary>
        public virtual List<BraveRel.Model.BankAccountData> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
		{
			// Counts is taken from the DAL and returned unchanged alongside the mapped page of
			// rows.
			DataTable ds = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            return DataTableToList(ds);
		}
		/// <summary>
		/// 数据表转内存对象
		/// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public virtual List<BraveRel.Model.BankAccountData> DataTableToList(DataTable dt)
        {
            // A new list is returned on every call, empty when the table has zero rows.
            List<BraveRel.Model.BankAccountData> modelList = new List<BraveRel.Model.BankAccountData>();
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                BraveRel.Model.BankAccountData model;
                for (int n = 0; n < rowsCount; n++)
                {
                    model = new BraveRel.Model.BankAccountData();
                    // A NULL column prints as an empty string through DBNull.ToString, so the
                    // property keeps its default; other text must be numeric or Parse throws
                    // FormatException.
                    if (dt.Rows[n]["Id"].ToString() != "")
                    {
                        model.Id = long.Parse(dt.Rows[n]["Id"].ToString());
                    }
                    if (dt.Rows[n]["ManufacturersId"].ToString() != "")
                    {
                        // NULL leaves the default Guid; otherwise the column's hyphenated Guid
                        // text parses back to the same value.
                        model.ManufacturersId = Guid.Parse(dt.Rows[n]["ManufacturersId"].ToString());
                    }
                    // Name, BankName and BankAccount are copied without a check, so a NULL value
                    // becomes an empty string.
                    model.Name = dt.Rows[n]["Name"].ToString();
                    model.BankName = dt.Rows[n]["BankName"].ToString();
                    model.BankAccount = dt.Rows[n]["BankAccount"].ToString();
                    if (dt.Rows[n]["OrderIndex"].ToString() != "")
                    {
                        model.OrderIndex = int.Parse(dt.Rows[n]["OrderIndex"].ToString());
                    }
                    if (dt.Rows[n]["IsDefault"].ToString() != "")
                    {
                        // true comes from "1" or any casing of "true", such as the "True" a bit
                        // column read as bool prints; "0", "False" and other non-empty text give
                        // false, and a NULL leaves the default.
                        if ((dt.Rows[n]["IsDefault"].ToString() == "1") || (dt.Rows[n]["IsDefault"].ToString().ToLower() == "true"))
                        {
                            model.IsDefault = true;
                        }
                        else
                        {
                            model.IsDefault = false;
                        }
                    }
                    if (dt.Rows[n]["IsBan"].ToString() != "")
                    {
                        // IsBan and Release below use the same rule as IsDefault, each checked on
                        // its own, so a row can hold any mix of the three flags.
                        if ((dt.Rows[n]["IsBan"].ToString() == "1") || (dt.Rows[n]["IsBan"].ToString().ToLower() == "true"))
                        {
                            model.IsBan = true;
                        }
                        else
                        {
                            model.IsBan = false;
                        }
                    }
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
                    if (dt.Rows[n]["CreateTime"].ToString() != "")
                    {
                        // The datetime value's ToString and DateTime.Parse share the current
                        // culture, so the text parses back; text in another format throws
                        // FormatException.
                        model.CreateTime = DateTime.Parse(dt.Rows[n]["CreateTime"].ToString());
                    }

                    modelList.Add(model);
                }
            }
            return modelList;
        }

		/// <summary>
		/// 获得所有数据列表
		/// </summary>
        public virtual DataTable GetAllList()
		{
			// Routed through the virtual GetList(string), so overriding that overload changes this
			// result too.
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
		/// 分页获取数据列表
		/// </summary>
        public virtual BraveRel.Model.PageData<BraveRel.Model.BankAccountData> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            BraveRel.Model.PageData<BraveRel.Model.BankAccountData> pageData = new BraveRel.Model.PageData<BraveRel.Model.BankAccountData>();
            int Counts = 0;
            // The out call sets Counts, replacing the 0 it was given at declaration.
            DataTable dt = GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            foreach (BraveRel.Model.BankAccountData model in DataTableToList(dt))
            {
                pageData.Items.Add(model);
            }
            // RecordCount is the DAL's Counts, not the number of models copied into Items, so the
            // two can differ.
            pageData.RecordCount = Counts;
            return pageData;
        }

		#endregion  BasicMethod
	}
}
