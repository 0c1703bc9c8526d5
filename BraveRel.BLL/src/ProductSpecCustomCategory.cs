/*
 * Forwards each data operation for product spec custom category records to one
 * DAL.ProductSpecCustomCategory object fixed at construction. On top of that it adds three things:
 * an add-or-update Save, row-to-model mapping in DataTableToList, and paging assembly in
 * GetPageData. Reads come back from dal as DataTable and are turned into
 * Model.ProductSpecCustomCategory objects by DataTableToList, which GetModel(string), the
 * GetModelList overloads and GetPageData all rely on. Every public method is virtual, and Save,
 * GetModel(string), GetAllList and GetPageData call other virtual members here, so overriding one
 * member can change several others.
 */
using System;
using System.Data; 
using System.Collections.Generic; 
using System.Data.SqlClient; 
using BraveRel.DAL; 

namespace BraveRel.BLL
{
    /// <summary>
    /// 商品组合规格小类
    /// </summary>
    public class ProductSpecCustomCategory
     {
        /// <summary>
        /// The one data-access object every call goes through. It is readonly, so the constructor
        /// picks it once and it is never swapped.
        /// </summary>
        private readonly BraveRel.DAL.ProductSpecCustomCategory dal;
        /// <summary>
        /// Uses the data-access object's parameterless constructor, which leaves the choice of
        /// database to it.
        /// </summary>
        public ProductSpecCustomCategory()
        {
            dal = new BraveRel.DAL.ProductSpecCustomCategory();
        }

        /// <summary>
        /// Hands dbName to the data-access object, so every call made through this instance targets
        /// that database.
        /// </summary>
        public ProductSpecCustomCategory(string dbName)
        {
            dal = new BraveRel.DAL.ProductSpecCustomCategory(dbName);
        }
        #region  BasicMethod

        /// <summary>
        /// Checks by primary key. A null tran, the default, lets dal run the query outside any
        /// transaction.
        /// </summary>
        public virtual  bool Exists(long Id, SqlTransaction tran = null)
        {
            return dal.Exists(Id, tran);
        }
        
        /// <summary>
        /// The where text goes to dal unchanged. This form has no transaction overload, so it
        /// cannot see uncommitted rows of another open transaction.
        /// </summary>
        public virtual  bool Exists(string where)
        {
            return dal.Exists(where);
        }
        
        /// <summary>
        /// Calls Save with a null transaction, so both the existence check and the following Add or
        /// Update get null.
        /// </summary>
        public virtual  bool Save(BraveRel.Model.ProductSpecCustomCategory model)
        {
            return Save(model, null);
        }
        
		public virtual  bool Save(BraveRel.Model.ProductSpecCustomCategory model,SqlTransaction tran)
		{
            // The existence check is given tran too, so it sees rows written earlier in that
            // transaction. An Id with no row goes to Add and an existing Id goes to Update.
            if (Exists(model.Id, tran))
            {
                return Update(model, tran);
            }
            else
            {
                return Add(model, tran);
            }
        }

        public virtual bool Add(BraveRel.Model.ProductSpecCustomCategory model)
        {
            return dal.Add(model);
        }
        
        public virtual  bool Add(BraveRel.Model.ProductSpecCustomCategory model,SqlTransaction tran)
        { 
            return dal.Add(model, tran);
        }
        
        public virtual  bool Update(BraveRel.Model.ProductSpecCustomCategory model)
        { 
            return dal.Update(model);
        }
        
        public virtual  bool Update(BraveRel.Model.ProductSpecCustomCategory model,SqlTransaction tran)
        {
            return dal.Update(model, tran);
        }
        
        /// <summary>
        /// Both setAttSql and where are passed to dal unchanged as text. The result is dal's bool
        /// as is.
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
        /// ids is a single string handed to dal as is, so its format is whatever dal expects.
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
        /// Returns dal's int count, unlike Delete and DeleteList, which return bool.
        /// </summary>
        public virtual  int DeleteByWhere(string where)
        {
            return dal.DeleteByWhere(where);
        }
        
        public virtual  int DeleteByWhere(string where, SqlTransaction tran)
        {
            return dal.DeleteByWhere(where, tran);
        }

        /// <summary>
        /// Loads by key straight from dal without going through DataTableToList, so an override of
        /// that mapper does not apply here.
        /// </summary>
        public virtual BraveRel.Model.ProductSpecCustomCategory GetModel(long Id)
        {

            return dal.GetModel(Id);
        }
        
