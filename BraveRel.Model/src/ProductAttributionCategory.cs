/*
 * Forms the middle level of a template, category and value tree. A category points up to its
 * template through TemplateId, has a name and a SortNumber, and can hold its values in
 * AttributionValueList.
 */
using System;
using System.Collections.Generic;

namespace BraveRel.Model
{
    [Serializable]
    public class ProductAttributionCategory
    {
         private Int64 _id;
        /// <summary>
        /// _templateid holds the Id of a ProductAttributionTemplate and is also exposed as text
        /// through TemplateIdStr.
        /// </summary>
        private Int64 _templateid;
        private string _categoryname;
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

        public Int64 TemplateId
        {
            get
            {
                return _templateid;
            }
            set
            {
                _templateid = value;
            }
        }

        public string TemplateIdStr { get { return TemplateId.ToString(); } }

        public string CategoryName
        {
            get
            {
                return _categoryname;
            }
            set
            {
                _categoryname = value;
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

        /// <summary>
        /// Not initialised, so it is null on a new instance until assigned; nothing checks that
        /// each value's CategoryId equals this Id.
        /// </summary>
        public IList<ProductAttributionValue> AttributionValueList { get; set; }
    }
}
