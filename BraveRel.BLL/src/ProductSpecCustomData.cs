/*
 * Forwards each data operation for product spec custom data records to one
 * DAL.ProductSpecCustomData object chosen by the constructor. The only logic of its own is the
 * add-or-update Save, the DataTableToList mapping from rows to Model.ProductSpecCustomData, and
 * GetPageData's packing of a page plus its total count. List and paging reads take a DataTable
 * from dal and pass it through DataTableToList. GetModel(long) is the exception and returns dal's
 * model directly. Because members are virtual and call one another, an override of Exists, Add,
 * Update, GetList, GetModelList or DataTableToList also reaches the methods built on it.
 */
using System.Data; 
using System.Collections.Generic; 
using System.Data.SqlClient; 
using BraveRel.DAL; 

namespace BraveRel.BLL
{
    /// <summary>
    /// 商品组合规格数值
    /// </summary>
    public class ProductSpecCustomData
     {
        /// <summary>
        /// The data-access object behind every call. It is readonly and set once by whichever
        /// constructor runs.
        /// </summary>
        private readonly BraveRel.DAL.ProductSpecCustomData dal;
        public ProductSpecCustomData()
        {
            dal = new BraveRel.DAL.ProductSpecCustomData();
        }

        /// <summary>
        /// All calls from this instance use the database named by dbName, as interpreted by the
        /// data-access object.
        /// </summary>
        public ProductSpecCustomData(string dbName)
        {
            dal = new BraveRel.DAL.ProductSpecCustomData(dbName);
        }
        #region  BasicMethod

        /// <summary>
        /// Checks by key. With tran left null, dal queries outside any transaction.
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
        /// Passes a null transaction, so the key check and the resulting Add or Update both run
        /// without one.
        /// </summary>
        public virtual  bool Save(BraveRel.Model.ProductSpecCustomData model)
        {
            return Save(model, null);
        }
        
		public virtual  bool Save(BraveRel.Model.ProductSpecCustomData model,SqlTransaction tran)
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
        /// Inserts without a transaction and returns dal's bool unchanged.
        /// </summary>
        public virtual bool Add(BraveRel.Model.ProductSpecCustomData model)
        {
            return dal.Add(model);
        }
        
        public virtual  bool Add(BraveRel.Model.ProductSpecCustomData model,SqlTransaction tran)
        { 
            return dal.Add(model, tran);
        }
        
        public virtual  bool Update(BraveRel.Model.ProductSpecCustomData model)
        { 
            return dal.Update(model);
        }
        
        public virtual  bool Update(BraveRel.Model.ProductSpecCustomData model,SqlTransaction tran)
        {
            return dal.Update(model, tran);
        }
        
        /// <summary>
        /// setAttSql and where are forwarded as text exactly as given.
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
        /// The single ids string reaches dal unchanged, so its format is set by dal.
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
        /// Returns the int from dal, whereas the other delete methods return bool.
        /// </summary>
        public virtual  int DeleteByWhere(string where)
        {
            return dal.DeleteByWhere(where);
        }
        
        public virtual  int DeleteByWhere(string where, SqlTransaction tran)
        {
            return dal.DeleteByWhere(where, tran);
        }

        public virtual BraveRel.Model.ProductSpecCustomData GetModel(long Id)
        {

            return dal.GetModel(Id);
        }
        
        /// <summary>
        /// Returns the first mapped row of GetModelList(strWhere), or null for no match. Every
        /// match is still fetched and mapped before all but one are discarded.
        /// </summary>
        public virtual BraveRel.Model.ProductSpecCustomData GetModel(string strWhere)
        {
            List<BraveRel.Model.ProductSpecCustomData> modelList = GetModelList(strWhere);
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
        /// Uses "" as the filter and calls dal directly, so it bypasses any override of
        /// GetList(string). GetAllList, by contrast, uses that override.
        /// </summary>
        public virtual List<BraveRel.Model.ProductSpecCustomData> GetModelList()
        {
            DataTable dt = dal.GetList("");
            return DataTableToList(dt);
        }
        
        public virtual List<BraveRel.Model.ProductSpecCustomData> GetModelList(string strWhere)
        {
            DataTable dt = dal.GetList(strWhere);
             
            return DataTableToList(dt);
        }
        
        /// <summary>
        /// DataTableToList reads Id, CategoryId, Value, Code, OrderIndex, IsShow, SpecImg and
        /// Release by name. If fileNames omits any of them, the mapping throws ArgumentException.
        /// </summary>
        public virtual List<BraveRel.Model.ProductSpecCustomData> GetModelList(int top, string fileNames, string strWhere, string orderBy)
        {
            DataTable dt = dal.GetList(top, fileNames, strWhere, orderBy);
            return DataTableToList(dt);
        }
        
        /// <summary>
        /// Counts comes straight from dal. The list holds only the rows returned for that page.
        /// </summary>
        public virtual List<BraveRel.Model.ProductSpecCustomData> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            DataTable dt = dal.GetList(strWhere,  orderBy,  pageSize,  pageIndex,  out Counts);
            return DataTableToList(dt);
        }

