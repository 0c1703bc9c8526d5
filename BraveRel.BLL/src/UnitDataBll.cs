/*
 * Business layer for measurement units. Simple calls go to UnitDataDal. The AddWithMultiLevel
 * methods first build MultiLevelUnit link rows, one per agency customer plus one for the unit's
 * own customer when IsAgency is set, and then pass the unit and the links to the data layer in a
 * single call, as a normal insert or a bulk copy. CheckAndDelete refuses to delete a unit still
 * referenced by a released product, and otherwise asks the data layer to delete it with its links,
 * reporting the outcome in a ReturnData.
 */
using System.Collections.Generic;
using BraveRel.Model;
using BraveRel.DAL;
using BraveRel.Comm;

namespace BraveRel.BLL
{
    public class UnitDataBll : UnitData
    {
        private string _dbName = "";
        private UnitDataDal unitDal;
        /// <summary>
        /// Created only inside CheckAndDelete, so it is null until that method first runs.
        /// </summary>
        private ProductDataDal productDal;

        public UnitDataBll()
        {
            _dbName = "";
            unitDal = new UnitDataDal();
        }

        /// <summary>
        /// dbName goes to the base model constructor and to the unit data layer.
        /// </summary>
        public UnitDataBll(string dbName)
            : base(dbName)
        {
            _dbName = dbName;
            unitDal = new UnitDataDal(_dbName);
        }

        #region 常规

        /// <summary>
        /// Returns an empty string, not null, when no unit matches unitId.
        /// </summary>
        public string GetUnitName(long unitId)
        {
            string unitName = string.Empty;
            var model = unitDal.GetModel(unitId);
            if (model != null)
            {
                unitName = model.Name;
            }
            return unitName;
        }

        /// <summary>
        /// 更新排序
        /// </summary>
        public bool UpdateSort(long id)
        {
            return unitDal.UpdateSort(id);
        }

        #endregion

