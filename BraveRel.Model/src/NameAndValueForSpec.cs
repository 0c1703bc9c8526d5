/*
 * Adds one SpecType string to the inherited NameValueGroup; it starts as "" rather than null.
 */
namespace BraveRel.Model
{
    public class NameAndValueForSpec : NameValueGroup
    {
        /// <summary>
        /// 规格属性
        /// </summary>
        private string _specType = string.Empty;
        public string SpecType
        {
            get { return _specType; }
            set { _specType = value; }
        }
    }
}
