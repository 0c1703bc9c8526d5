namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 场景附件分类
    /// Users: 001_BraveRelBLL/SceneBll.cs
    /// </summary>
    public enum SceneCategory
    {
        Material = 1
    }
}
