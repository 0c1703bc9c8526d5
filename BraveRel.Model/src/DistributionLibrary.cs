/*
 * Holds one distribution setup record: poster images, QR code and composite paths, a poster
 * template id and text, whether distributors need audit, and a GatherInfo string. GatherInfo lists
 * which personal fields an applicant must supply and ends with a RuleID suffix. The Is* flags test
 * GatherInfo for marker substrings, RuleID reads the suffix back, and SetRuleID builds or rewrites
 * such a string for the caller to store. PosterContent is split at its first "---" into two parts
 * exposed as PosterContent1 and PosterContent2.
 */
using System;

namespace BraveRel.Model
{
    [Serializable]
    public class DistributionLibrary
    {
        /// <summary>
        /// Each Is* flag is an ordinal, case-sensitive substring test on GatherInfo, so the marker
        /// counts wherever it appears, including inside longer text; a null or empty GatherInfo
        /// makes every flag false.
        /// </summary>
        public bool IsRealName
        {
            get
            {
                if (string.IsNullOrEmpty(GatherInfo))
                {
                    return false;
                }
                return GatherInfo.Contains("IsRealName");
            }
        }

        public bool IsIdentityNumber
        {
            get
            {
                if (string.IsNullOrEmpty(GatherInfo))
                {
                    return false;
                }
                return GatherInfo.Contains("IsIdentityNumber");
            }
        }

        public bool IsWXNumber
        {
            get
            {
                if (string.IsNullOrEmpty(GatherInfo))
                {
                    return false;
                }
                return GatherInfo.Contains("IsWXNumber");
            }
        }

        public bool IsBirthDate
        {
            get
            {
                if (string.IsNullOrEmpty(GatherInfo))
                {
                    return false;
                }
                return GatherInfo.Contains("IsBirthDate");
            }
        }

        public bool IsEmail
        {
            get
            {
                if (string.IsNullOrEmpty(GatherInfo))
                {
                    return false;
                }
                return GatherInfo.Contains("IsEmail");
            }
        }

        public bool IsQQ
        {
            get
            {
                if (string.IsNullOrEmpty(GatherInfo))
                {
                    return false;
                }
                return GatherInfo.Contains("IsQQ");
            }
        }

        /// <summary>
        /// The lookbehind regex captures everything after the first "RuleID:" up to the end of the
        /// string, including commas and spaces. For example "IsQQ,RuleID:42" gives "42". With no
        /// marker, Match.Value is "", so this only works while the RuleID is the last entry.
        /// </summary>
        public string RuleID
        {
            get
            {
                if (string.IsNullOrEmpty(GatherInfo))
                {
                    return "";
                }
                var regex = new System.Text.RegularExpressions.Regex(@"(?<=RuleID:)[\s\S]*");
                return regex.Match(GatherInfo).Value;
            }
        }

        /// <summary>
        /// Does not read or change GatherInfo; it works only on its arguments and returns the new
        /// text. A null or empty gatherInfo returns "" whatever Id is.
        /// </summary>
        public string SetRuleID(string gatherInfo,long Id,bool isUpdate)
        {
            if (!string.IsNullOrEmpty(gatherInfo))
            {
                if (isUpdate)
                {
                    // In update mode every "RuleID:" plus the run of non-whitespace after it is
                    // replaced. "IsQQ,RuleID:7" with Id 9 becomes "IsQQ,RuleID:9", but
                    // "RuleID:7,IsQQ" becomes just "RuleID:9" because \S* also swallows commas. If
                    // no marker exists, the text comes back unchanged.
                    var regex = new System.Text.RegularExpressions.Regex(@"RuleID:(\S*)");
                    return regex.Replace(gatherInfo, "RuleID:" + Id);

                }
                else
                {
                    // In insert mode the marker is appended, for example "IsQQ" with Id 7 gives
                    // "IsQQ,RuleID:7", which keeps the RuleID at the end where the RuleID getter
                    // expects it.
                    return string.Format("{0},RuleID:{1}", gatherInfo, Id);

                }
            }
            return "";
        }

        #region 扩展字段
        /// <summary>
        /// The getter rebuilds the value from PosterContent on every read and overwrites the
        /// backing field, so a value set through the setter is lost at the next read.
        /// </summary>
        private string _postercontent1;
        public string PosterContent1
        {
            get {               
               _postercontent1 = PosterContent;
               // With a separator, the text before the first "---" is returned ("A---B" gives
               // "A"). Without one, the whole PosterContent is returned, which may be null.
               if (!string.IsNullOrEmpty(PosterContent) && PosterContent.Contains("---"))
               {
                   _postercontent1 = PosterContent.Substring(0, PosterContent.IndexOf("---"));
               }             
                return _postercontent1; }
            set { _postercontent1 = value; }
        }

