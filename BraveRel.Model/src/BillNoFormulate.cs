/*
 * Serializable rule for building bill numbers for one supplier and one bill type. It stores a
 * prefix, a choice of date part, the serial width and start value, the current serial and the date
 * it was last used, a reset type and a separator. The class only holds these settings: composing a
 * number and resetting the serial happen elsewhere. No property checks ranges. SerialIndex and
 * SerialDate together record where the sequence stands between uses.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace BraveRel.Model
{
    /// <summary>
    /// 单据编号规则
    /// </summary>
    [Serializable]
    public class BillNoFormulate
    {
        private long _id;
        /// <summary>
        /// Backs QuarazoDataId; the field and property names differ.
        /// </summary>
        private Guid _affidataid;
        private int _billtype;
        private string _prefix;
        private int _datetype;
        /// <summary>
        /// The serial width is a plain int with no minimum or maximum enforced here.
        /// </summary>
        private int _serialdigit;
        private int _serialinitvalue;
        /// <summary>
        /// SerialIndex is a long while SerialInitValue is an int. The current value can therefore
        /// grow past the int range that limits the start value.
        /// </summary>
        private long _serialindex;
        private DateTime _serialdate;
        private int _serialtype;
        private string _split;
        private DateTime _createtime;
        private DateTime _updatetime;
        private bool _release;

        /// <summary>
        /// 编号
        /// </summary>
        public long Id
        {
            get { return _id; }
            set { _id = value; }
        }
        /// <summary>
        /// 编号字符串
        /// </summary>
        public string IdStr
        {
            get { return Id.ToString(); }
        }

        /// <summary>
        /// 供应商Id
        /// </summary>
        public Guid QuarazoDataId
        {
            set { _affidataid = value; }
            get { return _affidataid; }
        }

        /// <summary>
        /// 单据分类 1订单 2派车单 3补货
        /// </summary>
        public int BillType
        {
            set { _billtype = value; }
            get { return _billtype; }
        }

        /// <summary>
        /// 前缀
        /// </summary>
        public string Prefix
        {
            set { _prefix = value; }
            get { return _prefix; }
        }

        /// <summary>
        /// 日期类型 1无需日期 2年 3月 4季度
        /// </summary>
        public int DateType
        {
            set { _datetype = value; }
            get { return _datetype; }
        }

        /// <summary>
        /// 流水长度
        /// </summary>
        public int SerialDigit
        {
            set { _serialdigit = value; }
            get { return _serialdigit; }
        }
        /// <summary>
        /// 流水初始值
        /// </summary>
        public int SerialInitValue
        {
            set { _serialinitvalue = value; }
            get { return _serialinitvalue; }
        }
        /// <summary>
        /// 流水号索引（或流水当前值）
        /// </summary>
        public long SerialIndex
        {
            set { _serialindex = value; }
            get { return _serialindex; }
        }
        /// <summary>
        /// 编号字符串
        /// </summary>
        public string SerialIndexStr
        {
            // Text form of SerialIndex, computed on every read. For example, 120 reads as "120".
            get { return SerialIndex.ToString(); }
        }

        /// <summary>
        /// 最后一次的时间
        /// </summary>
        public DateTime SerialDate
        {
            // DateTime.MinValue until a use is recorded. The class does not compare it with the
            // current date itself.
            set { _serialdate = value; }
            get { return _serialdate; }
        }

        /// <summary>
        /// 是否重置 重置类型： 1固定值 2年 3月 4日
        /// </summary>
        public int SerialType
        {
            // Reset types 1 to 4 are listed in the comment above, but the setter accepts any int.
            set { _serialtype = value; }
            get { return _serialtype; }
        }

        /// <summary>
        /// 中划线
        /// </summary>
        public string Split
        {
            // The separator is whatever string is set, including null or empty. It is not
            // restricted to a dash.
            set { _split = value; }
            get { return _split; }
        }

        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime CreateTime
        {
            set { _createtime = value; }
            get { return _createtime; }
        }

        /// <summary>
        /// 修改时间
        /// </summary>
        public DateTime UpdateTime
        {
            set { _updatetime = value; }
            get { return _updatetime; }
        }

        /// <summary>
        /// Lower-case name used as it stands. It is a plain stored flag that defaults to false.
        /// </summary>
        public bool release
        {
            set { _release = value; }
            get { return _release; }
        }
    }
}
