/*
 * Floor push and floor lookup operations that sit on the FloorDraft base class and on their own
 * FloorDraftDal. FloorPush asks the DAL to push floors, deletes the matching upload folders for
 * each row of the first result table, then maps the second table into models.
 * GetParentIsFloorQuarazoDataId walks the parent rows returned by the DAL to pick the id whose
 * floors should be used. Most other members wrap one DAL or BLL call, turning tables into typed
 * lists with DataTableHelper.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using BraveRel.Comm;
using BraveRel.DAL;
using BraveRel.Model;

namespace BraveRel.BLL
{
    /// <summary>
    /// 业务逻辑类
    /// </summary>
    public class FloorDraftBLL : FloorDraft
    {
        /// <summary>
        /// Kept so that the Floor and FloorDetailDraft objects created inside methods use the same
        /// database key as this instance.
        /// </summary>
        private string _dbName;
        private FloorDraftDal floorDraftDal;
        public FloorDraftBLL()
        {
            _dbName = "";
            floorDraftDal = new FloorDraftDal();
        }
        public FloorDraftBLL(string dbkey)
            : base(dbkey)
        {
            _dbName = dbkey;
            // The base class and the private DAL both get the same key, so both reach one
            // database.
            floorDraftDal = new FloorDraftDal(dbkey);
        }
        #region  自动推送楼层

        /// <summary>
        /// 自动推送楼层
        /// </summary>
        /// <param name="ManufacturersId"></param>
        /// <param name="QuarazoDataId">正在操作的代理商/厂家编号</param>
        /// <param name="agencyIds">同步到的代理商编号（英文逗号隔开）</param>
        /// <param name="ParameterFloorId"></param>
        /// <param name="selectAppType">推送形式0.2D;1.3D;2.虚拟现实;3所有类型</param>
        /// <returns></returns>
        public IList<Model.FloorDraft> FloorPush(Guid ManufacturersId, Guid QuarazoDataId, string agencyIds, string ParameterFloorId, int selectAppType,int SynchroType, out string strErr)
        {
            strErr = string.Empty;

            try
            {
                // strErr is set by the DAL here and is returned unchanged when the DAL reports an
                // error.
                DataSet ds = floorDraftDal.FloorPush(QuarazoDataId, agencyIds, ParameterFloorId, selectAppType,SynchroType, out strErr);
                // Requires at least two tables and no error text. Table 0 lists the folders to
                // remove, and table 1 holds the rows returned to the caller.
                if (ds != null && ds.Tables.Count > 1 && string.IsNullOrEmpty(strErr))
                {
                    for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                    {
                        DataRow dr = ds.Tables[0].Rows[i];

                        #region 1.删除源目录
                        // The path is resolved relative to the current HTTP request, so this needs
                        // HttpContext.Current. Outside a request the resulting exception is caught
                        // below and an empty list is returned.
                        string fileFolderPath = HttpContext.Current.Server.MapPath(@"../Upload/" + ManufacturersId + "/" + dr["ManufacturersId"] + "/Floor/" + dr["Id"] + "");
                        if (System.IO.Directory.Exists(fileFolderPath))
                        {
                            // Recursive delete removes the whole folder tree. Folders removed
                            // before a later failure stay deleted even though the caller then gets
                            // an empty list.
                            System.IO.Directory.Delete(fileFolderPath, true);
                        }
                        #endregion

                        #region 2、删除文件推送里的目录
                        // The same two ids are used as above, but under FloorDraft instead of
                        // Floor.
                        var draftFloorFolderPath =
                            HttpContext.Current.Server.MapPath(@"../Upload/" + ManufacturersId + "/" + dr["ManufacturersId"] +
                                                               "/FloorDraft/" + dr["Id"] + "");
                        
                        if (System.IO.Directory.Exists(draftFloorFolderPath))
                        {
                            System.IO.Directory.Delete(draftFloorFolderPath, true);
                        }
                        #endregion
                    }

                    // The folder clean-up runs before this conversion, so the files are already
                    // gone when the pushed floors are returned.
                    return DataTableHelper.DataTableToList<Model.FloorDraft>(ds.Tables[1]);
                }
                else
                {
                    return new List<Model.FloorDraft>();
                }
            }
            catch (Exception ex)
            {
                // Any failure is logged and turned into an empty list. strErr keeps whatever the
                // DAL had set.
                ExceptionHandler.HandleException("推送楼层BLL层，方法：FloorPush() ========。异常：" + ex.Message);
                return new List<Model.FloorDraft>();
            }
        }

        #endregion

        #region 根据指定条件获取楼层信息列表

        public IList<Model.Floor> GetFloorList(string whereSql)
        {
            // A Floor object is created with this instance's database key, and its table is mapped
            // with DataTableHelper.
            return DataTableHelper.DataTableToList<Model.Floor>(new BLL.Floor(_dbName).GetList(whereSql));
        }
        #endregion


        public IList<Model.Floor> GetParentAndFloorInfo(Guid gQuarazoDataId, int iApplyTo)
        {
            try
            {
                // Unlike FloorPush, a failure here returns null rather than an empty list.
                return DataTableHelper.DataTableToList<Model.Floor>(floorDraftDal.GetParentAndFloorInfo(gQuarazoDataId, iApplyTo));
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return null;
            }
        }

        #region  获取父代理商是楼层的编号

        /// <summary>
        /// 获取父代理商是楼层的编号
        /// </summary>
        /// <param name="gUserId">用户编号</param>
        /// <param name="gQuarazoDataId">代理商编号</param>
        /// <param name="gManufacturersId">厂家编号</param>
        /// <param name="iApplyTo">0基础库 1多媒体库</param>
        /// <returns>父代理商编号</returns>
        public Guid GetParentIsFloorQuarazoDataId(Guid gUserId, Guid gQuarazoDataId,Guid gManufacturersId, int iApplyTo)
        {
            try
            {
                // When the setting is on, the depth check below can stop the search before any
                // parent rows are read.
                if (SolbeLiaConfig.SolbeLiaSetting_IsSolbeLiaSetting)
                {
                    // The manufacturer itself counts as level 2, and anyone else counts as
                    // GetMultiLevelNum plus 1. For example, 3 gives level 4, so the caller's own
                    // id is returned; 2 gives level 3, and the search continues.
                    var level = gManufacturersId == gQuarazoDataId ? 2 : new CustomerDataBll(_dbName).GetMultiLevelNum(gQuarazoDataId) + 1;
                    if (level >= 4)
                    {
                        return gQuarazoDataId;
                    }
                }
                // For the manufacturer itself no parent search is made. This also covers the
                // level-2 case that falls through from the setting check.
                if (gQuarazoDataId == gManufacturersId)
                {
                    return gQuarazoDataId;
                }

                //按层级从近到远查找第一个有楼层的父级代理商，找不到则返回厂家编号
                Guid gResult = Guid.Empty;

                IList<Model.Floor> floorDrafts =
                    DataTableHelper.DataTableToList<Model.Floor>(
                        floorDraftDal.GetParentAndFloorInfo(gQuarazoDataId, iApplyTo));   
                if (floorDrafts != null)
                {
                    // Rows are checked in ascending Layer order. OrderBy is stable, so rows with
                    // equal Layer keep the order the DAL returned.
                    var afflist = floorDrafts.OrderBy(n => n.Layer).ToList();
                    foreach (var floorDraft in afflist)
                    {
                        // Only a positive IsBeFloor counts. Zero or negative values are skipped.
                        if (floorDraft.IsBeFloor > 0)
                        {
                            gResult = floorDraft.QuarazoDataId;
                            break;
                        }
                    }
                }
                if (gResult == Guid.Empty)
                {
                    gResult = gManufacturersId;
                }
                return gResult;
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                // On any error the caller's own id is returned, not the manufacturer id.
                return gQuarazoDataId;
            }
        }

        #endregion

        #region  自动初始化非楼层代理商楼层

        /// <summary>
        ///  自动初始化非楼层代理商楼层
        /// </summary>
        /// <param name="quarazoDataId">代理商编号</param>
        /// <param name="applyTo">0基础库 1多媒体库</param>
        public bool InitialFloor(Guid quarazoDataId, int applyTo)
        {
            // Delegates to the DAL and returns its success flag unchanged.
            return floorDraftDal.InitialFloor(quarazoDataId, applyTo);
        }

        #endregion
        

        #region 调整3.0

        #region 根据各种条件获取详情草稿列表

        public List<Model.FloorDetail> GetFloorDetialDraftList(string where)
        {
            FloorDetailDraft detailDraft = new FloorDetailDraft(_dbName);
            List<Model.FloorDetail> detailList = new List<Model.FloorDetail>();
            DataTable dt = detailDraft.GetList(where);

            // When the table is null or has no rows, the empty list created above is returned, so
            // callers never get null.
            if (dt != null && dt.Rows.Count > 0)
            {
                detailList = DataTableHelper.DataTableToList<Model.FloorDetail>(dt).ToList();
            }

            return detailList;
        }

        #endregion
        #endregion
    }
}
