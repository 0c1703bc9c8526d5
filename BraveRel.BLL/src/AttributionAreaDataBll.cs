/*
 * Business layer for attribution areas that form a tree through each row's Parent Id, with
 * customers pointing at an area through attributionAreaId. Area Ids are matched across
 * manufacturers by name, and subtrees are gathered by recursive walks over a list loaded once per
 * call. Deletion takes an area or several areas together with all their descendants, refuses if
 * any released customer references any of them, and otherwise deletes the whole Id set in a single
 * data-layer call. Customer checks and moves use the database key kept in _dbName.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using BraveRel.DAL;
using BraveRel.Model;

namespace BraveRel.BLL
{
    /// <summary>
    /// 所属区域
    /// </summary>
    public class AttributionAreaDataBll : AttributionAreaData
    {
        /// <summary>
        /// Set only by the keyed constructor and passed unchanged to the customer data objects.
        /// </summary>
        private string _dbName = "";
        private AttributionAreaDal areaDal;
        /// <summary>
        /// Assigned a new CustomerData at the start of each delete call and unset before the first
        /// one.
        /// </summary>
        private CustomerData customerDal;
        public AttributionAreaDataBll()
        {
            areaDal = new AttributionAreaDal();
        }
        
        public AttributionAreaDataBll(string dbName) : base(dbName)
        {
            _dbName = dbName;
            areaDal = new AttributionAreaDal(dbName);
        }

        /// <summary>
        /// 获取区域Id
        /// </summary>
        /// <param name="areaId">省市区县街道的区域Id</param>
        /// <param name="affidataId">制作商外观数据Id</param>
        /// <returns>0 找不到，其他 区域Id</returns>
        public long GetAttributionAreaId(long areaId,Guid affidataId)
        {
            // Returns 0 for a non-positive areaId, an unknown area, or when the manufacturer has
            // no area with the same name. Otherwise it resolves the area's name and then finds the
            // manufacturer's area carrying that name.
            if (areaId > 0)
            {
                string areaName = GetAreaName(areaId);
                if (!string.IsNullOrEmpty(areaName))
                {
                    // Single quotes are doubled so a name such as O'Hare stays one SQL string
                    // literal inside the filter.
                    BraveRel.Model.AttributionAreaData model = GetModel(string.Format("ManufacturersId='{0}' and Name='{1}'",affidataId,areaName.Replace("'", "''")));
                    if (model != null)
                    {
                        return model.Id;
                    }
                }
            }
            return 0;
        }

        public string GetAreaName(long areaId)
        {
            string areaName = string.Empty;
            // Returns an empty string when no area has this Id.
            BraveRel.Model.AttributionAreaData model = GetModel(areaId);
            if (model!=null)
            {
                areaName = model.Name;
            }
            return areaName;
        }

        /// <summary>
        /// 更新排序状态
        /// </summary>
        /// <returns></returns>
        public bool UpdateSort(long id)
        {
            return areaDal.UpdateSort(id);
        }

        /// <summary>
        /// 将客户从该区域移动到新的区域
        /// </summary>
        /// <returns></returns>
        public bool MoveCustomer(long oldId, long newId)
        {
            // Reassignment goes straight to a CustomerDataDal on the same key, and this method
            // does not check that either area exists.
            return new CustomerDataDal(_dbName).MoveCustomer(oldId, newId);
        }

        /// <summary>
        /// 删除区域及其子区域
        /// *首先判断区域下是否有客户正在使用中
        /// </summary>
        /// <returns></returns>
        public ReturnData CheckAndDelete(long id)
        {
            customerDal = new CustomerData(_dbName);
            ReturnData backModel = new ReturnData();
            bool flag = true;
            List<long> areaIdList = new List<long>();
            // The area list is loaded once with the parameterless GetModelList, so the descent
            // below runs in memory.
            List<BraveRel.Model.AttributionAreaData> sourceList = GetModelList();
            areaIdList.Add(id);
            // The list holds the area itself first, then its descendants in depth-first order.
            areaIdList.AddRange(GetChildId(id,sourceList));
            for (int i = 0; i < areaIdList.Count(); i++)
            {
                // The loop stops at the first area with a customer whose Release is 1. Customers
                // with any other Release value do not block deletion.
                if (customerDal.Exists(string.Format("[attributionAreaId]={0} AND [Release]=1",areaIdList[i])))
                {
                    flag = false;
                    break;
                }
            }
            if (!flag)
            {
                backModel.Message = "该所属区域或子区域正在使用，请先把区域下的客户移动到其他区域后再删除";
                return backModel;
            }
            // Deletion runs only after every Id in the set has passed the customer check.
            if (areaDal.DeleteOwnAndChild(areaIdList))
            {
                backModel.Result = true;
            }
            else
            {
                backModel.Message = "删除失败，刷新重试";
            }
            return backModel;
        }
        /// <summary>
        /// 批量删除区域及其子区域
        /// *首先判断区域下是否有客户正在使用中
        /// </summary>
        /// <returns></returns>
        public ReturnData CheckAndBathDelete(string areaId)
        {
            ReturnData backModel = new ReturnData();
            try
            {
                // Convert.ToInt64 throws on an empty or non-numeric entry, such as one after a
                // trailing comma, and the catch below then returns the result as built so far.
                string[] idArray = areaId.Split(',');
                if (idArray == null || idArray.Length == 0)
                {
                    return backModel;
                }
                customerDal = new CustomerData(_dbName);
                bool flag = true;
                List<long> areaIdList = new List<long>();
                List<BraveRel.Model.AttributionAreaData> sourceList = GetModelList();
                // Each Id brings its own subtree, so picking both a parent and its child puts the
                // child's Ids in the list twice.
                foreach (string item in idArray)
                {
                    areaIdList.Add(Convert.ToInt64(item));
                    areaIdList.AddRange(GetChildId(Convert.ToInt64(item), sourceList));
                }
                for (int i = 0; i < areaIdList.Count(); i++)
                {
                    if (customerDal.Exists(string.Format("[attributionAreaId]={0} AND [Release]=1", areaIdList[i])))
                    {
                        flag = false;
                        break;
                    }
                }
                if (!flag)
                {
                    backModel.Message = "该所属区域或子区域正在使用，请先把区域下的客户移动到其他区域后再删除";
                    return backModel;
                }
                if (areaDal.DeleteOwnAndChild(areaIdList))
                {
                    backModel.Result = true;
                }
                else
                {
                    backModel.Message = "删除失败，刷新重试";
                }
                return backModel;
            }
            catch (Exception)
            {
                return backModel;
            }
        }
        
        /// <summary>
        /// Walks the in-memory list depth-first in preorder. Example: area 1 with children 2 and 3,
        /// where 2 has child 4, yields [2, 4, 3]. The starting Id itself is not included.
        /// </summary>
        private static List<long> GetChildId(long id, List<BraveRel.Model.AttributionAreaData> sourceList)
        {
            List<long> childIds = new List<long>();
            List<BraveRel.Model.AttributionAreaData> petentList = sourceList.Where(a => a.Parent == id).ToList();
            for (int i = 0; i < petentList.Count(); i++)
            {
                childIds.Add(petentList[i].Id);
                childIds.AddRange(GetChildId(petentList[i].Id,sourceList));
            }
            return childIds;
        }

        /// <summary>
        /// 获取最大序号
        /// </summary>
        /// <returns></returns>
        public int GetOrderIndexMax(string wheres)
        {
            return areaDal.GetOrderIndexMax(wheres);
        }

        /// <summary>
        /// 获取子类，包括本级别数据
        /// </summary>
        /// <param name="id"></param>
        public List<BraveRel.Model.AttributionAreaData> GetChild(long id, Guid manuId)
        {
            // Only released areas of the given manufacturer take part in the walk.
            List<BraveRel.Model.AttributionAreaData> sourceList = GetModelList($"[Release]=1 AND [ManufacturersId]='{manuId}'");
            var childList = sourceList.ToList().Where(a => a.Parent == id).ToList();
            // With no children, the result is just the area as found by GetModel(id), which does
            // not filter by release or manufacturer, or an empty list if no area has that Id.
            if (childList.Count() == 0)
            {
                BraveRel.Model.AttributionAreaData curModel = GetModel(id);
                return curModel == null ? new List<BraveRel.Model.AttributionAreaData>() : new List<BraveRel.Model.AttributionAreaData>() { curModel };
            }
            // Descendants are collected first and the area itself is inserted at index 0, giving
            // self followed by preorder descendants.
            List<BraveRel.Model.AttributionAreaData> result = GetChild(id, sourceList);
            BraveRel.Model.AttributionAreaData selfModel = GetModel(id);
            if (selfModel != null)
            {
                result.Insert(0, selfModel);
            }
            return result;
        }

        /// <summary>
        /// 获取子类，包括本级别数据
        /// *内部方法
        /// </summary>
        /// <param name="id"></param>
        /// <param name="sourceList"></param>
        public List<BraveRel.Model.AttributionAreaData> GetChild(long id, List<BraveRel.Model.AttributionAreaData> sourceList)
        {
            // Same preorder walk as GetChildId, but it returns models, leaves out the starting
            // area, and copies sourceList with ToList at each level.
            List<BraveRel.Model.AttributionAreaData> childIds = new List<BraveRel.Model.AttributionAreaData>();
            List<BraveRel.Model.AttributionAreaData> petentList = sourceList.ToList().Where(a => a.Parent == id).ToList();
            for (int i = 0; i < petentList.Count(); i++)
            {
                childIds.Add(petentList[i]);
                childIds.AddRange(GetChild(petentList[i].Id, sourceList));
            }
            return childIds;
        }

        /// <summary>
        /// The table is handed unchanged to the data layer's bulk insert, and its result is
        /// returned.
        /// </summary>
        public bool InsertByDataTable(DataTable dt)
        {
            return areaDal.InsertByDataTable(dt);
        }

    }
}
