namespace BraveRel.Model.Report
{
    /// <summary>
    /// 业务下单分析
    /// </summary>
    public class StaffOrderAnalysisData: AnalysisBaseData
    {
    }
}
