/*
 * Pairs a name with a value as two strings, both starting as an empty string rather than null, so
 * either can be read before it is set.
 */
namespace BraveRel.Model
{
    /// <summary>
    /// 名称，数值，列表组合
    /// </summary>
    public class NameValueGroup
    {
        /// <summary>
        /// Only the initial value is guarded; assigning null through the setter stores null as
        /// given.
        /// </summary>
        private string _name = string.Empty;
        /// <summary>
        /// 名称
        /// </summary>
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        private string _value = string.Empty;
        /// <summary>
        /// 值
        /// </summary>
        public string Value
        {
            get { return _value; }
            set { _value = value; }
        }
    }
}
