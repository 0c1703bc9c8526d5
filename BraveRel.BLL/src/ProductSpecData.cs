/*
 * Forwards the data work for product spec data records to a DAL.ProductSpecData object fixed at
 * construction. It also offers a raw ExecuteSql passthrough. Its own logic is the add-or-update
 * Save, DataTableToList's conversion of rows into Model.ProductSpecData, and GetPageData's
 * combination of a page of models with a total count. Transaction overloads hand their
 * SqlTransaction to dal so that related writes can share one transaction. Members are virtual and
 * call each other, so an override of a lower-level member changes Save, GetModel(string),
 * GetAllList and GetPageData too.
 */
using System.Data; 
using System.Collections.Generic; 
using System.Data.SqlClient; 
using BraveRel.DAL; 

namespace BraveRel.BLL
{
    /// <summary>
    /// 商品规格数据
    /// </summary>
    public class ProductSpecData
     {
        /// <summary>
        /// The single data-access object for all operations. It is readonly, so it is fixed once a
        /// constructor has run.
        /// </summary>
        private readonly BraveRel.DAL.ProductSpecData dal;
        public ProductSpecData()
        {
            dal = new BraveRel.DAL.ProductSpecData();
        }

        /// <summary>
        /// Passes dbName to the data-access object, so this instance works against that database.
        /// </summary>
        public ProductSpecData(string dbName)
        {
            dal = new BraveRel.DAL.ProductSpecData(dbName);
        }
        #region  BasicMethod

        /// <summary>
        /// Looks the row up by Id. A null tran, the default, runs the query outside any
        /// transaction.
        /// </summary>
        public virtual  bool Exists(long Id, SqlTransaction tran = null)
        {
            return dal.Exists(Id, tran);
        }
        
        public virtual  bool Exists(string where)
        {
            return dal.Exists(where);
        }
        
        /// <summary>
        /// Saves with a null transaction, so the existence check and the write both run without
        /// one.
        /// </summary>
        public virtual  bool Save(BraveRel.Model.ProductSpecData model)
        {
            return Save(model, null);
        }
        
		public virtual  bool Save(BraveRel.Model.ProductSpecData model, SqlTransaction tran)
		{
            // The existence check is given tran too, so it sees rows written earlier in that
            // transaction.
            if (Exists(model.Id, tran))
            {
                return Update(model, tran);
            }
            else
            {
                return Add(model, tran);
            }
        }

        //执行SQL语句，不提供事务
        public virtual  int ExecuteSql(string SQLString)
        {
            // SQLString is handed as given to dal's executeSql, and whatever int it returns comes
            // back unchanged.
            return dal.executeSql(SQLString);
        }

        /// <summary>
        /// Inserts without a transaction and returns dal's result as is.
        /// </summary>
        public virtual bool Add(BraveRel.Model.ProductSpecData model)
        {
            return dal.Add(model);
        }
        
        public virtual  bool Add(BraveRel.Model.ProductSpecData model,SqlTransaction tran)
        { 
            return dal.Add(model, tran);
        }
        
        public virtual  bool Update(BraveRel.Model.ProductSpecData model)
        { 
            return dal.Update(model);
        }
        
        public virtual  bool Update(BraveRel.Model.ProductSpecData model, SqlTransaction tran)
        {
            return dal.Update(model, tran);
        }
        
        /// <summary>
        /// setAttSql and where pass through to dal as text.
        /// </summary>
        public virtual  bool Update(string setAttSql, string where)
        {
            return dal.Update(setAttSql, where);
        }
        
        public virtual  bool Update(string setAttSql, string where, SqlTransaction tran)
        {
            return dal.Update(setAttSql, where, tran);
        }

        public virtual  bool Delete(long Id)
        {
            return dal.Delete(Id);
        }

		public virtual  bool Delete(long  Id , SqlTransaction tran)
		{
			return dal.Delete(Id, tran);
		}

        /// <summary>
        /// ids is one string passed unchanged, so dal decides its format.
        /// </summary>
        public virtual bool DeleteList(string ids)
        {
            return dal.DeleteList(ids);
        }
        
        public virtual  bool DeleteList(string ids, SqlTransaction tran)
        {
            return dal.DeleteList(ids, tran);
        }
        
        /// <summary>
        /// Unlike Delete and DeleteList, this returns an int from dal rather than a bool.
        /// </summary>
        public virtual  int DeleteByWhere(string where)
        {
            return dal.DeleteByWhere(where);
        }
        
        public virtual  int DeleteByWhere(string where, SqlTransaction tran)
        {
            return dal.DeleteByWhere(where, tran);
        }

        public virtual BraveRel.Model.ProductSpecData GetModel(long Id)
        {

            return dal.GetModel(Id);
        }
        
        /// <summary>
        /// Maps every row matching strWhere and returns the first, or null if none match. The cost
        /// is that of a full GetModelList call.
        /// </summary>
        public virtual BraveRel.Model.ProductSpecData GetModel(string strWhere)
        {
            List<BraveRel.Model.ProductSpecData> modelList = GetModelList(strWhere);
            if (modelList.Count > 0)
            {
                return modelList[0];
            }
            else
            {
                return null;
            }
        }

        public virtual DataTable GetList(string strWhere)
        {
            return dal.GetList(strWhere);
        }
        
        public virtual DataTable GetList(int top, string fileNames, string strWhere, string orderBy)
        {
            return dal.GetList(top, fileNames, strWhere, orderBy);
        }
        
