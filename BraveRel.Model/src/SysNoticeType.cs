using System;
using System.ComponentModel.DataAnnotations;
using System.Web.Mvc;

namespace BraveRel.Model
{
    /// <summary>
    /// 公告类型
    /// </summary>
    [Serializable]
    public class SysNoticeType
    {
        /// <summary>
        /// Notice types are scoped per QuarazoDataId. The Required message on Name is the one shown to
        /// users when model binding fails.
        /// </summary>
        private long _id;
        private Guid _affidataid;
        private string _name;
        private int _orderindex;
        private bool _release;
        
		
        public long Id
        {
            get {return _id;}
            set {_id = value;}
        }
		public string IdStr
		{
		    get{ return this.Id.ToString(); }
		}
		/// <summary>
		/// Id
		/// </summary>
        public Guid QuarazoDataId
        {
            get {return _affidataid;}
            set {_affidataid = value;}
        }
		/// <summary>
		/// 名称
		/// </summary>
		[Required(ErrorMessage = "类型名称不能为空")]
        public string Name
        {
            get {return _name;}
            set {_name = value;}
        }
		/// <summary>
		/// 顺序
		/// </summary>
        public int OrderIndex
        {
            get {return _orderindex;}
            set {_orderindex = value;}
        }
		/// <summary>
		/// 是否有效
		/// </summary>
        public bool Release
        {
            get {return _release;}
            set {_release = value;}
        }
        
    }
}
