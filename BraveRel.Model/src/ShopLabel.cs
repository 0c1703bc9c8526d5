/*
 * Holds one shop label tied to a manufacturer Guid: its name, color, opacity, display order and
 * release flag. Each is a private field behind a get/set property with no checks.
 */
using System;

namespace BraveRel.Model
{
    [Serializable]
    public class ShopLabel
    {
        #region Model
        private long _id;
        private Guid _manufacturersid;
        private string _name;
        private string _labelcolor;
        private string _labelopacity;
        private int _orderindex;
        private bool _release;
        public long Id { get { return _id; } set { _id = value; } }
        public string IdStr { get { return Id.ToString(); } }
        public Guid ManufacturersId { get { return _manufacturersid; } set { _manufacturersid = value; } }
        public string Name { get { return _name; } set { _name = value; } }
        public string LabelColor { get { return _labelcolor; } set { _labelcolor = value; } }
        /// <summary>
        /// Opacity is kept as a string, not a number, so nothing here parses it or limits it to a
        /// range.
        /// </summary>
        public string LabelOpacity { get { return _labelopacity; } set { _labelopacity = value; } }
        public int OrderIndex { get { return _orderindex; } set { _orderindex = value; } }
        public bool Release { get { return _release; } set { _release = value; } }
        #endregion Model
    }
}
