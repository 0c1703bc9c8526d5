/*
 * Loads the released proceeds rows of one manufacturer that were created within a day range, and
 * maps each row to a ProceedsData model. The SQL text uses named parameters, and the values are
 * handed to the base Query helper by position.
 */
using System;
using System.Linq;
using System.Data;
using BraveRel.Model.Report;

namespace BraveRel.DAL.Report
{
    using ProceedsData = BraveRel.Model.Report.ProceedsData;
    public class ProceedsDataDAL:BaseDal
    {
        public ProceedsDataDAL()
            : base(null)
        {
        }

        public ProceedsData[] GetProceedsData(Guid ManufacturersId,DateTime dtbegin,DateTime dtEnd)
        {
            var strSql = @"SELECT * FROM ProceedsData  WHERE ProceedsData.Release=1 AND ProceedsData.ManufacturersId=@Mid AND ProceedsData.CreateTime>=@begin AND ProceedsData.CreateTime<@end";

            // The start is cut to midnight and the end is moved to the next midnight, so the whole
            // end day is included. For example, start day D at 15:00 and end day D+3 at 10:00
            // become ">= D 00:00" and "< D+4 00:00".
            var dt = Query(strSql, ManufacturersId,dtbegin.Date,dtEnd.AddDays(1).Date);

            return dt.Select().Select(s => new ProceedsData
            {
                CreateTime=(DateTime)s["CreateTime"],
                Money=s["Money"]==DBNull.Value?0: (decimal)s["Money"],
                OrderNo=s["OrderNo"].ToString(),
                PaymentNo=s["PaymentNo"].ToString(),
                PaymentType=(int)s["PaymentType"],
                ProceedsType=(int)s["ProceedsType"]
            }).ToArray();
        }
    }
}
