/*
 * Holds one specification value plus its category context as a serializable record. The first
 * eight properties wrap private fields. The auto-properties after them hold owner ids, a parent
 * and two levels of category id and name, and nothing here fills them or checks them against
 * CategoryId. IdStr and CategoryIdStr are recomputed from their numbers on each read.
 */
using System;

namespace BraveRel.Model
{
    /// <summary>
    /// 竞品规格数据
    /// </summary>
    [Serializable]
    public class CompetingGoodsSpecData
    {
        private Int64 _id;

        private Int64 _categoryid;

        private string _value;

        private string _code;

        private int _orderindex;

        private bool _isshow;

        /// <summary>
        /// SpecImg has no null-to-empty getter, unlike the image paths in the category class, so
        /// readers may get null.
        /// </summary>
        private string _specimg;

        private bool _release;

        public Int64 Id
        {
            get { return _id; }
            set { _id = value; }
        }
        public String IdStr
        {
            get { return Id.ToString(); }
        }
        public Int64 CategoryId
        {
            get { return _categoryid; }
            set { _categoryid = value; }
        }
        public String CategoryIdStr
        {
            // Built from CategoryId on every read; CategoryId 301 gives "301", and with no setter
            // the text cannot be bound back.
            get { return CategoryId.ToString(); }
        }
        public string Value
        {
            get { return _value; }
            set { _value = value; }
        }

        public string Code
        {
            get { return _code; }
            set { _code = value; }
        }

        public int OrderIndex
        {
            get { return _orderindex; }
            set { _orderindex = value; }
        }

        public bool IsShow
        {
            get { return _isshow; }
            set { _isshow = value; }
        }

        public string SpecImg
        {
            get { return _specimg; }
            set { _specimg = value; }
        }

        public bool Release
        {
            get { return _release; }
            set { _release = value; }
        }

        /// <summary>
        /// 厂家编号
        /// </summary>
        public Guid ManufacturersId { get; set; }

        /// <summary>
        /// 供应商编号
        /// </summary>
        public Guid CustomerId { get; set; }

        /// <summary>
        /// 分类父节点
        /// </summary>
        public Int64 Parent { get; set; }

        /// <summary>
        /// 分类大类编号
        /// </summary>
        public Int64 CategoryOneId { get; set; }

        /// <summary>
        /// 分类大类名称
        /// </summary> 
        public string CategoryOneName { get; set; }

        /// <summary>
        /// 分类小类编号
        /// </summary>
        public Int64 CategoryTwoId { get; set; }

        /// <summary>
        /// 分类小类名称
        /// </summary>
        public string CategoryTwoName { get; set; }
    }
}
