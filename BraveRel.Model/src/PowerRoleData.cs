/*
 * Two serializable records for role permissions. PowerData links a role id to a permission number
 * with an availability flag, and PowerRoleData describes a merchant's role with a name, update
 * time and availability flag. Both keep private fields behind plain properties, with read-only Str
 * properties that give the long ids as text.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace BraveRel.Model
{
    /// <summary>
    /// 权限角色表
    /// </summary>
    [Serializable]
    public class PowerData
    {
        #region Model
        private long _id;
        private long _powerroleid;
        private long _powerno;
        private bool _release;
        /// <summary>
        /// 自动编号。
        /// </summary>
        public long Id
        {
            get { return _id; }
            set { _id = value; }
        }

        public string IdStr
        {
            get
            {
                return Id.ToString();
            }
        }
        /// <summary>
        /// 角色ID。
        /// </summary>
        public long PowerRoleId
        {
            get { return _powerroleid; }
            set { _powerroleid = value; }
        }

        /// <summary>
        /// This is rebuilt from PowerRoleId on each read. Nothing in this class stops several
        /// PowerData records from sharing the same PowerRoleId and PowerNo, so duplicates must be
        /// handled by callers.
        /// </summary>
        public string PowerRoleIdStr
        {
            get
            {
                return PowerRoleId.ToString();
            }
        }
        /// <summary>
        /// 权限编号。
        /// </summary>
        public long PowerNo
        {
            get { return _powerno; }
            set { _powerno = value; }
        }

        public string PowerNoStr
        {
            get
            {
                return PowerNo.ToString();
            }
        }
        /// <summary>
        /// 是否可用。
        /// </summary>
        public bool Release
        {
            get { return _release; }
            set { _release = value; }
        }

        #endregion
    }
    /// <summary>
    /// 权限角色表
    /// </summary>
    [Serializable]
    public class PowerRoleData
    {
        #region Model
        private long _id;
        private System.Guid _manufacturersid;
        private string _name;
        private DateTime _updatetime;
        private bool _release;
        /// <summary>
        /// 自动编号。
        /// </summary>
        public long Id
        {
            get { return _id; }
            set { _id = value; }
        }
        public string IdStr
        {
            get
            {
                return Id.ToString();
            }
        }
        /// <summary>
        /// 商家号。
        /// </summary>
        public System.Guid ManufacturersId
        {
            get { return _manufacturersid; }
            set { _manufacturersid = value; }
        }
        /// <summary>
        /// 名字。
        /// </summary>
        [Required(ErrorMessage = "角色名称不能为空")]
        public string Name
        {
            // The Required attribute on Name acts only when a DataAnnotations validator runs over
            // the object. Then a null, empty or whitespace-only name fails with the attribute's
            // message, while this setter itself accepts any value.
            get { return _name; }
            set { _name = value; }
        }
        /// <summary>
        /// 修改时间。
        /// </summary>
        public DateTime UpdateTime
        {
            // The setter does not stamp the current time; callers set it. A record that never had
            // it set reads DateTime.MinValue.
            get { return _updatetime; }
            set { _updatetime = value; }
        }
        /// <summary>
        /// 是否可用。
        /// </summary>
        public bool Release
        {
            get { return _release; }
            set { _release = value; }
        }

        #endregion
    }
}
