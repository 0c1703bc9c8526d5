using System.Data;

namespace BraveRel.Comm
{
    /// <summary>
    /// 进程内缓存的静态数据
    /// </summary>
    public static class StaticDataHelper
    {
        /// <summary>
        /// ManuConnManager.xml 的内容（DAL DBSetting 首次读取后存入）
        /// </summary>
        public static DataTable ManuConnManagerDT { get; set; }
    }
}
