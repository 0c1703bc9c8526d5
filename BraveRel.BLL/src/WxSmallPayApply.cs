/*
 * Wraps a per-instance data-access object for records keyed by a long Id, passing almost every
 * call straight through with an optional SqlTransaction. Save is the one method that adds logic:
 * it checks whether the Id exists and then picks Update or Add, all on the same transaction. Every
 * method that returns model objects first gets a DataTable from the data layer and converts it
 * with DataTableToList. GetModel(string) and GetPageData are built on top of those list and paging
 * calls rather than on separate queries.
 */
using System;
using System.Data;
using System.Collections.Generic;
using BraveRel.DAL;
using BraveRel.Model;
namespace BraveRel.BLL
{
	/// <summary>
	/// 业务逻辑类WxSmallPayApply。 (wxSmallPayApply)
	/// </summary>
	public class WxSmallPayApply
	{
		/// <summary>
		/// Created once per business object and never replaced. Every database call in this class
		/// goes through this one instance, so two business objects do not share it.
		/// </summary>
		private readonly BraveRel.DAL.WxSmallPayApply dal=new BraveRel.DAL.WxSmallPayApply();
        public WxSmallPayApply()
		{}
		#region  BasicMethod

		#region  Exists
		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(long Id, System.Data.SqlClient.SqlTransaction tran = null)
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
		#endregion

