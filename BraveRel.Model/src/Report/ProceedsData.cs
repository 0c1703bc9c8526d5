/*
 * One payment record: order and payment numbers, decimal amount, int-coded payment and proceeds
 * types, and creation time.
 */
using System;
using BraveRel.Model;

namespace BraveRel.Model.Report
{
    public class ProceedsData
    {
        public string OrderNo { get; set; }

        public string PaymentNo { get; set; }

        public decimal Money { get; set; }

        public int PaymentType { get; set; }

        public int ProceedsType { get; set; }

        public DateTime CreateTime { get; set; }
    }
}
