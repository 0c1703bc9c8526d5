/*
 * Defines two small classes that each pair a specification id string with a decimal count. Their
 * members are identical, but as separate types neither can be assigned to the other, so moving
 * data between them means copying both values.
 */
namespace BraveRel.Model
{
    public class ShopSpecData
    {
        /// <summary>
        /// 属性关联
        /// </summary>
        private string _affiliationId;
        public string AffiliationId
        {
            get
            {
                return this._affiliationId;
            }
            set { this._affiliationId = value; }
        }

        /// <summary>
        /// 数量
        /// </summary>
        private decimal _count;
        /// <summary>
        /// A decimal, so fractional counts are kept exactly. It starts at 0.
        /// </summary>
        public decimal Count
        {
            get
            {
                return this._count;
            }
            set { this._count = value; }
        }
    }
    /// <summary>
    /// Same members and defaults as ShopSpecData, declared as a distinct type.
    /// </summary>
    public class ShopSpeData
    {
        /// <summary>
        /// 属性关联
        /// </summary>
        private string _affiliationId;
        public string AffiliationId
        {
            get
            {
                return this._affiliationId;
            }
            set { this._affiliationId = value; }
        }

        /// <summary>
        /// 数量
        /// </summary>
        private decimal _count;
        public decimal Count
        {
            get
            {
                return this._count;
            }
            set { this._count = value; }
        }
    }
}