        /// <summary>
        /// 对象实体绑定数据
        /// </summary>
        /// <param name="dt">数据集</param>
        /// <returns></returns>
		public virtual List<BraveRel.Model.ProductSpecCustomData> DataTableToList(DataTable dt)
        {
            List<BraveRel.Model.ProductSpecCustomData> modelList = new List<BraveRel.Model.ProductSpecCustomData>();
            // A null table is treated as no rows and gives an empty list.
            if (dt == null)
            {
                return modelList;
            }
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                BraveRel.Model.ProductSpecCustomData model;
                for (int n = 0; n < rowsCount; n++)
                {
                    model = new BraveRel.Model.ProductSpecCustomData();
                    // A null cell turns into "" via DBNull.ToString() and is skipped, so Id keeps
                    // its default. Non-numeric text throws FormatException from long.Parse.
                    if (dt.Rows[n]["Id"].ToString() != "")
                    {
                        model.Id = long.Parse(dt.Rows[n]["Id"].ToString());
                    }
                    // CategoryId follows the same rule: it is parsed as long only when the cell
                    // has text.
                    if (dt.Rows[n]["CategoryId"].ToString() != "")
                    {
                        model.CategoryId = long.Parse(dt.Rows[n]["CategoryId"].ToString());
                    }
                    // Value and Code are plain text, and null cells become "" rather than null.
                    model.Value = dt.Rows[n]["Value"].ToString();
                    model.Code = dt.Rows[n]["Code"].ToString();
                    if (dt.Rows[n]["OrderIndex"].ToString() != "")
                    {
                        model.OrderIndex = int.Parse(dt.Rows[n]["OrderIndex"].ToString());
                    }
                    if (dt.Rows[n]["IsShow"].ToString() != "")
                    {
                        // "1" or any casing of "true" sets IsShow true; a Boolean cell's "True"
                        // qualifies. Other non-empty text such as "0" sets false, and an empty
                        // cell leaves the default.
                        if ((dt.Rows[n]["IsShow"].ToString() == "1") || (dt.Rows[n]["IsShow"].ToString().ToLower() == "true"))
                        {
                            model.IsShow = true;
                        }
                        else
                        {
                            model.IsShow = false;
                        }
                    }
                    // SpecImg is copied as text with no check on its content.
                    model.SpecImg = dt.Rows[n]["SpecImg"].ToString();
                    if (dt.Rows[n]["Release"].ToString() != "")
                    {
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
        /// Calls the virtual GetList(string) with "", so an override of that method shapes this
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
        /// Returns the raw DataTable with the columns named by fldName, so DataTableToList's column
        /// needs do not apply.
        /// </summary>
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            return dal.GetList(fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
        }

        /// <summary>
        /// Fills a new PageData. Items receives the page's mapped rows in order, and RecordCount
        /// receives the total from the out parameter, which always replaces the initial 0.
        /// </summary>
        public virtual BraveRel.Model.PageData<BraveRel.Model.ProductSpecCustomData> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            BraveRel.Model.PageData<BraveRel.Model.ProductSpecCustomData> pagedata = new BraveRel.Model.PageData<BraveRel.Model.ProductSpecCustomData>();

            int totalCount = 0;
            DataTable dt = GetList(strWhere, orderBy, pageSize, pageIndex, out totalCount);
            List<BraveRel.Model.ProductSpecCustomData> modelList = DataTableToList(dt);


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
