/*
 * Records a live-stream share and decides who gets credit for it. It first looks up the sharer's
 * CustomerData record. The sharer id is then replaced by the record's staff account or, for
 * account type 6, by its parent id, before the DAL writes the share. When no CustomerData record
 * exists, nothing is written and a result with Result set to true is returned.
 */
using System.Data.SqlClient;
using BraveRel.DAL;
using BraveRel.Model;
using BraveRel.Comm;

namespace BraveRel.BLL
{
    public class LiveShareCustomerBll : DAL.LiveShareCustomer
    {
        private string _dbName;
        private LiveShareCustomerDal livesharecustomerDal;
        public LiveShareCustomerBll()
        {
            this._dbName = "";
            livesharecustomerDal = new LiveShareCustomerDal();
        }

        public LiveShareCustomerBll(string dbName)
            : base(dbName)
        {
            this._dbName = dbName;
            livesharecustomerDal = new LiveShareCustomerDal(dbName);
        }

        #region 分享记录
        /// <summary>
        /// 直播分享
        /// </summary>
        /// <param name="liveId"></param>
        /// <param name="shareUserId"></param>
        /// <param name="customerId"></param>
        /// <param name="shareType">分享类型 1：朋友圈 2：聊天</param>
        /// <returns></returns>
        public ReturnData ShareInLive(long liveId, System.Guid shareUserId, System.Guid customerId, int shareType)
        {
            ReturnData ret = new ReturnData();
            ret.Result = true;

            //获取CustomerData Model
            CustomerDataDal customerDataDal = new CustomerDataDal(_dbName);
            var shareCusData = customerDataDal.GetModel(shareUserId);
            if (shareCusData != null)
            {
                // The staff account is checked before the account type, so a sharer who has both
                // is credited to the staff account.
                if (shareCusData.StaffAccount != System.Guid.Empty)
                {
                    shareUserId = shareCusData.StaffAccount;//如果存在员工账户，则为员工账户Id
                }
                else if (shareCusData.AccountType == 6)
                {
                    shareUserId = shareCusData.ParentId;//如果是子账户
                }
                // The DAL's ReturnData is returned as it is, so the prepared ret only reaches
                // callers when no CustomerData record is found.
                return livesharecustomerDal.ShareInLive(liveId, shareUserId, customerId, shareType);
            }
            return ret;

        }
        #endregion

    }
}
