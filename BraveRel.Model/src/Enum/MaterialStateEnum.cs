namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 素材审核状态
    /// Users: BraveRel.WebService/src/Product.asmx.cs
    /// </summary>
    public enum MaterialStateEnum
    {
        passCheck = 1
    }
}
