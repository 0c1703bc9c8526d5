/*
 * Names one category of floor articles, with a manufacturer, an OrderIndex, a creation time and a
 * Release flag. Each property reads or writes its own field, and IdStr gives Id as a string on
 * every read.
 */
using System;

namespace BraveRel.Model
{
    [Serializable]
    public class FloorArticleType
    {
        private long _id;
        private System.Guid _manufacturersid;
        private string _name;
        /// <summary>
        /// System.Int32 and System.Boolean are the same types as int and bool, so these fields
        /// match the plain int and bool used in the other classes.
        /// </summary>
        private System.Int32 _orderindex;
        private System.DateTime _createtime;
        private System.Boolean _release;


        /// <summary>
        ///  主键ID
        /// </summary>
        public long Id
        {
            get { return _id; }
            set { _id = value; }
        }
        /// <summary>
        /// Follows Id on every read; for Id 42 it returns "42". Id is a long, the same type as
        /// FloorArticle.TypeId.
        /// </summary>
        public string IdStr
        {
            get { return Id.ToString(); }
        }

        /// <summary>
        ///  商家ID
        /// </summary>
        public System.Guid ManufacturersId
        {
            get { return _manufacturersid; }
            set { _manufacturersid = value; }
        }


        /// <summary>
        ///  名称
        /// </summary>
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }


        /// <summary>
        ///  排序
        /// </summary>
        public Int32 OrderIndex
        {
            get { return _orderindex; }
            set { _orderindex = value; }
        }


        /// <summary>
        ///  创建时间
        /// </summary>
        public System.DateTime CreateTime
        {
            // DateTime.MinValue until set; nothing here fills it automatically.
            get { return _createtime; }
            set { _createtime = value; }
        }


        /// <summary>
        /// 是否有效
        /// </summary>
        public System.Boolean Release
        {
            get { return _release; }
            set { _release = value; }
        }


    }
}
