/*
 * Holds one chat message between two users: sender and target ids, content, send and receipt
 * times, a read flag and a remark. Each property is a plain pass-through to its field, and IdStr
 * gives the id as text.
 */
using System;


namespace BraveRel.Model
{
	/// <summary>
	/// 客服聊天记录实体类
	/// </summary>
	[Serializable]
	public partial class CustomerServiceRecord
	{
		private long _id;
		private Guid _senderuserid;
		private Guid _targetuserid;
		private string _sendcontent;
		private DateTime _sendtime;
		/// <summary>
		/// ReceiptTime and IsRead are independent. A new record has DateTime.MinValue and false,
		/// and setting one does not update the other.
		/// </summary>
		private DateTime _receipttime;
		private bool _isread;
		private string _remark;

		/// <summary>
		/// 编号
		/// </summary>
		public long Id
		{
			get { return _id; }
			set { _id = value; }
		}
		/// <summary>
		/// Text form of Id computed on each read; Id 7 gives "7".
		/// </summary>
		public string IdStr
		{
			get { return this.Id.ToString(); }
		}
		/// <summary>
		/// 发送者编号
		/// </summary>
		public Guid SenderUserId
		{
			get { return _senderuserid; }
			set { _senderuserid = value; }
		}
		/// <summary>
		/// 接收者编号(TargetOperatorID)
		/// </summary>
		public Guid TargetUserId
		{
			get { return _targetuserid; }
			set { _targetuserid = value; }
		}
		/// <summary>
		/// 发送内容
		/// </summary>
		public string SendContent
		{
			get { return _sendcontent; }
			set { _sendcontent = value; }
		}
		/// <summary>
		/// 发送时间
		/// </summary>
		public DateTime SendTime
		{
			get { return _sendtime; }
			set { _sendtime = value; }
		}
		/// <summary>
		/// 接收时间
		/// </summary>
		public DateTime ReceiptTime
		{
			get { return _receipttime; }
			set { _receipttime = value; }
		}
		/// <summary>
		/// 是否已读
		/// </summary>
		public bool IsRead
		{
			get { return _isread; }
			set { _isread = value; }
		}
		/// <summary>
		/// 备注
		/// </summary>
		public string Remark
		{
			get { return _remark; }
			set { _remark = value; }
		}
	}
}
