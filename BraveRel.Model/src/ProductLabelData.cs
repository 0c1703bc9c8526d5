/*
 * Holds one product label record of a manufacturer: id, sync id, name, sequence number, release
 * flag and creator. IsAgency tells a manufacturer-created label from an agent-created one. IdStr
 * and ManufacturersIdStr are string forms of Id and ManufacturersId computed on each read. Name
 * carries the only validation attribute.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace BraveRel.Model
{
    /// <summary>
    /// 表UD_ProductLabel实体类
    /// </summary>
    [Serializable]
    public class ProductLabelData
    {

        #region 属性

        /// <summary>
        /// Backing field for Id. QuarazoDataId, declared between them, is an auto-property with no
        /// explicit field.
        /// </summary>
        private long _id;

        /// <summary>
        /// 同步基表数据Id
        /// </summary>
        public Guid QuarazoDataId { get; set; }
        /// <summary>
        /// 产品标签ID
        /// </summary>
        public long Id
        {
            get { return _id; }
            set { _id = value; }//取得或设置产品标签ID。
        }

        /// <summary>
        /// Rebuilt from Id on every read, so it has no setter and cannot get out of step.
        /// </summary>
        public string IdStr
        {
            get { return Id.ToString(); }
        }

        private Guid _manufacturersid;
        /// <summary>
        /// 厂商ID
        /// </summary>
        public Guid ManufacturersId
        {
            get { return _manufacturersid; }
            set { _manufacturersid = value; }//取得或设置厂商ID。
        }

        public string ManufacturersIdStr
        {
            get { return ManufacturersId.ToString(); }
        }

        /// <summary>
        /// Required applies only when validation runs. The setter stores null as given.
        /// </summary>
        private string _name;
        /// <summary>
        /// 标签名字
        /// </summary>
        [Required(ErrorMessage = "标签名字不能为空")]
        public string Name
        {
            get { return _name; }
            set { _name = value; }//取得或设置标签名字。
        }

        private int _orderindex;
        /// <summary>
        /// 序号
        /// </summary>
        public int OrderIndex
        {
            get { return _orderindex; }
            set { _orderindex = value; }//取得或设置序号。
        }

        private bool _release;
        /// <summary>
        /// 发布标识
        /// </summary>
        public bool Release
        {
            get { return _release; }
            set { _release = value; }//取得或设置发布标识。
        }



        /// <summary>
        /// Creator id. It is read together with IsAgency, which says whether the creator is the
        /// manufacturer or an agent.
        /// </summary>
        private Guid _CustomerId;
        /// <summary>
        /// 创建人ID
        /// </summary>
        public Guid CustomerId
        {
            get { return _CustomerId; }
            set { _CustomerId = value; }
        }

        /// <summary>
        /// False stands for a label created by the manufacturer and true for one created by an
        /// agent, matching the 0 and 1 in the summary.
        /// </summary>
        private bool _IsAgency;
        /// <summary>
        /// 是否代理(0代表厂商创建,1代理商创建)
        /// </summary>
        public bool IsAgency
        {
            get { return _IsAgency; }
            set { _IsAgency = value; }
        }
        #endregion

    }
}
