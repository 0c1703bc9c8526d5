/*
 * Holds one floor material entry with a title, a description, a creation time and a Release flag,
 * keyed by a long Id under a manufacturer. Properties are plain field accessors, and IdStr formats
 * Id when read.
 */
using System;

namespace BraveRel.Model
{
    [Serializable]
    public class FloorMaterial
    {
        private long _id;
        private Guid _manufacturersid;
        private string _title;
        private string _description;
        /// <summary>
        /// DateTime.MinValue until set, and Release is false for a new instance.
        /// </summary>
        private DateTime _createtime;
        private bool _release;

        public long Id
        {
            get { return _id; }
            set { _id = value; }
        }
        public string IdStr
        {
            get { return Id.ToString(); }
        }
        public Guid ManufacturersId
        {
            get { return _manufacturersid; }
            set { _manufacturersid = value; }
        }
        public string Title
        {
            get { return _title; }
            set { _title = value; }
        }
        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }
        public DateTime CreateTime
        {
            get { return _createtime; }
            set { _createtime = value; }
        }
        public bool Release
        {
            get { return _release; }
            set { _release = value; }
        }

        
    }
}
