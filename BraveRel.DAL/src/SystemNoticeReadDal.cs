/*
 * Counts SystemNoticeRead rows for one customer and type, formatting the Guid and int straight
 * into the SQL and converting the scalar with Transform.TransInt32.
 */
using System;
using BraveRel.Model;
using BraveRel.Comm;

namespace BraveRel.DAL
{
    public class SystemNoticeReadDal:SystemNoticeRead
    {
        public SystemNoticeReadDal()
        {
        }
        public SystemNoticeReadDal(string dbName) : base(dbName)
        {
        }
        /// <summary>
        /// 已读消息数
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public int GetReadCount(Guid userId,int type)
        {
            string sql = String.Format(@"SELECT COUNT(0) FROM [SystemNoticeRead] WHERE [CustomerId]='{0}' and Type={1}", userId,type);
            return Transform.TransInt32(GetSingle(sql).ToString());
        }

    }
}
