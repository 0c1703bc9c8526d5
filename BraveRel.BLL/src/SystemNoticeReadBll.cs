using System;
using System.Collections.Generic;
using System.Linq;
using BraveRel.Model;
using BraveRel.DAL;
using BraveRel.Comm;
using System.Web.Script.Serialization;

namespace BraveRel.BLL
{
    /// <summary>
    /// 系统公告阅读关系数据访问类
    /// </summary>
    public class SystemNoticeReadBll : SystemNoticeRead
    {
        private SystemNoticeReadDal dal = new SystemNoticeReadDal();
        private AccountDal accountDal = new AccountDal();

        public SystemNoticeReadBll()
        {
            dal = new SystemNoticeReadDal();
        }

        public SystemNoticeReadBll(string dbName)
            : base(dbName)
        {
            dal = new SystemNoticeReadDal(dbName);
        }

        /// <summary>
        /// 获取某一客户没有阅读的手动的、弹出的系统公告
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="type">后台用户公告</param>
        /// <returns></returns>
        public IList<Model.Notice_Sys> GetNoReadManuSysSimpleList(Guid userId,int type)
        {
            // Read rows are matched on CustomerId alone, so a notice read under any type is left
            // out here.
            var readlist = this.GetModelList(string.Format("[CustomerId]='{0}'", userId));            
            // The list starts with one entry so the "not in (...)" clause is never empty when the
            // customer has read nothing. Two read notices make it three quoted ids.
            var idlist = string.Format("'{0}'", Guid.Empty);

            if (readlist != null && readlist.Count > 0)
            {
                for (int i = 0; i < readlist.Count(); i++)
                {
                    idlist += string.Format(",'{0}'", readlist[i].SysNoticeId);
                }
            }

            // Only released popup notices of the given type that have no read row are returned,
            // newest update first.
            var wheres = string.Format(" Type={0} and Id not in ({1}) and Release=1 and IsPopup=1 ",type, idlist);
            var orderby = " UpdateTime desc ";
            return accountDal.GetManuSysSimpleList(wheres, orderby);
        }
        /// <summary>
        /// 获取某一种类型的公告没有阅读的总数(isManu=true代表门户首页公告，false是超市详情页面的未读公告类型=2)
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="type">后台用户公告</param>
        /// <returns></returns>
        public int GetNotReadCount(bool isManu, Guid userId, int type)
        {
            //获取手动发布类型的所有系统公告
            var r1 = accountDal.GetManuSysList(string.Format("[Type]={0} and Release=1 " + (isManu ? "" : " and IsOnlyManu=0 "), type),"[CreateTime]");
            var num = r1.Count();
            int read = 0;//已经阅读的数量
            foreach (var item in r1)
            {
                // This runs one Exists query per released notice, so cost grows with the notice
                // count.
                if (dal.Exists(string.Format("[SysNoticeId]='{0}' AND [CustomerId]='{1}' ", item.Id, userId)))//已经阅读
                {
                    read++;
                }
            }
            // This cannot go below zero, because only notices from r1 are counted as read. When
            // isManu is false, notices flagged IsOnlyManu are left out of both counts.
            return num - read;
        }
        /// <summary>
        /// 标记已读
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="ids"></param>
        /// <param name="isAll"></param>
        /// <param name="type">后台用户公告</param>
        /// <param name="isRead"></param>
        /// <returns></returns>
        public bool MarkRead(Guid userId, string[] ids, bool isAll, int type, bool isRead)
        {
            try
            {
                // With isAll false and no ids there is nothing to change, and this still counts as
                // success.
                if (!isAll && ids == null) return true;
                BraveRel.Model.SystemNoticeRead model = null;
                if (isAll)
                {
                    //获取手动发布类型的所有系统公告
                    var r1 = accountDal.GetManuSysList(string.Format("[Type]={0} and Release=1 ", type),"[CreateTime] DESC");
                    for (int i = 0; i < r1.Count(); i++)
                    {
                        // In the mark-all branch isRead is never used, so it only adds rows and
                        // never removes them. The Exists check keeps at most one read row per
                        // notice and customer, so repeating the call adds nothing.
                        if (!dal.Exists(string.Format("[SysNoticeId]='{0}' AND [CustomerId]='{1}'", r1[i].Id, userId)))
                        {
                            model = new BraveRel.Model.SystemNoticeRead();
                            model.Id = Guid.NewGuid();
                            model.SysNoticeId = r1[i].Id;
                            model.CustomerId = userId;
                            model.CreateTime = DateTime.Now;
                            model.Type = type;
                            dal.Add(model);
                        }
                    }
                }
                else
                {
                    BraveRel.Model.SystemNoticeRead oldmodel = null;
                    var count = ids.Count();
                    for (int i = 0; i < count; i++)
                    {
                        var noticeid = Transform.TransGuid(ids[i]);
                        // An id that Transform.TransGuid turns into Guid.Empty is skipped without
                        // error.
                        if (noticeid != Guid.Empty)
                        {
                            oldmodel = this.GetModel(string.Format("[SysNoticeId]='{0}' AND [CustomerId]='{1}'", noticeid, userId));
                            if (isRead)
                            {
                                // An existing row makes marking as read a no-op, so no duplicate
                                // row is added.
                                if (oldmodel == null || oldmodel.Id == Guid.Empty)
                                {
                                    model = new BraveRel.Model.SystemNoticeRead();
                                    model.Id = Guid.NewGuid();
                                    model.SysNoticeId = Transform.TransGuid(ids[i]);
                                    model.CustomerId = userId;
                                    model.CreateTime = DateTime.Now;
                                    model.Type = type;
                                    dal.Add(model);
                                }
                            }
                            else
                            {
                                // Marking as unread deletes the read row; when there is none,
                                // nothing changes.
                                if (oldmodel != null)
                                    dal.Delete(oldmodel.Id);
                            }
                        }
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                // Any exception is logged and reported as false. Rows added before the failure are
                // not removed here.
                ExceptionHandler.HandleException(ex);
                return false;
            }
        }
    }
}
