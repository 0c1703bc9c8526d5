/*
 * Adds no members; every field comes from AnalysisBaseData.
 */
namespace BraveRel.Model.Report
{
    public class RankOrderAnalysisData : AnalysisBaseData
    {
    }
}
