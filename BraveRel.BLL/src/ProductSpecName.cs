/*
 * Forwards each data operation for product spec name records to a DAL.ProductSpecName object fixed
 * at construction. Its own logic covers three things. Save chooses Add or Update by checking the
 * key, DataTableToList parses rows into Model.ProductSpecName (including two decimal price
 * columns), and GetPageData pairs a page of models with a total count. Reads other than
 * GetModel(long) come from dal as a DataTable and pass through DataTableToList. Members are
 * virtual and call one another, so overriding Exists, Add, Update, GetList, GetModelList or
 * DataTableToList also changes the methods that use them.
 */
using System.Data; 
using System.Collections.Generic; 
using System.Data.SqlClient; 
using BraveRel.DAL; 

namespace BraveRel.BLL
{
    /// <summary>
    /// 商品规格名称
    /// </summary>
    public class ProductSpecName
     {
        /// <summary>
        /// The data-access object used by every method. It is readonly and fixed by the
        /// constructor.
        /// </summary>
        private readonly BraveRel.DAL.ProductSpecName dal;
        public ProductSpecName()
        {
            dal = new BraveRel.DAL.ProductSpecName();
        }

        /// <summary>
        /// dbName is passed on, so every call through this instance goes to that database.
        /// </summary>
        public ProductSpecName(string dbName)
        {
            dal = new BraveRel.DAL.ProductSpecName(dbName);
        }
        #region  BasicMethod

        /// <summary>
        /// Checks by key. With tran null, the default, dal runs without a transaction.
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
        /// Passes a null transaction, so the check and the resulting Add or Update both run outside
        /// any transaction.
        /// </summary>
        public virtual  bool Save(BraveRel.Model.ProductSpecName model)
        {
            return Save(model, null);
        }
        
		public virtual  bool Save(BraveRel.Model.ProductSpecName model,SqlTransaction tran)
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

        /// <summary>
        /// Inserts without a transaction and returns dal's bool.
        /// </summary>
        public virtual bool Add(BraveRel.Model.ProductSpecName model)
        {
            return dal.Add(model);
        }
        
        public virtual  bool Add(BraveRel.Model.ProductSpecName model,SqlTransaction tran)
        { 
            return dal.Add(model, tran);
        }
        
        public virtual  bool Update(BraveRel.Model.ProductSpecName model)
        { 
            return dal.Update(model);
        }
        
        public virtual  bool Update(BraveRel.Model.ProductSpecName model,SqlTransaction tran)
        {
            return dal.Update(model, tran);
        }
        
        /// <summary>
        /// setAttSql and where reach dal as text, exactly as given.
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
        /// The ids string is forwarded unchanged, so dal defines its format.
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
        /// Returns dal's int rather than a bool.
        /// </summary>
        public virtual  int DeleteByWhere(string where)
        {
            return dal.DeleteByWhere(where);
        }
        
        public virtual  int DeleteByWhere(string where, SqlTransaction tran)
        {
            return dal.DeleteByWhere(where, tran);
        }

        public virtual BraveRel.Model.ProductSpecName GetModel(long Id)
        {

            return dal.GetModel(Id);
        }
        
        /// <summary>
        /// Loads and maps every row matching strWhere, then returns the first one, or null if the
        /// list is empty.
        /// </summary>
        public virtual BraveRel.Model.ProductSpecName GetModel(string strWhere)
        {
            List<BraveRel.Model.ProductSpecName> modelList = GetModelList(strWhere);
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
        /// Uses "" as the filter and calls dal directly, so an override of GetList(string) is not
        /// used here, while GetAllList does use it.
        /// </summary>
        public virtual List<BraveRel.Model.ProductSpecName> GetModelList()
        {
            DataTable dt = dal.GetList("");
            return DataTableToList(dt);
        }
        
        public virtual List<BraveRel.Model.ProductSpecName> GetModelList(string strWhere)
        {
            DataTable dt = dal.GetList(strWhere);
             
            return DataTableToList(dt);
        }
        
        /// <summary>
        /// DataTableToList reads Id, Name, OrderIndex, Release, AffiliationId, IsAllowCustom,
        /// CustomSpecId, MinCustomPrice and MaxCustomPrice by name. Omitting any of them in
        /// fileNames makes it throw ArgumentException.
        /// </summary>
        public virtual List<BraveRel.Model.ProductSpecName> GetModelList(int top, string fileNames, string strWhere, string orderBy)
        {
            DataTable dt = dal.GetList(top, fileNames, strWhere, orderBy);
            return DataTableToList(dt);
        }
        
        public virtual List<BraveRel.Model.ProductSpecName> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            DataTable dt = dal.GetList(strWhere,  orderBy,  pageSize,  pageIndex,  out Counts);
            return DataTableToList(dt);
        }

