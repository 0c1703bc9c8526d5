/*
 * Describes one step of a customer's workflow: a value and name, its position, a description, and
 * the flow type it belongs to. It also carries flags for enabled and data state, and records who
 * created and last changed it, with times and Guid ids. Every member is a plain field-backed
 * property with no checks. Step order, uniqueness of StepIndex within a flow and consistency of
 * the audit pairs are left to the code that loads and saves steps.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Web.Mvc;

namespace BraveRel.Model
{
    /// <summary>
    /// 系统流程步骤
    /// </summary>
    [Serializable]
    public class SysFlowStep
    {
        private Guid _id;
        private Guid _customerid;
        /// <summary>
        /// StepValue and StepName are independent strings; changing one leaves the other as it was.
        /// </summary>
        private string _stepvalue;
        private string _stepname;
        /// <summary>
        /// Steps carry no link to a next or previous step, so StepIndex is the only ordering. For
        /// example, indexes 1, 2 and 5 sort correctly but leave gaps.
        /// </summary>
        private int _stepindex;
        private string _stepdesc;
        /// <summary>
        /// FlowType is free text, so any set of allowed values lives outside this class.
        /// </summary>
        private string _flowType;
        private bool _isenabled;
        /// <summary>
        /// IsEnabled and DataState are separate, so a step can be disabled while holding any
        /// DataState code.
        /// </summary>
        private int _datastate;
        private DateTime _createtime;
        /// <summary>
        /// The creator and the last updater are each stored twice, as a Guid and as a name; setting
        /// one does not fill the other.
        /// </summary>
        private Guid _createid;
        private string _createname;
        private DateTime _lastupdatedate;
        private Guid _lastupdateid;
        private string _lastupdatename;
        
		
		/// <summary>
		/// 流程步骤Id
		/// </summary>
        public Guid Id
        {
            get {return _id;}
            set {_id = value;}
        }
		/// <summary>
		/// 客户ID
		/// </summary>
        public Guid CustomerId
        {
            get {return _customerid;}
            set {_customerid = value;}
        }
		/// <summary>
		/// 步骤值
		/// </summary>
        public string StepValue
        {
            get {return _stepvalue;}
            set {_stepvalue = value;}
        }
		/// <summary>
		/// 步骤名称
		/// </summary>
        public string StepName
        {
            get {return _stepname;}
            set {_stepname = value;}
        }
		/// <summary>
		/// 排序号
		/// </summary>
        public int StepIndex
        {
            get {return _stepindex;}
            set {_stepindex = value;}
        }
		/// <summary>
		/// 步骤描述
		/// </summary>
        public string StepDesc
        {
            get {return _stepdesc;}
            set {_stepdesc = value;}
        }
		/// <summary>
		/// 流程类型
		/// </summary>
        public string FlowType
        {
            get {return _flowType;}
            set {_flowType = value;}
        }
		/// <summary>
		/// 是否有效
		/// </summary>
        public bool IsEnabled
        {
            get {return _isenabled;}
            set {_isenabled = value;}
        }
		/// <summary>
		/// 数据状态
		/// </summary>
        public int DataState
        {
            get {return _datastate;}
            set {_datastate = value;}
        }
		/// <summary>
		/// 创建时间
		/// </summary>
        public DateTime CreateTime
        {
            get {return _createtime;}
            set {_createtime = value;}
        }
		/// <summary>
		/// 创建人员Id
		/// </summary>
        public Guid CreateId
        {
            get {return _createid;}
            set {_createid = value;}
        }
		/// <summary>
		/// 创建人
		/// </summary>
        public string CreateName
        {
            get {return _createname;}
            set {_createname = value;}
        }
		/// <summary>
		/// 修改时间
		/// </summary>
        public DateTime LastUpdateDate
        {
            get {return _lastupdatedate;}
            set {_lastupdatedate = value;}
        }
		/// <summary>
		/// 修改人员Id
		/// </summary>
        public Guid LastUpdateId
        {
            get {return _lastupdateid;}
            set {_lastupdateid = value;}
        }
		/// <summary>
		/// 最后修改人
		/// </summary>
        public string LastUpdateName
        {
            get {return _lastupdatename;}
            set {_lastupdatename = value;}
        }
         
    }
}
