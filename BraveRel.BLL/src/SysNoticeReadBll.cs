using System;
using BraveRel.DAL;
using BraveRel.Model;
using System.Data;

namespace BraveRel.BLL
{
    /// <summary>
    /// 业务逻辑类SysNoticeReadBll 
    /// </summary>
    public class SysNoticeReadBll : SysNoticeRead
    {
        BraveRel.DAL.SysNoticeReadDal noticeDal;
        public SysNoticeReadBll()
            : base()
        {
            this.noticeDal = new SysNoticeReadDal();
        }

        public SysNoticeReadBll(string dbName)
            : base(dbName)
        {
            this.noticeDal = new SysNoticeReadDal(dbName);
        }
        public int GetCount(Guid sysNoticeId)
        {
            return noticeDal.GetCount(sysNoticeId);
        }

        /// <summary>
        /// 公告列表（分页存储过程）
        /// </summary>
        /// <param name="sql">
        ///关联表的报表关系sql 例如 select a.*,c.TradeNum,c.SalerNum,c.RealName,c.PhotoImgUrl from DJYDB.dbo.SysNotice as a
        /// inner join DJYDB.dbo.GoCustomer as c on c.Id=a.SendUserId
        /// </param>
        /// <param name="orderBy">
        /// 排序 a.createTime
        /// </param>
        /// <param name="pageSize">第几页显示数量</param>
        /// <param name="pageIndex">当前页</param>
        /// <param name="counts">查询总数</param>
        /// <returns></returns>
        public DataTable GetSysNoticePageList(string sql, string orderBy,int pageSize, int pageIndex, out int counts)
        {
            return noticeDal.GetSysNoticePageList(sql, pageSize, pageIndex, "", orderBy, out counts);
        }

        /// <summary>
        /// 更加业务流程获取未读的消息条数
        /// </summary>
        /// <param name="type">消息类型</param>
        /// <param name="sendUserId">发送人ID</param>
        /// <param name="TrageUserId">收件人ID</param>
        /// <param name="QuarazoDataId">关联业务单ID</param>
        /// <returns></returns>
        public int GetNoReadCount(string dbkey, long type, string sendUserId, string TrageUserId,string QuarazoDataId)
        {            
            return noticeDal.GetNoReadCount( dbkey,  type,  sendUserId,  TrageUserId, QuarazoDataId);
        }
        
    }
}
