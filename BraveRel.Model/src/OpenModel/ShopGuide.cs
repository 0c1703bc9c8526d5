namespace BraveRel.Model.OpenModel
{
    /// <summary>
    /// Shop guide as exchanged with a partner; both fields are plain strings.
    /// </summary>
    public class ShopGuide
    {
        /// <summary>
        /// 导购id
        /// </summary>
        public string userId { get; set; }

        /// <summary>
        /// 导购姓名
        /// </summary>
        public string userName { get; set; }
    }
}
