/*
 * Carries one staff member's record as plain text and ids. Each property reads and writes its own
 * private field with no checks, so strings start null and the Guids start as Guid.Empty. Unlike
 * several other view rows, it has no [Serializable] attribute.
 */
using System;

namespace BraveRel.Model
{
    //人事关系视图
    public class View_Staff
    {
        private Guid _id;
        private Guid _manufacturersid;
        private string _account;
        private string _name;
        private string _department;
        private string _position;
        private string _phone;
        private string _powerRole;
        /// <summary>
        /// Role and data-scope values are kept as raw strings; nothing here parses or checks them.
        /// </summary>
        private string _powerScope;
        private string _qq;
        private string _email;
        //人员Id
        public Guid Id
        {
            get { return _id; }
            set { _id = value; }
        }
        //厂家Id
        public Guid Manufacturersid
        {
            // Spelled Manufacturersid, not ManufacturersId as in the other view rows, so
            // case-sensitive name matching treats it as a different member.
            get { return _manufacturersid; }
            set { _manufacturersid = value; }
        }
        //账号
        public string Account
        {
            get { return _account; }
            set { _account = value; }
        }
        //姓名
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }
        //部门
        public string Department
        {
            get { return _department; }
            set { _department = value; }
        }
        //职位
        public string Position
        {
            get { return _position; }
            set { _position = value; }
        }
        //手机
        public string Phone
        {
            get { return _phone; }
            set { _phone = value; }
        }
        //角色
        public string PowerRole
        {
            get { return _powerRole; }
            set { _powerRole = value; }
        }
        //数据权限
        public string PowerScope
        {
            get { return _powerScope; }
            set { _powerScope = value; }
        }
        //QQ
        public string QQ
        {
            get { return _qq; }
            set { _qq = value; }
        }
        //Email
        public string Email
        {
            get { return _email; }
            set { _email = value; }
        }
    }
}
