/*
 * Describes one uploaded file: its saved and original names, a category code, row index, size,
 * owning product, sort order, creation time, save path, and delete and temp flags. Every property
 * is a plain field-backed pair with no logic. The class is marked Serializable, so runtime
 * serializers copy its private fields directly.
 */
using System;

namespace BraveRel.Model
{
    [Serializable]
    public class UploadAttachment
    {
        private long _Id;
        /// <summary>
        /// SaveName and OldName start empty, while SavePath starts null, so checks on the path need
        /// a null test.
        /// </summary>
        private string _saveName = string.Empty;
        private string _oldName = string.Empty;
        private int _category;
        /// <summary>
        /// Per the Category doc, SpecRow matters only when Category is 2; for other categories it
        /// stays at its default of zero.
        /// </summary>
        private int _specRow;
        /// <summary>
        /// Size is an int, so a length above int.MaxValue bytes (about 2 GB) cannot be held here.
        /// </summary>
        private int _size;
        private int _productId;
        private int _sort;
        /// <summary>
        /// CreateTime starts at a fixed early date parsed by Convert.ToDateTime, not at
        /// DateTime.MinValue, so an unsaved record reports that date instead of the default struct
        /// value.
        /// </summary>
        private DateTime _CreateTime = Convert.ToDateTime("1900-01-01");
        private string _savePath;
        private bool _IsDelete;
        private bool _IsTempFile;
        /// <summary>
        /// ID
        /// </summary>
        public long Id
        {
            get { return _Id; }
            set { _Id = value; }
        }
        /// <summary>
        /// 保存到服务器名称
        /// </summary>
        public string SaveName
        {
            get { return _saveName; }
            set { _saveName = value; }
        }
        /// <summary>
        /// 上传文件名称
        /// </summary>
        public string OldName
        {
            get { return _oldName; }
            set { _oldName = value; }
        }
        /// <summary>
        /// 类型:1现货图片，2商品规格图片，3商品图片，4推广图片
        /// </summary>
        public int Category
        {
            get { return _category; }
            set { _category = value; }
        }
        /// <summary>
        /// 第几行，图片类型=商品规格图片时需要
        /// </summary>
        public int SpecRow
        {
            get { return _specRow; }
            set { _specRow = value; }
        }
        /// <summary>
        /// 文件大小
        /// </summary>
        public int Size
        {
            get { return _size; }
            set { _size = value; }
        }
        /// <summary>
        /// 商品id
        /// </summary>
        public int ProductId
        {
            get { return _productId; }
            set { _productId = value; }
        }
        /// <summary>
        /// 排序
        /// </summary>
        public int Sort
        {
            get { return _sort; }
            set { _sort = value; }
        }
        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime CreateTime
        {
            get { return _CreateTime; }
            set { _CreateTime = value; }
        }
        /// <summary>
        /// 保存到服务器路径
        /// </summary>
        public string SavePath
        {
            get { return _savePath; }
            set { _savePath = value; }
        }
        /// <summary>
        /// 是否删除
        /// </summary>
        public bool IsDelete
        {
            get { return _IsDelete; }
            set { _IsDelete = value; }
        }
        /// <summary>
        /// 是否临时文件（上传时）
        /// </summary>
        public bool IsTempFile
        {
            get { return _IsTempFile; }
            set { _IsTempFile = value; }
        }

    }
}
