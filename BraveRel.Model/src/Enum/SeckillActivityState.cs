namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 秒杀活动状态（值同 SecondPageActivityState：1进行中 2结束）
    /// Users: BraveRel.BLL/src/SecondPageActivityBll.cs
    /// </summary>
    public enum SeckillActivityState
    {
        Start = 1,
        Over = 2
    }
}
