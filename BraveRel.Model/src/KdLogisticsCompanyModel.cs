/*
 * Inherits everything from KdLogisticsCompany and adds two free-text properties, SpecName and
 * ExpName.
 */
namespace BraveRel.Model
{
    public class KdLogisticsCompanyModel : KdLogisticsCompany
    {
        public string SpecName
        {
            get;
            set;
        }
        public string ExpName
        {
            get;
            set;
        }
    }
}
