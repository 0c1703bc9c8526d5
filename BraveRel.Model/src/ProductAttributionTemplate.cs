/*
 * Forms the top of the template, category and value tree: a manufacturer's named template with a
 * default flag and a sort number, holding its categories in AttributionCategoryList. All members
 * except IdStr and the list are plain get/set pairs with no checks.
 */
using System;
using System.Collections.Generic;

namespace BraveRel.Model
{
    [Serializable]
    public class ProductAttributionTemplate
    {
        private Int64 _id;
        private Guid _manufacturersid;
        private string _templatename;
        /// <summary>
        /// _isdefault belongs to this instance only; nothing here limits each manufacturer to one
        /// default template.
        /// </summary>
        private bool _isdefault;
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

        public string TemplateName
        {
            get
            {
                return _templatename;
            }
            set
            {
                _templatename = value;
            }
        }

        public bool IsDefault
        {
            get
            {
                return _isdefault;
            }
            set
            {
                _isdefault = value;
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
        /// Null on a new instance until assigned; nothing checks that each category's TemplateId
        /// equals this Id.
        /// </summary>
        public IList<ProductAttributionCategory> AttributionCategoryList { get; set; }
    }
}
