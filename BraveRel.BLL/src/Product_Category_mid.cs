/*
 * Business-layer wrapper for the table that links products to categories, where one link is
 * identified by the pair ProductId and CategoryId. A single readonly data-access object, made by
 * either constructor, takes nearly every call unchanged. The methods that add logic are Save,
 * which checks existence before choosing Update or Add, GetModel by condition, and the list and
 * page methods, which turn the data layer's DataTable into model objects through DataTableToList.
 * Overloads that take a SqlTransaction pass it down, so a caller can group several writes into one
 * transaction.
 */
using System.Data;
using System.Collections.Generic;
using BraveRel.Model;
using System.Data.SqlClient;
namespace BraveRel.BLL
{
	/// <summary>
	/// 商品目录关系表
	///商务逻辑层
	/// </summary>
	public class Product_Category_mid
	{
		//数据访问层对象
		private readonly BraveRel.DAL.Product_Category_mid dal;
		/// <summary>
		/// 构造方法
		/// </summary>
		public Product_Category_mid()
		{
			//实例化数据访问层对象
			dal = new BraveRel.DAL.Product_Category_mid();
		}
		
		/// <summary>
		/// Passes dbName to the data-access constructor instead of using its default; because the
		/// field is readonly, the instance stays bound to that one data-access object for its whole
		/// life.
		/// </summary>
		public Product_Category_mid(string dbName)
		{
			//实例化数据访问层对象
			dal = new BraveRel.DAL.Product_Category_mid(dbName);
		}

		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
	    public virtual bool Exists(long ProductId,long CategoryId, SqlTransaction tran = null)
		{
			// Both key parts are required; tran defaults to null, and Save passes its own tran
			// here so the check runs in the same transaction as the write that follows it.
			return dal.Exists(ProductId,CategoryId, tran);
		}

		/// <summary>
		/// 是否存在该记录
		/// </summary>
        public virtual bool Exists(string where)
        {
            // The condition text is forwarded unchanged; unlike the key overload, this one has no
            // transaction parameter.
            return dal.Exists(where);

        }

        /// <summary>
        /// 增加一条数据、已有则修改
        /// </summary>
        public virtual bool Save(BraveRel.Model.Product_Category_mid model)
        {
            // Forwards with a null transaction; since the two-argument Save is virtual, overriding
            // it changes this overload as well.
            return this.Save(model, null);
        }

        /// <summary>
        /// 增加一条数据、已有则修改
        /// </summary>
        public virtual bool Save(BraveRel.Model.Product_Category_mid model, SqlTransaction tran)
        {
            // A product-category link has no Id of its own, so the pair ProductId and CategoryId
            // decides between update and insert. The existence check is given tran too, so it sees
            // rows written earlier in that transaction.
            if (Exists(model.ProductId,model.CategoryId, tran))
            {
                // Called through this, so subclass overrides of Update and Add are honoured; the
                // bool returned is whatever the chosen method returns.
                return this.Update(model, tran);
            }
            else
            {
                return this.Add(model, tran);
            }
        }

        /// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.Product_Category_mid model)
		{
			// Save never reaches this overload; it always calls the two-argument Add, even when
			// the transaction is null.
			return dal.Add(model);
		}
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.Product_Category_mid model, SqlTransaction tran)
        {
            return dal.Add(model, tran);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.Product_Category_mid model)
        {
            return dal.Update(model);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.Product_Category_mid model, SqlTransaction tran)
        {
            return dal.Update(model, tran);
        }

        /// <summary>
        /// 更新数据,自行指定条件
        /// </summary>
        public virtual bool Update(string setAttSql, string where)
        {
            // setAttSql and where are passed through as text; this class builds no SQL itself.
            return dal.Update(setAttSql, where);
        }
        /// <summary>
        /// 更新数据,自行指定条件
        /// </summary>
        public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
        {
            return dal.Update(setAttSql, where, tran);
        }


