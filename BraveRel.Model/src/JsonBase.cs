/*
 * Serves as a result envelope. Result flags the outcome, Success and Error carry messages, and
 * three untyped object slots carry payloads. A new instance has Result false, both messages empty
 * and all three payloads null. ProceedsViewJson and ReturnInfoJson derive from it and add their
 * own fields.
 */
namespace BraveRel.Model
{
    public class JsonBase
    {
        private bool _result = false;
        private string _success = string.Empty;
        private string _error = string.Empty;
        private object _returnObj;
        private object _returnObj2;
        private object _returnObj3;

        public bool Result
        {
            get { return _result; }
            set { _result = value; }
        }

        public string Success
        {
            get { return _success; }
            set { _success = value; }
        }

        public string Error
        {
            get { return _error; }
            set { _error = value; }
        }

        /// <summary>
        /// Typed as object, so a reader must cast it, or rely on a serializer to see the members of
        /// the runtime type.
        /// </summary>
        public object ReturnObj
        {
            get { return _returnObj; }
            set { _returnObj = value; }
        }
        /// <summary>
        /// 返回值2
        /// </summary>
        public object ReturnObj2
        {
            get { return _returnObj2; }
            set { _returnObj2 = value; }
        }

        /// <summary>
        /// 返回值3
        /// </summary>
        public object ReturnObj3
        {
            get { return _returnObj3; }
            set { _returnObj3 = value; }
        }
    }
}
