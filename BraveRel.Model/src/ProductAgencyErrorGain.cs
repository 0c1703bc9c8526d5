/*
 * Links one product to a manufacturer under a 64-bit Id with a creation time and holds nothing
 * else. IdStr and ProductIdStr render the two Int64 keys as text on each read.
 */
using System;

namespace BraveRel.Model
{
    [Serializable]
    public class ProductAgencyErrorGain
    {
        private Int64 _id;
        /// <summary>
        /// Stays Guid.Empty until it is assigned; no check ties it to an existing manufacturer.
        /// </summary>
        private Guid _manufacturersid;
        private Int64 _productid;
        /// <summary>
        /// Until it is assigned, _createtime stays DateTime.MinValue; nothing here stamps it on
        /// construction.
        /// </summary>
        private DateTime _createtime;

        public Int64 Id
        {
            get
            {
                return _id;
            }
            set
            {
                _id = value;
            }
        }

        public string IdStr { get { return Id.ToString(); } }

        public Guid ManufacturersId
        {
            get
            {
                return _manufacturersid;
            }
            set
            {
                _manufacturersid = value;
            }
        }

        public Int64 ProductId
        {
            get
            {
                return _productid;
            }
            set
            {
                _productid = value;
            }
        }

        public string ProductIdStr { get { return ProductId.ToString(); } }

        public DateTime CreateTime
        {
            get
            {
                return _createtime;
            }
            set
            {
                _createtime = value;
            }
        }

    }
}
