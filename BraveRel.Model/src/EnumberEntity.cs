namespace BraveRel.Model
{
    /// <summary>
    /// 枚举项（EnumData.EnumToList 的结果）
    /// </summary>
    public class EnumberEntity
    {
        /// <summary>
        /// 描述（Description）
        /// </summary>
        public string Desction { get; set; }

        /// <summary>
        /// 编码（Code）
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// 枚举值
        /// </summary>
        public int EnumValue { get; set; }

        /// <summary>
        /// 枚举名
        /// </summary>
        public string EnumName { get; set; }
    }
}
