/*
 * Holds one article: title, cover image, description, a link to its article type through TypeId,
 * an OrderIndex and a Release flag, under a manufacturer. Properties are plain field accessors,
 * except the ...Str members, which format longs when read, and CoverImgUrl, which is an
 * auto-property.
 */
using System;

namespace BraveRel.Model
{
    [Serializable]
    public class FloorArticle
    {
        private long _id;
        private Guid _manufacturersid;
        private string _title;
        /// <summary>
        /// _coverimg and CoverImgUrl hold separate values. Setting one never changes the other, so
        /// both must be filled wherever both are read.
        /// </summary>
        private string _coverimg;
        private string _description;
        private DateTime _createtime;
        private bool _release;
        /// <summary>
        /// A long with no reference check here. Its default of 0 is not rejected.
        /// </summary>
        private long _typeid;
        private int _orderindex;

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
        public string CoverImg
        {
            get { return _coverimg; }
            set { _coverimg = value; }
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
        public long TypeId
        {
            get { return _typeid; }
            set { _typeid = value; }
        }
        public string TypeIdStr
        {
            get { return TypeId.ToString(); }
        }

        public int OrderIndex
        {
            get { return _orderindex; }
            set { _orderindex = value; }
        }

        /// <summary>
        /// As an auto-property it is still written by binary serializers along with the private
        /// fields. It is null until set.
        /// </summary>
        public string CoverImgUrl { get; set; }


    }


}
