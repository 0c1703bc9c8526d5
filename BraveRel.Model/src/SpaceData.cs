/*
 * Holds one named space for a manufacturer and a customer Guid, with a display order and agency
 * and release flags. Name carries validation attributes.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace BraveRel.Model
{
    [Serializable]
    public class SpaceData
    {
        #region Model
        private long _id;
        private Guid _manufacturersid;
        private Guid _customerid;
        private string _name;
        private int _orderindex;
        private bool _isagency;
        private bool _release;
        public long Id { get { return _id; } set { _id = value; } }
        public string IdStr { get { return Id.ToString(); } }
        public Guid ManufacturersId { get { return _manufacturersid; } set { _manufacturersid = value; } }
        public Guid CustomerId { get { return _customerid; } set { _customerid = value; } }
        /// <summary>
        /// Required fails on null, empty or whitespace-only text, and MaxLength fails above 50
        /// characters, so 50 passes and 51 fails. Neither runs in the setter; they apply only when
        /// something validates the object.
        /// </summary>
        [Required(ErrorMessage = "名称不能为空")]
        [MaxLength(50, ErrorMessage = "空间不能超过50个字")]
        public string Name { get { return _name; } set { _name = value; } }
        public int OrderIndex { get { return _orderindex; } set { _orderindex = value; } }
        public bool IsAgency { get { return _isagency; } set { _isagency = value; } }
        public bool Release { get { return _release; } set { _release = value; } }
        #endregion Model
    }
}
