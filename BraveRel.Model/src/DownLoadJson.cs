/*
 * Carries one file name, empty by default, on top of JsonBase.
 */
namespace BraveRel.Model
{
    public class DownLoadJson: JsonBase
    {
        private string _fileName = string.Empty;
        public string fileName { get { return _fileName; } set { this._fileName = value; } }
    }
}