		#region  Save
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Save(BraveRel.Model.WxSmallPayApply model)
		{
			// The null transaction reaches Exists, Update and Add unchanged, so the check and the
			// write each run without a shared transaction.
			return Save(model,null);
		}
		
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Save(BraveRel.Model.WxSmallPayApply model, System.Data.SqlClient.SqlTransaction tran)
		{
			// Exists gets the same tran, so it sees rows that were written earlier in that
			// transaction and not yet committed. For example, if a row with Id 7 is present, a
			// model with Id 7 is updated; otherwise it is inserted. The check and the write are
			// two separate calls.
			if (Exists(model.Id, tran))
				return Update(model, tran);
			else
				return Add(model, tran);
		}
		#endregion

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.WxSmallPayApply model)
		{
			return dal.Add(model);
		}
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.WxSmallPayApply model, System.Data.SqlClient.SqlTransaction tran)
		{
			return dal.Add(model,tran);
		}

		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.WxSmallPayApply model)
		{
			return dal.Update(model);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.WxSmallPayApply model, System.Data.SqlClient.SqlTransaction tran)
		{
			return dal.Update(model,tran);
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
		public virtual bool Update(string setAttSql, string where, System.Data.SqlClient.SqlTransaction tran)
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
		public virtual bool Delete(long Id, System.Data.SqlClient.SqlTransaction tran)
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
		public virtual bool DeleteList(string ids, System.Data.SqlClient.SqlTransaction tran)
		{
			return dal.DeleteList( ids,tran);
		}

		/// <summary>
		/// 根据条件删除数据
		/// </summary>
		public virtual int DeleteByWhere(string where)
		{
			return dal.DeleteByWhere(where);
		}
		/// <summary>
		/// 根据条件删除数据
		/// </summary>
		public virtual int DeleteByWhere(string where, System.Data.SqlClient.SqlTransaction tran)
		{
			return dal.DeleteByWhere(where, tran);
		}


		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public virtual BraveRel.Model.WxSmallPayApply GetModel(long Id)
		{	
			 return dal.GetModel(Id);
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public virtual BraveRel.Model.WxSmallPayApply GetModel(string strWhere)
		{
			// Takes the first row in whatever order the data layer returns. If several rows match,
			// the rest are dropped without notice. If none match, the method returns null.
			List<BraveRel.Model.WxSmallPayApply> modelList = GetModelList(strWhere);
			if (modelList.Count > 0)
			{
				return modelList[0];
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
		public virtual DataTable GetList(int top,string fileNames, string strWhere, string orderBy)
		{
			return dal.GetList(top,fileNames,strWhere,orderBy);
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public virtual List<BraveRel.Model.WxSmallPayApply> GetModelList()
		{
			// An empty filter string means no filter at all, the same value GetAllList passes
			// through GetList.
			DataTable dt = dal.GetList("");
			return DataTableToList(dt);
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public virtual List<BraveRel.Model.WxSmallPayApply> GetModelList(string strWhere)
		{
			DataTable dt = dal.GetList(strWhere);
			return DataTableToList(dt);
		}
		/// <summary>
		/// 获得前几行数据
		/// </summary>
		public virtual List<BraveRel.Model.WxSmallPayApply> GetModelList(int top,string fileNames, string strWhere, string orderBy)
		{
			DataTable dt = dal.GetList(top,fileNames,strWhere,orderBy);
			return DataTableToList(dt);
		}
		/// <summary>
		/// 获得前几行数据
		/// </summary>
		public virtual List<BraveRel.Model.WxSmallPayApply> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
		{
			// Counts is whatever the paged query reports. It does not depend on how many rows the
			// returned list ends up holding.
			DataTable dt = dal.GetList(strWhere ,orderBy ,pageSize ,pageIndex ,out Counts);
			return DataTableToList(dt);
		}
        /// <summary>
		/// 获得数据列表
		/// </summary>
		public virtual List<BraveRel.Model.WxSmallPayApply> DataTableToList(DataTable dt)
		{
			// Returns an empty list, never null, when the table has no rows. dt must not be null
			// and must contain every column named below, because an unknown column name makes the
			// row indexer throw ArgumentException.
			List<BraveRel.Model.WxSmallPayApply> modelList = new List<BraveRel.Model.WxSmallPayApply>();
			int rowsCount = dt.Rows.Count;
			if (rowsCount > 0)
			{
				BraveRel.Model.WxSmallPayApply model;
				for (int n = 0; n < rowsCount; n++)
				{
					model = new BraveRel.Model.WxSmallPayApply();
					// ToString turns a DBNull cell into "", so null columns are skipped and the
					// property keeps its model default. A non-empty value that fails to parse
					// throws FormatException, and the whole list is lost.
					if(dt.Rows[n]["Id"].ToString()!="")
					{
						model.Id=long.Parse(dt.Rows[n]["Id"].ToString());
					}
					if (dt.Rows[n]["QuarazoDataId"].ToString() != "")
					{
						// Guid.Parse needs well-formed GUID text, while a null cell never reaches
						// it because of the empty check.
						model.QuarazoDataId = Guid.Parse(dt.Rows[n]["QuarazoDataId"].ToString());
					}
					// Text columns are copied without any check, so a null cell ends up as "" and
					// never as null.
					model.BusinessLicenseImg= dt.Rows[n]["BusinessLicenseImg"].ToString();
					model.AccountName= dt.Rows[n]["AccountName"].ToString();
					model.BankName= dt.Rows[n]["BankName"].ToString();
					model.BankAccount= dt.Rows[n]["BankAccount"].ToString();
					model.LegalPersonIDCardImg1= dt.Rows[n]["LegalPersonIDCardImg1"].ToString();
					model.LegalPersonIDCardImg2= dt.Rows[n]["LegalPersonIDCardImg2"].ToString();
					model.MerchantName= dt.Rows[n]["MerchantName"].ToString();
					model.AdministratorName= dt.Rows[n]["AdministratorName"].ToString();
					model.AdminPhone= dt.Rows[n]["AdminPhone"].ToString();
					model.AdminEmail= dt.Rows[n]["AdminEmail"].ToString();
					model.AdminIDCard= dt.Rows[n]["AdminIDCard"].ToString();
					if(dt.Rows[n]["State"].ToString()!="")
					{
						model.State=int.Parse(dt.Rows[n]["State"].ToString());
					}
					if(dt.Rows[n]["UpdateTime"].ToString()!="")
					{
						// DateTime.Parse reads the text with the current culture, so the server's
						// culture decides how stored times are interpreted.
						model.UpdateTime=DateTime.Parse(dt.Rows[n]["UpdateTime"].ToString());
					}
					if(dt.Rows[n]["CreateTime"].ToString()!="")
					{
						model.CreateTime=DateTime.Parse(dt.Rows[n]["CreateTime"].ToString());
					}
					if(dt.Rows[n]["HasPaid"].ToString()!="")
					{
						// True is accepted as "1" or as "true" in any letter case. A bit cell
						// becomes "True" or "False" through ToString, and ToLower lets that match.
						// Any other non-empty text, such as "0" or "2", gives false.
						if((dt.Rows[n]["HasPaid"].ToString()=="1")||(dt.Rows[n]["HasPaid"].ToString().ToLower()=="true"))
						{
						model.HasPaid=true;
						}
						else
						{
							model.HasPaid=false;
						}
					}
					if(dt.Rows[n]["PaymentAmount"].ToString()!="")
					{
						// decimal.Parse also uses the current culture, so the decimal separator
						// expected here follows the server settings.
						model.PaymentAmount=decimal.Parse(dt.Rows[n]["PaymentAmount"].ToString());
					}
					if(dt.Rows[n]["PaymentTime"].ToString()!="")
					{
						model.PaymentTime=DateTime.Parse(dt.Rows[n]["PaymentTime"].ToString());
					}
					model.LinkmanPhone= dt.Rows[n]["LinkmanPhone"].ToString();
					model.LinkmanName= dt.Rows[n]["LinkmanName"].ToString();
					model.PaymentRemark= dt.Rows[n]["PaymentRemark"].ToString();
					// Copied under the column's own spelling, and the model property uses the same
					// spelling.
					if(dt.Rows[n]["SignedSate"].ToString()!="")
					{
						model.SignedSate=int.Parse(dt.Rows[n]["SignedSate"].ToString());
					}
					if(dt.Rows[n]["EffectiveTimeEnd"].ToString()!="")
					{
						model.EffectiveTimeEnd=DateTime.Parse(dt.Rows[n]["EffectiveTimeEnd"].ToString());
					}
					model.RefuseReason= dt.Rows[n]["RefuseReason"].ToString();
					if (dt.Rows[n]["ManufacturersId"].ToString() != "")
					{
						model.ManufacturersId = Guid.Parse(dt.Rows[n]["ManufacturersId"].ToString());
					}
					model.AgencyName= dt.Rows[n]["AgencyName"].ToString();
					if(dt.Rows[n]["AgencyLevelNum"].ToString()!="")
					{
						model.AgencyLevelNum=int.Parse(dt.Rows[n]["AgencyLevelNum"].ToString());
					}
					model.AgencyAccount= dt.Rows[n]["AgencyAccount"].ToString();
					
					modelList.Add(model);
				}
			}
			return modelList;
		}

        /// <summary>
        /// Returns the unmapped table for every row, by calling the single-filter GetList with an
        /// empty filter.
        /// </summary>
        public virtual DataTable GetAllList()
        {
            return GetList("");
        }
        
        /// <summary>
        /// 获得查询分页数据
        /// </summary>
        public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            return dal.GetList(strWhere, orderBy, pageSize, pageIndex , out Counts);
        }
        /// <summary>
        /// 获得查询分页数据
        /// </summary>
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            return dal.GetList(fldName, strWhere, orderBy, pageSize, pageIndex ,out Counts);
        }
        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public virtual PageData<BraveRel.Model.WxSmallPayApply> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            PageData<BraveRel.Model.WxSmallPayApply> rst = new PageData<BraveRel.Model.WxSmallPayApply>();
            int Counts = 0;
            // Goes through the virtual GetList, so a subclass that overrides the paged query also
            // changes what this method returns.
            DataTable dt = GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            List<BraveRel.Model.WxSmallPayApply> modelList = DataTableToList(dt);
            foreach (BraveRel.Model.WxSmallPayApply item in modelList)
            {
                rst.Items.Add(item);
            }
            // RecordCount comes from the query's count, not from Items.Count. For example, if the
            // query reports 45 and the page holds 10 rows, Items has 10 entries while RecordCount
            // is 45.
            rst.RecordCount = Counts;

            return rst;
        }
        #endregion
    }
}
