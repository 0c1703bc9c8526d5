/*
 * Provides data access for product spec custom categories and their spec data items, extending the
 * generated category class with view queries, max sort-index lookups and multi-table operations.
 * Each write method opens its own SqlConnection and transaction and passes that transaction to the
 * base methods and to helper DAL objects built from the same database key. Failures are passed to
 * ExceptionHandler and reported as false or null rather than thrown. The field specCustomDataDal
 * is recreated at the start of each method that uses it.
 */
using System;
using System.Collections.Generic;
using System.Text;
using BraveRel.Comm;
using BraveRel.Model;

namespace BraveRel.DAL
{
    /// <summary>
    /// 商品规格分类（扩展）数据访问类
    /// </summary>
    public class ProductSpecCustomCategoryDal : ProductSpecCustomCategory
    {
        /// <summary>
        /// 数据库实例对象，当做为租户时会用到
        /// </summary>
        private string _dbName;
        /// <summary>
        /// 商品规格项（扩展属性）数据访问对象
        /// </summary>
        private ProductSpecCustomData specCustomDataDal;

        /// <summary>
        /// 构造函数
        /// </summary>
        public ProductSpecCustomCategoryDal():base(){}

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dbkey">数据库的Key，用于指向指定数据库的连接对象</param>
        public ProductSpecCustomCategoryDal(string dbkey)
            : base(dbkey)
        {
            // Keeps the key so the helper DAL objects created later (spec data, spec names,
            // shopping cart) target the same database. With the parameterless constructor it stays
            // null, and those helpers receive null.
            _dbName = dbkey;
        }

        /// <summary>
        /// 获取排序最大值
        /// </summary>
        /// <param name="wheres">查询条件</param>
        /// <returns></returns>
        public int GetOrderIndexMax(string wheres)
        {
            // Delegates to the base GetIntMax over the OrderIndex column of
            // ProductSpecCustomCategory, filtered by the raw condition text in wheres.
            return GetIntMax("ProductSpecCustomCategory", "OrderIndex", wheres);
        }

        /// <summary>
        /// 获取扩展属性列表（联合视图）
        /// </summary>
        /// <param name="strWhere">查询条件</param>
        /// <param name="strOrder">排序方式</param>
        /// <returns>扩展属性列表（联合视图）</returns>
        public System.Data.DataTable GetListFromView(string strWhere, string strOrder)
        {
            // Any failure, including a query error, is handled here, so callers get null instead
            // of an exception and must check for it.
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("SELECT * ");
                strSql.Append(" FROM View_ProductSpecCustom");
                if (!string.IsNullOrEmpty(strWhere))
                {
                    // The condition is appended as raw SQL text, so it must be a complete, valid
                    // predicate over the view's columns.
                    strSql.Append(" WHERE " + strWhere);
                }
                if (!string.IsNullOrEmpty(strOrder))
                {
                    strSql.Append(" Order By " + strOrder);
                }
                // Only the first result table is returned.
                return Query(strSql.ToString()).Tables[0];
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return null;
            }
        }

        /// <summary>
        /// 同时删除分类包含的属性
        /// </summary>
        /// <param name="categoryId"></param>
        /// <returns></returns>
        public bool DeleteCategory(long categoryId,bool isAgency)
        {
            bool success = false;
            using (System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(ConnectionString))
            {
                conn.Open();
                using (System.Data.SqlClient.SqlTransaction trans = conn.BeginTransaction())
                {
                    try
                    {
                        // The condition covers the category itself and its direct children (Parent
                        // equal to the id). It reaches only one level below that category.
                        specCustomDataDal = new ProductSpecCustomData(_dbName);
                        string strWhere = string.Format("CategoryId IN (Select Id From ProductSpecCustomCategory WHERE Id={0} OR Parent={0})", categoryId);
                        string wherel=string.Format("Id={0} OR Parent={0}",categoryId);

                        // Spec data is deleted before the categories because its condition selects
                        // category ids through a subquery on ProductSpecCustomCategory. If the
                        // categories were removed first, the subquery would match nothing. For
                        // categoryId 5 the condition becomes "CategoryId IN (Select Id From
                        // ProductSpecCustomCategory WHERE Id=5 OR Parent=5)".
                        specCustomDataDal.DeleteByWhere(strWhere, trans);
                        DeleteByWhere(wherel,trans);
                        trans.Commit();
                        success = true;
                    }
                    catch (Exception ex)
                    {
                        ExceptionHandler.HandleException(ex);
                        trans.Rollback();
                    }
                }
            }
            return success;
        }