        /// <summary>
        /// 删除一条数据
        /// </summary>
        public virtual bool Delete(long ProductId, long CategoryId)
		{
			
			// Like Exists, deletion needs both ProductId and CategoryId to pick out a single link.
			return dal.Delete(ProductId,CategoryId);
		}
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public virtual bool Delete(long ProductId, long CategoryId, SqlTransaction tran)
        {

            return dal.Delete(ProductId, CategoryId,tran);
        }
		/// <summary>
		/// 批量删除数据
		/// </summary>
		public virtual bool DeleteList(string ids)
		{
			// ids is a single string handed over unchanged; how it is split is left to the data
			// layer.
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
        /// 批量删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where)
        {
            // Returns the data layer's int rather than a bool, unlike Delete and DeleteList.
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
        public virtual BraveRel.Model.Product_Category_mid GetModel(long ProductId, long CategoryId)
		{
			// Looks up by the full key pair; the result for no match is whatever the data layer
			// returns.
			return dal.GetModel(ProductId,CategoryId);
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
        public virtual BraveRel.Model.Product_Category_mid GetModel(string strWhere)
        {
            // Goes through GetModelList, so every matching row is read and converted before all
            // but one are dropped.
            List<BraveRel.Model.Product_Category_mid> ls = GetModelList(strWhere);
            if (ls.Count > 0)
            {
                // The first row in the order the data layer returned them; any further matches are
                // ignored.
                return ls[0];
            }
            else
            {
                // No match yields null rather than an exception, so callers must test the result.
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
        /// 获得前几行数据
        /// </summary>
        public virtual DataTable GetList(int top, string fileNames, string strWhere, string orderBy)
        {
            return dal.GetList(top, fileNames, strWhere, orderBy);
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.Product_Category_mid> GetModelList() {
            // Calls dal.GetList directly rather than the virtual GetList(string), so overriding
            // that method does not change this one.
            DataTable dt = dal.GetList("");
            return DataTableToList(dt);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<BraveRel.Model.Product_Category_mid> GetModelList(string strWhere)
        {
            DataTable dt = dal.GetList(strWhere);
            return DataTableToList(dt);
        }

        /// <summary>
        /// 获得前几行数据
        /// </summary>
        public virtual List<BraveRel.Model.Product_Category_mid> GetModelList(int top, string fileNames, string strWhere, string orderBy)
        {
            DataTable dt = dal.GetList(top, fileNames, strWhere, orderBy);
            return DataTableToList(dt);
        }

        /// <summary>
        /// 获得分页数据列表
        /// </summary>
        public virtual List<BraveRel.Model.Product_Category_mid> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            return DataTableToList(dt);
        }

        /// <summary>
        /// 将DataTable转成List
        /// </summary>
        public virtual List<BraveRel.Model.Product_Category_mid> DataTableToList(DataTable dt)
        {
            // Created before any rows are read, so an empty table gives an empty list, never null.
            List<BraveRel.Model.Product_Category_mid> modelList = new List<BraveRel.Model.Product_Category_mid>();
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                BraveRel.Model.Product_Category_mid model;
                for (int n = 0; n < rowsCount; n++)
                {
                    // A fresh instance on each pass, so the list never holds the same object
                    // twice.
                    model = new BraveRel.Model.Product_Category_mid();
                    // A DBNull cell's ToString() is empty, so a null column leaves the model's
                    // default. Any other text must be a valid long: "42" gives 42, but "4.2" makes
                    // long.Parse throw FormatException.
                    if (dt.Rows[n]["ProductId"].ToString() != "")
                    {
                        model.ProductId = long.Parse(dt.Rows[n]["ProductId"].ToString());
                    }
                    // Only these two key columns are mapped; any other columns in the table are
                    // ignored.
                    if (dt.Rows[n]["CategoryId"].ToString() != "")
                    {
                        model.CategoryId = long.Parse(dt.Rows[n]["CategoryId"].ToString());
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
            // Goes through the virtual GetList(string), unlike GetModelList(), so an override of
            // that method does affect this one.
            return GetList("");
		}

		/// <shortdesc>
		/// 分页获取数据列表 
        /// </shortdesc>
        public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            return dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
        }
        /// <shortdesc>
        /// 分页获取数据列表 
        /// </shortdesc>
        public virtual DataTable GetList(string fldName,string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            return dal.GetList(fldName,strWhere, orderBy, pageSize, pageIndex, out Counts);
        }

        /// <summary>
        /// 获得分页数据
        /// </summary>
        public virtual BraveRel.Model.PageData<BraveRel.Model.Product_Category_mid> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            // Combines one page of converted rows with the count the data layer reports.
            BraveRel.Model.PageData<BraveRel.Model.Product_Category_mid> pg = new PageData<BraveRel.Model.Product_Category_mid>();
            int counts = 0;
            // Uses the virtual paged GetList, so a subclass override supplies both the rows and
            // the count.
            DataTable dt = this.GetList(strWhere, orderBy, pageSize, pageIndex,out counts);

            List<BraveRel.Model.Product_Category_mid> models = this.DataTableToList(dt);
            // Rows are copied into pg.Items in table order; Items is used as PageData creates it.
            foreach (BraveRel.Model.Product_Category_mid sup in models)
            {
                pg.Items.Add(sup);
            }
            // RecordCount comes from the out value, not from models.Count, so the two are set
            // independently.
            pg.RecordCount = counts;
            return pg;
        }

		#endregion  BasicMethod
	}
}
