/*
 * Maintains stock-in records for order products that carry custom spec selections. AddItem and
 * DeleteItem act only when the order is flagged IsCustomSpec: they load that order's non-gift
 * product rows with non-empty CustomSpecs and hand them to the DAL. For other orders they return
 * true without any database call. The stock-in, cancel and paged-view methods forward to the DAL,
 * and the view method converts its table to models.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;

namespace BraveRel.BLL
{
    /// <summary>
    /// StockInCustomSpecBll
    /// </summary>
    public class StockInCustomSpecBll : StockInCustomSpec
    {
        private string _dbName;
        private readonly BraveRel.DAL.StockInCustomSpecDal dal;
        /// <summary>
        /// Replaced on each AddItem or DeleteItem call that needs it rather than created once.
        /// </summary>
        private Order_product_mid opmBll;

        public StockInCustomSpecBll()
        {
            _dbName = "";
            dal = new BraveRel.DAL.StockInCustomSpecDal();
        }

        public StockInCustomSpecBll(string dbName)
            : base(dbName)
        {
            _dbName = dbName;
            dal = new BraveRel.DAL.StockInCustomSpecDal(_dbName);
        }

        /// <summary>
        /// 创建来源单据时生成
        /// </summary>
        public bool AddItem(BraveRel.Model.OrderData orderItem, Guid manuId)
        {
            //仅在存在选配方案产品时
            if (orderItem.IsCustomSpec)
            {
                opmBll = new Order_product_mid(_dbName);

                List<BraveRel.Model.Order_product_mid> opmList = opmBll.GetModelList(
                    string.Format("OrderId={0} AND IsGift=0 AND CustomSpecs!=''", orderItem.Id));

                return dal.AddItem(orderItem, opmList, manuId);
            }

            // An order without custom specs counts as success.
            return true;
        }

        /// <summary>
        /// 删除来源单据时删除
        /// </summary>
        public bool DeleteItem(BraveRel.Model.OrderData orderItem, int source, int flag)
        {
            if (orderItem.IsCustomSpec)
            {
                opmBll = new Order_product_mid(_dbName);

                List<BraveRel.Model.StockInCustomSpec> cusList = new List<Model.StockInCustomSpec>();

                List<BraveRel.Model.Order_product_mid> opmList = opmBll.GetModelList(
                    string.Format("OrderId={0} AND IsGift=0 AND CustomSpecs!=''", orderItem.Id));

                List<long> opmId = opmList.Select(t => t.Id).ToList();
                // The lookup of existing spec rows is skipped when no order product rows match, so
                // no query is built with an empty IN list. cusList then stays empty and is still
                // passed to the DAL.
                if (opmId.Count > 0)
                {
                    cusList = this.GetModelList(string.Format("OpmId IN ({0})", string.Join(",", opmId)));
                }

                return dal.DeleteItem(orderItem, opmList, cusList, source, flag);
            }

            return true;
        }

        /// <summary>
        /// 按仓库和产品设置出入库数量
        /// </summary>
        public bool StockIn(BraveRel.Model.StockInCustomSpec item, Guid manuId, Guid quarazoId, long productId,
            decimal qty, int state, int source = 0)
        {
            // source defaults to 0 and is passed through with the other arguments unchanged.
            return dal.StockIn(item, manuId, quarazoId, productId, qty, state, source);
        }

        /// <summary>
        /// 按仓库和产品设置出入库数量
        /// </summary>
        public bool StockInCancel(BraveRel.Model.StockInCustomSpec item, Guid manuId, Guid quarazoId,
            long productId, decimal qty, int source = 0)
        {
            return dal.StockInCancel(item, manuId, quarazoId, productId, qty, source);
        }

        /// <summary>
        /// 返回实体类列表
        /// </summary>
        public List<BraveRel.Model.StockInCustomSpec> GetListByView(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            List<BraveRel.Model.StockInCustomSpec> modelList = new List<BraveRel.Model.StockInCustomSpec>();
            DataTable dt = dal.GetListByView(strWhere, orderBy, pageSize, pageIndex, out Counts);
            // With no table from the DAL the result is an empty list; Counts still holds whatever
            // the DAL set.
            if (dt != null)
            {
                modelList = Comm.DataTableHelper.DataTableToList<BraveRel.Model.StockInCustomSpec>(dt).ToList();
            }

            return modelList;
        }
    }
}
