/*
 * Gives the business layer access to customer rows: each database operation is handed to a
 * BraveRel.DAL.CustomerData instance held in the dal field, which the constructor sets once. Save
 * chooses between Update and Add by asking Exists for the model's Id, and it passes the same
 * transaction to all three calls. Read methods that return models get a DataTable from the data
 * layer and pass it to DataTableToList, which builds one BraveRel.Model.CustomerData per row by
 * parsing each column's text. GetModel(string) and GetPageData are built on these list methods
 * rather than on a separate data-layer call.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Data.SqlClient;
using BraveRel.DAL;
using BraveRel.Model;
namespace BraveRel.BLL
{
	/// <summary>
	/// 客户信息
	/// </summary>
	public class CustomerData
	{
		/// <summary>
		/// Assigned only in a constructor and used by every data method, so which database is
		/// reached depends on which constructor ran.
		/// </summary>
		private readonly BraveRel.DAL.CustomerData dal;
        /// <summary>
        /// Leaves the choice of database to the parameterless data-layer constructor.
        /// </summary>
        public CustomerData()
		{
            dal = new BraveRel.DAL.CustomerData();
		}
        /// <summary>
        /// dbName goes unchanged to the data-layer constructor, and this class does not check it.
        /// </summary>
        public CustomerData(string dbName)
        {
            dal = new BraveRel.DAL.CustomerData(dbName);
        }

		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(Guid Id, SqlTransaction tran = null)
		{
			// tran defaults to null. Save passes its own tran here, so the existence check and the
			// write that follows are given the same transaction object.
			return dal.Exists(Id, tran);
		}
        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public virtual bool Exists(string where)
        {
            // where is passed to the data layer as a condition string, and no transaction can be
            // supplied on this overload.
            return dal.Exists(where);
        }
		
		/// <summary>
		/// 增加或更新一条数据
		/// </summary>
		public virtual bool Save(BraveRel.Model.CustomerData model)
		{
            // Forwards with a null transaction, so Exists, Update and Add all receive null for
            // tran.
            return Save(model, null);
		}
        /// <summary>
        ///带事务的，增加或更新一条数据
        /// </summary>
        /// <param name="model"></param>
        /// <param name="tran"></param>
        /// <returns></returns>
        public virtual bool Save(BraveRel.Model.CustomerData model, SqlTransaction tran)
        {
            // Insert or update is decided by Id alone: if a row with model.Id exists the model goes
            // to Update, otherwise to Add. The existence check goes through Exists(Guid), which is
            // given tran.
            if (Exists(model.Id, tran))
            {
                //该记录已经存在，则更新该记录
                return Update(model, tran);
            }
            else
            {
                //该记录不存在，则增加一条该记录
                return Add(model, tran);
            }
        }
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.CustomerData model)
		{
            // Does not consult Exists, so a model whose Id is already stored is still sent to the
            // data layer as an insert, and the result is whatever dal.Add returns.
            return dal.Add(model);
		}
        /// <summary>
        /// 带事务的，增加一条数据
        /// </summary>
        /// <param name="model"></param>
        /// <param name="tran"></param>
        /// <returns></returns>
        public virtual bool Add(BraveRel.Model.CustomerData model,SqlTransaction tran)
        {
            // Save calls this when Exists returns false. tran is null when Save itself was called
            // without one.
            return dal.Add(model, tran);
        }
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.CustomerData model)
		{
            // Sent without a transaction; Save uses the two-argument overload instead.
            return dal.Update(model);
		}
        /// <summary>
        /// 带事务的，更新一条数据
        /// </summary>
        /// <param name="model"></param>
        /// <param name="tran"></param>
        /// <returns></returns>
        public virtual bool Update(BraveRel.Model.CustomerData model,SqlTransaction tran)
        {
            // Save calls this after Exists has found model.Id, passing the same tran that was used
            // for that check.
            return dal.Update(model, tran);
        }
        /// <summary>
        /// 更新一条数据 where
        /// </summary>
        public virtual bool Update(string setAttSql, string where)
        {
            // setAttSql and where are string fragments passed straight to the data layer, so the
            // rows changed are chosen by the where text and not by any model Id.
            return dal.Update(setAttSql, where);
        }
        /// <summary>
        /// 带事务的，更新一条数据 where
        /// </summary>
        public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
        {
            // Works like the two-string overload but passes tran along.
            return dal.Update(setAttSql, where,tran);
        }
		
		/// <summary>
		/// 删除一条数据
		/// </summary>
		public virtual bool Delete(Guid Id)
		{
			// Passes null for the transaction explicitly, which matches calling the two-argument
			// overload with tran set to null.
			return dal.Delete(Id, null);
		}
        /// <summary>
        /// 带事务的，删除一条数据
        /// </summary>
        /// <param name="Id"></param>
        /// <param name="tran"></param>
        /// <returns></returns>
        public virtual bool Delete(Guid Id,SqlTransaction tran)
        {
            // The key is a Guid, the same type as model.Id, so an Id read back through
            // DataTableToList can be passed here directly.
            return dal.Delete(Id, tran);
        }
        /// <summary>
        /// 批量删除数据
        /// </summary>
        public virtual bool DeleteList(string ids)
        {
            // ids is a single string handed over as is; its expected separators and quoting are
            // left to dal.DeleteList.
            return dal.DeleteList(ids);
        }
        /// <summary>
        /// 带事务的，批量删除数据
        /// </summary>
        /// <param name="ids"></param>
        /// <param name="tran"></param>
        /// <returns></returns>
        public virtual bool DeleteList(string ids,SqlTransaction tran)
        {
            return dal.DeleteList(ids, tran);
        }
        /// <summary>
        /// 根据条件语句删除数据
        /// </summary>
        /// <param name="where"></param>
        /// <returns></returns>
        public virtual int DeleteByWhere(string where)
        {
            // Unlike the other delete methods, this returns an int from the data layer rather than
            // a bool.
            return dal.DeleteByWhere(where);
        }
        /// <summary>
        /// 带事务的，根据条件语句，删除数据
        /// </summary>
        /// <param name="where"></param>
        /// <param name="tran"></param>
        /// <returns></returns>
        public virtual int DeleteByWhere(string where,SqlTransaction tran)
        {
            return dal.DeleteByWhere(where,tran);
        }
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public virtual BraveRel.Model.CustomerData GetModel(Guid Id)
		{
			// The data layer builds this single entity itself; it does not pass through
			// DataTableToList.
			return dal.GetModel(Id);
		}
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual BraveRel.Model.CustomerData GetModel(string strWhere)
        {
            // Loads and converts every row matching strWhere before taking the first, so a broad
            // condition costs a full list conversion.
            List<BraveRel.Model.CustomerData> ls = GetModelList(strWhere);
            // When nothing matches, the method returns null rather than throwing. When several
            // rows match, it returns the first in the table's order.
            if (ls.Count > 0)
                return ls[0];
            return null;
        }

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public virtual DataTable GetList(string strWhere)
		{
			// Returns the raw DataTable, so its column names and types are whatever the data
			// layer's query produced.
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
		public virtual List<BraveRel.Model.CustomerData> GetModelList()
		{
			// Follows the same path as GetModelList(string) with an empty condition string.
			DataTable dt = dal.GetList("");
            return DataTableToList(dt);
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public virtual List<BraveRel.Model.CustomerData> GetModelList(string strWhere)
		{
			// strWhere goes to the data layer unchanged, and each row of the result is converted
			// by DataTableToList.
			DataTable dt = dal.GetList(strWhere);
            return DataTableToList(dt);
		}
        /// <summary>
        /// 获得前几行数据
        /// </summary>
        public virtual List<BraveRel.Model.CustomerData> GetModelList(int top, string fileNames, string strWhere, string orderBy)
        {
            // DataTableToList reads most columns without checking that they exist. A fileNames
            // list that leaves one of them out makes the row indexer throw ArgumentException.
            DataTable dt = dal.GetList(top, fileNames, strWhere, orderBy);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 数据分页
        /// </summary>
        public virtual List<BraveRel.Model.CustomerData> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // The data layer's out parameter assigns Counts before the page is converted.
            DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            return DataTableToList(dt);
        }
		
		/// <summary>
		/// 根据DataTable返回实体列表
		/// </summary>
		public virtual List<BraveRel.Model.CustomerData> DataTableToList(DataTable dt)
		{
			// The list is created first so that a null table still yields an empty list rather
			// than null.
			List<BraveRel.Model.CustomerData> modelList = new List<BraveRel.Model.CustomerData>();
			// A null table returns the empty list at once. A table with zero rows reaches the same
			// empty result through the rowsCount test.
			if (dt == null)
			{
			    return modelList;
			}
			int rowsCount = dt.Rows.Count;
			if (rowsCount > 0)
			{
			    BraveRel.Model.CustomerData model;
				for (int n = 0; n < rowsCount; n++)
				{
                    // A new model per row means any property not set from this row keeps the
                    // model's own initial value instead of carrying over from the previous row.
                    model = new BraveRel.Model.CustomerData();
                    // DBNull.ToString() gives an empty string, so this test treats a null cell as
                    // absent and leaves Id unset. Non-empty text that is not a GUID makes
                    // Guid.Parse throw FormatException, which stops the whole conversion.
                    if (dt.Rows[n]["Id"].ToString() != "")
                    {
                        model.Id = Guid.Parse(dt.Rows[n]["Id"].ToString());
                    }
                    // Text columns are copied with ToString(), so a database null becomes an empty
                    // string here rather than null.
                    model.CompanyPhone = dt.Rows[n]["CompanyPhone"].ToString();
                    model.Fax = dt.Rows[n]["Fax"].ToString();
                    if (dt.Rows[n]["SignedBeginTime"].ToString() != "")
                    {
                        // A DateTime cell is turned into text and parsed back using the current
                        // culture; the default text form has no fractions of a second, so they are
                        // dropped.
                        model.SignedBeginTime = DateTime.Parse(dt.Rows[n]["SignedBeginTime"].ToString());
                    }
                    if (dt.Rows[n]["SignedEndTime"].ToString() != "")
                    {
                        model.SignedEndTime = DateTime.Parse(dt.Rows[n]["SignedEndTime"].ToString());
                    }
                    model.LinkmanName = dt.Rows[n]["LinkmanName"].ToString();
                    model.Position = dt.Rows[n]["Position"].ToString();
                    model.LinkmanPhone = dt.Rows[n]["LinkmanPhone"].ToString();
                    model.Email = dt.Rows[n]["Email"].ToString();
                    // The column is named QQ while the property is Qq.
                    model.Qq = dt.Rows[n]["QQ"].ToString();
                    model.Remark = dt.Rows[n]["Remark"].ToString();
                    if (dt.Rows[n]["ManufacturersId"].ToString() != "")
                    {
                        // ManufacturersId is parsed only when the cell is non-empty, so a null
                        // cell leaves the property at its initial value.
                        model.ManufacturersId = Guid.Parse(dt.Rows[n]["ManufacturersId"].ToString());
                    }
                    model.Account = dt.Rows[n]["Account"].ToString();
                    model.Password = dt.Rows[n]["Password"].ToString();
                    model.BankAccountName = dt.Rows[n]["BankAccountName"].ToString();
                    model.BankName = dt.Rows[n]["BankName"].ToString();
                    model.BankAccount = dt.Rows[n]["BankAccount"].ToString();
                    model.InvoiceTitle = dt.Rows[n]["InvoiceTitle"].ToString();
                    model.TaxpayerCode = dt.Rows[n]["TaxpayerCode"].ToString();
                    if (dt.Rows[n]["CreateTime"].ToString() != "")
                    {
                        model.CreateTime = DateTime.Parse(dt.Rows[n]["CreateTime"].ToString());
                    }
                    if (dt.Rows[n]["Release"].ToString() != "")
                    {
                        // Every boolean column here follows one rule: "1" or any casing of "true"
                        // gives true, and any other non-empty text gives false. For example, a bit
                        // cell that reads "True" becomes "true" after ToLower and sets true, "0"
                        // or "False" sets false, and an empty cell leaves Release unset.
                        if ((dt.Rows[n]["Release"].ToString() == "1") || (dt.Rows[n]["Release"].ToString().ToLower() == "true"))
                        {
                            model.Release = true;
                        }
                        else
                        {
                            model.Release = false;
                        }
                    }
                    if (dt.Rows[n]["IsBan"].ToString() != "")
                    {
                        if ((dt.Rows[n]["IsBan"].ToString() == "1") || (dt.Rows[n]["IsBan"].ToString().ToLower() == "true"))
                        {
                            model.IsBan = true;
                        }
                        else
                        {
                            model.IsBan = false;
                        }
                    }
                    model.CustomerName = dt.Rows[n]["CustomerName"].ToString();
                    if (dt.Rows[n]["AttributionAreaId"].ToString() != "")
                    {
                        // long.Parse throws on non-numeric text or on values outside the long
                        // range, and that aborts the whole list.
                        model.AttributionAreaId = long.Parse(dt.Rows[n]["AttributionAreaId"].ToString());
                    }
                    if (dt.Rows[n]["LevelId"].ToString() != "")
                    {
                        model.LevelId = long.Parse(dt.Rows[n]["LevelId"].ToString());
                    }
                    if (dt.Rows[n]["WarehouseId"].ToString() != "")
                    {
                        model.WarehouseId = long.Parse(dt.Rows[n]["WarehouseId"].ToString());
                    }
                    if (dt.Rows[n]["Deposit"].ToString() != "")
                    {
                        // decimal.Parse uses the current culture, so the cell's text must use that
                        // culture's decimal separator; a decimal cell's own ToString already does.
                        model.Deposit = decimal.Parse(dt.Rows[n]["Deposit"].ToString());
                    }
                    if (dt.Rows[n]["StaffId"].ToString() != "")
                    {
                        model.StaffId = Guid.Parse(dt.Rows[n]["StaffId"].ToString());
                    }
                    if (dt.Rows[n]["StaffCommissionerId"].ToString() != "")
                    {
                        model.StaffCommissionerId = Guid.Parse(dt.Rows[n]["StaffCommissionerId"].ToString());
                    }
                    if (dt.Rows[n]["IsMultiLevel"].ToString() != "")
                    {
                        if ((dt.Rows[n]["IsMultiLevel"].ToString() == "1") || (dt.Rows[n]["IsMultiLevel"].ToString().ToLower() == "true"))
                        {
                            model.IsMultiLevel = true;
                        }
                        else
                        {
                            model.IsMultiLevel = false;
                        }
                    }
                    if (dt.Rows[n]["LevelNum"].ToString() != "")
                    {
                        model.LevelNum = int.Parse(dt.Rows[n]["LevelNum"].ToString());
                    }
                    if (dt.Rows[n]["ParentId"].ToString() != "")
                    {
                        model.ParentId = Guid.Parse(dt.Rows[n]["ParentId"].ToString());
                    }
                    if (dt.Rows[n]["Parent"].ToString() != "")
                    {
                        // Parent is parsed as a long from its own column, while ParentId above is
                        // a GUID; neither value is derived from the other.
                        model.Parent = long.Parse(dt.Rows[n]["Parent"].ToString());
                    }
                    model.CustomeCode = dt.Rows[n]["CustomeCode"].ToString();
                    if (dt.Rows[n]["AccountType"].ToString() != "")
                    {
                        model.AccountType = int.Parse(dt.Rows[n]["AccountType"].ToString());
                    }
                    model.LogisticsCompanys = dt.Rows[n]["LogisticsCompanys"].ToString();
                    if (dt.Rows[n]["PaymentMethod"].ToString() != "")
                    {
                        model.PaymentMethod = int.Parse(dt.Rows[n]["PaymentMethod"].ToString());
                    }
                    if (dt.Rows[n]["PayMethod"].ToString() != "")
                    {
                        model.PayMethod = Guid.Parse(dt.Rows[n]["PayMethod"].ToString());
                    }
                    if (dt.Rows[n]["DistributionMemberId"].ToString() != "")
                    {
                        model.DistributionMemberId = long.Parse(dt.Rows[n]["DistributionMemberId"].ToString());
                    }
                    if (dt.Rows[n]["Province"].ToString() != "")
                    {
                        // Province, City and Area use int.Parse, so a value beyond the int range
                        // throws OverflowException.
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
                    model.Zipcode = dt.Rows[n]["Zipcode"].ToString();
                    model.HeadImg = dt.Rows[n]["HeadImg"].ToString();
                    // These columns are read only if the table has them, so a query without
                    // OldStaffId, BindStaffTime, BindDisMemberTime, IsStaffRead, StaffAccount,
                    // TotalPoint or SurplusPoint still converts. Columns without such a check must
                    // be present, or the indexer throws.
                    if (dt.Columns.Contains("OldStaffId") && dt.Rows[n]["OldStaffId"].ToString() != "")
                    {
                        model.OldStaffId = Guid.Parse(dt.Rows[n]["OldStaffId"].ToString());
                    }
                    if (dt.Columns.Contains("BindStaffTime") && dt.Rows[n]["BindStaffTime"].ToString() != "")
                    {
                        model.BindStaffTime = DateTime.Parse(dt.Rows[n]["BindStaffTime"].ToString());
                    }
                    if (dt.Columns.Contains("BindDisMemberTime") && dt.Rows[n]["BindDisMemberTime"].ToString() != "")
                    {
                        model.BindDisMemberTime = DateTime.Parse(dt.Rows[n]["BindDisMemberTime"].ToString());
                    }
                    if (dt.Columns.Contains("IsStaffRead") && dt.Rows[n]["IsStaffRead"].ToString() != "")
                    {
                        if ((dt.Rows[n]["IsStaffRead"].ToString() == "1") || (dt.Rows[n]["IsStaffRead"].ToString().ToLower() == "true"))
                        {
                            model.IsStaffRead = true;
                        }
                        else
                        {
                            model.IsStaffRead = false;
                        }
                    }
                    if (dt.Columns.Contains("StaffAccount") && dt.Rows[n]["StaffAccount"].ToString() != "")
                    {
                        model.StaffAccount = Guid.Parse(dt.Rows[n]["StaffAccount"].ToString());
                    }
                    if (dt.Columns.Contains("TotalPoint") && dt.Rows[n]["TotalPoint"].ToString() != "")
                    {
                        model.TotalPoint = int.Parse(dt.Rows[n]["TotalPoint"].ToString());
                    }
                    if (dt.Columns.Contains("SurplusPoint") && dt.Rows[n]["SurplusPoint"].ToString() != "")
                    {
                        model.SurplusPoint = int.Parse(dt.Rows[n]["SurplusPoint"].ToString());
                    }
                    // IsReadAgreement has no Columns.Contains check, unlike the optional columns
                    // just before it, so every table passed here must contain it.
                    if (dt.Rows[n]["IsReadAgreement"].ToString() != "")
                    {
                        if ((dt.Rows[n]["IsReadAgreement"].ToString() == "1") || (dt.Rows[n]["IsReadAgreement"].ToString().ToLower() == "true"))
                        {
                            model.IsReadAgreement = true;
                        }
                        else
                        {
                            model.IsReadAgreement = false;
                        }
                    }
                    model.MainBusiness = dt.Rows[n]["MainBusiness"].ToString();
                    if (dt.Rows[n]["IsCooperation"].ToString() != "")
                    {
                        if ((dt.Rows[n]["IsCooperation"].ToString() == "1") || (dt.Rows[n]["IsCooperation"].ToString().ToLower() == "true"))
                        {
                            model.IsCooperation = true;
                        }
                        else
                        {
                            model.IsCooperation = false;
                        }
                    }
                    if (dt.Rows[n]["Source"].ToString() != "")
                    {
                        // Source is converted by BraveRel.Comm.Transform.TransInt32 instead of
                        // int.Parse, so that helper decides what happens with non-numeric text.
                        model.Source = BraveRel.Comm.Transform.TransInt32(dt.Rows[n]["Source"].ToString());
                    }
                    // PersonalId and HouseId only need the column to exist. An empty or null cell
                    // is copied as an empty string, with no emptiness test.
                    if (dt.Columns.Contains("PersonalId"))
                    {
                        model.PersonalId = dt.Rows[n]["PersonalId"].ToString();
                    }
                    if (dt.Columns.Contains("HouseId"))
                    {
                        model.HouseId = dt.Rows[n]["HouseId"].ToString();
                    }
                    model.SubName = dt.Rows[n]["SubName"].ToString();
                    model.CustomerNo = dt.Rows[n]["CustomerNo"].ToString();
                    if (dt.Rows[n]["IsConnectSupplier"].ToString() != "")
                    {
                        if ((dt.Rows[n]["IsConnectSupplier"].ToString() == "1") || (dt.Rows[n]["IsConnectSupplier"].ToString().ToLower() == "true"))
                        {
                            model.IsConnectSupplier = true;
                        }
                        else
                        {
                            model.IsConnectSupplier = false;
                        }
                    }
                    if (dt.Rows[n]["IsOrderNoAudit"].ToString() != "")
                    {
                        if ((dt.Rows[n]["IsOrderNoAudit"].ToString() == "1") || (dt.Rows[n]["IsOrderNoAudit"].ToString().ToLower() == "true"))
                        {
                            model.IsOrderNoAudit = true;
                        }
                        else
                        {
                            model.IsOrderNoAudit = false;
                        }
                    }
                    if (dt.Rows[n]["IsProductNoAudit"].ToString() != "")
                    {
                        if ((dt.Rows[n]["IsProductNoAudit"].ToString() == "1") || (dt.Rows[n]["IsProductNoAudit"].ToString().ToLower() == "true"))
                        {
                            model.IsProductNoAudit = true;
                        }
                        else
                        {
                            model.IsProductNoAudit = false;
                        }
                    }

					// Models are appended in row order, so list index n matches dt.Rows[n].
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
			// Same as GetList(string) with an empty condition string.
			return GetList("");
		}
		/// <summary>
		/// 分页获取数据列表
		/// </summary>
		public virtual DataTable GetList(string strWhere,string orderBy, int pageSize,int pageIndex ,out int Counts)
		{
			// pageSize and pageIndex are passed unchanged; whether pageIndex starts at 0 or 1 is
			// the data layer's rule.
			return dal.GetList(strWhere,orderBy,pageSize,pageIndex,out Counts);
		}
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // fldName chooses the selected fields, and the table is returned without conversion to
            // models.
            return dal.GetList(fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
        }
		/// <summary>
		/// 分页获取数据列表
		/// </summary>
		public virtual BraveRel.Model.PageData<BraveRel.Model.CustomerData> GetPageData(string strWhere,string orderBy, int pageSize,int pageIndex)
		{
            // The page object is filled in two steps: first the items from the converted rows,
            // then the record count.
            Model.PageData<BraveRel.Model.CustomerData> pageData = new Model.PageData<BraveRel.Model.CustomerData>();
            // The out call below always assigns counts, so this 0 is never the value stored in
            // RecordCount.
            int counts = 0;
            DataTable dt = GetList(strWhere, orderBy,pageSize, pageIndex, out counts);
            foreach (BraveRel.Model.CustomerData model in DataTableToList(dt))
            {
                // Each converted model is appended to the existing Items collection, and nothing
                // is cleared first.
                pageData.Items.Add(model);
            }
            // RecordCount is set from the out value of the paged query, not from Items.Count.
            pageData.RecordCount = counts;
            return pageData;
		}

		#endregion  BasicMethod
	}
}
