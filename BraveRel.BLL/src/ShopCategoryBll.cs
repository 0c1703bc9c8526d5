/*
 * Business logic for shop categories. Listed categories are labelled with the names of the
 * top-level product categories they reference. Deletion is refused while any delivery shop still
 * references the category. Helper Bll objects are created per call with the same database key as
 * the DAL.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BraveRel.DAL;
using BraveRel.Model;
using BraveRel.Comm;
namespace BraveRel.BLL
{
    /// <summary>
    /// 店铺分类，业务逻辑类ShopCategory
    /// </summary>
    public class ShopCategoryBll : ShopCategory
    {
        private BraveRel.DAL.ShopCategoryDal _dal;
        private ProductCategoryDataBll proCategoryBll;
        private DeliverShopInfoBll deliverShopInfoBll;
        private string _dbname = string.Empty;
        public ShopCategoryBll()
        {
            _dal = new BraveRel.DAL.ShopCategoryDal();
        }
        public ShopCategoryBll(string dbkey) : base(dbkey)
        {
            _dbname = dbkey;
            _dal = new BraveRel.DAL.ShopCategoryDal(_dbname);
        }

        /// <summary>
        /// 店铺分类获取最大索引
        /// </summary>
        /// <param name="wheres"></param>
        /// <returns></returns>
        public int GetOrderIndexMax(string wheres)
        {
            return _dal.GetOrderIndexMax(wheres);
        }

        /// <summary>
        /// 查询列表
        /// </summary>
        /// <param name="where"></param>
        /// <returns></returns>
        public List<BraveRel.Model.ShopCategory> GetCategoryList(string where)
        {
            // A new ProductCategoryDataBll is created on each call, using this object's database
            // key.
            proCategoryBll = new ProductCategoryDataBll(_dbname);
            var lpd = new List<BraveRel.Model.ProductCategoryData>();
            var list = GetModelList(where);
            // Top-level product categories are only loaded when there is at least one shop
            // category to label. An empty list is returned as it is.
            if (list.Count > 0)
            {
                lpd = proCategoryBll.GetModelList("Parent=0");
                foreach (var item in list)
                {
                    // An empty or null ProductCategoryId is shown as 全部.
                    if (string.IsNullOrEmpty(item.ProductCategoryId))
                    {
                        item.ProductCategoryName = "全部";
                    }
                    else
                    {
                        // ProductCategoryId is a comma-separated id list. For example, "3,7"
                        // checked against top-level categories 3=Food and 7=Drink gives
                        // "Food,Drink", in the order of lpd. Ids that are not among the top-level
                        // categories are dropped.
                        item.ProductCategoryName = string.Join(",", lpd.Where(t => item.ProductCategoryId.Split(',').Contains(t.IdStr)).Select(t => t.Name));
                    }
                }
            }

            return list;
        }

        /// <summary>
        /// 删除店铺分类
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public ReturnData CheckAndDelete(long id)
        {
            deliverShopInfoBll = new DeliverShopInfoBll(_dbname);
            ReturnData rd = new ReturnData();
            // Wrapping the stored id list in commas lets LIKE '%,5,%' match 5 in "5", "1,5" or
            // "5,9" but not in "15".
            bool bols = deliverShopInfoBll.Exists(string.Format("(',' + CAST([ShopCategoryId] AS NVARCHAR(MAX)) + ',') LIKE '%,{0},%'", id));
            if (bols)
            {
                rd.Message = "该分类正在使用，不能删除";
                return rd;
            }
            // Delete runs only when no shop uses the id. A false result gets a retry message.
            rd.Result = _dal.Delete(id);
            if (!rd.Result)
            {
                rd.Message = "删除失败，刷新重试";
            }
            return rd;
        }
    }
}
