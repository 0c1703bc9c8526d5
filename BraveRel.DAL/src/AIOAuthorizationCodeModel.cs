/*
 * Holds one row of the AIOAuthorizationCode table as a serializable object. AIOFileDal fills it
 * through the property setters while reading DataRow values, then either serializes it to JSON or
 * returns it inside a ReturnData. Every property except IdStr, IsOverdue and IsNew is read by
 * AIOFileDal from a column of the same name. IsOverdue and IsNew are auto-properties that no
 * column fills; AIOFileDal sets them after a lookup. Properties whose column is empty keep the
 * default value of their type, so an unset DateTime stays DateTime.MinValue, and the lookups test
 * for that.
 */
using System;


namespace BraveRel.DAL
{
    /// <summary>
    /// 实体类AIOAuthorizationCodeModel 。(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    [Serializable]
    public class AIOAuthorizationCodeModel
    {
        #region Model
        /// <summary>
        /// Backing fields keep the defaults of their types until a setter runs. The row readers
        /// skip empty columns, so these defaults survive wherever the database holds no value.
        /// </summary>
        private long _id;
        private Guid _manufacturersid;
        private string _serialnumber;
        private string _authorizationcode;
        private bool _ischecked;
        private DateTime _validity;
        private DateTime _createtime;
        private DateTime _lastupdatetime;
        private string _creater;
        private string _verifier;
        private DateTime _verifytime;
        private bool _release;
        private string _aiourl;
        private bool _isUpdate;
        private string _ApplyDesc;
        private string _Remark;

        private string _ApkPackageName;
        private string _ApkFirstActivity;
        private bool _onLineState;
        private DateTime _triggerDate;
        private int _triggerTime;
        public long Id
        {
            set { _id = value; }
            get { return _id; }
        }
        public string IdStr
        {
            // Read-only text form of Id, so Id 42 gives "42". It has no setter, so JSON
            // deserialization cannot fill it back; Id carries the value instead.
            get { return Id.ToString(); }
        }
        public Guid ManufacturersId
        {
            set { _manufacturersid = value; }
            get { return _manufacturersid; }
        }
        /// <summary>
        /// 序列号
        /// </summary>
        public string SerialNumber
        {
            set { _serialnumber = value; }
            get { return _serialnumber; }
        }
        /// <summary>
        /// 用于加密的授权码
        /// </summary>
        public string AuthorizationCode
        {
            // For a new device, UpdateAioSerialNumber fills this from GetRandomId.CreateModelId.
            // An existing row keeps its stored code.
            set { _authorizationcode = value; }
            get { return _authorizationcode; }
        }
        /// <summary>
        /// 是否审核通过
        /// </summary>
        public bool IsChecked
        {
            set { _ischecked = value; }
            get { return _ischecked; }
        }
        /// <summary>
        /// 有效期
        /// </summary>
        public DateTime Validity
        {
            // Stored with a time of day, but the lookups cut it to the date before comparing, so a
            // device stays valid through all of its last day.
            set { _validity = value; }
            get { return _validity; }
        }
        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime CreateTime
        {
            set { _createtime = value; }
            get { return _createtime; }
        }
        /// <summary>
        /// 最后修改时间
        /// </summary>
        public DateTime LastUpdateTime
        {
            set { _lastupdatetime = value; }
            get { return _lastupdatetime; }
        }
        /// <summary>
        /// 创建人
        /// </summary>
        public string Creater
        {
            set { _creater = value; }
            get { return _creater; }
        }
        /// <summary>
        /// 审核人
        /// </summary>
        public string Verifier
        {
            set { _verifier = value; }
            get { return _verifier; }
        }
        /// <summary>
        /// 审核时间
        /// </summary>
        public DateTime Verifytime
        {
            set { _verifytime = value; }
            get { return _verifytime; }
        }
        /// <summary>
        /// 是否开通
        /// </summary>
        public bool Release
        {
            set { _release = value; }
            get { return _release; }
        }
        /// <summary>
        /// 视屏地址
        /// </summary>
        public string AIOUrl
        {
            set { _aiourl = value; }
            get { return _aiourl; }
        }

        /// <summary>
        /// 是否需要更新
        /// </summary>
        public bool IsUpdate
        {
            // UpdateFlag writes this column as the sfupload text and UpdateMidFlag writes it as an
            // integer. The readers treat "1" or "true" in any letter case as set.
            set { _isUpdate = value; }
            get { return _isUpdate; }
        }

        public string ApplyDesc
        {
            set { _ApplyDesc = value; }
            get { return _ApplyDesc; }
        }

        public string Remark
        {
            set { _Remark = value; }
            get { return _Remark; }
        }



        public string ApkPackageName
        {
            set { _ApkPackageName = value; }
            get { return _ApkPackageName; }
        }

        public string ApkFirstActivity
        {
            set { _ApkFirstActivity = value; }
            get { return _ApkFirstActivity; }
        }

        /// <summary>
        /// 在线状态
        /// </summary>
        public bool OnLineState
        {
            // Holds the stored column when read, but GetAioTotal overwrites it with the result of
            // IsOnLineAIO before counting.
            set { _onLineState = value; }
            get { return _onLineState; }
        }
        /// <summary>
        /// 上次联网时间
        /// </summary>
        public DateTime TriggerDate
        {
            // UpdateOnLineState sets this to the current time each time a device reports in.
            set { _triggerDate = value; }
            get { return _triggerDate; }
        }
        /// <summary>
        /// 联网间隔时间
        /// </summary>
        public int TriggerTime
        {
            // Interval in seconds. IsOnLineAIO compares it with the seconds elapsed since
            // TriggerDate, and UpdateOnLineState returns it to the device as text.
            set { _triggerTime = value; }
            get { return _triggerTime; }
        }
        /// <summary>
        /// 是否过期
        /// </summary>
        public bool IsOverdue
        {
            // No column fills this. The lookups set it true when today's date is past Validity,
            // and leave it false when no validity date is stored.
            set;
            get;
        }
        /// <summary>
        /// 是否未注册
        /// </summary>
        public bool IsNew
        {
            // No column fills this. GetAIOAuthorizationCodeNew returns an otherwise empty instance
            // with this set when no row matches the serial number.
            set;
            get;
        }
        #endregion Model

    }
}
