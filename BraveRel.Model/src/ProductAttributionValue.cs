/*
 * Forms the leaf of the template, category and value tree: one named value with a remark and a
 * sort number, pointing to its category through CategoryId. Id and CategoryId are also rendered as
 * text on each read.
 */
using System;

namespace BraveRel.Model
{
    [Serializable]
    public class ProductAttributionValue
    {
         private Int64 _id;
        private Int64 _categoryid;
        private string _attributionname;
        private string _remark;
        /// <summary>
        /// _sortnumber is only stored, and nothing here prevents equal numbers.
        /// </summary>
        private Int32 _sortnumber;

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

        public Int64 CategoryId
        {
            get
            {
                return _categoryid;
            }
            set
            {
                _categoryid = value;
            }
        }
        /// <summary>
        /// Text of CategoryId, so 12 gives "12"; it has no setter, so it cannot drift from
        /// CategoryId.
        /// </summary>
        public string CategoryIdStr { get { return CategoryId.ToString(); } }

        public string AttributionName
        {
            get
            {
                return _attributionname;
            }
            set
            {
                _attributionname = value;
            }
        }
        public string Remark
        {
            get
            {
                return _remark;
            }
            set
            {
                _remark = value;
            }
        }

        public Int32 SortNumber
        {
            get
            {
                return _sortnumber;
            }
            set
            {
                _sortnumber = value;
            }
        }
    }
}
