/*
 * Handles system notices for a parent record and a user: marking notices read or unread, deleting
 * a notice with its related data, counting unread notices, listing notices from a view and
 * fetching unread pop-up notices. A notice reaches a user when its TargetUserId text contains the
 * user's id or an audience keyword, allStaff for employees (type 3) or allCustomer for customers.
 * Read state is kept in SysNoticeRead rows keyed by notice id and user id, the user id being
 * stored in CustomerId. MarkRead adds or deletes those rows, and the count and unread queries
 * compare against them. All filters are built as SQL WHERE text for the DAL or the inherited
 * GetModelList.
 */
using System;
using System.Collections.Generic;
using BraveRel.DAL;
using BraveRel.Model;
using System.Text;
using System.Linq;
using System.Data;
using BraveRel.Comm;

namespace BraveRel.BLL
{
    /// <summary>
    /// 业务逻辑类SysNoticeBll 的摘要说明
    /// </summary>
    public class SysNoticeBll : SysNotice
    {

        /// <summary>
        /// Kept so MarkRead can create the read-record helpers for the same database as the notice
        /// DAL.
        /// </summary>
        string _dbName;
        BraveRel.DAL.SysNoticeDal sysNoticeDal;
        /// <summary>
        /// These two are left unset by the constructors and are created fresh on each MarkRead
        /// call.
        /// </summary>
        SysNoticeReadBll sysNoticeReadBll;
        SysNoticeReadDal sysNoticeReadDal;
        public SysNoticeBll()
            : base()
        {
            _dbName = "";
            sysNoticeDal = new SysNoticeDal();
        }

        public SysNoticeBll(string dbName)
            : base(dbName)
        {
            _dbName = dbName;
            sysNoticeDal = new SysNoticeDal(dbName);
        }

        /// <summary>
        /// 标记已阅读或取消阅读
        /// </summary>
        /// <param name="ids">需要标记的已阅读id（如果isAll为true，可以将Id设为null）</param>
        /// <param name="isAll">是否为全部已读</param>
        /// <param name="isRead">true标记已阅读，false取消阅读</param>
        /// <param name="parentId">职销代表父级（业务员上级）</param>
        /// <param name="userId">用户id</param>
        /// <param name="userType">用户类型（2，客户；3，员工）</param>
        public bool MarkRead(Guid parentId, Guid userId, string[] ids, bool isAll, int userType, bool isRead)
        {
            sysNoticeReadBll = new SysNoticeReadBll(_dbName);
            sysNoticeReadDal = new SysNoticeReadDal(_dbName);
            // With isAll false and no ids there is nothing to mark, so it returns true without
            // touching the database.
            if (!isAll && ids == null) { return true; }
            StringBuilder where = new StringBuilder();
            string noticeTargetWhere = string.Empty;
            // userType chooses the audience keyword matched next to the user's own id: employees
            // use allStaff and customers use allCustomer.
            if (userType == 3)//员工
            {
                noticeTargetWhere = "allStaff";
            }
            else if (userType == 2)//客户
            {
                noticeTargetWhere = "allCustomer";
            }

            where.AppendFormat("[QuarazoDataId]='{0}' AND ([TargetUserId] LIKE '%{1}%' OR [TargetUserId] LIKE '%{2}%')", parentId, userId, noticeTargetWhere);
            if (!isAll)
            {
                StringBuilder sbId = new StringBuilder();
                // Builds a quoted, comma-separated id list, skipping blank entries and doubling
                // quotes; for example, {"a", " ", "b"} becomes 'a','b'.
                for (int i = 0; i < ids.Length; i++)
                {
                    if (!string.IsNullOrEmpty(ids[i]) && !string.IsNullOrWhiteSpace(ids[i]))
                    {
                        if (sbId.Length > 0)
                        {
                            sbId.AppendFormat(",'{0}'", ids[i].Replace("'", "''"));
                        }
                        else
                        {
                            sbId.AppendFormat("'{0}'", ids[i].Replace("'", "''"));
                        }
                    }
                }
                // If every supplied id was blank, no IN filter is added, and the marking applies
                // to every notice that matches the parent and target filter.
                if (!string.IsNullOrWhiteSpace(sbId.ToString()))
                {
                    where.AppendFormat(" AND [Id] IN ({0})", sbId.ToString());
                }
            }
            // GetModelList comes from the base SysNotice class and returns the notices that match
            // the parent, the target and, if given, the ids.
            List<Model.SysNotice> SList = GetModelList(where.ToString());
            Model.SysNoticeRead model = null;
            for (int i = 0; i < SList.Count(); i++)
            {
                // One lookup per notice, for a read record of this notice and this user.
                model = sysNoticeReadBll.GetModel(string.Format("[SysNoticeId]='{0}' AND [CustomerId]='{1}'",
                   SList[i].Id, userId));
                if (isRead)
                {
                    // A row is inserted only when none exists, whether the lookup gives null or an
                    // empty Id, so marking twice never creates duplicate read rows.
                    if (model == null || model.Id == Guid.Empty)
                    {
                        sysNoticeReadDal.Add(new Model.SysNoticeRead
                        {
                            Id = Guid.NewGuid(),
                            SysNoticeId = SList[i].Id,
                            CustomerId = userId,
                            CreateTime = DateTime.Now
                        });
                    }
                }
                else
                {
                    // Unmarking deletes the existing read record by its Id; when the notice was
                    // never read, nothing happens.
                    if (model != null)
                    {
                        sysNoticeReadDal.Delete(model.Id);
                    }
                }
            }
            // Returns true whatever the inserts and deletes did; their outcome is not checked
            // here.
            return true;
        }

