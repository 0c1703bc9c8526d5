/*
 * Serializable record that ties a serial number returned for a merchant to a file, identified by
 * its numeric AIOFileId. It also keeps the file name, an update flag and the creation time.
 * Properties read and write private fields directly. The two Str properties format Id and
 * AIOFileId as text on every read.
 */
using System;

namespace BraveRel.Model
{
    /// <summary>
    /// 相册登记
    /// </summary>
    [Serializable]
    public class AIOFileRecord
    {
        private long _id;
        private Guid _manufacturersid;
        private string _serialnumber;
        /// <summary>
        /// Holds the numeric id of the related file record and stays 0 until set. Nothing here
        /// checks that such a record exists.
        /// </summary>
        private long _aiofileid;   
        private string _filename;  
        private bool _isupdate;
        private DateTime _createtime;   

        /// <summary>
        /// 编号
        /// </summary>
        public long Id
        {
            get { return _id; }
            set { _id = value; }
        }
        /// <summary>
        /// 编号字符串
        /// </summary>
        public string IdStr
        {
            get { return Id.ToString(); }
        }

        /// <summary>
        /// 商户编号
        /// </summary>
        public Guid ManufacturersId
        {
            get { return _manufacturersid; }
            set { _manufacturersid = value; }
        }
        /// <summary>
        /// 返回的流水号
        /// </summary>  
        public string SerialNumber
        {
            set { _serialnumber = value; }
            get { return _serialnumber; }
        }

        /// <summary>
        /// 文件Id
        /// </summary>
        public long AIOFileId
        {
            set { _aiofileid = value; }
            get { return _aiofileid; }
        }
        /// <summary>
        /// 编号字符串
        /// </summary>
        public string AIOFileIdStr
        {
            // Computed from AIOFileId on every read and has no setter. For example, 57 reads as
            // "57".
            get { return AIOFileId.ToString(); }
        }
        /// <summary>
        /// 文件名称
        /// </summary>
        public string FileName
        {
            set { _filename = value; }
            get { return _filename; }
        }
       


        /// <summary>
        /// 是否更新相册管理表
        /// </summary>
        public bool IsUpdate
        {
            // A plain flag that defaults to false. Setting it does not update any other record by
            // itself.
            set { _isupdate = value; }
            get { return _isupdate; }
        }

        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime CreateTime
        {
            set { _createtime = value; }
            get { return _createtime; }
        }



    }

}
