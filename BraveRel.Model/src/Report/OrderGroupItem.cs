/*
 * Report grouping row extending GroupBaseData with id and name pairs for customer, area, root
 * area, level, staff, commissioner and department, plus order source, state and type strings and
 * price, rate and count figures.
 */
namespace BraveRel.Model.Report
{
   public class OrderGroupItem : GroupBaseData
    {
        public string CustomerId { get; set; }
        public string CustomerName { get; set; }
        public string AreaId { get; set; }
        public string AreaName { get; set; }
        public string LevelId { get; set; }
        public string LevelName { get; set; }


        public string StaffId { get; set; }
        public string StaffName { get; set; }

        public string StaffCommissionerId { get; set; }
        public string StaffCommissionerName { get; set; }

        public string DepartmentId { get; set; }
        public string DepartmentName { get; set; }

        public string OrderSource { get; set; }

        public string OrderState { get; set; }

        public string OrderType { get; set; }

        public decimal Price { get; set; }
        public decimal CustPrice { get; set; }
        public int CustScanCount { get; set; }
        public decimal OrderRate { get; set; }
        /// <summary>
        /// RootAreaId and RootAreaName sit beside AreaId and AreaName, so a row carries both its
        /// own area and a root area.
        /// </summary>
        public string RootAreaId { get; set; }
        public string RootAreaName { get; set; }
        public int CustTotalCount { get; set; }
    }
}
