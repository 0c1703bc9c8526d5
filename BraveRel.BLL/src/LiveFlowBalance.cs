/*
 * Gives the LiveFlowBalance data-access object a business layer whose records are keyed by Guid
 * rather than a number. Calls mostly pass straight to the DAL. Save picks Update or Add from an
 * existence check on model.Id, run in the same transaction. Read paths send where text, top and
 * column list, ordering or paging arguments to the DAL and map the returned rows through
 * DataTableToList. That method parses Guid references, flow amounts, audit names and dates, and a
 * Release flag. GetModel(string) returns the first mapped model and GetPageData wraps one page
 * with a record count. Every method is virtual, and overrides reach the methods that call through
 * this.
 */
using System;

namespace BraveRel.BLL
{
	/// <summary>
	/// BLL LiveFlowBalance 的摘要说明。
	/// </summary>
	public class LiveFlowBalance
	{
		/// <summary>
		/// Unlike in the other BLL classes here, the DAL field is private, so subclasses can reach
		/// data only through these virtual methods; it is created once in the constructor.
		/// </summary>
		private readonly BraveRel.DAL.LiveFlowBalance dal;
		public LiveFlowBalance()
		{
			this.dal=new BraveRel.DAL.LiveFlowBalance();
		}

		#region 公共方法

		/// <summary>
		/// The Id is a Guid. With tran left null, the check runs outside any transaction.
		/// </summary>
		public virtual bool Exists(Guid Id, System.Data.SqlClient.SqlTransaction tran = null)
		{
			return this.dal.Exists(Id, tran);
		}

		public virtual bool Exists(string where)
		{
			return this.dal.Exists(where);
		}

		/// <summary>
		/// Passes a null tran, so the Exists, Update and Add calls in Save all run without a
		/// transaction.
		/// </summary>
		public virtual bool Save(BraveRel.Model.LiveFlowBalance model)
		{
			return this.Save(model, null);
		}
		public virtual bool Save(BraveRel.Model.LiveFlowBalance model, System.Data.SqlClient.SqlTransaction tran)
		{
			// Keys here are Guid. Uses Update when a row with model.Id exists, otherwise Add. The
			// existence check is given tran too, so it sees rows written earlier in that
			// transaction.
			if(this.Exists(model.Id, tran))
			{
				return this.Update(model, tran);
			}
			else
			{
				return this.Add(model, tran);
			}
		}

        public virtual bool Add(BraveRel.Model.LiveFlowBalance model)
		{
			return this.dal.Add(model);
		}
        public virtual bool Add(BraveRel.Model.LiveFlowBalance model, System.Data.SqlClient.SqlTransaction tran)
		{
			return this.dal.Add(model, tran);
		}

		public virtual bool Update(BraveRel.Model.LiveFlowBalance model)
		{
			return this.dal.Update(model);
		}
		public virtual bool Update(BraveRel.Model.LiveFlowBalance model, System.Data.SqlClient.SqlTransaction tran)
		{
			return this.dal.Update(model, tran);
		}
		/// <summary>
		/// The update text and the where condition are given to the DAL unchanged, and its bool is
		/// returned.
		/// </summary>
		public virtual bool Update(string setAttSql, string where)
		{
			return this.dal.Update(setAttSql, where);
		}
		public virtual bool Update(string setAttSql, string where, System.Data.SqlClient.SqlTransaction tran)
		{
			return this.dal.Update(setAttSql, where, tran);
		}


		/// <summary>
		/// Deletes by Guid key, outside any transaction; use the tran overload to keep it with
		/// other writes.
		/// </summary>
		public virtual bool Delete(Guid Id)
		{
			return this.dal.Delete(Id);
		}
		public virtual bool Delete(Guid Id, System.Data.SqlClient.SqlTransaction tran)
		{
			return this.dal.Delete(Id, tran);
		}
		/// <summary>
		/// ids is a single string whose format the DAL defines.
		/// </summary>
		public virtual bool DeleteList(string ids)
		{
			return this.dal.DeleteList(ids);
		}
		public virtual bool DeleteList(string ids, System.Data.SqlClient.SqlTransaction tran)
		{
			return this.dal.DeleteList(ids, tran);
		}
		/// <summary>
		/// Hands back the DAL's int without change.
		/// </summary>
		public virtual int DeleteByWhere(string where)
		{
			return this.dal.DeleteByWhere(where);
		}
		public virtual int DeleteByWhere(string where, System.Data.SqlClient.SqlTransaction tran)
		{
			return this.dal.DeleteByWhere(where, tran);
		}

