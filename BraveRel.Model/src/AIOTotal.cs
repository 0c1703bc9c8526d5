/*
 * Carries a merchant's material counts as three ints: the total, the online count and the offline
 * count. The class does not derive the total from the other two or check that they add up, so each
 * count is whatever the caller assigned. Unlike most neighbouring models, it is not marked
 * serializable.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace BraveRel.Model
{
    /// <summary>
    /// 素材总数
    /// </summary>
    public class AIOTotal
    {
        private Guid _manufacturersid;
        private int _aioTotal;
        private int _aioOnLineTotal;
        private int _aioOffLineTotal;

        /// <summary>
        /// 供应商编号
        /// </summary>
        public Guid ManufacturersId
        {
            set { _manufacturersid = value; }
            get { return _manufacturersid; }
        }
        /// <summary>
        /// 素材总数
        /// </summary>
        public int AioTotal
        {
            set { _aioTotal = value; }
            get { return _aioTotal; }
        }
        /// <summary>
        /// 线上素材总数
        /// </summary>
        public int AioOnLintTotal
        {
            set { _aioOnLineTotal = value; }
            get { return _aioOnLineTotal; }
        }
        /// <summary>
        /// 线下素材总数
        /// </summary>
        public int AioOffLintTotal
        {
            set { _aioOffLineTotal = value; }
            get { return _aioOffLineTotal; }
        }
    }
}
