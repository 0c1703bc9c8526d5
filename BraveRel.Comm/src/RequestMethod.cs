namespace BraveRel.Comm
{
    /// <summary>
    /// 请求类型
    /// </summary>
    public enum RequestMethod
    {
        /// <summary>
        /// Numbering starts at 1, so default(RequestMethod), which is 0, matches neither name.
        /// </summary>
        POST = 1,

        GET = 2
    }
}
