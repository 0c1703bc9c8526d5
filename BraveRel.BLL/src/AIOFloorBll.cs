/*
 * Reads and saves one company's all-in-one home page layout: floors, the detail items inside each
 * floor, and page background images. GetAIOFloorInfo calls GetAIOFloorList and then fetches the
 * details of all floors in one query, attaching each detail to its floor. InsertOrUpdate writes
 * every record through AIOFloorDal first. Only if that write succeeds does it move the uploaded
 * images from their temporary folders into permanent ones through AttachmentDataBll. The detail,
 * background and attachment helpers are created inside the methods that use them, each with the
 * database name kept by the constructor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BraveRel.DAL;
using BraveRel.Model;
using BraveRel.Comm;
using BraveRel.Model.Enum;

namespace BraveRel.BLL
{
    /// <summary>
    /// 一体机楼层详细
    /// </summary>
    public class AIOFloorBll : AIOFloor
    {
        /// <summary>
        /// Empty with the parameterless constructor, otherwise the given name. Every helper created
        /// later in the methods reuses it.
        /// </summary>
        string _dbName;
        AIOFloorDal aiofloorDal;
        DAL.AIOFloorDetail aiofloordetailDal;
        DAL.AIOPageBackGround aiopagebgDal;
        AttachmentDataBll attachmentBll;

        public AIOFloorBll()
        {
            _dbName = "";
            aiofloorDal = new AIOFloorDal();
        }
        public AIOFloorBll(string dbName)
            : base(dbName)
        {
            _dbName = dbName;
            aiofloorDal = new AIOFloorDal(dbName);
        }

        /// <summary>
        /// 列表
        /// </summary>
        /// <param name="affidataId"></param>
        /// <returns></returns>
        public IList<Model.AIOFloor> GetAIOFloorList(Guid affidataId)
        {
            // The given id is matched against the ManufacturersId column. Results are sorted by
            // SortNumber ascending, and a null result from the table conversion is returned as
            // null.
            IList<Model.AIOFloor> list = DataTableHelper.DataTableToList<Model.AIOFloor>(aiofloorDal.GetList(string.Format("ManufacturersId='{0}'", affidataId)));
            if (list != null)
            {
                list = list.OrderBy(l => l.SortNumber).ToList();
            }
            return list;
        }

        public IList<Model.AIOFloor> GetAIOFloorInfo(Guid affidataId)
        {
            aiofloordetailDal = new DAL.AIOFloorDetail(_dbName);
            IList<Model.AIOFloor> listfloor = GetAIOFloorList(affidataId);
            if (listfloor != null && listfloor.Count > 0)
            {
                // Example: floors whose IdStr values are "5" and "9" give "5,9", so one query with
                // FloorId in(5,9) fetches the details of every floor.
                string strfloorId = string.Join(",", listfloor.Select(f => f.IdStr));
                IList<Model.AIOFloorDetail> list = DataTableHelper.DataTableToList<Model.AIOFloorDetail>(aiofloordetailDal.GetList("FloorId in(" + strfloorId + ")"));
                if (list != null && list.Count > 0)
                {
                    foreach (Model.AIOFloor floor in listfloor)
                    {
                        // Each floor gets only the details whose FloorId equals its Id. These keep
                        // the query's order, not SortNumber order as GetAIOFloorDetailList gives.
                        // When no details come back at all, FloorDetailList is left as it was.
                        floor.FloorDetailList = list.Where(fd => fd.FloorId == floor.Id).ToList();
                    }
                }
            }
            return listfloor;
        }

        /// <summary>
        /// 列表详细
        /// </summary>
        /// <param name="aiofloorId"></param>
        /// <returns></returns>
        public IList<Model.AIOFloorDetail> GetAIOFloorDetailList(long aiofloorId)
        {
            aiofloordetailDal = new DAL.AIOFloorDetail(_dbName);
            // Details of a single floor are returned sorted by SortNumber ascending.
            IList<Model.AIOFloorDetail> list = DataTableHelper.DataTableToList<Model.AIOFloorDetail>(aiofloordetailDal.GetList(string.Format("FloorId ={0}", aiofloorId)));
            if (list != null)
            {
                list = list.OrderBy(l => l.SortNumber).ToList();
            }
            return list;
        }

        /// <summary>
        /// 事物处理
        /// </summary>
        /// <param name="manufacturersId"></param>
        /// <param name="affidataId"></param>
        /// <param name="pagebglist"></param>
        /// <param name="floorlist"></param>
        /// <returns></returns>
        public ReturnData InsertOrUpdate(Guid manufacturersId, Guid affidataId, IList<Model.AIOPageBackGround> pagebglist, IList<Model.AIOFloor> floorlist)
        {
            // The record write always comes first, and its ReturnData is what the method returns.
            // The results of MoveUploadAttachment are not checked, so a failed file move does not
            // change the returned result.
            ReturnData r = aiofloorDal.InsertOrUpdate(affidataId, pagebglist, floorlist);
            if (r.Result)
            {
                attachmentBll = new AttachmentDataBll(_dbName);
                IList<UploadAttachment> filelist = null;
                //循环轮播图
                foreach (Model.AIOPageBackGround pb in pagebglist)
                {
                    // Each background image is moved in its own call with a one-entry list. The
                    // file goes from the folder named by its FileUploadKey to the folder named by
                    // its IdStr.
                    filelist = new List<UploadAttachment>();
                    filelist.Add(new UploadAttachment() { OldName = pb.OldName, SaveName = pb.ImgName });
                    attachmentBll.MoveUploadAttachment(manufacturersId, affidataId, filelist, AttachmentCategory.AIOPageBG, pb.FileUploadKey, pb.IdStr);
                }
                //循环楼层详细
                foreach (Model.AIOFloor f in floorlist)
                {
                    // Floors without details are skipped. For any other floor, all its detail
                    // images go in one call, from the floor's FileUploadKey folder to its IdStr
                    // folder.
                    if (f.FloorDetailList != null && f.FloorDetailList.Count > 0)
                    {
                        filelist = new List<UploadAttachment>();
                        foreach (Model.AIOFloorDetail fd in f.FloorDetailList)
                        {
                            filelist.Add(new UploadAttachment() { OldName = fd.OldName, SaveName = fd.ImgName });
                        }
                        attachmentBll.MoveUploadAttachment(manufacturersId, affidataId, filelist, AttachmentCategory.AIOFloorDetail, f.FileUploadKey, f.IdStr);
                    }
                }
            }
            return r;
        }

        public IList<Model.AIOPageBackGround> GetAIOPageBG(Guid affidataId)
        {
            // Backgrounds are matched on ManufacturersId and returned unsorted.
            aiopagebgDal = new DAL.AIOPageBackGround(_dbName);
            return DataTableHelper.DataTableToList<Model.AIOPageBackGround>(aiopagebgDal.GetList(string.Format("ManufacturersId='{0}'", affidataId)));
        }
    }
}
