/*
 * Gives business code access to CompetingGoodsBrand records keyed by a long Id. Each operation is
 * forwarded to one DAL.CompetingGoodsBrand built in the constructor, with SqlTransaction overloads
 * for grouped writes. Save picks update or insert through the class's own virtual Exists, Update
 * and Add. Reads return the DAL's DataTable or map it through DataTableToList, where CustomerId
 * and IsAgency are read only if the table has those columns, so narrower tables still map.
 * GetModel(string) and GetPageData are built on that mapping.
 */
using System;
using System.Data;
using BraveRel.Model;
using System.Data.SqlClient;

namespace BraveRel.BLL
{
	/// <summary>
	/// CompetingGoodsBrand
	/// </summary>
	public class CompetingGoodsBrand
	{
		/// <summary>
		/// Set once in a constructor and used by every method, so one instance always uses the same
		/// DAL target.
		/// </summary>
		private readonly BraveRel.DAL.CompetingGoodsBrand dal;
		public CompetingGoodsBrand()
		{
            dal = new BraveRel.DAL.CompetingGoodsBrand();
		}

        public CompetingGoodsBrand(string dbName)
        {
            // dbName is only forwarded to the DAL; this class keeps no copy of it.
            dal = new BraveRel.DAL.CompetingGoodsBrand(dbName);
        }

		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(long Id, SqlTransaction tran = null)
		{
			// tran is null by default, so a plain call checks outside any transaction.
			return dal.Exists(Id, tran);
		}

       /// <summary>
       /// 是否存在该记录
       /// </summary>
       /// <param name="where"></param>
       /// <returns></returns>
        public virtual bool Exists(string where)
        {
            return dal.Exists(where);
        }


        public virtual bool Save(BraveRel.Model.CompetingGoodsBrand model)
        {
            // Calls the transactional overload with null, so no transaction is used for the check
            // or the write.
            return Save(model, null);
        }

