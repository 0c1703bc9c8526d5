/*
 * Holds one distributor payout row: its id and that id as text, the order number, total and online
 * amounts, distributor identity, grant type, bank and WX details, and the pay method, all with no
 * checks.
 */
using System;

namespace BraveRel.Model
{
    /// <summary>
    /// 视图:分销打款
    /// </summary>
    public class View_DistributionPay
    {
        public long Id
        {
            get;
            set;
        }
        /// <summary>
        /// IdStr is rebuilt from Id on each read.
        /// </summary>
        public string IdStr
        {
            get
            {
                return Id.ToString();
            }
        }

        public string OrderNo
        {
            get;
            set;
        }
        public decimal DistributorAmount
        {
            get;
            set;
        }
        /// <summary>
        /// DistributorAmountOnline is stored apart from DistributorAmount; nothing here requires it
        /// to be less than or equal to the total.
        /// </summary>
        public decimal DistributorAmountOnline
        {
            get;
            set;
        }
        public long DistributorId
        {
            get;
            set;
        }
        public string DistributorName
        {
            get;
            set;
        }

        public Guid DistributionCustomerId
        {
            get;
            set;
        }
        public int GrantType
        {
            get;
            set;
        }

        public string BankInfo
        {
            get;
            set;
        }

        public string WXName
        {
            get;
            set;
        }

        public string WXNumber
        {
            get;
            set;
        }

        public int PayWay
        {
            get;
            set;
        }
    }
}
