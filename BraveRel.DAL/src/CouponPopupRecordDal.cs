/*
 * Data access for coupon popup records; it adds nothing to the inherited CouponPopupRecord members
 * beyond keeping the database key passed to its constructor.
 */
using System.Data.SqlClient;
using BraveRel.Model;
using BraveRel.Comm;
namespace BraveRel.DAL
{
    public class CouponPopupRecordDal : CouponPopupRecord
    {
        #region 数据库对象+构造函数
        /// <summary>
        /// 字段、属性对象
        /// </summary>
        private string _dbName;

        public CouponPopupRecordDal()
        {
            this._dbName = "";
        }
        public CouponPopupRecordDal(string dbkey)
            : base(dbkey)
        {
            this._dbName = dbkey;
        }
        #endregion
    }
}