        /// <summary>
        /// 对象实体绑定数据
        /// </summary>
        /// <param name="dt">数据集</param>
        /// <returns></returns>
		public virtual List<BraveRel.Model.ProductSpecName> DataTableToList(DataTable dt)
        {
            List<BraveRel.Model.ProductSpecName> modelList = new List<BraveRel.Model.ProductSpecName>();
            // dt must not be null, since dt.Rows is read at once and a null table throws
            // NullReferenceException. An empty table returns an empty list.
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                BraveRel.Model.ProductSpecName model;
                for (int n = 0; n < rowsCount; n++)
                {
                    model = new BraveRel.Model.ProductSpecName();
                    // A null cell gives "" through DBNull.ToString() and leaves Id at its default.
                    // Non-numeric text throws FormatException.
                    if (dt.Rows[n]["Id"].ToString() != "")
                    {
                        model.Id = long.Parse(dt.Rows[n]["Id"].ToString());
                    }
                    model.Name = dt.Rows[n]["Name"].ToString();
                    if (dt.Rows[n]["OrderIndex"].ToString() != "")
                    {
                        model.OrderIndex = int.Parse(dt.Rows[n]["OrderIndex"].ToString());
                    }
                    if (dt.Rows[n]["Release"].ToString() != "")
                    {
                        // "1" or any casing of "true" gives true; a Boolean cell's "True" matches.
                        // Other non-empty text such as "0" gives false, and an empty cell leaves
                        // the default.
                        if ((dt.Rows[n]["Release"].ToString() == "1") || (dt.Rows[n]["Release"].ToString().ToLower() == "true"))
                        {
                            model.Release = true;
                        }
                        else
                        {
                            model.Release = false;
                        }
                    }
                    // AffiliationId and CustomSpecId are kept as text, and a null cell becomes "".
                    model.AffiliationId = dt.Rows[n]["AffiliationId"].ToString();
                    if (dt.Rows[n]["IsAllowCustom"].ToString() != "")
                    {
                        // IsAllowCustom uses the same test as Release: "1" or a case-insensitive
                        // "true" means true.
                        if ((dt.Rows[n]["IsAllowCustom"].ToString() == "1") || (dt.Rows[n]["IsAllowCustom"].ToString().ToLower() == "true"))
                        {
                            model.IsAllowCustom = true;
                        }
                        else
                        {
                            model.IsAllowCustom = false;
                        }
                    }
                    model.CustomSpecId = dt.Rows[n]["CustomSpecId"].ToString();
                    if (dt.Rows[n]["MinCustomPrice"].ToString() != "")
                    {
                        // Both the decimal cell's ToString and decimal.Parse use the current
                        // culture, so "12.50" written under one culture is read back under that
                        // same culture. An empty cell leaves the price at its default.
                        model.MinCustomPrice =  decimal.Parse(dt.Rows[n]["MinCustomPrice"].ToString());
                    }
                    if (dt.Rows[n]["MaxCustomPrice"].ToString() != "")
                    {
                        model.MaxCustomPrice = decimal.Parse(dt.Rows[n]["MaxCustomPrice"].ToString());
                    }
                    modelList.Add(model);
                }
            }
            // Rows map one-to-one and in table order to the returned models.
            return modelList;
        }
        
        /// <summary>
        /// Calls the virtual GetList(string) with "", so an override of that method changes this
        /// result.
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
        /// Returns the raw DataTable with the fldName columns and does no model mapping.
        /// </summary>
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            return dal.GetList(fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
        }

        /// <summary>
        /// Builds a PageData whose Items hold the page's mapped rows in order and whose RecordCount
        /// is the total from dal. The out call always overwrites the initial 0.
        /// </summary>
        public virtual BraveRel.Model.PageData<BraveRel.Model.ProductSpecName> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            BraveRel.Model.PageData<BraveRel.Model.ProductSpecName> pagedata = new BraveRel.Model.PageData<BraveRel.Model.ProductSpecName>();

            int totalCount = 0;
            DataTable dt = GetList(strWhere, orderBy, pageSize, pageIndex, out totalCount);
            List<BraveRel.Model.ProductSpecName> modelList = DataTableToList(dt);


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