        /// <summary>
        /// 删除公告及相关
        /// </summary>
        /// <param name="sysNoticeId">公告Id</param>
        /// <param name="quarazoDataId">关联业务单Id</param>
        public bool DeleteWithSeries(Guid sysNoticeId, Guid quarazoDataId)
        {
            return sysNoticeDal.DeleteWithSeries(sysNoticeId, quarazoDataId);
        }

        /// <summary>
        /// 获得未读的公告数量
        /// </summary>
        /// <param name="userType">用户类型（2，客户；3，职销代表；4，管理员）</param>
        /// <param name="quarazoDataId">父级（客户时为省代ID，职销代表是代表父级）</param>
        /// <param name="userId">用户Id</param>
        public int GetNotReadCount(int userType, Guid quarazoDataId, Guid userId)
        {
            int count = 0;
            // Only released notices belonging to this parent are counted.
            string quarazoWhere = string.Format("[QuarazoDataId]='{0}' AND [Release]=1", quarazoDataId);//公告关联父级编号
           
            string userWhere = string.Empty;
            Guid customerId = Guid.Empty;
            // Employees match their own id or allStaff. Types 2 and 4 match their id or
            // allCustomer, and type 4 also excludes notices whose SendUserId equals the parent id.
            // Any other type gets no user filter, and customerId stays Guid.Empty.
            if (userType == 3)//员工
            {
                userWhere = string.Format("([TargetUserId] LIKE '%{0}%' OR [TargetUserId] LIKE '%allStaff%')", userId);
                customerId = userId;
            }
            else if (userType == 2 || userType == 4)//客户
            {
                userWhere = string.Format("([TargetUserId] LIKE '%{0}%' OR [TargetUserId] LIKE '%allCustomer%')", userId);
                customerId = userId;
                if (userType == 4)
                {
                    quarazoWhere += string.Format(" AND SendUserId <> '{0}'", quarazoDataId);
                }
            }
            if (!string.IsNullOrWhiteSpace(userWhere)) { quarazoWhere += string.Format(" AND {0}", userWhere); }

            int total = sysNoticeDal.GetCount(quarazoWhere);

            // The read count uses the same filter plus the user id, and unread is the difference;
            // for example, 10 matching notices with 4 read gives 6.
            int read = sysNoticeDal.GetReadCount(quarazoWhere, customerId);
            count = total - read;
            return count;
        }

        /// <summary>
        /// Counts comes straight from the DAL; an empty or null table gives an empty list.
        /// </summary>
        public IList<Model.SysNotice> GetListFromView(string wheres, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            IList<Model.SysNotice> modelList = new List<Model.SysNotice>();
            DataTable dt = sysNoticeDal.GetListFromView(wheres, orderBy, pageSize, pageIndex, out  Counts);
            if (dt != null && dt.Rows.Count > 0)
            {
                modelList = Utility.ConvertTo<Model.SysNotice>(dt);
            }
            return modelList;
        }
        /// <summary>
        /// This overload also passes customerId to the DAL and maps rows with
        /// DataTableHelper.DataTableToList instead of Utility.ConvertTo.
        /// </summary>
        public IList<Model.SysNotice> GetListFromView(Guid customerId, string wheres, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            IList<Model.SysNotice> modelList = new List<Model.SysNotice>();
            DataTable dt = sysNoticeDal.GetListFromView(customerId, wheres, orderBy, pageSize, pageIndex, out  Counts);
            if (dt != null && dt.Rows.Count > 0)
            {
                modelList = DataTableHelper.DataTableToList<Model.SysNotice>(dt);
            }
            return modelList;
        }

        /// <summary>
        /// 获取用户未读取的公告
        /// </summary>
        /// <param name="affidataId">父ID</param>
        /// <param name="userId">用户ID</param>
        /// <param name="userType">用户类型</param>
        /// <returns></returns>
        public IList<Model.SysNotice> GetNoReadSysSimpleList(Guid affidataId,Guid userId, int userType)
        {
            StringBuilder sbWhere = new StringBuilder();
            // Restricts the list to released pop-up notices of this parent; the audience condition
            // added next follows the same rule as MarkRead.
            sbWhere.AppendFormat(string.Format("[QuarazoDataId]='{0}' AND [Release]=1 and IsPopup=1 ", affidataId));
            if (userType == 3)
            {
                sbWhere.AppendFormat(string.Format(" AND ([TargetUserId] LIKE '%{0}%' OR [TargetUserId]  like '%allStaff%') ", userId));
            }
            else if (userType == 2)//客户
            {
                sbWhere.AppendFormat(string.Format(" AND ([TargetUserId] LIKE '%{0}%' OR [TargetUserId]  like '%allCustomer%') ", userId));
            }
            // The subquery drops notices the user already has in SysNoticeRead, so only unread
            // ones remain, ordered newest UpdateTime first.
            sbWhere.AppendFormat(string.Format(" AND [Id] not in (SELECT [SysNoticeId] FROM [SysNoticeRead] WHERE [CustomerId]='{0}')", userId));
            string order = " UpdateTime desc ";

            return sysNoticeDal.GetSysSimpleList(sbWhere.ToString(), order);
        }


        #region  ExtensionMethod
        #endregion
    }
}
