/*
 * Business layer for competing-goods brands. It delegates storage to a CompetingGoodsBrandDal
 * built with the same database name that is passed to the base class. It adds a brand together
 * with per-customer MultiLevelBrand rows, and it refuses deletion while released
 * CompetingGoodsRecords refer to the brand. Sort and ordering calls go straight to the DAL.
 */
using System.Collections.Generic;
using BraveRel.Model;
using BraveRel.DAL;
using BraveRel.Comm;
using BraveRel.Model.Enum;

namespace BraveRel.BLL
{
    public class CompetingGoodsBrandBll : CompetingGoodsBrand
    {
        private string _dbName;
        private CompetingGoodsBrandDal brandDal;
        public CompetingGoodsBrandBll()
        {
            _dbName = "";
            brandDal = new CompetingGoodsBrandDal();
        }
        public CompetingGoodsBrandBll(string dbName)
            : base(dbName)
        {
            _dbName = dbName;
            brandDal = new CompetingGoodsBrandDal(dbName);
        }

        public bool UpdateSort(long id)
        {
            return  brandDal.UpdateSort(id);
        }

        /// <summary>
        /// 添加带多级权限 
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public bool AddWithMultiLevel(BraveRel.Model.CompetingGoodsBrand item, List<Model.CustomerData> agencyList)
        {
            // Each agent in agencyList gets one row: a fresh id, a link to the brand through
            // ManuBrandId, OrderIndex 0, and Release true. An empty list gives no agent rows.
            List<Model.MultiLevelBrand> list = new List<Model.MultiLevelBrand>();
            for (int i = 0; i < agencyList.Count; i++)
            {
                Model.MultiLevelBrand info = new Model.MultiLevelBrand()
                {
                    Id = GetRandomId.CreateModelId(),
                    ManuBrandId = item.Id,
                    CustomerId = agencyList[i].Id,
                    OrderIndex = 0,
                    Release = true
                };
                list.Add(info);
            }
            if (item.IsAgency)
            {
                //厂商自己不要生成权限,一般生成了权限也不会使用，为了和 CommodityBrandBll 保持一致还是添加了
                Model.MultiLevelBrand curInfo = new Model.MultiLevelBrand()
                {
                    Id = GetRandomId.CreateModelId(),
                    ManuBrandId = item.Id,
                    CustomerId = item.CustomerId,
                    OrderIndex = 0,
                    Release = true
                };
                list.Add(curInfo);
            }
            // Brand and rows are handed to the DAL in one call, and its result is returned.
            return brandDal.AddWithMultiLevel(item, list);
        }

        /// <summary>
        /// 检查是否可以删除
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public ReturnData CheckAndDelete(long id)
        {
            CompetingGoodsRecords recordDal = new CompetingGoodsRecords(_dbName);
            ReturnData rs = new ReturnData();
            // Only released records using this brand block deletion. Result is set true only when
            // DeleteWithMultiLevel succeeds; otherwise Message asks the user to refresh and retry.
            if (recordDal.Exists(string.Format("[BrandId]={0} AND [Release]=1", id)))
            {
                rs.Message = "该品牌正在使用，不能删除";
                return rs;
            }
            else
            {
                if (brandDal.DeleteWithMultiLevel(id))
                {
                    rs.Result = true;
                }
                else
                {
                    rs.Message = "删除失败，刷新重试";
                }
            }
            return rs;
        }

        /// <summary>
        /// 商品管理的查询条件，返回序排最大值
        /// </summary>
        /// <param name="wheres"></param>
        /// <returns></returns>
        public int GetOrderIndexMax(string wheres)
        {
            // wheres is passed to the DAL unchanged, so callers supply the whole condition text.
            return brandDal.GetOrderIndexMax(wheres);
        }
    }
}