        #region 带同步代理关系默认加个人代理关系的计量单位
        /// <summary>
        /// 获取计量单位表数据列表 Where=" and Release=1  Order by [OrderIndex]  "; (视图查询：牵扯到其他的表格字段)
        /// </summary>
        /// <param name="wheres">and  ... </param>
        public List<BraveRel.Model.UnitData> GetListFromView(string wheres)
        {
            // wheres is appended by the data layer to the view query, and the rows are mapped by
            // DataTableToList.
            var dt = unitDal.GetListFromView(wheres);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 获取计量单位表数据列表 Where=" and Release=1  Order by [OrderIndex]  "; (视图查询：牵扯到其他的表格字段)
        /// </summary>
        public List<BraveRel.Model.UnitData> GetListFromView()
        {
            // Passes null as the extra condition to the view query.
            return GetListFromView(null);
        }

        /// <summary>
        /// 计量单位表插入数据 带同步代理关系  服务端乱序存储
        /// </summary>
        /// <param name="list">同步代理关系实体</param>
        public bool AddWithMultiLevel(List<BraveRel.Model.MultiLevelUnit> list)
        {
            // The unit argument is null here, and only the prepared link list is handed over.
            return unitDal.AddWithMultiLevel(null, list);
        }

        /// <summary>
        /// 计量单位表插入数据 带同步代理关系
        /// </summary>
        /// <param name="item">计量单位表实体</param>
        /// <param name="agencyList">代理关系client(list)</param>
        public bool AddWithMultiLevel(BraveRel.Model.UnitData item, List<BraveRel.Model.CustomerData> agencyList)
        {
            
            // Each agency customer gets one link with a new random Id, OrderIndex 0 and Release
            // true. Example: three agency customers with IsAgency true give four links. A null
            // agencyList throws at the foreach.
            List<BraveRel.Model.MultiLevelUnit> list = new List<BraveRel.Model.MultiLevelUnit>();//同步代理关系实体
            foreach (var c in agencyList)
            {
                BraveRel.Model.MultiLevelUnit mul = new BraveRel.Model.MultiLevelUnit()
                {
                    Id = Comm.GetRandomId.CreateModelId(),
                    ManuUnitId = item.Id,
                    CustomerId = c.Id,
                    OrderIndex = 0,
                    Release = true,
                };
                list.Add(mul);
            }
            // The unit's own CustomerId is added as one more link when IsAgency is true, with no
            // check for a duplicate already in agencyList.
            if (item.IsAgency)
            {
                BraveRel.Model.MultiLevelUnit mul = new BraveRel.Model.MultiLevelUnit()
                {
                    Id = Comm.GetRandomId.CreateModelId(),
                    ManuUnitId = item.Id,
                    CustomerId = item.CustomerId,
                    OrderIndex = 0,
                    Release = true,
                };
                list.Add(mul);
            }
            // The unit and its links go to the data layer in one call.
            return unitDal.AddWithMultiLevel(item, list);
        }

        /// <summary>
        /// 计量单位表插入数据 带同步代理关系 扩张 批量插入
        /// </summary>
        /// <param name="item">计量单位表实体</param>
        /// <param name="agencyList">代理关系client(list)</param>
        public bool AddWithMultiLevelBulkCopy(BraveRel.Model.UnitData item, List<BraveRel.Model.CustomerData> agencyList)
        {
            // Builds the same link list as AddWithMultiLevel; only the final data-layer call
            // differs.
            List<BraveRel.Model.MultiLevelUnit> list = new List<BraveRel.Model.MultiLevelUnit>();//同步代理关系实体
            foreach (var c in agencyList)
            {
                BraveRel.Model.MultiLevelUnit mul = new BraveRel.Model.MultiLevelUnit()
                {
                    Id = Comm.GetRandomId.CreateModelId(),
                    ManuUnitId = item.Id,
                    CustomerId = c.Id,
                    OrderIndex = 0,
                    Release = true,
                };
                list.Add(mul);
            }
            if (item.IsAgency)
            {
                BraveRel.Model.MultiLevelUnit mul = new BraveRel.Model.MultiLevelUnit()
                {
                    Id = Comm.GetRandomId.CreateModelId(),
                    ManuUnitId = item.Id,
                    CustomerId = item.CustomerId,
                    OrderIndex = 0,
                    Release = true,
                };
                list.Add(mul);
            }
            // Uses the data layer's bulk-copy path for the same unit and links.
            return unitDal.AddWithMultiLevelBulkCopy(item, list);
        }

        /// <summary>
        /// 检查-删除计量单位
        /// </summary>
        /// <returns></returns>
        public BraveRel.Model.ReturnData CheckAndDelete(long id)
        {
            // Created on each call with this instance's database name.
            productDal = new ProductDataDal(_dbName);

            BraveRel.Model.ReturnData bll = new BraveRel.Model.ReturnData();
            // The unit counts as in use if any released product references it in UnitId, Unit1Id
            // or Unit2Id. id is a long, so it is formatted as plain digits.
            if (productDal.Exists(string.Format(
                "([UnitId]={0} OR [Unit1Id]={0} OR [Unit2Id]={0}) AND [Release]=1", id)))
            {
                // Returns early with only a message, so no delete is tried.
                bll.Message = "该计量单位正在使用，不能删除";
                return bll;
            }
            // Result is set to true only when the data layer reports a successful delete.
            // Otherwise a retry message is returned.
            if (unitDal.DeleteWithMultiLevel(id))
            {
                bll.Result = true;
            }
            else
            {
                bll.Message = "删除失败，刷新重试";
            }
            return bll;
        }

        /// <summary>
        /// 获取排序最大值
        /// </summary>
        public int GetOrderIndexMax(string wheres)
        {
            // wheres is passed through unchanged, and the maximum comes back as an int.
            return unitDal.GetOrderIndexMax(wheres);
        }
        #endregion
    }
}
