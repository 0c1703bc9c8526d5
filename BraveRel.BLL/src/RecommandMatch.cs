/*
 * Business-layer access to recommendation-match records, built as a thin layer over a private DAL
 * object. Writes, deletes and raw DataTable reads pass straight through. Model reads convert rows
 * with DataTableToList, which parses each typed column only when its text is non-empty. Save
 * chooses Update or Add from an Exists check, and the transaction overloads carry one
 * SqlTransaction through those calls. GetPageData combines the paged query, the row conversion and
 * the DAL's total count into one PageData result.
 */
using System; 
using System.Data; 
using System.Collections.Generic;
using BraveRel.DAL;
using BraveRel.Model;
using System.Data.SqlClient;
namespace BraveRel.BLL{
	/// <summary>
	/// RecommandMatch
	/// </summary>
	public class RecommandMatch
	{
		/// <summary>
		/// Readonly and assigned once by whichever constructor runs, so it cannot be swapped later.
		/// </summary>
		private readonly BraveRel.DAL.RecommandMatch dal;
        public RecommandMatch()
		{
            dal = new BraveRel.DAL.RecommandMatch();
        }

        public  RecommandMatch(string dbName)
        {
            // dbName is forwarded untouched; this class never reads it.
            dal = new BraveRel.DAL.RecommandMatch(dbName);
        }
        #region  BasicMethod
        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public virtual bool Exists(long Id, SqlTransaction tran = null)
		{
			// When tran is null, the check runs outside any transaction that Save might be using.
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
        public virtual bool Save(BraveRel.Model.RecommandMatch model)
        {
            // Passes null as the transaction, so both Save overloads share one upsert path.
            return Save(model, null);
        }
        /// <summary>
        /// 增加或更新一条数据
        /// </summary>
        public virtual bool Save(BraveRel.Model.RecommandMatch model, SqlTransaction tran)
        {
            // Upsert keyed on Id: an existing Id is updated and any other Id is inserted. The check
            // calls the virtual Exists(long) with tran.
            if (Exists(model.Id, tran))
            {
                // Update and Add are virtual overloads taking tran, so a subclass can change what
                // Save does by overriding those two.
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
		public virtual bool Add(BraveRel.Model.RecommandMatch model)
		{
            return dal.Add(model);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.RecommandMatch model, SqlTransaction tran)
        {
            return dal.Add(model, tran);
        }

		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.RecommandMatch model)
		{
            // The overload without tran; Save never calls it.
            return dal.Update(model);
        }

        public virtual bool Update(BraveRel.Model.RecommandMatch model, SqlTransaction tran)
        {
            return dal.Update(model, tran);
        }

        public virtual bool Update(string setAttSql, string where)
        {
            return dal.Update(setAttSql, where);
        }

        public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
        {
            // setAttSql and where are forwarded as given; this layer neither checks nor escapes
            // them.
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
			// ids reaches the DAL as one string; the DAL sets its expected format.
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
            // The int result comes straight from the DAL, unlike the bool from DeleteList.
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
		public virtual BraveRel.Model.RecommandMatch GetModel(long Id)
		{
			
			return dal.GetModel(Id);
		}

        public virtual BraveRel.Model.RecommandMatch GetModel(string strWhere)
        {
            // Reuses GetModelList(string), so every matching row is converted before the first one
            // is taken.
            List<BraveRel.Model.RecommandMatch> listRecommandMatch = GetModelList(strWhere);
            if (listRecommandMatch.Count > 0)
            {
                return listRecommandMatch[0];
            }
            else
            {
                // An empty match list yields null, not an exception.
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
		public virtual List<BraveRel.Model.RecommandMatch> GetModelList()
		{
			// Calls the DAL directly, bypassing the virtual GetList(string).
			DataTable dt = dal.GetList("");
			return DataTableToList(dt);
		}

        /// <summary>
        /// 获得数据列表
        /// </summary>
		public virtual List<BraveRel.Model.RecommandMatch> GetModelList(string strWhere)
		{
			DataTable dt = dal.GetList(strWhere);
            return DataTableToList(dt);
		}
        /// <summary>
        /// 取前top条数据列表
        /// </summary>
        public virtual List<BraveRel.Model.RecommandMatch> GetModelList(int top, string fileNames, string strWhere, string orderBy)
        {
            // top, fileNames and orderBy are all forwarded; the rows the DAL returns still pass
            // through DataTableToList.
            DataTable dt = dal.GetList(top, fileNames, strWhere, orderBy);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 获得数据列表orderby
        /// </summary>
        public virtual List<BraveRel.Model.RecommandMatch> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.RecommandMatch> DataTableToList(DataTable dt)
        {
            List<BraveRel.Model.RecommandMatch> modelList = new List<BraveRel.Model.RecommandMatch>();
			// dt must not be null, because Rows is read first. A table with zero rows returns an
			// empty list.
			int rowsCount = dt.Rows.Count; 
            if (rowsCount > 0)
            {
            BraveRel.Model.RecommandMatch model;
            for (int n = 0; n < rowsCount; n++)
                {
                    model = new BraveRel.Model.RecommandMatch();
                    // An empty-string check filters out DBNull, whose ToString gives "", so a null
                    // Id leaves the model's default in place.
                    if (dt.Rows[n]["Id"].ToString() != "")
                    {
                        model.Id = long.Parse(dt.Rows[n]["Id"].ToString());
                    }
                    if (dt.Rows[n]["ManufacturersId"].ToString() != "")
                    {
                        // Guid.Parse accepts the standard text forms of a Guid and throws
                        // FormatException otherwise, which stops the whole list.
                        model.ManufacturersId = Guid.Parse(dt.Rows[n]["ManufacturersId"].ToString());
                    }
                    if (dt.Rows[n]["ProductId"].ToString() != "")
                    {
                        // For example, "1024" becomes 1024L; text like "12.5" throws
                        // FormatException.
                        model.ProductId = long.Parse(dt.Rows[n]["ProductId"].ToString());
                    }
                    if (dt.Rows[n]["RecommandProductId"].ToString() != "")
                    {
                        model.RecommandProductId = long.Parse(dt.Rows[n]["RecommandProductId"].ToString());
                    }
                    if (dt.Rows[n]["UnitId"].ToString() != "")
                    {
                        model.UnitId = long.Parse(dt.Rows[n]["UnitId"].ToString());
                    }
                    if (dt.Rows[n]["OrderIndex"].ToString() != "")
                    {
                        // OrderIndex must fit in an int; a larger stored value throws
                        // OverflowException.
                        model.OrderIndex = int.Parse(dt.Rows[n]["OrderIndex"].ToString());
                    }
                    if (dt.Rows[n]["Release"].ToString() != "")
                    {
                        // Accepts "1" or any casing of "true" as true; every other non-empty
                        // value, such as "0" or "False", gives false.
                        if ((dt.Rows[n]["Release"].ToString() == "1") || (dt.Rows[n]["Release"].ToString().ToLower() == "true"))
                        {
                            model.Release = true;
                        }
                        else
                        {
                            model.Release = false;
                        }
                    }
                    // Remark is copied without a check, so a null becomes an empty string.
                    model.Remark = dt.Rows[n]["Remark"].ToString();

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
            // Goes through the virtual GetList(string), so an override of it applies here.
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
        public virtual PageData<BraveRel.Model.RecommandMatch> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            // Items is filled with no null check, so PageData must create its Items collection
            // itself.
            PageData<BraveRel.Model.RecommandMatch> result = new PageData<BraveRel.Model.RecommandMatch>();
            int Counts = 0; 
            // Counts starts at 0, but the out argument always replaces it.
            DataTable dt = this.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            List<BraveRel.Model.RecommandMatch> items = this.DataTableToList(dt);
            foreach (BraveRel.Model.RecommandMatch item in items)
            {
                result.Items.Add(item);
            }
            // The total from the DAL is stored as given; it is not recomputed from Items.
            result.RecordCount = Counts;
            return result;
        }
		#endregion  BasicMethod
	}
}
