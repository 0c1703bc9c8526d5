/*
 * Business-layer wrapper for KdLogisticsCompany records. Each method forwards to a
 * BraveRel.DAL.KdLogisticsCompany instance that the constructor creates and that lasts as long as
 * the object. Writes come in pairs, one without and one with a SqlTransaction, so callers can
 * group several changes in one transaction. Reads return either the data layer's DataTable or a
 * list of models that DataTableToList fills column by column. Every member is virtual, and Save,
 * GetModel by condition, GetAllList and GetPageData call other members through this object, so a
 * subclass override of a basic method changes them too.
 */
using System;
using System.Data;
using System.Collections.Generic;
using BraveRel.Comm;
using BraveRel.Model;
using BraveRel.DAL;
using System.Data.SqlClient;
namespace BraveRel.BLL
{
	/// <summary>
	/// KdLogisticsCompany
	/// </summary>
	public class KdLogisticsCompany
	{
		/// <summary>
		/// Set only in a constructor, so every operation on this object goes to this one data-layer
		/// instance.
		/// </summary>
		private readonly BraveRel.DAL.KdLogisticsCompany dal;
		public KdLogisticsCompany()
		{
			dal = new BraveRel.DAL.KdLogisticsCompany();
		}
	    /// <summary>
	    /// Passes dbName unchanged to the data-layer constructor, which decides how it is used.
	    /// </summary>
	    public KdLogisticsCompany(string dbName)
	    {
	        dal = new BraveRel.DAL.KdLogisticsCompany(dbName);
	    }
        #region  BasicMethod

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public virtual bool Exists(Int64 Id, SqlTransaction tran = null)
		{
			// tran defaults to null, so Exists(id) is the same call as Exists(id, null).
			return dal.Exists(Id, tran);
		}
        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public virtual bool Exists(string where)
        {
            // where goes to the data layer unchanged, and the caller must build a valid condition.
            return dal.Exists(where);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Save(BraveRel.Model.KdLogisticsCompany model)
		{
		    // Passes a null transaction, so this layer does not join the existence check and the
		    // write that follows into one transaction.
		    return Save(model, null);
		}
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Save(BraveRel.Model.KdLogisticsCompany model, SqlTransaction tran)
        {
            // Insert-or-update keyed on Id: an Id that already exists goes to Update, and any other
            // goes to Add. The existence check is given tran too, so it sees rows written earlier
            // in that transaction. Exists, Update and Add are virtual, so a subclass's overrides
            // are the ones this method uses.
            if (Exists(model.Id, tran))
                return Update(model, tran);
            return Add(model, tran);
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.KdLogisticsCompany model)
        {
            return dal.Add(model);
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.KdLogisticsCompany model, SqlTransaction tran)
        {
            return dal.Add(model, tran);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.KdLogisticsCompany model)
		{
			return dal.Update(model);
		}
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.KdLogisticsCompany model, SqlTransaction tran)
        {
            return dal.Update(model, tran);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(string setAttSql, string where)
        {
            // setAttSql and where pass through as written, and the bool comes from the data layer.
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
        public virtual bool Delete(Int64 Id)
        {
            return dal.Delete(Id);
        }
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public virtual bool Delete(Int64 Id, SqlTransaction tran)
        {
            return dal.Delete(Id, tran);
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
            return dal.DeleteList(ids, tran);
        }
        /// <summary>
        /// 按条件删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where)
        {
            // Unlike Delete and DeleteList, this returns the data layer's int rather than a bool.
            return dal.DeleteByWhere(where);
        }
        /// <summary>
        /// 按条件删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            return dal.DeleteByWhere(where, tran);
        }
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual BraveRel.Model.KdLogisticsCompany GetModel(Int64 Id)
		{
			return dal.GetModel(Id);
		}
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public virtual BraveRel.Model.KdLogisticsCompany GetModel(string strWhere)
		{
			// Loads and maps every matching row before taking the first, so a broad condition
			// still costs a full read. Which row comes first depends on the order the data layer
			// returns.
			List<BraveRel.Model.KdLogisticsCompany> modelList = GetModelList(strWhere);
			if(modelList.Count>0)
			{
				return modelList[0];
			}
			// No match gives null rather than an exception, so callers must check the result.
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
        /// 获得数据列表
        /// </summary>
        public virtual DataTable GetList(int top, string fileNames, string strWhere, string orderBy)
        {
            return dal.GetList(top, fileNames, strWhere, orderBy);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.KdLogisticsCompany> GetModelList()
		{
		   // Calls dal directly with an empty condition, so a subclass override of GetList(string)
		   // is not used here, unlike in GetAllList.
		   DataTable dt =dal.GetList("");
           return DataTableToList(dt);
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
        public virtual List<BraveRel.Model.KdLogisticsCompany> GetModelList(string strWhere)
		{
			DataTable dt =dal.GetList(strWhere);
			return DataTableToList(dt);
		}
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.KdLogisticsCompany> GetModelList(int top, string fileNames, string strWhere, string orderBy)
        {
            // fileNames picks the columns, but DataTableToList reads every mapped column by name.
            // A column list that leaves one out makes the DataRow indexer throw ArgumentException.
            DataTable dt = dal.GetList(top, fileNames, strWhere, orderBy);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 获取分页的实体类的集合
        /// </summary>
        public virtual List<BraveRel.Model.KdLogisticsCompany> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // The data layer sets Counts from the same query, and this method passes it straight
            // out.
            DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 获取分页的实体类的集合
        /// </summary>
        public virtual IList<BraveRel.Model.KdLogisticsCompanyModel> GetModelList2(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            // Maps through the generic DataTableHelper into KdLogisticsCompanyModel instead of
            // this class's DataTableToList, so the empty-cell and flag rules below do not govern
            // this result.
            return DataTableHelper.DataTableToList<KdLogisticsCompanyModel>(dt);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.KdLogisticsCompany> DataTableToList(DataTable dt)
		{
			List<BraveRel.Model.KdLogisticsCompany> modelList = new List<BraveRel.Model.KdLogisticsCompany>();
			// dt is dereferenced without a check, so it must not be null.
			int rowsCount = dt.Rows.Count;
			if (rowsCount > 0)
			{
				BraveRel.Model.KdLogisticsCompany model;
				for (int n = 0; n < rowsCount; n++)
				{
					model = new BraveRel.Model.KdLogisticsCompany();
					// A DBNull cell prints as an empty string, so each typed field is parsed only
					// when its cell has text and otherwise keeps the model's default. Text that
					// does not parse, such as 'abc' for Id, throws FormatException.
					if(dt.Rows[n]["Id"].ToString()!="")
					{
						model.Id=long.Parse(dt.Rows[n]["Id"].ToString());
					}
					if(dt.Rows[n]["ManufacturersId"].ToString()!="")
					{
						// Guid.Parse accepts the standard Guid text formats and throws
						// FormatException on anything else.
						model.ManufacturersId= Guid.Parse( dt.Rows[n]["ManufacturersId"].ToString());
					}
					if(dt.Rows[n]["QuarazoDataId"].ToString()!="")
					{
						model.QuarazoDataId= Guid.Parse( dt.Rows[n]["QuarazoDataId"].ToString());
					}
					// String fields are copied without a check, and a DBNull cell becomes the
					// empty string, not null.
					model.Account=dt.Rows[n]["Account"].ToString();
					model.Name=dt.Rows[n]["Name"].ToString();
					model.CompanyName=dt.Rows[n]["CompanyName"].ToString();
					model.CompanyCode=dt.Rows[n]["CompanyCode"].ToString();
					model.CustomerName=dt.Rows[n]["CustomerName"].ToString();
					model.CustomerPwd=dt.Rows[n]["CustomerPwd"].ToString();
					model.MonthCode=dt.Rows[n]["MonthCode"].ToString();
					model.SendSite=dt.Rows[n]["SendSite"].ToString();
					model.ExpType=dt.Rows[n]["ExpType"].ToString();
					if(dt.Rows[n]["PayType"].ToString()!="")
					{
						model.PayType=int.Parse(dt.Rows[n]["PayType"].ToString());
					}
					if(dt.Rows[n]["LogisticId"].ToString()!="")
					{
						model.LogisticId=long.Parse(dt.Rows[n]["LogisticId"].ToString());
					}
					if(dt.Rows[n]["IsDefault"].ToString()!="")
					{
						// '1', or 'true' in any letter case, gives true; any other text, such as
						// '0' or 'no', gives false. A bit column read as bool prints 'True', which
						// matches once lowercased. IsSonMother below follows the same rule.
						if((dt.Rows[n]["IsDefault"].ToString()=="1")||(dt.Rows[n]["IsDefault"].ToString().ToLower()=="true"))
						{
						model.IsDefault=true;
						}
						else
						{
							model.IsDefault=false;
						}
					}
					model.SpecType=dt.Rows[n]["SpecType"].ToString();
					if(dt.Rows[n]["IsSonMother"].ToString()!="")
					{
						if((dt.Rows[n]["IsSonMother"].ToString()=="1")||(dt.Rows[n]["IsSonMother"].ToString().ToLower()=="true"))
						{
						model.IsSonMother=true;
						}
						else
						{
							model.IsSonMother=false;
						}
					}
					if(dt.Rows[n]["IsNotice"].ToString()!="")
					{
						model.IsNotice=int.Parse(dt.Rows[n]["IsNotice"].ToString());
					}
					// StartTime and EndTime stay as text, with no date parsing.
					model.StartTime=dt.Rows[n]["StartTime"].ToString();
					model.EndTime=dt.Rows[n]["EndTime"].ToString();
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
			// Calls the virtual GetList(string) with an empty condition, so a subclass override
			// applies here.
			return GetList("");
		}

		/// <summary>
        /// 获取分页实体列表
        /// </summary>
        /// <returns></returns>
        public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            return dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            
        }
        /// <summary>
        /// 获取分页实体列表
        /// </summary>
        /// <returns></returns>
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // fldName goes to the data layer with the paging values, and the data layer decides
            // its effect.
            return dal.GetList(fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
        }
        /// <summary>
		/// 获得PageData数据列表
		/// </summary>
	    public virtual PageData<BraveRel.Model.KdLogisticsCompany> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
	    {
            PageData<BraveRel.Model.KdLogisticsCompany> pageData = new PageData<BraveRel.Model.KdLogisticsCompany>();
            int Counts;
            // Goes through this object's overridable GetList and DataTableToList rather than dal,
            // so subclass overrides of either shape the page.
            DataTable dt = this.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            foreach(BraveRel.Model.KdLogisticsCompany  model in  this.DataTableToList( dt ) )
            {
                pageData.Items.Add(model);
            }
            // RecordCount is the Counts value from the paged query, not the number of items added
            // above.
            pageData.RecordCount = Counts;
            return pageData;
	    }
        #endregion

    }
}