        /// <summary>
        /// 操作规格定义排序号
        /// </summary>
        /// <param name="id">当前规格定义实体Id</param>
        /// <param name="otherId">目标规格定义实体Id</param>
        /// <param name="isAsc">true顺序排序，false倒序排序</param>
        /// <returns>操作成功返回true，其它返回false</returns>
        public bool ModifiySort(long id, long otherId,string datatype ,bool isAsc)
        {
            // Stays false unless a commit is reached. This includes a datatype other than "1" or
            // "2", or either id not being found; the transaction is then disposed without commit.
            bool success = false;
            using (System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(ConnectionString))
            {

                conn.Open();
                using (System.Data.SqlClient.SqlTransaction trans = conn.BeginTransaction())
                {
                    try
                    {
                        int orderIndex = 0;
                        // A datatype of "1" swaps the order of two categories, and "2" swaps the
                        // order of two spec data items.
                        if (datatype == "1")
                        {
                            Model.ProductSpecCustomCategory model = GetModel(id);
                            Model.ProductSpecCustomCategory otherModel = GetModel(otherId);
                            if (model != null && otherModel != null)
                            {
                                //排序号对调
                                orderIndex = model.OrderIndex;
                                // Swaps the two sort numbers. For example, OrderIndex 3 and 7
                                // become 7 and 3.
                                model.OrderIndex = otherModel.OrderIndex;
                                otherModel.OrderIndex = orderIndex;

                                //更新当前分类
                                if (!Update(model, trans))
                                {
                                    // Both updates share one transaction, so a failed second
                                    // update also undoes the first. Returning from inside the
                                    // using blocks still closes the connection.
                                    trans.Rollback();
                                    return false;
                                }
                                //更新目标分类
                                if (!Update(otherModel, trans))
                                {
                                    trans.Rollback();
                                    return false;
                                }
                                trans.Commit();
                                success = true;
                            }                           
                        }else if(datatype=="2")
                        {
                            specCustomDataDal = new ProductSpecCustomData(_dbName);
                            // The same id pair is looked up as spec data items rather than
                            // categories.
                            Model.ProductSpecCustomData specData = specCustomDataDal.GetModel(id);
                            Model.ProductSpecCustomData otherSpecData = specCustomDataDal.GetModel(otherId);

                            if (specData != null && otherSpecData != null)
                            {
                                //排序号对调
                                orderIndex = specData.OrderIndex;
                                specData.OrderIndex = otherSpecData.OrderIndex;
                                otherSpecData.OrderIndex = orderIndex;
                                //更新当前规格定义实体
                                if (!specCustomDataDal.Update(specData, trans))
                                {
                                    trans.Rollback();
                                    return false;
                                }
                                //更新目标规格定义实体
                                if (!specCustomDataDal.Update(otherSpecData, trans))
                                {
                                    trans.Rollback();
                                    return false;
                                }
                                trans.Commit();
                                success = true;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        ExceptionHandler.HandleException(ex);
                        trans.Rollback();
                    }
                }
            }
            return success;
        }

        /// <summary>
        /// 复制规格属性分类
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public bool CopyCategory(Model.ProductSpecCustomCategory model, System.Collections.Generic.List<Model.ProductSpecCustomData> specList)
        {
            bool success = false;
            using (System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(ConnectionString))
            {
                conn.Open();
                using (System.Data.SqlClient.SqlTransaction trans = conn.BeginTransaction())
                {
                    try
                    {
                        specCustomDataDal = new ProductSpecCustomData(_dbName);
                        // The category row is inserted first, then each spec item, all in one
                        // transaction. Any failed Add rolls back everything, including the
                        // category. If specList is empty, only the category is added and the
                        // result is true.
                        if(!Add(model, trans))
                        {
                            trans.Rollback();
                            return false;
                        }
                        foreach (Model.ProductSpecCustomData item in specList)
                        {
                            if (!specCustomDataDal.Add(item, trans))
                            {
                                trans.Rollback();
                                return false;
                            }
                        }

                        trans.Commit();
                        success = true;
                    }
                    catch (Exception ex)
                    {
                        ExceptionHandler.HandleException(ex);
                        trans.Rollback();
                    }
                }
            }
            return success;
        }

        /// <summary>
        /// 获取排序最大值
        /// </summary>
        /// <param name="wheres">查询条件</param>
        /// <returns></returns>
        public int GetOrderIndexMaxData(string wheres)
        {
            // Same lookup as GetOrderIndexMax, but over ProductSpecCustomData.OrderIndex.
            return GetIntMax("ProductSpecCustomData", "OrderIndex", wheres);
        }

        /// <summary>
        /// 删除规格定义属性
        /// </summary>
        /// <param name="specId"></param>
        /// <returns></returns>
        public bool DeleteSpecData(long specId)
        {
            bool success = false;
            using (System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(ConnectionString))
            {
                conn.Open();
                using (System.Data.SqlClient.SqlTransaction trans = conn.BeginTransaction())
                {

                    try
                    {
                        // Removes one spec item and its references in a single transaction: the
                        // item row, shopping cart rows that use it, and its id inside spec-name id
                        // lists.
                        specCustomDataDal = new ProductSpecCustomData(_dbName);
                        //商品规格定义
                        ProductSpecName specNameDal = new ProductSpecName(_dbName);

                        ShoppingCartData shoppingCartDal = new ShoppingCartData(_dbName);
                        specCustomDataDal.Delete(specId,trans);
                        // CustomSpecs is wrapped in commas so the last entry also ends with a
                        // comma. For specId 12, the pattern '%:12,%' matches a stored value ending
                        // in "3:12", since it becomes ",3:12,".
                        shoppingCartDal.DeleteByWhere(string.Format("','+CustomSpecs+',' Like '%:{0},%'", specId), trans);
                        // Removes the id from a comma-separated list. For example, "4,12,9"
                        // becomes ",4,12,9,", then ",4,9," after replacing ",12,", and SUBSTRING
                        // from 2 with length LEN-2 gives "4,9". Rows whose list is exactly the id
                        // are excluded: for them the replace leaves ",", and LEN-2 would be -1.
                        // Only rows with IsAllowCustom=1 are changed.
                        specNameDal.Update(string.Format("CustomSpecId=SUBSTRING(Replace(','+CustomSpecId+',',',{0},',','),2,LEN(Replace(','+CustomSpecId+',',',{0},',','))-2)", specId), string.Format("IsAllowCustom=1 AND CustomSpecId<>'{0}'", specId), trans);
                        trans.Commit();
                        success = true;
                    }
                    catch (Exception ex)
                    {
                        ExceptionHandler.HandleException(ex);
                        trans.Rollback();
                    }
                }
            }
            return success;
        }

    }
}
