namespace BraveRel.WebService
{
    /// <summary>
    /// All members take string identifiers and return plain strings; as an internal interface, it
    /// is visible only inside this assembly.
    /// </summary>
    internal interface IAIOFile
    {
        /// <summary>
        /// 获取引擎授权码
        /// </summary>
        string GetAIOAuthorizationCode(string serialNumber);

        /// <summary>
        /// 获取六大文件列表
        /// </summary>
        string GetAIOFileList(string mid, string affidataId);

        /// <summary>
        /// 查询文件夹列表
        /// </summary>
        string GetAIOFloorList(string mid, string quarazoDataId);

        /// <summary>
        /// 获取指定文件夹下的子文件夹详细信息列表
        /// </summary>
        string GetAIOFloorDetailList(string mid, string aiofloorId);
    }
}
