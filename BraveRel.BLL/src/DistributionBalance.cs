/*
 * Wraps the DistributionBalance data-access object in a business layer that forwards most calls
 * unchanged, adds an insert-or-update Save, and turns query results into DistributionBalance
 * models. A query's where text, plus optional top, column-list, ordering or paging arguments, goes
 * to the DAL. The returned DataTable passes through DataTableToList, which reads each known column
 * by name and parses it into the matching property. GetModel(string) and GetPageData build on that
 * conversion. Every method is virtual, so overrides affect the methods that call through this:
 * Save, GetModel(string), GetAllList and GetPageData.
 */
using System;

namespace BraveRel.BLL
{
	/// <summary>
	/// BLL DistributionBalance 的摘要说明。
	/// </summary>
	public class DistributionBalance
	{
		/// <summary>
		/// One DAL instance is created in the constructor and kept for the object's lifetime; every
		/// method forwards to it, and subclasses can reach it because it is protected.
		/// </summary>
		protected readonly BraveRel.DAL.DistributionBalanceDal dal;
		public DistributionBalance()
		{
			this.dal=new BraveRel.DAL.DistributionBalanceDal();
		}

		#region 公共方法

		/// <summary>
		/// tran defaults to null, so callers outside a transaction can leave it out; Save passes
		/// its own tran through here.
		/// </summary>
		public virtual bool Exists(long Id, System.Data.SqlClient.SqlTransaction tran = null)
		{
			return this.dal.Exists(Id, tran);
		}

		/// <summary>
		/// The where text is handed to the DAL as given, and the DAL decides how it enters the
		/// query.
		/// </summary>
		public virtual bool Exists(string where)
		{
			return this.dal.Exists(where);
		}

		/// <summary>
		/// Passes a null tran, so the Exists, Update and Add calls inside Save all run outside any
		/// transaction.
		/// </summary>
		public virtual bool Save(BraveRel.Model.DistributionBalance model)
		{
			return this.Save(model, null);
		}
		public virtual bool Save(BraveRel.Model.DistributionBalance model, System.Data.SqlClient.SqlTransaction tran)
		{
			// Uses Update when a row with model.Id already exists, otherwise Add. The existence
			// check is given tran too, so it sees rows written earlier in that transaction.
			if(this.Exists(model.Id, tran))
			{
				return this.Update(model, tran);
			}
			else
			{
				return this.Add(model, tran);
			}
		}

        /// <summary>
        /// Runs without a transaction; use the tran overload when the insert must commit or roll
        /// back together with other writes.
        /// </summary>
        public virtual bool Add(BraveRel.Model.DistributionBalance model)
		{
			return this.dal.Add(model);
		}
        public virtual bool Add(BraveRel.Model.DistributionBalance model, System.Data.SqlClient.SqlTransaction tran)
		{
			return this.dal.Add(model, tran);
		}

		public virtual bool Update(BraveRel.Model.DistributionBalance model)
		{
			return this.dal.Update(model);
		}
		public virtual bool Update(BraveRel.Model.DistributionBalance model, System.Data.SqlClient.SqlTransaction tran)
		{
			return this.dal.Update(model, tran);
		}
		/// <summary>
		/// setAttSql and where are passed as given; the DAL builds the update from them and its
		/// bool is returned.
		/// </summary>
		public virtual bool Update(string setAttSql, string where)
		{
			return this.dal.Update(setAttSql, where);
		}
		public virtual bool Update(string setAttSql, string where, System.Data.SqlClient.SqlTransaction tran)
		{
			return this.dal.Update(setAttSql, where, tran);
		}


		public virtual bool Delete(long Id)
		{
			return this.dal.Delete(Id);
		}
		public virtual bool Delete(long Id, System.Data.SqlClient.SqlTransaction tran)
		{
			return this.dal.Delete(Id, tran);
		}
		/// <summary>
		/// ids travels as one string, in whatever format the DAL expects.
		/// </summary>
		public virtual bool DeleteList(string ids)
		{
			return this.dal.DeleteList(ids);
		}
		public virtual bool DeleteList(string ids, System.Data.SqlClient.SqlTransaction tran)
		{
			return this.dal.DeleteList(ids, tran);
		}
		public virtual int DeleteByWhere(string where)
		{
			return this.dal.DeleteByWhere(where);
		}
		public virtual int DeleteByWhere(string where, System.Data.SqlClient.SqlTransaction tran)
		{
			return this.dal.DeleteByWhere(where, tran);
		}

