namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 素材审核状态
    /// Users: 006_BraveRelWebService/Product.asmx.cs
    /// </summary>
    public enum MaterialStateEnum
    {
        passCheck = 1
    }
}
