/*
 * Adds no members; every field comes from ProAnalysisBaseData.
 */
namespace BraveRel.Model.Report
{
    public class ProCategoryAnalysisData : ProAnalysisBaseData
    {
    }
}
