/*
 * Handles the ordering of a customer's product categories, with each constructor creating the
 * category data-access object on the default or named database. UpdateSort first gathers the ids
 * of every category on the same level as the given one, through a ProductCategoryDataBll opened on
 * the stored database name. It then hands those ids to the data-access UpdateSort. ModifiedSort
 * and ChangeSort pass their arguments straight through.
 */
using System.Linq;
using System.Text;
using BraveRel.DAL;
using BraveRel.Model;
using System;
using System.Data.SqlClient;
using BraveRel.Comm;
using BraveRel.Model.Enum;


namespace BraveRel.BLL
{
    /// <summary>
    /// 多级分销商品分类系统分类BLL
    /// </summary>
    public class MultiLevelCategoryBll : MultiLevelProductCategory
    {
        private string _dbName = "";
        private readonly MultiLevelCategoryDal mlCategoryDal;
        private ProductCategoryDataBll categoryBll;
        public MultiLevelCategoryBll() : base()
        {
            this.mlCategoryDal = new MultiLevelCategoryDal();
        }
        public MultiLevelCategoryBll(string dbName) : base(dbName)
        {
            _dbName = dbName;
            this.mlCategoryDal = new MultiLevelCategoryDal(dbName);
        }

        /// <summary>
        /// 更新排序
        /// </summary>
        /// <param name="manuCategoryId">厂家商品系统分类ID</param>
        /// <param name="customerId">客户ID</param>
        /// <returns></returns>
        public bool UpdateSort(long manuCategoryId, Guid customerId)
        {
            categoryBll = new ProductCategoryDataBll(_dbName);

            StringBuilder ids = new StringBuilder();
            // The subquery picks the LevelNum of the row whose Id is manuCategoryId, so the list
            // holds that category and its same-level siblings; if no row has that Id, the
            // comparison is with NULL and the list is empty.
            var cats = categoryBll.GetModelList(string.Format("[LevelNum]=(SELECT [LevelNum] FROM [productCategoryData] WHERE [Id]={0})", manuCategoryId));
            // Joins the ids with commas and no trailing comma; for example ids 3, 7 and 9 give
            // "3,7,9", and an empty list gives an empty string.
            for (int i = 0; i < cats.Count(); i++)
            {
                ids.Append(cats[i].Id);
                if (i < cats.Count() - 1)
                {
                    ids.Append(",");
                }
            }

            return mlCategoryDal.UpdateSort(manuCategoryId, customerId, ids.ToString());
        }

        /// <summary>
        /// 分类上下移动
        /// </summary>
        /// <param name="id">记录ID</param>
        /// <param name="isAsc">是升序还是降序</param>
        /// <param name="quarazoDataId">公司ID</param>
        /// <returns></returns>
        public bool ModifiedSort(long id, bool isAsc, Guid quarazoDataId)
        {
            return mlCategoryDal.ModifiedSort(id, isAsc, quarazoDataId);
        }
        /// <summary>
        /// 交换排序
        /// </summary>
        /// <param name="id"></param>
        /// <param name="changeId"></param>
        /// <param name="quarazoDataId"></param>
        /// <returns></returns>
        public bool ChangeSort(long id, long changeId, Guid quarazoDataId)
        {
            // Both ids are passed to the Dal, which does the swap within quarazoDataId.
            return mlCategoryDal.ChangeSort(id, changeId, quarazoDataId);
        }

    }
}