        public virtual BraveRel.Model.LiveFlowBalance GetModel(Guid Id)
		{
			return this.dal.GetModel(Id);
		}
        /// <summary>
        /// Converts every row matching strWhere via the virtual GetModelList and returns the first;
        /// no match gives null.
        /// </summary>
        public virtual BraveRel.Model.LiveFlowBalance GetModel(string strWhere)
		{
			System.Collections.Generic.List<BraveRel.Model.LiveFlowBalance> modelList = this.GetModelList(strWhere);
			if(modelList.Count > 0)
			{
				return modelList[0];
			}
			else
			{
				return null;
			}
		}
		public virtual System.Data.DataTable GetList(string strWhere)
		{
			return this.dal.GetList(strWhere);
		}
		/// <summary>
		/// fileNames must keep every column DataTableToList reads when the table is converted, or
		/// the DataRow indexer throws ArgumentException.
		/// </summary>
		public virtual System.Data.DataTable GetList(int top, string fileNames, string strWhere, string orderBy)
		{
			return this.dal.GetList(top, fileNames,strWhere, orderBy);
		}
        /// <summary>
        /// Calls the DAL directly, so overriding GetList does not change this method.
        /// </summary>
        public virtual System.Collections.Generic.List<BraveRel.Model.LiveFlowBalance> GetModelList()
		{
			System.Data.DataTable dt = this.dal.GetList("");
			return DataTableToList(dt);
		}
        public virtual System.Collections.Generic.List<BraveRel.Model.LiveFlowBalance> GetModelList(string strWhere)
		{
			System.Data.DataTable dt = this.dal.GetList(strWhere);
			return DataTableToList(dt);
		}
        public virtual System.Collections.Generic.List<BraveRel.Model.LiveFlowBalance> GetModelList(int top, string fileNames, string strWhere, string orderBy)
		{
			System.Data.DataTable dt = this.dal.GetList(top, fileNames, strWhere, orderBy);
			return DataTableToList(dt);
		}
		/// <summary>
		/// Counts comes back through out from the DAL, while the list has only the requested page's
		/// rows.
		/// </summary>
		public virtual System.Collections.Generic.List<BraveRel.Model.LiveFlowBalance> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
		{
			System.Data.DataTable dt = this.dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
			return DataTableToList(dt);
		}
		/// <summary>
		/// 将记录集转换为泛型集合。
		/// </summary>
		public virtual System.Collections.Generic.List<BraveRel.Model.LiveFlowBalance> DataTableToList(System.Data.DataTable dt)
		{
			// Zero rows give an empty list; a null dt throws on Rows.
			System.Collections.Generic.List<BraveRel.Model.LiveFlowBalance> modelList = new System.Collections.Generic.List<BraveRel.Model.LiveFlowBalance>();
			int rowsCount = dt.Rows.Count;
			if (rowsCount > 0)
			{
				BraveRel.Model.LiveFlowBalance model;
				for (int n = 0; n < rowsCount; n++)
				{
					model = new BraveRel.Model.LiveFlowBalance();
                    
					// Id, ManufacturersId, CustomerId and InvoiceRecordId are parsed with
					// Guid.Parse only when non-empty; text that is not a Guid throws
					// FormatException and stops the whole conversion.
					if (dt.Rows[n]["Id"].ToString() != "")
					{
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
					if (dt.Rows[n]["InvoiceRecordId"].ToString() != "")
					{
						model.InvoiceRecordId = Guid.Parse(dt.Rows[n]["InvoiceRecordId"].ToString());
					}
					if (dt.Rows[n]["TotalFlow"].ToString() != "")
					{
						model.TotalFlow = decimal.Parse(dt.Rows[n]["TotalFlow"].ToString());
					}
					if (dt.Rows[n]["SurplusFlow"].ToString() != "")
					{
						model.SurplusFlow = decimal.Parse(dt.Rows[n]["SurplusFlow"].ToString());
					}
					// Creater and Modifier are copied without a null check, so a database null
					// becomes an empty string.
					model.Creater = dt.Rows[n]["Creater"].ToString();
					// DBNull converts to an empty string, so a null date is skipped and leaves the
					// property as the new model holds it.
					if (dt.Rows[n]["CreatedDate"].ToString() != "")
					{
						model.CreatedDate = DateTime.Parse(dt.Rows[n]["CreatedDate"].ToString());
					}
					model.Modifier = dt.Rows[n]["Modifier"].ToString();
					if (dt.Rows[n]["ModifierDate"].ToString() != "")
					{
						model.ModifierDate = DateTime.Parse(dt.Rows[n]["ModifierDate"].ToString());
					}
					if (dt.Rows[n]["Release"].ToString() != "")
					{
						// Counts as true only for "1" or "true" in any casing. For example, "True"
						// lowers to "true" and is true; "0" is false.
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
		public virtual System.Data.DataTable GetAllList()
		{
			// Goes through the virtual one-argument GetList.
			return GetList("");
		}
        
		#endregion  成员方法

		#region 分页方法
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public virtual System.Data.DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
		{
			return this.dal.GetList(strWhere, orderBy,  pageSize, pageIndex, out Counts);
        }
        /// <summary>
        /// fldName is passed on ahead of the paging arguments; the DAL decides what it means.
        /// </summary>
        public virtual System.Data.DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            return this.dal.GetList(fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
        }
        /// <summary>
        /// 返回分页数据
        /// </summary>
        public virtual BraveRel.Model.PageData<BraveRel.Model.LiveFlowBalance> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            BraveRel.Model.PageData<BraveRel.Model.LiveFlowBalance> pageData = new BraveRel.Model.PageData<BraveRel.Model.LiveFlowBalance>();

            int totalCount = 0;
            // Calls through this, so an override of the paged GetList applies. totalCount takes
            // the DAL's count for RecordCount, while Items holds only this page.
            var dt = this.GetList(strWhere, orderBy, pageSize, pageIndex, out totalCount);

            var list = this.DataTableToList(dt);
            foreach(var item in list)
            {
                pageData.Items.Add(item);
            }
            pageData.RecordCount = totalCount;
            return pageData;
        }
		#endregion  分页方法
	}
}
