/*
 * Business-layer access to receive-address records. Each data method forwards to a private DAL
 * object; only the read helpers add logic of their own. The DAL returns reads as DataTables, and
 * DataTableToList turns each row into a model by column name, parsing typed columns and leaving
 * blank ones untouched. GetModel(string), the GetModelList overloads and GetPageData all go
 * through that conversion. Save first asks Exists and then calls Update or Add, passing the
 * caller's SqlTransaction to both steps so they can share it.
 */
using System; 
using System.Data; 
using System.Collections.Generic;
using BraveRel.DAL;
using BraveRel.Model;
using System.Data.SqlClient;
namespace BraveRel.BLL{
	/// <summary>
	/// ReceiveAddressData
	/// </summary>
	public class ReceiveAddressData
	{
		/// <summary>
		/// Set only in a constructor and never replaced, so one instance always works through the
		/// same DAL object.
		/// </summary>
		private readonly BraveRel.DAL.ReceiveAddressData dal;
        public ReceiveAddressData()
		{
            // No database name is given here; the DAL decides which database it uses in that case.
            dal = new BraveRel.DAL.ReceiveAddressData();
        }

        public  ReceiveAddressData(string dbName)
        {
            dal = new BraveRel.DAL.ReceiveAddressData(dbName);
        }
        #region  BasicMethod
        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public virtual bool Exists(long Id, SqlTransaction tran = null)
		{
			// tran defaults to null, which is also what Save(model) passes down through
			// Save(model, null).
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
        /// 增加或更新一条数据
        /// </summary>
        public virtual bool Save(BraveRel.Model.ReceiveAddressData model)
        {
            // Hands a null transaction to the two-argument Save, so an override of that overload
            // also changes this one.
            return Save(model, null);
        }
        /// <summary>
        /// 增加或更新一条数据
        /// </summary>
        public virtual bool Save(BraveRel.Model.ReceiveAddressData model, SqlTransaction tran)
        {
            // Upsert keyed on Id: an Id with a matching row is updated, and any other Id is
            // inserted. The check goes through the virtual Exists(long) and is given tran.
            if (Exists(model.Id, tran))
            {
                // Save calls the transaction overloads of Update and Add, so overriding only the
                // one-argument Update or Add does not change how Save behaves.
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
		public virtual bool Add(BraveRel.Model.ReceiveAddressData model)
		{
            return dal.Add(model);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.ReceiveAddressData model, SqlTransaction tran)
        {
            return dal.Add(model, tran);
        }

		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.ReceiveAddressData model)
		{
            return dal.Update(model);
        }

        public virtual bool Update(BraveRel.Model.ReceiveAddressData model, SqlTransaction tran)
        {
            return dal.Update(model, tran);
        }

        public virtual bool Update(string setAttSql, string where)
        {
            // Updates from raw SQL fragments: setAttSql and where are forwarded exactly as given,
            // and the DAL's bool is returned.
            return dal.Update(setAttSql, where);
        }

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
        /// 批量删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where)
        {
            // Returns an int from the DAL, while DeleteList returns a bool.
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
		public virtual BraveRel.Model.ReceiveAddressData GetModel(long Id)
		{
			
			return dal.GetModel(Id);
		}

        public virtual BraveRel.Model.ReceiveAddressData GetModel(string strWhere)
        {
            // Loads and converts every matching row through the virtual GetModelList(string), then
            // keeps only the first. Several matches are all read, but only one is returned.
            List<BraveRel.Model.ReceiveAddressData> listReceiveAddressData = GetModelList(strWhere);
            if (listReceiveAddressData.Count > 0)
            {
                // The first item is whichever row the DAL put first; with three matches, the other
                // two are dropped.
                return listReceiveAddressData[0];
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
        /// 取前top条数据列表
        /// </summary>
        public virtual DataTable GetList(int top, string fileNames, string strWhere, string orderBy)
        {
            return dal.GetList(top, fileNames, strWhere, orderBy);
        }

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public virtual List<BraveRel.Model.ReceiveAddressData> GetModelList()
		{
			// Calls the DAL directly with an empty filter string instead of going through the
			// virtual GetList(string), so an override of that method is not used on this path.
			DataTable dt = dal.GetList("");
			return DataTableToList(dt);
		}

        /// <summary>
        /// 获得数据列表
        /// </summary>
		public virtual List<BraveRel.Model.ReceiveAddressData> GetModelList(string strWhere)
		{
			DataTable dt = dal.GetList(strWhere);
            return DataTableToList(dt);
		}
        /// <summary>
        /// 取前top条数据列表
        /// </summary>
        public virtual List<BraveRel.Model.ReceiveAddressData> GetModelList(int top, string fileNames, string strWhere, string orderBy)
        {
            DataTable dt = dal.GetList(top, fileNames, strWhere, orderBy);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 获得数据列表orderby
        /// </summary>
        public virtual List<BraveRel.Model.ReceiveAddressData> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // Counts is filled by the DAL through the out argument and reaches the caller
            // unchanged.
            DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.ReceiveAddressData> DataTableToList(DataTable dt)
        {
            List<BraveRel.Model.ReceiveAddressData> modelList = new List<BraveRel.Model.ReceiveAddressData>();
			// A null dt throws NullReferenceException here. An empty table skips the loop and
			// yields an empty list, never null.
			int rowsCount = dt.Rows.Count; 
            if (rowsCount > 0)
            {
            BraveRel.Model.ReceiveAddressData model;
            for (int n = 0; n < rowsCount; n++)
                {
                    model = new BraveRel.Model.ReceiveAddressData();
                    // A database null is read back as DBNull, whose ToString is an empty string.
                    // Such columns therefore keep whatever value the model's constructor gave
                    // them.
                    if (dt.Rows[n]["Id"].ToString() != "")
                    {
                        // Non-empty text that is not a whole number throws FormatException and
                        // aborts the whole conversion. A column name missing from the table throws
                        // ArgumentException from the row indexer.
                        model.Id = long.Parse(dt.Rows[n]["Id"].ToString());
                    }
                    if (dt.Rows[n]["CustomerId"].ToString() != "")
                    {
                        model.CustomerId = Guid.Parse(dt.Rows[n]["CustomerId"].ToString());
                    }
                    // Text columns skip the empty check, so a null Name becomes an empty string
                    // rather than null.
                    model.Name = dt.Rows[n]["Name"].ToString();
                    if (dt.Rows[n]["Province"].ToString() != "")
                    {
                        // int.Parse throws OverflowException for values outside the int range, for
                        // example 3000000000.
                        model.Province = int.Parse(dt.Rows[n]["Province"].ToString());
                    }
                    if (dt.Rows[n]["City"].ToString() != "")
                    {
                        model.City = int.Parse(dt.Rows[n]["City"].ToString());
                    }
                    if (dt.Rows[n]["Area"].ToString() != "")
                    {
                        model.Area = int.Parse(dt.Rows[n]["Area"].ToString());
                    }
                    model.Address = dt.Rows[n]["Address"].ToString();
                    model.Consignee = dt.Rows[n]["Consignee"].ToString();
                    model.Phone = dt.Rows[n]["Phone"].ToString();
                    model.Telephone = dt.Rows[n]["Telephone"].ToString();
                    if (dt.Rows[n]["IsDefault"].ToString() != "")
                    {
                        // A bit column reads back as "True" or "False", which the lowercase
                        // compare handles, and "1" covers a numeric value. Any other non-empty
                        // text, such as "0", sets false.
                        if ((dt.Rows[n]["IsDefault"].ToString() == "1") || (dt.Rows[n]["IsDefault"].ToString().ToLower() == "true"))
                        {
                            model.IsDefault = true;
                        }
                        else
                        {
                            model.IsDefault = false;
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
                        // If the column holds a DateTime, its ToString text is parsed back under
                        // the same current culture. That text keeps whole seconds only, so
                        // 08:15:30.750 comes back as 08:15:30.
                        model.CreateTime = DateTime.Parse(dt.Rows[n]["CreateTime"].ToString());
                    }

					// Models are added in table row order, so the list keeps the DAL's ordering.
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
            // Unlike GetModelList(), this goes through the virtual GetList(string).
            return GetList("");
        }

		/// <summary>
		/// 分页获取数据列表
		/// </summary>
		public virtual DataTable GetList(string strWhere,string orderBy,int pageSize,int pageIndex,out int Counts)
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
        public virtual PageData<BraveRel.Model.ReceiveAddressData> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            // Items is used without a null check, so a new PageData must already provide its Items
            // collection.
            PageData<BraveRel.Model.ReceiveAddressData> result = new PageData<BraveRel.Model.ReceiveAddressData>();
            int Counts = 0; 
            // Goes through the virtual paged GetList and DataTableToList, so overrides of either
            // one shape the page.
            DataTable dt = this.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            List<BraveRel.Model.ReceiveAddressData> items = this.DataTableToList(dt);
            foreach (BraveRel.Model.ReceiveAddressData item in items)
            {
                result.Items.Add(item);
            }
            // RecordCount is the DAL's out value, not Items.Count, and it is set only after the
            // items are copied.
            result.RecordCount = Counts;
            return result;
        }
		#endregion  BasicMethod
	}
}
