/*
 * Holds one operation-log entry for a return bill as a serializable data object: who acted, when,
 * the action code and a note. Each setter stores its value unchanged, and ReturnBillIdStr formats
 * ReturnBillId as text on every read.
 */
using System;
namespace BraveRel.Model
{
    [Serializable]
	/// <summary>
	/// ReturnBillOperateLog:实体类(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	public class ReturnBillOperateLog
	{
		public ReturnBillOperateLog(){}
		#region Model
		private Guid _id;
		private long _returnbillid;
		private Guid _operateid;
		private string _operatename;
		/// <summary>
		/// OperateDate reads DateTime.MinValue until assigned.
		/// </summary>
		private DateTime _operatedate;
		private int _category;
		private string _lognote;
		private int _datastate;
        private string _CategoryName;
		/// <summary>
		/// 
		/// </summary>		
		public Guid Id
		{
			set{ _id=value;}
			get{return _id;}
		}
		/// <summary>
		/// 
		/// </summary>		
		public long ReturnBillId
		{
			set{ _returnbillid=value;}
			get{return _returnbillid;}
		}
		/// <summary>
		/// 
		/// </summary>
		public string ReturnBillIdStr
		{
			// Rebuilt from ReturnBillId on each read; an unset id gives "0".
			get{ return this.ReturnBillId.ToString();}
		}
		/// <summary>
		/// 
		/// </summary>		
		public Guid OperateId
		{
			set{ _operateid=value;}
			get{return _operateid;}
		}
		/// <summary>
		/// 
		/// </summary>		
		public string OperateName
		{
			set{ _operatename=value;}
			get{return _operatename;}
		}
		/// <summary>
		/// 
		/// </summary>		
		public DateTime OperateDate
		{
			set{ _operatedate=value;}
			get{return _operatedate;}
		}
		/// <summary>
		/// 
		/// </summary>		
		public int Category
		{
			// Category holds the numeric action code and CategoryName holds its text; they are set
			// independently, and nothing here keeps them in step.
			set{ _category=value;}
			get{return _category;}
		}
		/// <summary>
		/// 
		/// </summary>		
		public string LogNote
		{
			set{ _lognote=value;}
			get{return _lognote;}
		}
		/// <summary>
		/// 
		/// </summary>		
		public int DataState
		{
			// Raw int state with a default of 0.
			set{ _datastate=value;}
			get{return _datastate;}
		}

        /// <summary>
        /// 操作类型
        /// </summary>
        /// <remarks>
        /// 1:添加,2:提交,3:审核通过,4:审核退回
        /// </remarks>
        public string CategoryName
        {
            set { _CategoryName = value; }
            get { return _CategoryName; }
        }
		#endregion Model

	}
}