        public virtual bool Save(BraveRel.Model.CompetingGoodsBrand model, SqlTransaction tran)
        {
            // Chooses Update or Add by Id. The existence check goes through Exists(long), which is
            // given tran as the write is. Overriding Exists, Update or Add changes what Save does.
            if (Exists(model.Id, tran))
            {
                return Update(model, tran);
            }
            return Add(model, tran);
        }

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.CompetingGoodsBrand model)
		{
			return dal.Add(model);
		}
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.CompetingGoodsBrand model,SqlTransaction tran)
        {
            return dal.Add(model,tran);
        }

		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.CompetingGoodsBrand model)
		{
			return dal.Update(model);
		}
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.CompetingGoodsBrand model,SqlTransaction tran)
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
        public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
        {
            // setAttSql and where are passed to the DAL unchanged; what they update is decided
            // there.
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
			// ids is a single string given to the DAL as is.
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
        /// 根据条件删除一条或多条数据
        /// </summary>
        public virtual int DeleteByWhere(string where)
        {
            return dal.DeleteByWhere(where);
        }

        /// <summary>
        /// 根据条件删除一条或多条数据
        /// </summary>
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            // Returns the DAL's int result instead of a bool.
            return dal.DeleteByWhere(where, tran);
        }

        
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public virtual BraveRel.Model.CompetingGoodsBrand GetModel(long Id)
		{
			
			return dal.GetModel(Id);
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public virtual BraveRel.Model.CompetingGoodsBrand GetModel(string strWhere)
		{
            // Every row matching strWhere is loaded and mapped through the virtual GetModelList
            // before the first is returned. An empty list gives null.
            System.Collections.Generic.List<BraveRel.Model.CompetingGoodsBrand> modelList = GetModelList(strWhere);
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
        /// 获得指定字段名
        /// </summary>
		public virtual DataTable GetList(int top, string fileNames, string strWhere, string orderBy)
		{
			return dal.GetList(top,fileNames,strWhere,orderBy);
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public virtual System.Collections.Generic.List<BraveRel.Model.CompetingGoodsBrand> GetModelList()
		{
			// Queries the DAL directly with an empty filter, so an override of GetList does not
			// reach here, unlike GetAllList.
			DataTable dt = dal.GetList("");
			return DataTableToList(dt);
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public virtual System.Collections.Generic.List<BraveRel.Model.CompetingGoodsBrand> GetModelList(string strWhere)
		{
			DataTable dt = dal.GetList(strWhere);
			return DataTableToList(dt);
		}
        /// <summary>
        /// 获得指定字段名
        /// </summary>
        public virtual System.Collections.Generic.List<BraveRel.Model.CompetingGoodsBrand> GetModelList(int top, string fileNames, string strWhere, string orderBy)
        {
            DataTable dt = dal.GetList(top, fileNames, strWhere, orderBy);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 分页获得数据列表
        /// </summary>
        public virtual System.Collections.Generic.List<BraveRel.Model.CompetingGoodsBrand> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            return DataTableToList(dt);
        }
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public virtual System.Collections.Generic.List<BraveRel.Model.CompetingGoodsBrand> DataTableToList(DataTable dt)
		{
			System.Collections.Generic.List<BraveRel.Model.CompetingGoodsBrand> modelList = new System.Collections.Generic.List<BraveRel.Model.CompetingGoodsBrand>();
			// dt must not be null, because Rows is read without a check. Zero rows give an empty
			// list, not null.
			int rowsCount = dt.Rows.Count;
			if (rowsCount > 0)
			{
				BraveRel.Model.CompetingGoodsBrand model;
				for (int n = 0; n < rowsCount; n++)
				{
					model = new BraveRel.Model.CompetingGoodsBrand();
					// DBNull turns into "", so a NULL leaves the default. Id, ManufacturersId and
					// OrderIndex otherwise must parse, or long.Parse, Guid.Parse or int.Parse
					// throws FormatException.
					if(dt.Rows[n]["Id"].ToString()!="")
					{
						model.Id=long.Parse(dt.Rows[n]["Id"].ToString());
					}
					if(dt.Rows[n]["ManufacturersId"].ToString()!="")
					{
						model.ManufacturersId= Guid.Parse(dt.Rows[n]["ManufacturersId"].ToString());
					}
					model.Name=dt.Rows[n]["Name"].ToString();
					if(dt.Rows[n]["OrderIndex"].ToString()!="")
					{
						model.OrderIndex=int.Parse(dt.Rows[n]["OrderIndex"].ToString());
					}
					if(dt.Rows[n]["Release"].ToString()!="")
					{
						// A bit column gives "True", which lower-cases to "true", and text "1"
						// also counts as true. Any other non-empty value sets false, and an empty
						// cell leaves the default.
						if((dt.Rows[n]["Release"].ToString()=="1")||(dt.Rows[n]["Release"].ToString().ToLower()=="true"))
						{
						model.Release=true;
						}
						else
						{
							model.Release=false;
						}
					}
                    // Columns.Contains is checked first, so a table without CustomerId maps
                    // without error and the property keeps its default. The columns read above
                    // have no such check and must be present.
                    if (dt.Columns.Contains("CustomerId") && dt.Rows[n]["CustomerId"].ToString() != "")
                    {
						model.CustomerId= Guid.Parse(dt.Rows[n]["CustomerId"].ToString());
					}
                    if (dt.Columns.Contains("IsAgency") && dt.Rows[n]["IsAgency"].ToString() != "")
                    {
						// bool.Parse accepts "True" or "False" in any case, which is what a bit
						// column's ToString gives. It throws FormatException on "1", which the
						// Release check above treats as true.
						model.IsAgency=bool.Parse(dt.Rows[n]["IsAgency"].ToString());
					}

					modelList.Add(model);
				}
			}
			return modelList;
		}

        /// <summary>
        /// 获取所有数据
        /// </summary>
        public virtual DataTable GetAllList()
        {
            // Goes through the virtual GetList(string), so overriding that method changes this
            // result too.
            return GetList("");
        }
        /// <summary>
		/// 分页获取数据列表
		/// </summary>
		public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
		{
			return dal.GetList(strWhere, orderBy, pageSize, pageIndex,out Counts);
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
        public virtual PageData<BraveRel.Model.CompetingGoodsBrand> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            PageData<BraveRel.Model.CompetingGoodsBrand> p = new PageData<BraveRel.Model.CompetingGoodsBrand>();
            int Counts = 0;
            // Uses the class's own virtual GetList and DataTableToList, so overrides of either
            // shape the page. Counts starts at 0, but the out call always assigns it.
            DataTable dt = this.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            var lst = this.DataTableToList(dt);
            foreach (var item in lst)
            {
                p.Items.Add(item);
            }
            // RecordCount is the DAL's Counts value, set separately from how many items this page
            // holds.
            p.RecordCount = Counts;
            return p;
        }
		#endregion  BasicMethod
	}
}
