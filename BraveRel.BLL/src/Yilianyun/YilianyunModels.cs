/*
 * Shapes the print service's JSON replies: a generic envelope with Error, Error_Description and a
 * typed Body, plus body types for tokens, prints and printer status.
 */
using System;

namespace BraveRel.Yilianyun.Models
{
    /// <summary>
    /// 打印服务返回值（error 为 "0" 表示成功）
    /// </summary>
    public class YilianyunBaseOutputModel<T>
    {
        public YilianyunBaseOutputModel()
        {
        }

        /// <summary>
        /// Used for failures produced locally, which leave Body at its default.
        /// </summary>
        public YilianyunBaseOutputModel(string error_description, string error)
        {
            Error_Description = error_description;
            Error = error;
        }

        public string Error { get; set; }

        public string Error_Description { get; set; }

        /// <summary>
        /// Null on locally built failures, so check IsSuccess before reading it.
        /// </summary>
        public T Body { get; set; }
    }

    /// <summary>
    /// 授权返回值
    /// </summary>
    public class AccessTokenOutputModel
    {
        public string Access_Token { get; set; }

        public string Refresh_Token { get; set; }

        public string Machine_Code { get; set; }

        /// <summary>
        /// 有效期（秒）
        /// </summary>
        public long Expires_In { get; set; }

        /// <summary>
        /// 到期时间（由 Expires_In 算出）
        /// </summary>
        public DateTime? ExpiressEndTime { get; set; }
    }

    /// <summary>
    /// 打印返回值
    /// </summary>
    public class PrintTextResult
    {
        /// <summary>
        /// 打印服务的打印单号
        /// </summary>
        public string Id { get; set; }

        public string Origin_Id { get; set; }
    }

    /// <summary>
    /// 打印机状态
    /// </summary>
    public enum PrinterStatusType
    {
        /// <summary>
        /// State in the reply is matched to these members by number: 0 offline, 1 normal, 2 out of
        /// paper.
        /// </summary>
        IsOffLine = 0,
        IsNormal = 1,
        IsNotPaper = 2
    }

    public class PrinterStatusOutputModel
    {
        public PrinterStatusType State { get; set; }
    }
}
