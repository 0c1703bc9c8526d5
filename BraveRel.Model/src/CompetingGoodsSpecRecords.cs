/*
 * Links one competing goods record, by its Guid id, to one spec value by Int64 id, with a parent
 * id kept alongside. Every property wraps a field without checks, and only IdStr is computed.
 */
using System;

namespace BraveRel.Model
{
    /// <summary>
    /// 竞品规格商品记录
    /// </summary>
    [Serializable]
    public class CompetingGoodsSpecRecords
    {
        private Int64 _id;

        /// <summary>
        /// 竞品记录编号
        /// </summary>
        private Guid _recordId;

        /// <summary>
        /// 数据父节点
        /// </summary>
        private Int64 _parentId;

        /// <summary>
        /// 规格数据编号
        /// </summary>
        private Int64 _specId;

        public Int64 Id
        {
            get { return _id; }
            set { _id = value; }
        }
        public String IdStr
        { 
            get { return Id.ToString(); }
        }

        /// <summary>
        /// 竞品记录编号
        /// </summary>
        public Guid RecordId
        {
            // Typed as Guid to match the Guid Id of CompetingGoodsRecords, while SpecId and
            // ParentId stay Int64 like the spec classes' ids.
            get { return _recordId; }
            set { _recordId = value; }
        }

        /// <summary>
        /// 数据父节点
        /// </summary>
        public Int64 ParentId
        {
            get { return _parentId; }
            set { _parentId = value; }
        }

        /// <summary>
        /// 规格数据编号
        /// </summary>
        public Int64 SpecId
        {
            get { return _specId; }
            set { _specId = value; }
        }
    }
}