        /// <summary>
        /// Calls dal directly with "" as the filter, so an override of GetList(string) does not
        /// reach it.
        /// </summary>
        public virtual List<BraveRel.Model.ProductSpecData> GetModelList()
        {
            DataTable dt = dal.GetList("");
            return DataTableToList(dt);
        }
        
        public virtual List<BraveRel.Model.ProductSpecData> GetModelList(string strWhere)
        {
            DataTable dt = dal.GetList(strWhere);
             
            return DataTableToList(dt);
        }
        
        /// <summary>
        /// DataTableToList reads Id, ProductId, AffiliationId, Name, Value, Release,
        /// NameOrderIndex, ValueOrderIndex, SpecNameId and SpecValueId by name. If fileNames omits
        /// any of them, ArgumentException is thrown.
        /// </summary>
        public virtual List<BraveRel.Model.ProductSpecData> GetModelList(int top, string fileNames, string strWhere, string orderBy)
        {
            DataTable dt = dal.GetList(top, fileNames, strWhere, orderBy);
            return DataTableToList(dt);
        }
        
        public virtual List<BraveRel.Model.ProductSpecData> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            DataTable dt = dal.GetList(strWhere,  orderBy,  pageSize,  pageIndex,  out Counts);
            return DataTableToList(dt);
        }

        /// <summary>
        /// 对象实体绑定数据
        /// </summary>
        /// <param name="dt">数据集</param>
        /// <returns></returns>
		public virtual List<BraveRel.Model.ProductSpecData> DataTableToList(DataTable dt)
        {
            List<BraveRel.Model.ProductSpecData> modelList = new List<BraveRel.Model.ProductSpecData>();
            // dt must not be null: dt.Rows is read first, so a null table throws
            // NullReferenceException. A table with no rows gives an empty list.
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                BraveRel.Model.ProductSpecData model;
                for (int n = 0; n < rowsCount; n++)
                {
                    model = new BraveRel.Model.ProductSpecData();
                    // DBNull.ToString() is "", so a null cell leaves Id at its default.
                    // Non-numeric text makes long.Parse throw FormatException.
                    if (dt.Rows[n]["Id"].ToString() != "")
                    {
                        model.Id = long.Parse(dt.Rows[n]["Id"].ToString());
                    }
                    if (dt.Rows[n]["ProductId"].ToString() != "")
                    {
                        model.ProductId = long.Parse(dt.Rows[n]["ProductId"].ToString());
                    }
                    // AffiliationId, Name and Value are stored as text, and a null cell becomes
                    // "".
                    model.AffiliationId = dt.Rows[n]["AffiliationId"].ToString();
                    model.Name = dt.Rows[n]["Name"].ToString();
                    model.Value = dt.Rows[n]["Value"].ToString();
                    if (dt.Rows[n]["Release"].ToString() != "")
                    {
                        // Release is true for "1" or any casing of "true"; a Boolean cell's "True"
                        // matches. Any other non-empty text such as "0" gives false, and an empty
                        // cell leaves the default.
                        if ((dt.Rows[n]["Release"].ToString() == "1") || (dt.Rows[n]["Release"].ToString().ToLower() == "true"))
                        {
                            model.Release = true;
                        }
                        else
                        {
                            model.Release = false;
                        }
                    }
                    // NameOrderIndex and ValueOrderIndex are parsed as int only when present. A
                    // number outside the int range makes int.Parse throw OverflowException.
                    if (dt.Rows[n]["NameOrderIndex"].ToString() != "")
                    {
                        model.NameOrderIndex = int.Parse(dt.Rows[n]["NameOrderIndex"].ToString());
                    }
                    if (dt.Rows[n]["ValueOrderIndex"].ToString() != "")
                    {
                        model.ValueOrderIndex = int.Parse(dt.Rows[n]["ValueOrderIndex"].ToString());
                    }
                    // SpecNameId and SpecValueId are parsed as long under the same
                    // empty-means-skip rule.
                    if (dt.Rows[n]["SpecNameId"].ToString() != "")
                    {
                        model.SpecNameId = long.Parse(dt.Rows[n]["SpecNameId"].ToString());
                    }
                    if (dt.Rows[n]["SpecValueId"].ToString() != "")
                    {
                        model.SpecValueId = long.Parse(dt.Rows[n]["SpecValueId"].ToString());
                    }
                    modelList.Add(model);
                }
            }
            return modelList;
        }
        
        /// <summary>
        /// Runs through the virtual GetList(string) with "", so an override of that method decides
        /// the result.
        /// </summary>
        public virtual  DataTable GetAllList()
        {
            return GetList("");
        }
        
        public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            return dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
        }
        
        /// <summary>
        /// fldName goes to dal as text. The result stays a DataTable, so it is not limited to the
        /// columns DataTableToList needs.
        /// </summary>
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            return dal.GetList(fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
        }

        /// <summary>
        /// Creates a PageData and adds the page's mapped rows to Items in order. RecordCount is set
        /// from the out total, which always overwrites the initial 0.
        /// </summary>
        public virtual BraveRel.Model.PageData<BraveRel.Model.ProductSpecData> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            BraveRel.Model.PageData<BraveRel.Model.ProductSpecData> pagedata = new BraveRel.Model.PageData<BraveRel.Model.ProductSpecData>();

            int totalCount = 0;
            DataTable dt = GetList(strWhere, orderBy, pageSize, pageIndex, out totalCount);
            List<BraveRel.Model.ProductSpecData> modelList = DataTableToList(dt);


            foreach (var item in modelList)
            {
                pagedata.Items.Add(item);
            }

            pagedata.RecordCount = totalCount;

            return pagedata;
        }
        #endregion
    }
}
