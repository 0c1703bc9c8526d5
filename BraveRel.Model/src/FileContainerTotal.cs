/*
 * Tracks storage space for one manufacturer account: the allotted total, the used and free
 * amounts, and usage split into orders, products, funds, advertising, backup database and other.
 * Each amount is a double paired with an M-prefixed string that starts as "0 M". The two are
 * separate fields and nothing in this class keeps them in step, so whoever sets a number must also
 * set its text if both are shown.
 */
using System;
namespace BraveRel.Model
{
	/// <summary>
	/// filecontainertotal:实体类(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	[Serializable]
    public partial class FileContainerTotal
	{
		/// <summary>
		/// Field initializers run before this body, so each M string already reads "0 M" while
		/// every double is 0.0.
		/// </summary>
		public FileContainerTotal()
		{}
		#region Model
		/// <summary>
		/// The key is a Guid that, per the property comment, identifies the manufacturer itself
		/// rather than a separate record.
		/// </summary>
		private Guid _id;
		private string _account;
		private string _name;
		private double _totalsize;
        /// <summary>
        /// Default display text; setting TotalSize to 512 leaves this at "0 M" until MTotalSize is
        /// assigned.
        /// </summary>
        private string _MTotalSize = "0 M";
		private double _usesize;
        private string _MUseSize = "0 M";
		/// <summary>
		/// NoUseSize is not derived from TotalSize minus UseSize here; all three are set
		/// independently.
		/// </summary>
		private double _nousesize;
        private string _MNoUseSize = "0 M";
		private double _order;
        private string _MOrder = "0 M";
		private double _product;
        private string _MProduct = "0 M";
		private double _bankroll;
        private string _MBankroll = "0 M";
		private double _advertisement;
        private string _MAdvertisement = "0 M";
		private double _database;
        private string _MDatabase = "0 M";
		private double _other;
        private string _MOther = "0 M";
		/// <summary>
		/// False by default, so a new instance is not enabled.
		/// </summary>
		private bool _state;
		private DateTime _updatedate;
		private string _updateuser;
		/// <summary>
		/// 厂商ID
		/// </summary>
		public Guid Id
		{
			set{ _id=value;}
			get{return _id;}
		}
		/// <summary>
		/// 厂商账号
		/// </summary>
		public string Account
		{
			set{ _account=value;}
			get{return _account;}
		}

        /// <summary>
        /// 公司名称
        /// </summary>
        public string Name
        {
            set { _name = value; }
            get { return _name; }
        }

		/// <summary>
		/// 分配空间
		/// </summary>
		public double TotalSize
		{
			set{ _totalsize=value;}
			get{return _totalsize;}
		}

        public string MTotalSize
		{
			set{ _MTotalSize=value;}
			get{return _MTotalSize;}
		}

		/// <summary>
		/// 已用空间
		/// </summary>
		public double UseSize
		{
			set{ _usesize=value;}
			get{return _usesize;}
		}

        public string MUseSize
		{
			set{ _MUseSize=value;}
			get{return _MUseSize;}
		}

		/// <summary>
		/// 剩余空间
		/// </summary>
		public double NoUseSize
		{
			set{ _nousesize=value;}
			get{return _nousesize;}
		}

        public string MNoUseSize
		{
			set{ _MNoUseSize=value;}
			get{return _MNoUseSize;}
		}

		/// <summary>
		/// 订单空间使用量
		/// </summary>
		public double Order
		{
			set{ _order=value;}
			get{return _order;}
		}

        public string MOrder
		{
			set{ _MOrder=value;}
			get{return _MOrder;}
		}

		/// <summary>
		/// 产品空间使用量
		/// </summary>
		public double Product
		{
			set{ _product=value;}
			get{return _product;}
		}

        public string MProduct
		{
			set{ _MProduct=value;}
			get{return _MProduct;}
		}

		/// <summary>
		/// 资金空间使用量
		/// </summary>
		public double Bankroll
		{
			set{ _bankroll=value;}
			get{return _bankroll;}
		}

		/// <summary>
		/// Follows the same pattern as the other M properties; assigning null replaces the "0 M"
		/// default with null.
		/// </summary>
		public string MBankroll
		{
			set{ _MBankroll=value;}
			get{return _MBankroll;}
		}

		/// <summary>
		/// 广告空间使用量
		/// </summary>
		public double Advertisement
		{
			set{ _advertisement=value;}
			get{return _advertisement;}
		}

        public string MAdvertisement
		{
			set{ _MAdvertisement=value;}
			get{return _MAdvertisement;}
		}

		/// <summary>
		/// 备份库空间使用量
		/// </summary>
		public double Database
		{
			set{ _database=value;}
			get{return _database;}
		}

        public string MDatabase
		{
			set{ _MDatabase=value;}
			get{return _MDatabase;}
		}

		/// <summary>
		/// 其它
		/// </summary>
		public double Other
		{
			set{ _other=value;}
			get{return _other;}
		}

        public string MOther
		{
			set{ _MOther=value;}
			get{return _MOther;}
		}

		/// <summary>
		/// 是否启用
		/// </summary>
		public bool State
		{
			set{ _state=value;}
			get{return _state;}
		}
		/// <summary>
		/// 修改日期
		/// </summary>
		public DateTime UpdateDate
		{
			set{ _updatedate=value;}
			get{return _updatedate;}
		}
		/// <summary>
		/// 修改人
		/// </summary>
		public string UpdateUser
		{
			set{ _updateuser=value;}
			get{return _updateuser;}
		}
		#endregion Model

	}
}
