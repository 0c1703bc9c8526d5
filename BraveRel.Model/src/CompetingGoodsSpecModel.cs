/*
 * Adds a display category name to the spec record.
 */
namespace BraveRel.Model
{
    public class CompetingGoodsSpecModel:CompetingGoodsSpec
    {
        /// <summary>
        /// 产品类别
        /// </summary>
        public string CategoryName { get; set; }
    }
}
