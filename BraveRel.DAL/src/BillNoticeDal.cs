/*
 * Counts unread bill notices in BillNotice, either for a target user or for a user within one
 * QuarazoDataId. It also totals the numbers stored in Remark for unread supplier-product notices.
 * Each query is built as text with the GUIDs formatted in, read through the inherited GetSingle,
 * and converted with Transform.TransInt32.
 */
using System;
using System.Data.SqlClient;
using BraveRel.Comm;

namespace BraveRel.DAL
{
    /// <summary>
    /// 单据提醒表
    /// </summary>
    public class BillNoticeDal : BillNotice
    {	
        public BillNoticeDal() { }
        public BillNoticeDal(string dbname)
            : base(dbname)
        {
        }
       
        /// <summary>
        /// 取得未读消息的数量
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        public int GetNotReadCount(Guid userId)
        {
            var strSql = string.Format(@"SELECT COUNT(0) FROM [BillNotice] WHERE [TargetUserId]='{0}' AND [IsRead]=0",
                userId);
            return Comm.Transform.TransInt32(this.GetSingle(strSql).ToString());
        }

        public int GetNotReadCount(Guid quarazoDataId, Guid userId)
        {
            var strSql = string.Format(@"SELECT COUNT(0) FROM [BillNotice] WHERE [QuarazoDataId]='{0}' AND [TargetUserId]='{1}' AND [IsRead]=0",
                quarazoDataId, userId);
            return Comm.Transform.TransInt32(this.GetSingle(strSql).ToString());
        }

  
        /// <summary>
        /// 获取未读供應商产品数量
        /// </summary>
        /// <param name="quarazoDataId"></param>
        /// <param name="userId"></param>
        /// <returns></returns>
        public int GetNotReadSupplierProductCount(Guid quarazoDataId, Guid userId)
        {
            // Remark must hold integer text on matching rows, since CONVERT(int, Remark) fails
            // otherwise; rows with an empty Remark are excluded, and ISNULL turns no matches into
            // 0.
            var strSql = string.Format(@"SELECT ISNULL(SUM(CONVERT(int, Remark)),0) FROM [BillNotice] WHERE [QuarazoDataId]='{0}' AND [ActionCode]='{1}' AND [IsRead]=0 AND Remark<>''",
                quarazoDataId, "SMSToManufacturersCheckProduct");
            return Comm.Transform.TransInt32(this.GetSingle(strSql).ToString());
        }
    }
}
