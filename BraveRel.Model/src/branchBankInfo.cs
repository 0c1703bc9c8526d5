/*
 * A value-and-name pair for one bank branch, the value holding the branch code and the name its
 * full title.
 */
using System.Web;

namespace BraveRel.Model
{
    /// <summary>
    /// 银行卡归属行数据模型
    /// </summary>
    public class branchBankInfo
    {
        /// <summary>
        /// 联行号
        /// </summary>
        private string _Value;
        /// <summary>
        /// Value and Name both start null; nothing here checks the code's format.
        /// </summary>
        public string Value
        {
            get { return this._Value; }
            set { this._Value = value; }
        }
        /// <summary>
        /// 银行分行全称
        /// </summary>
        private string _Name;
        public string Name
        {
            get { return this._Name; }
            set { this._Name = value; }
        }
    }
}
