/*
 * Records one edit to a product: the manufacturer and product it belongs to, a numeric edit type,
 * the content before and after as strings, a remark, who made the edit and when, and a Release
 * flag. The old and new content are stored side by side exactly as given. Nothing here compares
 * them or fills either one in.
 */
using System;

namespace BraveRel.Model {
    [Serializable]
    public class ProductEditRecord{

        private long _id;

        private Guid _manufacturersid;

        private long _productid;

        private int _type;

        private string _oldcontent;

        private string _newcontent;

        private string _remark;

        private DateTime _createtime;

        /// <summary>
        /// Declared as String, which is the same type as string. It holds the creator as free text,
        /// and no format is enforced.
        /// </summary>
        private String _creater;

        private bool _release;

        public long Id{
            get{ return _id; }
            set{ _id = value; }
        }

        public string IdStr {
            get{ return Id.ToString(); }
        }

        public Guid ManufacturersId{
            get{ return _manufacturersid; }
            set{ _manufacturersid = value; }
        }

        public long ProductId{
            get{ return _productid; }
            set{ _productid = value; }
        }

        /// <summary>
        /// Read-only text of ProductId, rebuilt on every read so it always matches the current
        /// ProductId.
        /// </summary>
        public string ProductIdStr {
            get{ return ProductId.ToString(); }
        }

        public int Type{
            get{ return _type; }
            set{ _type = value; }
        }

        public string OldContent{
            get{ return _oldcontent; }
            set{ _oldcontent = value; }
        }

        public string NewContent{
            get{ return _newcontent; }
            set{ _newcontent = value; }
        }

        public string Remark{
            get{ return _remark; }
            set{ _remark = value; }
        }

        public DateTime CreateTime{
            get{ return _createtime; }
            set{ _createtime = value; }
        }

        public String Creater{
            get{ return _creater; }
            set{ _creater = value; }
        }

        public bool Release{
            get{ return _release; }
            set{ _release = value; }
        }
    }
}
