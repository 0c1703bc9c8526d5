/*
 * Business-layer wrapper for coupon popup records that inherits the model type and pairs it with a
 * data-access object for the default or a named database.
 */
using BraveRel.Model;
using BraveRel.Comm;
using BraveRel.DAL;


namespace BraveRel.BLL
{
    public class CouponPopupRecordBll : CouponPopupRecord
    {
        string _dbName;
        CouponPopupRecordDal couponpopuprecordDal;

        public CouponPopupRecordBll()
            : base()
        {
            _dbName = "";
            couponpopuprecordDal = new CouponPopupRecordDal();
        }

        public CouponPopupRecordBll(string dbName)
            : base(dbName)
        {
            _dbName = dbName;
            // The data-access object gets the same name the base constructor received.
            couponpopuprecordDal = new CouponPopupRecordDal(dbName);
        }
    }
}
