/*
 * Adds list payloads to the JsonBase envelope. ReturnInfoJson<T> carries a typed list of results.
 * UploadJson carries lists of saved names, previous names, image paths and HTML indexes. Every
 * list starts empty, so a serialized result shows an empty array rather than null unless a setter
 * assigned null.
 */
using System.Collections.Generic;

namespace BraveRel.Model
{
    public class ReturnInfoJson<T> : JsonBase
    {
        private List<T> _list = new List<T>();
        public List<T> List
        {
            get { return _list; }
            set { _list = value; }
        }
    }

    /// <summary>
    /// UploadJson's four lists are independent; nothing here keeps their lengths or orders aligned.
    /// </summary>
    public class UploadJson : JsonBase
    {
        private List<string> _saveNameList = new List<string>();
        private List<string> _oldSaveNameList = new List<string>();
        private List<string> _imgPathList = new List<string>();
        private List<int> _htmlIndexList = new List<int>();

        public List<string> SaveNameList
        {
            get { return _saveNameList; }
            set { _saveNameList = value; }
        }
        public List<string> OldSaveNameList
        {
            get { return _oldSaveNameList; }
            set { _oldSaveNameList = value; }
        }
        public List<string> ImgPathList
        {
            get { return _imgPathList; }
            set { _imgPathList = value; }
        }
        public List<int> HtmlIndexList
        {
            get { return _htmlIndexList; }
            set { _htmlIndexList = value; }
        }
    }
}
