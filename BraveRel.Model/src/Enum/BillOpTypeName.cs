using System.ComponentModel;
using System.Reflection;

namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 单据操作类型的名称（操作日志 OpTypeName）
    /// Users: DAL LogisticsDataDal, MemberPointOrderDataDal, MergeOutputDal, OrderDataDal
    /// </summary>
    public static class BillOpTypeName
    {
        /// <summary>
        /// [Description] 的文字，没有时为枚举名（如 BillOpType.出库 得 "出库"）
        /// </summary>
        public static string ToName(BillOpType opType)
        {
            FieldInfo field = typeof(BillOpType).GetField(opType.ToString());
            DescriptionAttribute description = field == null ? null : (DescriptionAttribute)System.Attribute.GetCustomAttribute(field, typeof(DescriptionAttribute));
            return description == null ? opType.ToString() : description.Description;
        }
    }
}
