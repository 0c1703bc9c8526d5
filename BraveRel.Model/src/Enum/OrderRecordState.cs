namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 详情记录状态
    /// </summary>
    public enum OrderRecordState
    {
        /// <summary>
        /// 原始状态，数据库原有数据
        /// </summary>
        Original = 0,
        /// <summary>
        /// 新添加
        /// </summary>
        New = 1,
        /// <summary>
        /// 更新
        /// </summary>
        Update = 2,
        /// <summary>
        /// 删除
        /// </summary>
        Delete = 3,
        // BLL OpenBLL/ZalreRelBll: = Update
        Modify = 2,
        // WebService CustomerOrderService.OrderCheckAndCancel.svc
        Check_Act = 4
    }
}