        /// <summary>
        /// Runs the full list query and keeps only the first model, or returns null when nothing
        /// matches. Every matching row is loaded and mapped before the extras are dropped, so a
        /// broad filter costs as much as GetModelList.
        /// </summary>
        public virtual BraveRel.Model.ProductSpecCustomCategory GetModel(string strWhere)
        {
            List<BraveRel.Model.ProductSpecCustomCategory> modelList = GetModelList(strWhere);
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
        /// Passes "" to dal as the filter. Because it calls dal directly, overriding
        /// GetList(string) does not affect it, unlike GetAllList.
        /// </summary>
        public virtual List<BraveRel.Model.ProductSpecCustomCategory> GetModelList()
        {
            DataTable dt = dal.GetList("");
            return DataTableToList(dt);
        }
        
        public virtual List<BraveRel.Model.ProductSpecCustomCategory> GetModelList(string strWhere)
        {
            DataTable dt = dal.GetList(strWhere);
             
            return DataTableToList(dt);
        }
        
        /// <summary>
        /// fileNames chooses columns, but DataTableToList reads Id, ManufacturersId, CustomerId,
        /// Name, Parent, LevelNum, OrderIndex, IsAgency and Release by name. If any of them is left
        /// out, the DataRow indexer throws ArgumentException.
        /// </summary>
        public virtual List<BraveRel.Model.ProductSpecCustomCategory> GetModelList(int top, string fileNames, string strWhere, string orderBy)
        {
            DataTable dt = dal.GetList(top, fileNames, strWhere, orderBy);
            return DataTableToList(dt);
        }
        
        /// <summary>
        /// Counts is set by dal and passed back as is. The list holds only the rows dal returned
        /// for the requested page.
        /// </summary>
        public virtual List<BraveRel.Model.ProductSpecCustomCategory> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            DataTable dt = dal.GetList(strWhere,  orderBy,  pageSize,  pageIndex,  out Counts);
            return DataTableToList(dt);
        }

        /// <summary>
        /// 对象实体绑定数据
        /// </summary>
        /// <param name="dt">数据集</param>
        /// <returns></returns>
		public virtual List<BraveRel.Model.ProductSpecCustomCategory> DataTableToList(DataTable dt)
        {
            List<BraveRel.Model.ProductSpecCustomCategory> modelList = new List<BraveRel.Model.ProductSpecCustomCategory>();
            // A null table gives an empty list instead of an exception, as does a table with no
            // rows.
            if (dt == null)
            {
                return modelList;
            }
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                BraveRel.Model.ProductSpecCustomCategory model;
                for (int n = 0; n < rowsCount; n++)
                {
                    model = new BraveRel.Model.ProductSpecCustomCategory();
                    // DBNull.ToString() is "", so a null cell skips the assignment and the
                    // property keeps its default. A non-empty value that is not a number makes
                    // long.Parse throw FormatException.
                    if (dt.Rows[n]["Id"].ToString() != "")
                    {
                        model.Id = long.Parse(dt.Rows[n]["Id"].ToString());
                    }
                    if (dt.Rows[n]["ManufacturersId"].ToString() != "")
                    {
                        // Guid.Parse reads the text of the cell. A Guid cell's ToString is in a
                        // form Guid.Parse accepts, so the value round-trips.
                        model.ManufacturersId = Guid.Parse(dt.Rows[n]["ManufacturersId"].ToString());
                    }
                    if (dt.Rows[n]["CustomerId"].ToString() != "")
                    {
                        model.CustomerId = Guid.Parse(dt.Rows[n]["CustomerId"].ToString());
                    }
                    // Name is copied as text, so a null cell becomes "" rather than null.
                    model.Name = dt.Rows[n]["Name"].ToString();
                    if (dt.Rows[n]["Parent"].ToString() != "")
                    {
                        model.Parent = long.Parse(dt.Rows[n]["Parent"].ToString());
                    }
                    if (dt.Rows[n]["LevelNum"].ToString() != "")
                    {
                        model.LevelNum = int.Parse(dt.Rows[n]["LevelNum"].ToString());
                    }
                    if (dt.Rows[n]["OrderIndex"].ToString() != "")
                    {
                        model.OrderIndex = int.Parse(dt.Rows[n]["OrderIndex"].ToString());
                    }
                    if (dt.Rows[n]["IsAgency"].ToString() != "")
                    {
                        // A cell counts as true when its text is "1" or, ignoring case, "true". A
                        // Boolean cell gives "True", which lowercases to match. Any other
                        // non-empty text, such as "0" or "False", sets false.
                        if ((dt.Rows[n]["IsAgency"].ToString() == "1") || (dt.Rows[n]["IsAgency"].ToString().ToLower() == "true"))
                        {
                            model.IsAgency = true;
                        }
                        else
                        {
                            model.IsAgency = false;
                        }
                    }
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
                    // A fresh model per row keeps the entries independent, and rows are added in
                    // table order.
                    modelList.Add(model);
                }
            }
            return modelList;
        }
        
        /// <summary>
        /// Goes through the virtual GetList(string) with "", so overriding that method changes this
        /// result too.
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
        /// fldName goes to dal as text. The result stays a DataTable, so its columns need not match
        /// what DataTableToList reads.
        /// </summary>
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            return dal.GetList(fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
        }

        /// <summary>
        /// Builds a new PageData. Items gets the mapped rows of one page in order, and RecordCount
        /// gets the total that dal reports through Counts. The out argument always overwrites the
        /// initial 0 of totalCount.
        /// </summary>
        public virtual BraveRel.Model.PageData<BraveRel.Model.ProductSpecCustomCategory> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            BraveRel.Model.PageData<BraveRel.Model.ProductSpecCustomCategory> pagedata = new BraveRel.Model.PageData<BraveRel.Model.ProductSpecCustomCategory>();

            int totalCount = 0;
            DataTable dt = GetList(strWhere, orderBy, pageSize, pageIndex, out totalCount);
            List<BraveRel.Model.ProductSpecCustomCategory> modelList = DataTableToList(dt);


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
