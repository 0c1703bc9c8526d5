/*
 * Holds one department node: a long id, the owning ManufacturersId, a required name, a long Parent
 * link, and ordering and depth numbers. Each sits behind a plain property over its own field, and
 * the Str properties give text forms of the ids on every read.
 */
using System;
using System.ComponentModel.DataAnnotations;
namespace BraveRel.Model
{
    [Serializable]
    public class DepartmentData
    {
        private long _id;

        private Guid _manufacturersid;

        private string _name;

        private long _parent;

        private int _orderindex;

        private int _levelnum;

        private bool _release;

        /// <summary>
        /// 主键
        /// </summary>
        public long Id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// Rebuilt from Id on each read and never stored, so the default 0 reads as "0".
        /// </summary>
        public string IdStr
        {
            get { return Id.ToString(); }
        }

        /// <summary>
        /// 厂商主键
        /// </summary>
        public Guid ManufacturersId
        {
            get { return _manufacturersid; }
            set { _manufacturersid = value; }
        }

        /// <summary>
        /// Guid.ToString() uses the default hyphenated 36-character format.
        /// </summary>
        public string ManufacturersIdStr
        {
            get { return ManufacturersId.ToString(); }
        }

        /// <summary>
        /// 部门名称
        /// </summary>
        [Required(ErrorMessage = "部门名字不能为空")]
        public string Name
        {
            // Required fails null, empty and whitespace-only names.
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// 父分类主键
        /// </summary>
        public long Parent
        {
            get { return _parent; }
            set { _parent = value; }
        }

        public string ParentStr
        {
            get { return Parent.ToString(); }
        }

        /// <summary>
        /// 排序
        /// </summary>
        public int OrderIndex
        {
            get { return _orderindex; }
            set { _orderindex = value; }
        }

        /// <summary>
        /// 层级数
        /// </summary>
        public int LevelNum
        {
            get { return _levelnum; }
            set { _levelnum = value; }
        }

        /// <summary>
        /// 是否释放
        /// </summary>
        public bool Release
        {
            get { return _release; }
            set { _release = value; }
        }

        public DepartmentData()
        {
        }
    }
}
