/*
 * Serializable promotion header with an owner Guid, a name, begin and end times, an integer State,
 * create and update times, a flag, a title image, content text and a display StateName. Two child
 * collections hang off it, one of View_OrderPromotion items and one of ProductData items, held in
 * private fields declared at the end of the class. Nothing here checks that BeginTime comes before
 * EndTime. StateName and the three time strings are also not kept in step with the values they sit
 * beside.
 */
using System;
using System.Collections.Generic;

namespace BraveRel.Model
{
    [Serializable]
    public class PromotionMainData
    {
        private Guid _id;
        public Guid Id
        {
            get { return _id; }
            set { _id = value; }
        }
        private Guid _manufacturersid;
        /// <summary>
        /// 鍘傚Id
        /// </summary>
        public Guid ManufacturersId
        {
            get { return _manufacturersid; }
            set { _manufacturersid = value; }
        }
        private string _name;
        /// <summary>
        /// 娲诲姩鍚嶇О
        /// </summary>
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }
        private DateTime _begintime;
        /// <summary>
        /// 娲诲姩寮?
        /// </summary>
        public DateTime BeginTime
        {
            get { return _begintime; }
            set { _begintime = value; }
        }
        private DateTime _endtime;
        /// <summary>
        /// 娲诲姩缁撴潫
        /// </summary>
        public DateTime EndTime
        {
            get { return _endtime; }
            set { _endtime = value; }
        }
        /// <summary>
        /// Unchecked int that is 0 on a new instance; StateName is not derived from it.
        /// </summary>
        private int _state;
        /// <summary>
        /// 娲诲姩鐘舵
        /// 0锛氳崏绋?
        /// 1锛氬凡鍙戝竷
        /// -1锛氱粓姝㈡椿鍔ㄧ姸鎬侊紙涓嶅彲鐢ㄧ姸鎬侊紝宸茬粨鏉燂級
        /// </summary>
        public int State
        {
            get { return _state; }
            set { _state = value; }
        }
        private DateTime _createtime;
        /// <summary>
        /// 鍒涘缓鏃堕棿
        /// </summary>
        public DateTime CreateTime
        {
            get { return _createtime; }
            set { _createtime = value; }
        }
        private DateTime _updatetime;
        /// <summary>
        /// 鏈?悗淇敼鏃堕棿
        /// </summary>
        public DateTime UpdateTime
        {
            get { return _updatetime; }
            set { _updatetime = value; }
        }
        private bool _rlease;
        /// <summary>
        /// Rlease is stored as given and is false on a new instance.
        /// </summary>
        public bool Rlease
        {
            get { return _rlease; }
            set { _rlease = value; }
        }
        private string _titleimg;
        /// <summary>
        /// 涓诲浘
        /// </summary>
        public string TitleImg
        {
            get { return _titleimg; }
            set { _titleimg = value; }
        }
        private string _content;
        /// <summary>
        /// 娲诲姩鍐呭
        /// </summary>
        public string Content
        {
            get { return _content; }
            set { _content = value; }
        }

        private string _stateName;
        public string StateName
        {
            get { return _stateName; }
            set { _stateName = value; }
        }
        /// <summary>
        /// 璁㈠崟鐗逛环绛栫暐瀛愯〃
        /// </summary>
        public IList<View_OrderPromotion> OrderPromotionList
        {
            // Returns the stored reference itself, so every holder sees changes made to the list.
            // It is null until a list is assigned, so check it before iterating.
            get { return _orderPromotionList; }
            set { _orderPromotionList = value; }
        }
        /// <summary>
        /// 鐗逛环浜у搧瀛愯〃
        /// </summary>
        public List<ProductData> ProductPromotionList
        {
            // Like OrderPromotionList, but typed as the concrete List<ProductData>; the setter
            // keeps the caller's own instance rather than a copy.
            get { return _productPromotionList; }
            set { _productPromotionList = value; }
        }
        /// <summary>
        /// 娲诲姩鏃堕棿
        /// </summary>
        public string ActivityTimeStr { get; set; }
        /// <summary>
        /// These strings are set by callers and are not formatted from BeginTime or EndTime.
        /// </summary>
        public string BeginTimeStr { get; set; }
        public string EndTimeStr { get; set; }

        #region Private Property

        /// <summary>
        /// 璁㈠崟鐗逛环绛栫暐瀛愯〃
        /// </summary>
        private IList<View_OrderPromotion> _orderPromotionList;

        /// <summary>
        /// 鐗逛环浜у搧瀛愯〃
        /// </summary>
        private List<ProductData> _productPromotionList;

        #endregion
    }
}
