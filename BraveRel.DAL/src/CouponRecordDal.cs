/*
 * Reads and updates coupon-claim records with SQL built by string formatting, using the Query,
 * GetList and Update members inherited from the CouponRecord base. The two count methods return
 * the RecordCount of the first result row, or 0 when no row comes back. UpdateCouponUse and
 * UpdateCouponNoUse each change one matching record inside a transaction the caller supplies. The
 * first ties a NotPay record to an order and marks it IsPay. The second detaches it from its order
 * and sets NotPay or Overdue from the coupon's EffectiveTimeEnd, which it loads through CouponDal
 * on the same database key.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using BraveRel.Model;
using BraveRel.Model.Enum;
using System.Data.SqlClient;

namespace BraveRel.DAL
{
	/// <summary>
	/// 数据访问类:CouponRecord
    /// 优惠券领取记录
	/// </summary>
    public class CouponRecordDal : CouponRecord
	{
        /// <summary>
        /// Database key handed to the base; kept so UpdateCouponNoUse can build a CouponDal on the
        /// same database. It is empty after the parameterless constructor.
        /// </summary>
        private string _dbName;

        /// <summary>
        /// Assigned only inside UpdateCouponNoUse, afresh on each call that finds a record.
        /// </summary>
        CouponDal couponDal;
        public CouponRecordDal()
		{
            _dbName = string.Empty;
		}

        /// <summary>
		/// 构造方法，带数据库
		/// </summary>
		/// <param name="dbkey">数据库关键字</param>
        public CouponRecordDal(string dbkey)
            : base(dbkey)
        {
            _dbName = dbkey;
        }

        #region  Method
        /// <summary>
        /// 查询优惠券领取记录,通过条件语句筛选
        /// </summary>
        /// <param name="strWhere">条件语句</param>
        /// <returns></returns>
        public IList<Model.CouponRecord> GetModelList(string strWhere)
        {
            // Turns the table from the inherited GetList into model objects through
            // DataTableHelper; strWhere is used as the condition text just as given.
            return Comm.DataTableHelper.DataTableToList<Model.CouponRecord>(GetList(strWhere));
        }

        /// <summary>
        /// 优惠券领取数量
        /// </summary>
        /// <param name="couponId">优惠券ID</param>
        /// <returns></returns>
        public int LeadCouponQty(long couponId)
        {
            int qty = 0;
            StringBuilder strSql = new StringBuilder();
            // Counts every claim row for the coupon whatever its State, so used, unused and
            // overdue claims are all included.
            strSql.AppendFormat("SELECT Count(Id) RecordCount FROM [CouponRecord] where CouponId={0}", couponId);
            DataTable mTable = this.Query(strSql.ToString()).Tables[0];
            // Guards the read of the first row; if no row comes back, qty stays 0.
            if (mTable != null && mTable.Rows != null && mTable.Rows.Count > 0)
            {
                qty = Comm.Transform.TransInt32(mTable.Rows[0]["RecordCount"].ToString());
            }
            return qty;
        }

        /// <summary>
        /// 某客户拥有某种优惠券数量
        /// </summary>
        /// <param name="customerId">客户ID</param>
        /// <param name="couponId">优惠券ID</param>
        /// <returns></returns>
        public int LeadCouponQty(Guid customerId, long couponId)
        {
            int qty = 0;
            StringBuilder strSql = new StringBuilder();
            // Same count narrowed to one customer; the Guid is written in its default hyphenated
            // form inside quotes.
            strSql.AppendFormat("SELECT Count(Id) RecordCount FROM [CouponRecord] where CustomerId='{0}' and CouponId={1}"
                , customerId, couponId);
            DataTable mTable = this.Query(strSql.ToString()).Tables[0];
            if (mTable != null && mTable.Rows != null && mTable.Rows.Count > 0)
            {
                qty = Comm.Transform.TransInt32(mTable.Rows[0]["RecordCount"].ToString());
            }
            return qty;
        }

        /// <summary>
        /// 订单消费优惠券
        /// </summary>
        /// <param name="quarazoDataId">商家ID</param>
        /// <param name="customerId">客户ID</param>
        /// <param name="orderId">订单ID</param>
        /// <param name="tran">事务</param>
        /// <returns></returns>
        public bool UpdateCouponUse(Guid quarazoDataId, Guid customerId, long orderId, long couponId, SqlTransaction tran)
        {
            // Only claims still in NotPay state for this merchant, customer and coupon qualify.
            IList<Model.CouponRecord> list = GetModelList(string.Format(" ManufacturersId='{0}' and CustomerId='{1}' and CouponId={2} and State={3}", quarazoDataId, customerId, couponId, (int)CouponRecordState.NotPay));
            if (list != null && list.Count > 0)
            {
                // When several unused claims match, only the first row GetList returns is
                // consumed.
                Model.CouponRecord item = list[0];
                item.OrderId = orderId;
                item.State = (int)CouponRecordState.IsPay;
                item.UseTime = DateTime.Now;
                // The result is that of Update within the caller's transaction; commit or rollback
                // is left to the caller.
                return Update(item, tran);
            }
            return false;
        }

        /// <summary>
        /// 取消订单
        /// </summary>
        /// <param name="quarazoDataId">商家ID</param>
        /// <param name="customerId">客户ID</param>
        /// <param name="orderId">订单ID</param>
        /// <param name="tran">事务</param>
        /// <returns></returns>
        public bool UpdateCouponNoUse(Guid quarazoDataId, Guid customerId, long orderId, SqlTransaction tran)
        {
            // Matches on the order alone, not on coupon or state, so the record is found whatever
            // state it is in.
            IList<Model.CouponRecord> list = GetModelList(string.Format(" ManufacturersId='{0}' and CustomerId='{1}' and OrderId={2}", quarazoDataId, customerId, orderId));
            if (list != null && list.Count > 0)
            {
                couponDal = new CouponDal(_dbName);
                Model.CouponRecord item = list[0];
                Model.Coupon coupon = couponDal.GetModel(item.CouponId);
                if (coupon != null)
                {
                    item.OrderId = 0;
                    // Example: if EffectiveTimeEnd is later than now, the claim goes back to
                    // NotPay and can be used again; if it has already passed, it becomes Overdue.
                    // The comparison uses local DateTime.Now.
                    item.State = (coupon.EffectiveTimeEnd >= DateTime.Now) ? (int)CouponRecordState.NotPay : (int)CouponRecordState.Overdue;
                    // UseTime is overwritten with the cancellation time rather than cleared.
                    item.UseTime = DateTime.Now;
                    return Update(item, tran);
                }
                else
                {
                    // If the coupon cannot be loaded, the claim record is left unchanged.
                    return false;
                }
            }
            else
            {
                return false;
            }
        }
        #endregion  Method
	}
}
