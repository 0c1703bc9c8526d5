namespace BraveRel.Model
{
    /// <summary>
    /// 实体关键属性（Key,Value）
    /// </summary>
    public class ItemValue
    {
        /// <summary>
        /// 索引，键值
        /// </summary>
        public string Key { get; set; }

        /// <summary>
        /// 显示值，文本
        /// </summary>
        public string Value { get; set; }
    }
}
