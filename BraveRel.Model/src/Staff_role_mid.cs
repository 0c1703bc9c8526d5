/*
 * Links one staff member to one permission role. It holds a row id, a role number, the staff id,
 * the role id and a release flag, and gives the two long ids as read-only strings. It is a
 * serializable data holder with no checks.
 */
using System;
namespace BraveRel.Model
{
	/// <summary>
	/// 权限和员工的中间表Model
	/// </summary>
	[Serializable] 
    public class Staff_role_mid
    {
        private long _id;
        /// <summary>
        /// Id
        /// </summary>
        public long Id
        {
            get { return _id; }
            set { _id = value; }
        }
        /// <summary>
        /// Text view of the 64-bit id, read-only and computed from the field on each read.
        /// </summary>
        public string IdStr
        {
            get { return this._id.ToString(); }
        }

        /// <summary>
        /// 角色编号,1 表示平台系统管理员
        /// </summary>
        public long PowerNo { get; set; }

        /// <summary>
        /// Guid.Empty until set, so a staff id of Guid.Empty means none was assigned.
        /// </summary>
        private Guid _staffid;
        /// <summary>
        /// 员工ID
        /// </summary>
        public Guid StaffId
        {
            get { return _staffid; }
            set { _staffid = value; }
        }

        private long _powerroleid;
        /// <summary>
        /// 权限的ID
        /// </summary>
        public long PowerRoleId
        {
            get { return _powerroleid; }
            set { _powerroleid = value; }
        }
        /// <summary>
        /// Text view of PowerRoleId, following the same pattern as IdStr.
        /// </summary>
        public string PowerRoleIdStr
        {
            get { return this._powerroleid.ToString(); }
        }

        /// <summary>
        /// A plain bool field, so a new link starts as false unless a caller sets it.
        /// </summary>
        private bool _release;
        /// <summary>
        /// 是否有效，预留
        /// </summary>
        public bool Release
        {
            get { return _release; }
            set { _release = value; }
        }

    }
}
