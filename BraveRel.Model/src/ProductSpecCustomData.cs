/*
 * Serializable value entry under a category. It keeps its own long Id, the long CategoryId it
 * belongs to, a text Value and Code, a display order, a visibility flag, an image string and a
 * Release flag. The auto-properties at the end carry owner Guids and the ids and names of two
 * category levels next to the stored CategoryId. None of these is computed from CategoryId or from
 * each other, so a caller that changes one must set the others if they are meant to agree.
 */
using System;

namespace BraveRel.Model
{
    [Serializable]
    public class ProductSpecCustomData
	{
        private long _id;
        /// <summary>
        /// 鐢熸垚
        /// </summary>
        public long Id
        {
            get { return _id; }
            set { _id = value; }
        }
        public string IdStr
        {
            get { return Id.ToString(); }
        }
        /// <summary>
        /// Links this entry to a category by id only; this class does not check that the category
        /// exists.
        /// </summary>
        private long _categoryid;
        /// <summary>
        /// 鍒嗙被琛╜d
        /// </summary>
        public long CategoryId
        {
            get { return _categoryid; }
            set { _categoryid = value; }
        }
        /// <summary>
        /// Recomputed from CategoryId on each read, so it always matches it; a CategoryId of 15
        /// gives "15".
        /// </summary>
        public string CategoryIdStr
        {
            get { return CategoryId.ToString(); }
        }
        private string _value;
        /// <summary>
        /// 鏁版嵁鍊?
        /// </summary>
        public string Value
        {
            get { return _value; }
            set { _value = value; }
        }
        private string _code;
        /// <summary>
        /// 缂栫爜
        /// </summary>
        public string Code
        {
            get { return _code; }
            set { _code = value; }
        }
        private int _orderindex;
        /// <summary>
        /// 鎺掑簭
        /// </summary>
        public int OrderIndex
        {
            get { return _orderindex; }
            set { _orderindex = value; }
        }
        private bool _isshow;
        /// <summary>
        /// 鏄惁鍦ㄥ墠绔睍绀?
        /// </summary>
        public bool IsShow
        {
            get { return _isshow; }
            set { _isshow = value; }
        }
        private string _specimg;
        /// <summary>
        /// 瑙勬牸鍥剧墖
        /// </summary>
        public string SpecImg
        {
            get { return _specimg; }
            set { _specimg = value; }
        }
        private bool _release;
        /// <summary>
        /// 鏄惁閲婃斁
        /// </summary>
        public bool Release
        {
            get { return _release; }
            set { _release = value; }
        }

        /// <summary>
        /// Both Guids default to Guid.Empty and are not read from any category's owner fields.
        /// </summary>
        public Guid ManufacturersId { get; set; }
        public Guid CustomerId { get; set; }
        /// <summary>
        /// 涓?骇鍒嗙被琛╰d
        /// </summary>
        public long CategoryOneId { get; set; }
        /// <summary>
        /// 涓?骇鍒嗙被琛ㄥ悕绉?
        /// </summary>
        public string CategoryOneName { get; set; }
        /// <summary>
        /// 浜岀骇鍒嗙被琛╰d
        /// </summary>
        public long CategoryTwoId { get; set; }
        /// <summary>
        /// 浜岀骇鍒嗙被琛ㄥ悕绉?
        /// </summary>
        public string CategoryTwoName { get; set; }
	}
}
