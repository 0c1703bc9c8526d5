/*
 * Describes one printer for a QuarazoDataId: its machine code, display name, default flag and
 * creation time, with IdStr giving the long Id as text.
 */
using System;

namespace BraveRel.Model
{
    /// <summary>
    /// 易联云打印机设置表
    /// </summary>
    [Serializable]
    public class YilianyunPrintSetting
    {
        /// <summary>
        /// 打印机Id
        /// </summary>
        private long _id;
        public long Id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// 打印机Id
        /// </summary>
        public string IdStr
        {
            // Id 3 gives "3"; recomputed on each read.
            get { return Id.ToString(); }
        }

        /// <summary>
        /// 账户应用ID
        /// </summary>
        private Guid _affidataid;
        /// <summary>
        /// As on the print record, stored in a field named _affidataid.
        /// </summary>
        public Guid QuarazoDataId
        {
            get { return _affidataid; }
            set { _affidataid = value; }
        }
        /// <summary>
        /// 终端号
        /// </summary>
        private string _machine_code;
        /// <summary>
        /// Same property name and type as Machine_Code on YilianyunAuthorized.
        /// </summary>
        public string Machine_Code
        {
            get { return _machine_code; }
            set { _machine_code = value; }
        }
        /// <summary>
        /// 是否是默认机号
        /// </summary>
        private Boolean _isdefault;
        /// <summary>
        /// False on a new instance; the class stores the flag per printer and does not compare it
        /// with other settings.
        /// </summary>
        public Boolean IsDefault
        {
            get { return _isdefault; }
            set { _isdefault = value; }
        }
        /// <summary>
        /// 打印机名称
        /// </summary>
        private string _printname;
        public string PrintName
        {
            get { return _printname; }
            set { _printname = value; }
        }
        /// <summary>
        /// 创建时间
        /// </summary>
        private DateTime _createtime;
        public DateTime CreateTime
        {
            get { return _createtime; }
            set { _createtime = value; }
        }


    }
}
