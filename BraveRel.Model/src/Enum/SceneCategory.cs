namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 场景附件分类
    /// Users: BraveRel.BLL/src/SceneBll.cs
    /// </summary>
    public enum SceneCategory
    {
        Material = 1
    }
}
