using System;
using System.Data.SqlClient;
using BraveRel.Comm;
using BraveRel.Model;

namespace BraveRel.DAL
{
    public class LiveShareCustomerDal : LiveShareCustomer
    {
        private string _dbName;
        public LiveShareCustomerDal()
        {
            _dbName = "";
        }

        /// <summary>
        /// The key goes to the base class and is also kept in _dbName. The parameterless
        /// constructor leaves it empty.
        /// </summary>
        public LiveShareCustomerDal(string dbkey)
            : base(dbkey)
        {
            _dbName = dbkey;
        }

        /// <summary>
        /// 记录分享者将直播分享给代客
        /// </summary>
        /// <param name="liveId">直播ID</param>
        /// <param name="shareUserId">分享者ID</param>
        /// <param name="customerId">被分享者（代客）ID</param>
        /// <param name="shareType">分享类型</param>
        /// <returns></returns>
        public BraveRel.Model.ReturnData ShareInLive(Int64 liveId, Guid shareUserId, Guid customerId, int shareType)
        {
            var returnData = new ReturnData();
            returnData.Result = true;

            // A row is added only when none matches all four values, so repeating the same share
            // leaves a single record. Result is true either way.
            if (!Exists(liveId, shareUserId, customerId, shareType))
            {
                var shareInLive = new Model.LiveShareCustomer();
                shareInLive.LiveId = liveId;
                shareInLive.ShareUserId = shareUserId;
                shareInLive.CustomerId = customerId;
                shareInLive.Type = shareType;
                // CreateTime takes the server's local clock, not UTC.
                shareInLive.CreateTime = DateTime.Now;

                Add(shareInLive);   
            }

            return returnData;
        }
    }
}
