/*
 * Shop headcount bands, stored as codes 0 to 7 rather than as head counts. The Description carries
 * the range; for example, Less100 (1) means 51 to 100 people.
 */
using System.ComponentModel;
namespace BraveRel.Model.Enum
{
    public enum ShopStaffQty
    {
        [Description("0-50人")]
        Less50 = 0,

        [Description("51-100人")]
        Less100 = 1,

        [Description("101-200人")]
        Less200 = 2,

        [Description("201-300人")]
        Less300 = 3,

        [Description("301-500人")]
        Less500 = 4,

        [Description("501-1000人")]
        Less1000 = 5,

        [Description("1001-10000人")]
        Less10000 = 6,

        [Description("10000人以上")]
        More10000 = 7
    }
}
