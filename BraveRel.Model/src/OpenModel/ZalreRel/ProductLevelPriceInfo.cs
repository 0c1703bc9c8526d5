namespace BraveRel.Model.OpenModel.ZalreRel
{
    /// <summary>
    /// 商品等级价
    /// </summary>
    public class ProductLevelPriceInfo
    {
        /// <summary>
        /// 等级名称
        /// </summary>
        public string LevelName { get; set; }

        /// <summary>
        /// 等级价
        /// </summary>
        public decimal Price { get; set; }
    }
}
