/*
 * Sales record business class extending the SalesRecord model and holding its own data-access
 * object for those records.
 */
using BraveRel.DAL;
using BraveRel.Model;

namespace BraveRel.BLL
{
    /// <summary>
    /// 销售记录表
    /// </summary>
    public class SalesRecordBll : SalesRecord
    {
        //链接各自的数据源
        private SalesRecordDal salesRecordDal;

        /// <summary>
        /// 销售记录表
        /// </summary>
        public SalesRecordBll()
        {
            salesRecordDal = new SalesRecordDal();
           
        }
        
        public SalesRecordBll(string dbKey) : base(dbKey)
        {
            // The same key goes to both the base model and this data-access object.
            salesRecordDal = new SalesRecordDal(dbKey);
        }



    }
}
