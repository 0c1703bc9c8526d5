namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 消息店铺类型
    /// </summary>
    public enum MessageShopType
    {
        /// <summary>
        /// Normal (0) is also the default for an unset value.
        /// </summary>
        Normal = 0,   //正常消息
        ToManu = 1,   //厂家消息
        ToSupplier = 2,//供应商消息
        ToAgency =3   //经销商消息
    }
}
