/*
 * Passes create, read, update and delete requests for SMS package records to one data-access
 * object held in dal, and adds only a little logic of its own. Save asks Exists first, then calls
 * Update or Add, and gives the same transaction to each call. Reads come back from the data layer
 * as DataTable objects. DataTableToList turns each row into a model, and GetModelList,
 * GetModel(string) and GetPageData all build on it. Each instance creates its own data-access
 * object when it is constructed and keeps it for its lifetime.
 */
using System;
using System.Data;
using System.Collections.Generic;
using BraveRel.Model;
using System.Data.SqlClient;
namespace BraveRel.BLL
{
	/// <summary>
	/// 业务逻辑类SMSPackage 的摘要说明。
	/// </summary>
	public class SMSPackage
	{
		/// <summary>
		/// Created by the field initializer, so the parameterless constructor needs no body;
		/// readonly keeps every call on this instance going to the same object.
		/// </summary>
		private readonly BraveRel.DAL.SMSPackage dal=new BraveRel.DAL.SMSPackage();
		public SMSPackage()
		{}
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(Guid Id, SqlTransaction tran = null)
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
		/// 保存一条数据
		/// </summary>
		public virtual bool Save(BraveRel.Model.SMSPackage model)
		{
               // Passing null means the existence check and the write that follows run without a
               // caller's transaction.
               return  Save(model,null);
		}
		/// <summary>
		/// 保存一条数据
		/// </summary>
		public virtual bool Save(BraveRel.Model.SMSPackage model,SqlTransaction tran)
		{
			// The existence check is given tran too, so it sees rows written earlier in that
			// transaction. An Id already stored leads to Update, and any other Id leads to Add.
			if(Exists(model.Id, tran))
			{
				return Update(model,tran);
			}
			else
			{
				return Add(model,tran);
			}
		}
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.SMSPackage model)
		{
			return dal.Add(model);
		}
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.SMSPackage model,SqlTransaction tran)
		{
			return dal.Add(model,tran);
		}

		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.SMSPackage model)
		{
			return dal.Update(model);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.SMSPackage model,SqlTransaction tran)
		{
			return dal.Update(model,tran);
		}
        /// <summary>
        /// 批量更新数据
        /// </summary>
        public virtual bool Update(string setAttSql, string where)
        {
            // setAttSql and where are handed on unchanged, so the caller writes the text of both
            // the assignments and the condition; the bool comes straight from the data layer.
            return dal.Update(setAttSql, where);
        }
        /// <summary>
        /// 批量更新数据
        /// </summary>
        public virtual bool Update(string setAttSql, string where,SqlTransaction tran)
        {
            return dal.Update(setAttSql, where,tran);
        }


		/// <summary>
		/// 删除一条记录
		/// </summary>
		public virtual bool Delete(Guid Id)
		{
			return dal.Delete(Id);
		}
		/// <summary>
		/// 删除一条记录
		/// </summary>
		public virtual bool Delete(Guid Id,SqlTransaction tran)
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
		public virtual bool DeleteList(string ids,SqlTransaction tran)
		{
			return dal.DeleteList(ids,tran);
		}

		/// <summary>
		/// 删除数据
		/// </summary>
		public virtual int DeleteByWhere(string where)
		{
			// Returns an int from the data layer rather than a bool, unlike Delete and DeleteList.
			return dal.DeleteByWhere(where);
		}

		/// <summary>
		/// 删除数据
		/// </summary>
		public virtual int DeleteByWhere(string where,SqlTransaction tran)
		{
			return dal.DeleteByWhere(where,tran);
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public virtual BraveRel.Model.SMSPackage GetModel(Guid Id)
		{
			
			// Looks up by key in the data layer directly, without DataTableToList;
			// GetModel(string) below goes through the list instead.
			return dal.GetModel(Id);
		}
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public virtual BraveRel.Model.SMSPackage GetModel(string strWhere)
		{
            // Every row matching strWhere is loaded and converted before the first is taken, so a
            // loose condition costs a full read; with no match the method returns null rather than
            // throwing.
            List<BraveRel.Model.SMSPackage> arrModel = GetModelList(strWhere);
            if (arrModel.Count > 0)
                return arrModel[0];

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
		public virtual List<BraveRel.Model.SMSPackage> GetModelList()
		{
			// Passes an empty condition string; what that selects is decided in the data layer.
			DataTable dt = dal.GetList("");
			return DataTableToList(dt);
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public virtual List<BraveRel.Model.SMSPackage> GetModelList(string strWhere)
		{
			DataTable dt = dal.GetList(strWhere);
			return DataTableToList(dt);
		}
		/// <summary>
		/// 获得前几行数据
		/// </summary>
		public virtual List<BraveRel.Model.SMSPackage> GetModelList(int top, string fileNames, string strWhere, string orderBy)
		{
			DataTable dt = dal.GetList(top, fileNames, strWhere, orderBy);
			return DataTableToList(dt);
		}


		/// <summary>
		/// 分页获取数据列表
		/// </summary>
		public virtual List<BraveRel.Model.SMSPackage> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
		{
			// Counts is filled by the data layer and passed back untouched; the list holds only
			// the rows in dt.
			DataTable dt=dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
			return DataTableToList(dt);
		}
        /// <summary>
        /// 将DataTable转换为实体列表
        /// </summary>
        /// <param name="dt">DataTable</param>
        public virtual List<BraveRel.Model.SMSPackage> DataTableToList(DataTable dt)
		{
			List<BraveRel.Model.SMSPackage> modelList = new List<BraveRel.Model.SMSPackage>();
			// A null dt throws here on dt.Rows; an empty table skips the loop and returns an empty
			// list, never null.
			int rowsCount = dt.Rows.Count; 
			if (rowsCount > 0)
			{
				BraveRel.Model.SMSPackage model;
				for (int n = 0; n < rowsCount; n++)
				{
					model = new BraveRel.Model.SMSPackage();
					// ToString on a DBNull cell gives an empty string, so this test leaves the
					// property at its default for database nulls; non-empty text that is not a
					// GUID makes Guid.Parse throw and stops the whole conversion. A column missing
					// from dt makes the indexer throw, so the query must return every column read
					// here.
					if(dt.Rows[n]["Id"].ToString()!="")
					{
						model.Id= Guid.Parse(dt.Rows[n]["Id"].ToString());
					}
					if(dt.Rows[n]["ManufacturersId"].ToString()!="")
					{
						model.ManufacturersId= Guid.Parse(dt.Rows[n]["ManufacturersId"].ToString());
					}
					if(dt.Rows[n]["CustomerId"].ToString()!="")
					{
						model.CustomerId= Guid.Parse(dt.Rows[n]["CustomerId"].ToString());
					}
					// Text columns are copied without a check, so a database null becomes an empty
					// string here, not null.
					model.PackageName=dt.Rows[n]["PackageName"].ToString();
					model.PackageContent=dt.Rows[n]["PackageContent"].ToString();
					if(dt.Rows[n]["SMSMoney"].ToString()!="")
					{
						// decimal.Parse reads the text with the current culture, e.g. "12.50"
						// gives 12.50 where the dot is the decimal separator.
						model.SMSMoney=decimal.Parse(dt.Rows[n]["SMSMoney"].ToString());
					}
					if(dt.Rows[n]["SMSQty"].ToString()!="")
					{
						model.SMSQty=int.Parse(dt.Rows[n]["SMSQty"].ToString());
					}
					if(dt.Rows[n]["SortNumber"].ToString()!="")
					{
						model.SortNumber=int.Parse(dt.Rows[n]["SortNumber"].ToString());
					}
					model.Creater=dt.Rows[n]["Creater"].ToString();
					if(dt.Rows[n]["CreatedDate"].ToString()!="")
					{
						// The cell is turned to text and parsed back with the current culture, so
						// both steps must agree on the date format.
						model.CreatedDate=DateTime.Parse(dt.Rows[n]["CreatedDate"].ToString());
					}
					model.Modifier=dt.Rows[n]["Modifier"].ToString();
					if(dt.Rows[n]["ModifierDate"].ToString()!="")
					{
						model.ModifierDate=DateTime.Parse(dt.Rows[n]["ModifierDate"].ToString());
					}
					if(dt.Rows[n]["Release"].ToString()!="")
					{
						// "1" and any casing of "true" give true, e.g. "TRUE" lowers to "true";
						// every other non-empty value, such as "0" or "False", gives false, and an
						// empty cell leaves Release at its default.
						if((dt.Rows[n]["Release"].ToString()=="1")||(dt.Rows[n]["Release"].ToString().ToLower()=="true"))
						{
							model.Release=true;
						}
						else
						{
							model.Release=false;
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
			// Same result as GetList with an empty condition string.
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
            // Adds fldName to the paging call, handed to the data layer unchanged.
            return dal.GetList(fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
        }
        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public virtual BraveRel.Model.PageData<BraveRel.Model.SMSPackage> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            BraveRel.Model.PageData<BraveRel.Model.SMSPackage> pageData = new PageData<BraveRel.Model.SMSPackage>();
            int Counts = 0;
            // RecordCount below takes the value reported in Counts, not the number of converted
            // rows, so the two differ whenever the data layer reports more rows than this page
            // holds.
            DataTable dt = GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            foreach (BraveRel.Model.SMSPackage item in DataTableToList(dt))
            {
                // Items is never assigned here, so the PageData constructor must already have
                // created it or this Add throws.
                pageData.Items.Add(item);
            }
            pageData.RecordCount = Counts;
            return pageData;
        }

		#endregion  BasicMethod
	}
}
