/*
 * Business layer for attachment records: most queries go to the AttachmentOtherDataDal held in
 * dal, and each DataTable that comes back is turned into models through the inherited
 * DataTableToList. Scene-image paging counts rows both in this instance's database and in the
 * "WelleLixDB_Sys" database, then fills each page from one or both of them. Default-image lookup
 * reads only that system database. It falls back to the inherited GetModel when the joined image
 * row has no file name.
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
    /// 数据附件
    /// </summary>
    public class AttachmentOtherDataBll : AttachmentOtherData
    {
        private string _dbName = "";
        private AttachmentOtherDataDal dal;
        /// <summary>
        /// With no key, the data layer is built with its own default connection.
        /// </summary>
        public AttachmentOtherDataBll()
        {
            dal = new AttachmentOtherDataDal();
        }

        /// <summary>
        /// The same key goes to the base and to the data layer, so inherited lookups and the
        /// queries here use one database.
        /// </summary>
        public AttachmentOtherDataBll(string dbkey) : base(dbkey)
        {
            _dbName = dbkey;
            dal = new AttachmentOtherDataDal(dbkey);
        }

        /// <summary>
        /// 获取序号最大值
        /// </summary>
        /// <param name="wheres"></param>
        /// <returns></returns>
        public int GetOrderIndexMax(string wheres)
        {
            return dal.GetOrderIndexMax(wheres);
        }

        /// <summary>
        /// 设置默认场景
        /// </summary>
        public bool SetDefaultScene(long id, Guid quarazoDataId)
        {
            return dal.SetDefaultScene(id, quarazoDataId);
        }

        /// <summary>
        /// 获取已排序的场景图片集
        /// </summary>
        public List<BraveRel.Model.AttachmentOtherData> GetSortModelList(Guid itemId, string strWhere, string orderBy)
        {
            var dt = dal.GetSortList(itemId, strWhere, orderBy);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 获取降序的场景图片集
        /// </summary>
        public List<BraveRel.Model.AttachmentOtherData> GetSortModelListDescending(Guid itemId, string strWhere, string orderBy)
        {
            var dt = dal.GetSortListDescending(itemId, strWhere, orderBy);
            return DataTableToList(dt);
        }
        /// <summary>
        /// 获取按照序号排序，并分页的制作商场景图
        /// </summary>
        public List<BraveRel.Model.AttachmentOtherData> GetSortModelList(Guid itemId, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            var dt = dal.GetSortList(itemId, strWhere, orderBy, pageSize, pageIndex, out Counts);
            return DataTableToList(dt);
        }

        /// <summary>
        /// 获取已排序的场景图片集--排除掉制作商条件
        /// </summary>
        public List<BraveRel.Model.AttachmentOtherData> GetALLSortModelList(string strWhere, string orderBy)
        {
            var dt = dal.GetALLSortList(strWhere, orderBy);
            return DataTableToList(dt);
        }

        /// <summary>
        /// 获取按照序号排序的场景图
        /// </summary>
        public List<BraveRel.Model.AttachmentOtherData> GetALLSortModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            var dt = dal.GetALLSortList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            return DataTableToList(dt);
        }

        /// <summary>
        /// 从自定义库及系统库 分别获取场景图片集，并进行组合
        /// </summary>
        public List<BraveRel.Model.AttachmentOtherData> GetSceneImageList(string strWhere, string sysStrWhere, string orderBy, int pageIndex, int pageSize, out int Counts)
        {
            var dataOut = 0;
            // pageIndex is 1-based: page 3 with pageSize 10 gives currentStart 20 and currentEnd
            // 30.
            var currentStart = (pageIndex - 1) * pageSize;
            var currentEnd = currentStart + pageSize;
            // System rows always come from this fixed key, whatever database this instance was
            // built for.
            var sysDal = new AttachmentOtherDataDal("WelleLixDB_Sys");
            var result = new List<BraveRel.Model.AttachmentOtherData>();
            var sysCounts = sysDal.GetCount(sysStrWhere); //系统图片条数
            var myCounts = dal.GetCount(strWhere); //制作商场景图片数量
            // Counts is the combined total of both sources, so a pager sees one list of sysCounts
            // + myCounts rows.
            Counts = sysCounts + myCounts;
            if (myCounts > 0)
            {
                //制作商数据条数大于结束序标，直接返回
                if (myCounts > currentEnd)
                {
                    var dataTable = dal.GetALLSortList(strWhere, orderBy, pageSize, pageIndex, out dataOut);
                    return DataTableToList(dataTable);
                }
                //制作商数据条数在序标范围内
                if (myCounts >= currentStart && myCounts <= currentEnd)
                {
                    var dataTable = dal.GetALLSortList(strWhere, orderBy, pageSize, pageIndex, out dataOut);
                    result = DataTableToList(dataTable);
                }
            }
            if (sysCounts > 0)
            {
                if (result.Count > 0)
                {
                    // The gap is filled from the first system rows. In the example above
                    // reduceCounts is 5, so system page 1 of size 5 is appended.
                    var reduceCounts = pageSize - result.Count;
                    if (reduceCounts > 0)
                    {
                        var sysDataTable = sysDal.GetALLSortList(sysStrWhere, orderBy, reduceCounts, 1, out dataOut);
                        result.AddRange(DataTableToList(sysDataTable));
                    }
                }
                else
                {
                    //制作商数据条数大起始序标
                    if (myCounts > 0)
                    {
                        // No own rows landed on this page, so system rows are read through
                        // GetPageList with currentStart - myCounts as the second argument.
                        // Example: myCounts 25, page 4 of 10 gives 30 - 25 = 5. When currentStart
                        // is 0, myCounts is passed instead.
                        var sysDataTable = sysDal.GetPageList(sysStrWhere, currentStart == 0 ? myCounts : currentStart - myCounts, pageSize, orderBy);
                        return DataTableToList(sysDataTable);
                    }
                    // With no own rows at all, the system rows are paged directly with the
                    // requested pageIndex.
                    var sysAllTable = sysDal.GetALLSortList(sysStrWhere, orderBy, pageSize, pageIndex, out dataOut);
                    return DataTableToList(sysAllTable);
                }
            }
            // Reached when there are no system rows or after the top-up. The list is empty when
            // own rows end before currentStart and no system rows exist.
            return result;
        }
        /// <summary>
        /// 获取默认场景图 
        /// 优先顺序： 附件类别序号为0， 指定制作商外观数据Id
        /// </summary>
        public BraveRel.Model.AttachmentOtherData GetSceneDefaultImage(Guid QuarazoDataId, int category)
        {
            var sysDal = new AttachmentOtherDataDal("WelleLixDB_Sys");
            // Global mappings (ManufacturersId Guid.Empty) and the given manufacturer's mappings
            // for the category are joined to their images. ImageId is aliased as Id so
            // DataTableToList fills the model's Id. Because of the left join, image columns are
            // empty when no image row matches.
            DataTable dt = sysDal.Query($"select a.ImageId as [Id],b.SaveName,b.OldName,b.Size,b.Category,b.ItemId,b.IsDefault,b.CreateTime,b.OrderIndex,a.ManufacturersId,a.IsSystem from SceneDefaultImage a left join AttachmentOtherData b on a.ImageId = b.Id where a.ManufacturersId in ('{Guid.Empty}', '{QuarazoDataId}') and a.Category = {category} ", null).Tables[0];
            // A null table and an empty result both mean no default image.
            if (dt == null)
            {
                return null;
            }
            if (dt.Rows.Count < 1)
            {
                return null;
            }
            var allModel = DataTableToList(dt);
            // A manufacturer-specific mapping takes priority over the global one.
            if (allModel.Any(c => c.ManufacturersId == QuarazoDataId))
            {
                var customer = allModel.FirstOrDefault(c => c.ManufacturersId == QuarazoDataId);
                // An empty SaveName means the join found no image row, so the image is loaded by
                // Id through the inherited GetModel.
                if (string.IsNullOrEmpty(customer.SaveName))
                {
                    return GetModel(customer.Id);
                }
                return customer;
            }
            // Otherwise the first global mapping for the category is returned, or null if there is
            // none.
            return allModel.FirstOrDefault(c => c.ManufacturersId == Guid.Empty && c.Category == category);
        }
    }
}
