/*
 * Business wrapper for a mini-program company profile and its attachments: every method passes
 * straight through to the company-info DAL, or, for single images, to the attachment DAL. Both DAL
 * objects are built with the same database key as the base class, so all operations use one
 * database.
 */
using System;
using System.Collections.Generic;
using BraveRel.DAL;
using BraveRel.Model;

namespace BraveRel.BLL
{    
    public class WXSmallCompanyInfoBll : WXSmallCompanyInfo
    {
        private WXSmallCompanyInfoDal dal;
        private BraveRel.DAL.WXSmallAttachment attaDal;
        public WXSmallCompanyInfoBll()
        {
            dal = new WXSmallCompanyInfoDal();
            attaDal = new BraveRel.DAL.WXSmallAttachment();
        }
        public WXSmallCompanyInfoBll(string dbkey)
            : base(dbkey)
        {
            dal = new WXSmallCompanyInfoDal(dbkey);
            attaDal = new BraveRel.DAL.WXSmallAttachment(dbkey);
        }
        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="infoItem">企业信息</param>
        /// <param name="attachmentList">附件列表</param>
        /// <param name="isUpdate">是否为修改(true:修改  false:新增)</param>
        /// <returns></returns>
        public bool Save(BraveRel.Model.WXSmallCompanyInfo infoItem, List<BraveRel.Model.WXSmallAttachment> attachmentList, bool isUpdate)
        {
            // The DAL saves the profile and its attachment list in one call; isUpdate chooses
            // between updating an existing profile (true) and inserting a new one (false).
            return dal.Save(infoItem, attachmentList, isUpdate);
        }
        /// <summary>
        /// 系统检测
        /// </summary>
        /// <param name="manuId"></param>
        /// <returns></returns>
        public bool AdvCheck(Guid manuId)
        {
            return dal.AdvCheck(manuId);
        }
        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="wXSmallCompanyInfoId"></param>
        /// <param name="manuId"></param>
        /// <returns></returns>
        public bool Delete(long wXSmallCompanyInfoId, Guid manuId)
        {
            // Both the record id and the manufacturer id are passed, so the DAL can limit the
            // delete to a profile of that manufacturer.
            return dal.Delete(wXSmallCompanyInfoId, manuId);
        }
        /// <summary>
        /// 删除企业 附件
        /// </summary>
        /// <param name="attachmentId"></param>
        /// <returns></returns>
        public bool DeleteImg(long attachmentId)
        {
          // Removes a single attachment by id through the attachment DAL, without touching the
          // company profile.
          return  attaDal.Delete(attachmentId);
        }
    }
}
