/*
 * Business logic for shop labels. A label can be deleted only when no delivery shop's ShopLabelId
 * list contains its id. The order-index lookup is passed straight to the ShopLabelDal.
 */
using BraveRel.DAL;
using BraveRel.Model;
using BraveRel.Comm;
namespace BraveRel.BLL
{
    /// <summary>
    /// 标签服务，业务逻辑类ShopLabel
    /// </summary>
    public class ShopLabelBll : ShopLabel
    {
        private BraveRel.DAL.ShopLabelDal _dal;
        private DeliverShopInfoBll deliverShopInfoBll;
        private string _dbname = string.Empty;
        public ShopLabelBll()
        {
            _dal = new BraveRel.DAL.ShopLabelDal();
        }
        public ShopLabelBll(string dbkey)
            : base(dbkey)
        {
            _dbname = dbkey;
            _dal = new BraveRel.DAL.ShopLabelDal(_dbname);
        }

        /// <summary>
        /// 排序索引获取
        /// </summary>
        /// <param name="wheres"></param>
        /// <returns></returns>
        public int GetOrderIndexMax(string wheres)
        {
            return _dal.GetOrderIndexMax(wheres);
        }

        /// <summary>
        /// 删除标签
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public ReturnData CheckAndDelete(long id)
        {
            // A new DeliverShopInfoBll is created on each call, using the same database key.
            deliverShopInfoBll = new DeliverShopInfoBll(_dbname);
            ReturnData rd = new ReturnData();
            // This uses the same comma-wrapping match as category deletion, so id 5 matches "2,5"
            // but not "25". Here the column is concatenated without a CAST.
            bool bols = deliverShopInfoBll.Exists(string.Format("(',' + [ShopLabelId] + ',') LIKE '%,{0},%'", id));
            if (bols)
            {
                rd.Message = "该标签正在使用，不能删除";
                return rd;
            }
            // Delete is reached only after the usage check finds no shop. When it fails, a retry
            // message is set.
            rd.Result = _dal.Delete(id);
            if (!rd.Result)
            {
                rd.Message = "删除失败，刷新重试";
            }
            return rd;
        }
    }
}