        private string _postercontent2;
        public string PosterContent2
        {
            get
            {                
                // Reset on every read, so the second part is "" whenever PosterContent is null,
                // empty or has no "---".
                _postercontent2 = "";
                if (!string.IsNullOrEmpty(PosterContent) && PosterContent.Contains("---"))
                {
                    // The +3 skips the three separator characters, and only the first "---"
                    // splits, so "A---B---C" gives "B---C".
                    _postercontent2 = PosterContent.Substring(PosterContent.IndexOf("---")+3);
                }
                return _postercontent2;
            }
            set { _postercontent2 = value; }
        }

        #endregion

        #region Model
        /// <summary>
        /// No initializers, so strings start as null, which is why the GatherInfo readers above
        /// check for null before use.
        /// </summary>
        private long _id;
        private Guid _manufacturersid;
        private Guid _affidataid;
        private int _distributiontype;
        private int _imgsource;
        private string _imgpath;
        private string _qrcodepath;
        private long _postermodule;
        private string _postercontent;
        private string _compositepath;
        private bool _isaudit;
        private string _gatherinfo;
        private bool _release;
        private string _creater;
        private DateTime _createtime;
        private string _modifier;
        private DateTime _updatetime;

        /// <summary>
        /// 编码
        /// </summary>
        public long Id
        {
            set { _id = value; }
            get { return _id; }
        }
        public string IdStr
        {
            get { return Id.ToString(); }
        }
        /// <summary>
        /// 厂商编号
        /// </summary>
        public Guid ManufacturersId
        {
            set { _manufacturersid = value; }
            get { return _manufacturersid; }
        }
        /// <summary>
        /// 团队编号
        /// </summary>
        public Guid QuarazoDataId
        {
            // QuarazoDataId is backed by the field _affidataid.
            set { _affidataid = value; }
            get { return _affidataid; }
        }
        /// <summary>
        /// 分销类型
        /// </summary>
        public int DistributionType
        {
            set { _distributiontype = value; }
            get { return _distributiontype; }
        }
        /// <summary>
        /// 图片来源:1=>系统默认，2=>自定义
        /// </summary>
        public int ImgSource
        {
            set { _imgsource = value; }
            get { return _imgsource; }
        }
        /// <summary>
        /// 图片路径
        /// </summary>
        public string ImgPath
        {
            set { _imgpath = value; }
            get { return _imgpath; }
        }
        /// <summary>
        /// 二维码图片路径
        /// </summary>
        public string QRCodePath
        {
            set { _qrcodepath = value; }
            get { return _qrcodepath; }
        }
        /// <summary>
        /// 海报模板Id
        /// </summary>
        public long PosterModule
        {
            // PosterModule is a long id; PosterModuleStr below gives its text form.
            set { _postermodule = value; }
            get { return _postermodule; }
        }
        public string PosterModuleStr
        {
            get { return PosterModule.ToString(); }
        }
        /// <summary>
        /// 海报元素内容
        /// </summary>
        public string PosterContent
        {
            set { _postercontent = value; }
            get { return _postercontent; }
        }
        /// <summary>
        /// 海报合成路径
        /// </summary>
        public string CompositePath
        {
            set { _compositepath = value; }
            get { return _compositepath; }
        }
        /// <summary>
        /// 是否需分销员审核
        /// </summary>
        public bool IsAudit
        {
            set { _isaudit = value; }
            get { return _isaudit; }
        }
        /// <summary>
        /// 审核所需信息
        /// </summary>
        public string GatherInfo
        {
            // GatherInfo is the single source for the Is* flags and RuleID, so the marker text
            // written here must match the literals those properties search for.
            set { _gatherinfo = value; }
            get { return _gatherinfo; }
        }
        public bool Release
        {
            set { _release = value; }
            get { return _release; }
        }
        public string Creater
        {
            set { _creater = value; }
            get { return _creater; }
        }
        public DateTime CreateTime
        {
            set { _createtime = value; }
            get { return _createtime; }
        }
        public string Modifier
        {
            set { _modifier = value; }
            get { return _modifier; }
        }
        public DateTime UpdateTime
        {
            set { _updatetime = value; }
            get { return _updatetime; }
        }
        #endregion Model

    }
}
