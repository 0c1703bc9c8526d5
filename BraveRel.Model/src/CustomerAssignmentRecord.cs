/*
 * Records the move of a customer between owners and accounts: the Old-prefixed fields keep one
 * side of the move and the others the opposite side. Every member is a plain serializable field
 * with no checks or derived values. IsRead and the creation stamp are stored values that the
 * caller sets.
 */
using System;

namespace BraveRel.Model
{
    /// <summary>
    /// 客户分配记录
    /// </summary>
    [Serializable]
    public class CustomerAssignmentRecord
    {
        #region 映射字段
        /// <summary>
        /// 编号
        /// </summary>
        private Guid _id;

        /// <summary>
        /// 分配给的厂家
        /// </summary>
        private Guid _parentid;

        /// <summary>
        /// 分配给的账号
        /// </summary>
        private String _account;

        /// <summary>
        /// 分配的客户编号
        /// </summary>
        private Guid _oldcuid;

        /// <summary>
        /// 老厂家编号
        /// </summary>
        private Guid _oldparentid;

        /// <summary>
        /// 被分配的账号
        /// </summary>
        private String _oldaccount;

        /// <summary>
        /// 已读
        /// </summary>
        private bool _isread;

        /// <summary>
        /// 创建时间
        /// </summary>
        private DateTime _createtime;

        /// <summary>
        /// 创建人
        /// </summary>
        private string _creater;

        #endregion

        #region 公有属性

        /// <summary>
        /// The key is a Guid, so unlike the classes with Int64 ids there is no IdStr text form.
        /// </summary>
        public Guid Id
        {
            get { return _id; }
            set { _id = value; }
        }

        public Guid ParentId
        {
            get { return _parentid; }
            set { _parentid = value; }
        }

        /// <summary>
        /// Accounts are strings while owners are Guids, so a record can show equal ParentId and
        /// OldParentId with different accounts.
        /// </summary>
        public string Account
        {
            get { return _account; }
            set { _account = value; }
        }

        public Guid OldCuId
        {
            // OldCuId is the only customer id here; no counterpart without the Old prefix exists.
            get { return _oldcuid; }
            set { _oldcuid = value; }
        }

        public Guid OldParentId
        {
            get { return _oldparentid; }
            set { _oldparentid = value; }
        }

        public string OldAccount
        {
            get { return _oldaccount; }
            set { _oldaccount = value; }
        }

        public bool IsRead
        {
            get { return _isread; }
            set { _isread = value; }
        }

        public DateTime CreateTime
        {
            get { return _createtime; }
            set { _createtime = value; }
        }

        public string Creater
        {
            get { return _creater; }
            set { _creater = value; }
        }

        #endregion
    }
}
