/*
 * Adds a SpecType string to NameValueGroup; it starts as an empty string rather than null.
 */
namespace BraveRel.Model
{
    public class NameValueGroupForSpec : NameValueGroup
    {
        private string _specType = string.Empty;
        public string SpecType
        {
            get { return _specType; }
            set { _specType = value; }
        }
    }
}
