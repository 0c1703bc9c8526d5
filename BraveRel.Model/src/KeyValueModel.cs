/*
 * Pairs a 64-bit numeric key with a text value; neither is checked, and Value starts as null.
 */
namespace BraveRel.Model
{
    public class KeyValueModel
    {
        private long _key;
        public long Key
        {
            get { return _key; }
            set { _key = value; }
        }
        private string _value;
        public string Value
        {
            get { return _value; }
            set { _value = value; }
        }
    }
}