        public virtual BraveRel.Model.DistributionBalance GetModel(long Id)
		{
			return this.dal.GetModel(Id);
		}
        /// <summary>
        /// Converts every row that matches strWhere through the virtual GetModelList and keeps the
        /// first, in the order the DAL returns them; no match gives an empty list and so null.
        /// </summary>
        public virtual BraveRel.Model.DistributionBalance GetModel(string strWhere)
		{
			System.Collections.Generic.List<BraveRel.Model.DistributionBalance> modelList = this.GetModelList(strWhere);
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
		/// When this table feeds DataTableToList, as in GetModelList(top, ...), fileNames must
		/// still cover every column that method reads, or the DataRow indexer throws
		/// ArgumentException.
		/// </summary>
		public virtual System.Data.DataTable GetList(int top, string fileNames, string strWhere, string orderBy)
		{
			return this.dal.GetList(top, fileNames,strWhere, orderBy);
		}
        /// <summary>
        /// Calls the DAL directly rather than this.GetList, so an override of GetList does not
        /// reach it.
        /// </summary>
        public virtual System.Collections.Generic.List<BraveRel.Model.DistributionBalance> GetModelList()
		{
			System.Data.DataTable dt = this.dal.GetList("");
			return DataTableToList(dt);
		}
        public virtual System.Collections.Generic.List<BraveRel.Model.DistributionBalance> GetModelList(string strWhere)
		{
			System.Data.DataTable dt = this.dal.GetList(strWhere);
			return DataTableToList(dt);
		}
        public virtual System.Collections.Generic.List<BraveRel.Model.DistributionBalance> GetModelList(int top, string fileNames, string strWhere, string orderBy)
		{
			System.Data.DataTable dt = this.dal.GetList(top, fileNames, strWhere, orderBy);
			return DataTableToList(dt);
		}
		/// <summary>
		/// Counts receives the DAL's count output, while the list holds only the converted rows of
		/// the requested page.
		/// </summary>
		public virtual System.Collections.Generic.List<BraveRel.Model.DistributionBalance> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
		{
			System.Data.DataTable dt = this.dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
			return DataTableToList(dt);
		}
		/// <summary>
		/// 将记录集转换为泛型集合。
		/// </summary>
		public virtual System.Collections.Generic.List<BraveRel.Model.DistributionBalance> DataTableToList(System.Data.DataTable dt)
		{
			// An empty table yields an empty list, never null, and a null dt throws as soon as
			// Rows is read.
			System.Collections.Generic.List<BraveRel.Model.DistributionBalance> modelList = new System.Collections.Generic.List<BraveRel.Model.DistributionBalance>();
			int rowsCount = dt.Rows.Count;
			if (rowsCount > 0)
			{
				BraveRel.Model.DistributionBalance model;
				for (int n = 0; n < rowsCount; n++)
				{
					model = new BraveRel.Model.DistributionBalance();
                    
					// A database null turns into an empty string through ToString, so each column
					// is parsed only when non-empty; otherwise the property keeps whatever the new
					// model holds.
					if (dt.Rows[n]["Id"].ToString() != "")
					{
						// Non-empty text that does not parse as a number, date or Guid throws, and
						// that aborts the conversion of the whole table.
						model.Id = long.Parse(dt.Rows[n]["Id"].ToString());
					}
					if (dt.Rows[n]["ModifyTime"].ToString() != "")
					{
						model.ModifyTime = DateTime.Parse(dt.Rows[n]["ModifyTime"].ToString());
					}
					if (dt.Rows[n]["ManufacturersId"].ToString() != "")
					{
						model.ManufacturersId = Guid.Parse(dt.Rows[n]["ManufacturersId"].ToString());
					}
					if (dt.Rows[n]["CustomerId"].ToString() != "")
					{
						model.CustomerId = Guid.Parse(dt.Rows[n]["CustomerId"].ToString());
					}
					if (dt.Rows[n]["TotalAmount"].ToString() != "")
					{
						model.TotalAmount = decimal.Parse(dt.Rows[n]["TotalAmount"].ToString());
					}
					if (dt.Rows[n]["SurplusAmount"].ToString() != "")
					{
						model.SurplusAmount = decimal.Parse(dt.Rows[n]["SurplusAmount"].ToString());
					}
					if (dt.Rows[n]["Release"].ToString() != "")
					{
						// Only "1" or any casing of "true" counts as true: "True" lowers to "true"
						// and gives true, while "0" or "False" gives false.
						if ((dt.Rows[n]["Release"].ToString() == "1") || (dt.Rows[n]["Release"].ToString().ToLower() == "true"))
						{
							model.Release = true;
						}
						else
						{
							model.Release = false;
						}
					}
					// String columns are copied without a check, so a database null becomes an
					// empty string rather than null.
					model.Creater = dt.Rows[n]["Creater"].ToString();
					if (dt.Rows[n]["CreateTime"].ToString() != "")
					{
						model.CreateTime = DateTime.Parse(dt.Rows[n]["CreateTime"].ToString());
					}
					model.Modifier = dt.Rows[n]["Modifier"].ToString();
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
			// Goes through the virtual one-argument GetList, so an override of it applies here
			// too.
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
        /// fldName is passed through ahead of the paging arguments, and the DAL decides what it
        /// means.
        /// </summary>
        public virtual System.Data.DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            return this.dal.GetList(fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
        }
        /// <summary>
        /// 返回分页数据
        /// </summary>
        public virtual BraveRel.Model.PageData<BraveRel.Model.DistributionBalance> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            BraveRel.Model.PageData<BraveRel.Model.DistributionBalance> pageData = new BraveRel.Model.PageData<BraveRel.Model.DistributionBalance>();

            int totalCount = 0;
            // Calls this.GetList, so an override of the paged GetList applies. The out argument
            // fills totalCount, which becomes RecordCount, while Items receives only this page's
            // models.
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
