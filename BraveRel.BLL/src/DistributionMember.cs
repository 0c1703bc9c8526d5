/*
 * Business-layer access to distributor member records through one DAL.DistributionMember built by
 * the constructor. Every insert, update, delete and existence check goes straight to the DAL, and
 * Save chooses between Update and Add by checking whether the model's Id exists, inside the
 * caller's transaction when one is given. Each read path returns the DAL's DataTable or maps it
 * through DataTableToList, which fills a model from about forty named columns. GetModel(string)
 * keeps only the first mapped model. GetPageData combines one page of models with the record count
 * the DAL reports. All members are virtual, so a subclass can replace any step.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using BraveRel.Model;
namespace BraveRel.BLL
{
	/// <summary>
	/// 分销商
	/// </summary>
	public partial class DistributionMember
	{
		/// <summary>
		/// Readonly and set once per instance, so all methods of an instance use the same DAL
		/// object.
		/// </summary>
		private readonly BraveRel.DAL.DistributionMember dal=null;
		/// <summary>
		/// 初始化DAL实例
		/// </summary>
		public DistributionMember()
		{
		    dal= new BraveRel.DAL.DistributionMember();
		}
		/// <summary>
		/// 根据配置文件数据字符串初始化DAL实例
		/// </summary>
		public DistributionMember(string dbName)
		{
		    // The dbName text goes unchanged to the DAL, which uses it to select the database
		    // connection.
		    dal = new BraveRel.DAL.DistributionMember(dbName);
		}


		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
        public virtual bool Exists(long Id, SqlTransaction tran = null)
		{
			// Also called by Save, and with tran left null it runs outside any transaction.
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
		public virtual bool Save(BraveRel.Model.DistributionMember model)
		{
			// Same as the transactional overload, but with a null transaction.
			return Save(model, null);
		}

		/// <summary>
		/// 增加一条数据(使用事务)
		/// </summary>
		public virtual bool Save(BraveRel.Model.DistributionMember model, SqlTransaction tran)
		{
			// The write is decided by Id alone. An existing Id means an Update of every field from
			// the model, and a new Id means an Add. Both calls share tran, so they commit or roll
			// back together.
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
		public virtual bool Add(BraveRel.Model.DistributionMember model)
		{
			return dal.Add(model);
		}

		/// <summary>
		/// 增加一条数据(使用事务)
		/// </summary>
		public virtual bool Add(BraveRel.Model.DistributionMember model, SqlTransaction tran)
		{
			return dal.Add(model, tran);
		}

		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.DistributionMember model)
		{
			return dal.Update(model);
		}

		/// <summary>
		/// 更新一条数据(使用事务)
		/// </summary>
		public virtual bool Update(BraveRel.Model.DistributionMember model, SqlTransaction tran)
		{
			return dal.Update(model, tran);
		}

		/// <summary>
		/// 更新数据
		/// </summary>
		public virtual bool Update(string setAttSql, string where)
		{
			return dal.Update(setAttSql, where);
		}

		/// <summary>
		/// 事务更新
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
		/// 删除一条数据(使用事务)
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
			// ids is passed on as one string, and its format is whatever the DAL expects. The
			// result is only a bool.
			return dal.DeleteList(ids);
		}

		/// <summary>
		/// 批量删除数据(使用事务)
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
			// This overload returns an int, which the DAL supplies and which the bool-returning
			// DeleteList does not give.
			return dal.DeleteByWhere(where);
		}

		/// <summary>
		/// 批量删除数据(使用事务)
		/// </summary>
		public virtual int DeleteByWhere(string where, SqlTransaction tran)
		{
			return dal.DeleteByWhere(where, tran);
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
        public virtual BraveRel.Model.DistributionMember GetModel(long Id)
		{
			return dal.GetModel(Id);
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public virtual BraveRel.Model.DistributionMember GetModel(string strWhere)
        {
            // Maps every row that matches strWhere before keeping the first. Returns null when
            // there is no match.
            List<BraveRel.Model.DistributionMember> modelList = GetModelList(strWhere);
            if (modelList.Count > 0)
            {
                return modelList[0];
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
			return dal.GetList(top, fileNames, strWhere, orderBy);
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public virtual List<BraveRel.Model.DistributionMember> GetModelList()
		{
			DataTable dt = dal.GetList("");
            return DataTableToList(dt);
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public virtual List<BraveRel.Model.DistributionMember> GetModelList(string strWhere)
		{
			DataTable dt = dal.GetList(strWhere);
			return DataTableToList(dt);
		}
		/// <summary>
		/// 获得前几行数据
		/// </summary>
		public virtual List<BraveRel.Model.DistributionMember> GetModelList(int top, string fileNames, string strWhere, string orderBy)
		{
			// The DataTable must still include every column DataTableToList reads, whatever
			// fileNames selects, because a missing column makes the DataRow indexer throw
			// ArgumentException.
			DataTable dt = dal.GetList(top, fileNames, strWhere, orderBy);
			return DataTableToList(dt);
		}
		/// <summary>
		/// 分页获取数据列表
		/// </summary>
		public virtual List<BraveRel.Model.DistributionMember> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
		{
			DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
			return DataTableToList(dt);
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public virtual List<BraveRel.Model.DistributionMember> DataTableToList(DataTable dt)
		{
			List<BraveRel.Model.DistributionMember> modelList = new List<BraveRel.Model.DistributionMember>();
			// A null table and an empty table both give an empty list, never null and never an
			// exception.
			if (dt != null && dt.Rows.Count > 0)
            {
                int rowsCount = dt.Rows.Count;
                BraveRel.Model.DistributionMember model;
                for (int n = 0; n < rowsCount; n++)
                {
                    model = new BraveRel.Model.DistributionMember();
                    // A NULL cell turns into "" through ToString and is skipped, so the property
                    // keeps its initial value. Any other text must parse, or the Parse call throws
                    // FormatException.
                    if (dt.Rows[n]["Id"].ToString() != "")
                    {
                        model.Id = long.Parse(dt.Rows[n]["Id"].ToString());
                    }
                    if (dt.Rows[n]["ManufacturersId"].ToString() != "")
                    {
                        // ManufacturersId, QuarazoDataId, CustomerId, InviterId and FirstStaffid
                        // are all read with Guid.Parse, so a non-empty cell that is not valid GUID
                        // text throws.
                        model.ManufacturersId = Guid.Parse(dt.Rows[n]["ManufacturersId"].ToString());
                    }
                    if (dt.Rows[n]["QuarazoDataId"].ToString() != "")
                    {
                        model.QuarazoDataId = Guid.Parse(dt.Rows[n]["QuarazoDataId"].ToString());
                    }
                    if (dt.Rows[n]["CustomerId"].ToString() != "")
                    {
                        model.CustomerId = Guid.Parse(dt.Rows[n]["CustomerId"].ToString());
                    }
                    // String columns are copied directly, and a NULL cell becomes an empty string.
                    model.Name = dt.Rows[n]["Name"].ToString();
                    model.Nickname = dt.Rows[n]["Nickname"].ToString();
                    model.Photo = dt.Rows[n]["Photo"].ToString();
                    if (dt.Rows[n]["BirthDate"].ToString() != "")
                    {
                        // DateTime.Parse uses the current culture, the same one ToString used for
                        // the cell, so the round trip holds.
                        model.BirthDate = DateTime.Parse(dt.Rows[n]["BirthDate"].ToString());
                    }
                    model.IdentityNumber = dt.Rows[n]["IdentityNumber"].ToString();
                    model.WXOpenId = dt.Rows[n]["WXOpenId"].ToString();
                    model.WXName = dt.Rows[n]["WXName"].ToString();
                    model.WXNumber = dt.Rows[n]["WXNumber"].ToString();
                    model.PhoneNumber = dt.Rows[n]["PhoneNumber"].ToString();
                    model.Email = dt.Rows[n]["Email"].ToString();
                    model.QQ = dt.Rows[n]["QQ"].ToString();
                    model.Remark = dt.Rows[n]["Remark"].ToString();
                    if (dt.Rows[n]["DistributionLevelId"].ToString() != "")
                    {
                        // DistributionLevelId (a long) and DistributionLevel (an int) are separate
                        // columns, and each is read independently, with no check that they agree.
                        model.DistributionLevelId = long.Parse(dt.Rows[n]["DistributionLevelId"].ToString());
                    }
                    if (dt.Rows[n]["DistributionLevel"].ToString() != "")
                    {
                        model.DistributionLevel = int.Parse(dt.Rows[n]["DistributionLevel"].ToString());
                    }
                    if (dt.Rows[n]["AuditState"].ToString() != "")
                    {
                        // AuditState and UseState are stored as plain ints with no range check.
                        model.AuditState = int.Parse(dt.Rows[n]["AuditState"].ToString());
                    }
                    if (dt.Rows[n]["UseState"].ToString() != "")
                    {
                        model.UseState = int.Parse(dt.Rows[n]["UseState"].ToString());
                    }
                    if (dt.Rows[n]["Release"].ToString() != "")
                    {
                        // For Release, "1" or "true" in any casing gives true, and any other
                        // non-empty text, such as "0" or "False", gives false.
                        if ((dt.Rows[n]["Release"].ToString() == "1") || (dt.Rows[n]["Release"].ToString().ToLower() == "true"))
                        {
                            model.Release = true;
                        }
                        else
                        {
                            model.Release = false;
                        }
                    }
                    if (dt.Rows[n]["InviterId"].ToString() != "")
                    {
                        model.InviterId = Guid.Parse(dt.Rows[n]["InviterId"].ToString());
                    }
                    if (dt.Rows[n]["FirstStaffid"].ToString() != "")
                    {
                        model.FirstStaffid = Guid.Parse(dt.Rows[n]["FirstStaffid"].ToString());
                    }
                    if (dt.Rows[n]["CreateTime"].ToString() != "")
                    {
                        model.CreateTime = DateTime.Parse(dt.Rows[n]["CreateTime"].ToString());
                    }
                    model.Modifier = dt.Rows[n]["Modifier"].ToString();
                    if (dt.Rows[n]["UpdateTime"].ToString() != "")
                    {
                        model.UpdateTime = DateTime.Parse(dt.Rows[n]["UpdateTime"].ToString());
                    }
                    model.AuthOpenId = dt.Rows[n]["AuthOpenId"].ToString();
                    model.Account = dt.Rows[n]["Account"].ToString();
                    model.PassWord = dt.Rows[n]["PassWord"].ToString();
                    // AccumulationAmount goes through culture-formatted text, and decimal.Parse
                    // reads it back under the same culture.
                    if (dt.Rows[n]["AccumulationAmount"].ToString() != "")
                    {
                        model.AccumulationAmount = decimal.Parse(dt.Rows[n]["AccumulationAmount"].ToString());
                    }
                    if (dt.Rows[n]["IsPayUpgrade"].ToString() != "")
                    {
                        // IsPayUpgrade uses the same flag rule, so a NULL cell leaves the initial
                        // value instead of forcing false.
                        if ((dt.Rows[n]["IsPayUpgrade"].ToString() == "1") || (dt.Rows[n]["IsPayUpgrade"].ToString().ToLower() == "true"))
                        {
                            model.IsPayUpgrade = true;
                        }
                        else
                        {
                            model.IsPayUpgrade = false;
                        }
                    }
                    if (dt.Rows[n]["IsOpenSelfShopSetting"].ToString() != "")
                    {
                        // IsOpenSelfShopSetting follows the same rule: "1" or "true" gives true,
                        // and other non-empty text gives false.
                        if ((dt.Rows[n]["IsOpenSelfShopSetting"].ToString() == "1") || (dt.Rows[n]["IsOpenSelfShopSetting"].ToString().ToLower() == "true"))
                        {
                            model.IsOpenSelfShopSetting = true;
                        }
                        else
                        {
                            model.IsOpenSelfShopSetting = false;
                        }
                    }
                    // The four SelfShop text fields are copied without checks, whatever the value
                    // of IsOpenSelfShopSetting.
                    model.SelfShopName = dt.Rows[n]["SelfShopName"].ToString();
                    model.SelfShopLogo = dt.Rows[n]["SelfShopLogo"].ToString();
                    model.SelfShopLinkmanName = dt.Rows[n]["SelfShopLinkmanName"].ToString();
                    model.SelfShopLinkmanPhone = dt.Rows[n]["SelfShopLinkmanPhone"].ToString();
                    model.WXSmallOpenId = dt.Rows[n]["WXSmallOpenId"].ToString();
                    model.WXSmallAppId = dt.Rows[n]["WXSmallAppId"].ToString();
                    if (dt.Rows[n]["IsWxReceiver"].ToString() != "")
                    {
                        // IsWxReceiver uses the same rule. For example "True" lowercases to "true"
                        // and gives true, while "2" gives false.
                        if ((dt.Rows[n]["IsWxReceiver"].ToString() == "1") || (dt.Rows[n]["IsWxReceiver"].ToString().ToLower() == "true"))
                        {
                            model.IsWxReceiver = true;
                        }
                        else
                        {
                            model.IsWxReceiver = false;
                        }
                    }

                    // Each row gives exactly one model, and the list keeps the table's row order.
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

		public virtual PageData<BraveRel.Model.DistributionMember> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
		{
            PageData<BraveRel.Model.DistributionMember> page = new PageData<BraveRel.Model.DistributionMember>();
			int counts = 0;
			// Reads the page once, and the same table supplies both the Items and the out count.
			DataTable tb = GetList(strWhere, orderBy, pageSize, pageIndex, out counts);
			foreach (BraveRel.Model.DistributionMember model in this.DataTableToList(tb))
			{
				page.Items.Add(model);
			}
			// RecordCount is the Counts value from the DAL, not the number of items on this page.
			page.RecordCount = counts;
			return page;
		}
		#endregion  BasicMethod
	}
}
