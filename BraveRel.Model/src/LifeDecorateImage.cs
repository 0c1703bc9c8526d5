/*
 * Holds one image of a decoration record with its save name and original name, a pin flag, a sort
 * order and a list of labels placed on it. Apart from the id strings, members are plain get/set
 * values. LabelList starts empty, and LabelCount is a separate number that nothing here keeps
 * equal to LabelList.Count.
 */
using System;
using System.Collections.Generic;


namespace BraveRel.Model
{
    /// <summary>
    /// LifeDecorateImage
    /// </summary>	
    [Serializable]
    public class LifeDecorateImage
{

        #region Model
public List<LifeDecorateImageLabel> LabelList { get; set; }
    = new List<LifeDecorateImageLabel>();
        private long _id;
        /// <summary>
        /// Id
        /// </summary>
        public long Id
        {
            set { _id = value; }
            get { return _id; }
        }
        /// <summary>
        /// Base-10 text of Id, as with DecorateIdStr, so 64-bit ids travel as strings.
        /// </summary>
        public string IdStr
        {
            get
            {
                return Id.ToString();
            }
        }
        private long _decorateid;
        /// <summary>
        /// 装修ID
        /// </summary>
        public long DecorateId
        {
            set { _decorateid = value; }
            get { return _decorateid; }
        }
        public string DecorateIdStr
        {
            get
            {
                return DecorateId.ToString();
            }
        }
        /// <summary>
        /// SaveName and OldName are independent strings; neither is derived from the other.
        /// </summary>
        private string _savename;
        /// <summary>
        /// 图片名称
        /// </summary>
        public string SaveName
        {
            set { _savename = value; }
            get { return _savename; }
        }
        private string _oldname;
        /// <summary>
        /// 原图片名称
        /// </summary>
        public string OldName
        {
            set { _oldname = value; }
            get { return _oldname; }
        }
        private string _remark;
        /// <summary>
        /// 备注
        /// </summary>
        public string Remark
        {
            set { _remark = value; }
            get { return _remark; }
        }
        private bool _istop;
        /// <summary>
        /// 是否置顶
        /// </summary>
        public bool IsTop
        {
            set { _istop = value; }
            get { return _istop; }
        }
        /// <summary>
        /// No ordering is applied here; OrderIndex and IsTop only take effect where a caller sorts
        /// on them.
        /// </summary>
        private int _orderindex;
        /// <summary>
        /// 排序
        /// </summary>
        public int OrderIndex
        {
            set { _orderindex = value; }
            get { return _orderindex; }
        }



        #endregion Model

        /// <summary>
        /// 是否新增
        /// </summary>
        public bool IsNew { get; set; }

        /// <summary>
        /// Set independently of LabelList, so a count read from here may differ from the list's
        /// actual size.
        /// </summary>
        public int LabelCount
        {
            get; set;
        }
        public string SpaceImageURL
        {
            get;set;
        }
    }
}
