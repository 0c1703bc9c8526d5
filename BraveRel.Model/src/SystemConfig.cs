/*
 * Holds two integer system limits through plain properties with no range checks, so zero and
 * negative values are stored as given.
 */
namespace BraveRel.Model
{
    /// <summary>
    /// 系统配置
    /// </summary>
    public class SystemConfig
    {
        /// <summary>
        /// 子账号最大数量
        /// </summary>
        private int _maxAccountCount;
        public int MaxAccountCount
        {
            get { return _maxAccountCount; }
            set { _maxAccountCount = value; }
        }

        /// <summary>
        /// 商品属性_商品规格总型号数
        /// </summary>
        private int _maxLevel;
        public int MaxLevel
        {
            get { return _maxLevel; }
            set { _maxLevel = value; }
        }
    }
}
