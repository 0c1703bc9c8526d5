/*
 * A business-layer class for order receive addresses that inherits OrderReceiveAddressData. It
 * stores a database name and a data-access object, both set by its constructors. It declares no
 * methods of its own, so its behaviour comes from the base class.
 */
using System.Data.SqlClient;
using BraveRel.Comm;
using BraveRel.DAL;
using BraveRel.Model;
using System.Data.Common;


namespace BraveRel.BLL
{
    /// <summary>
    /// 订单收货地址表?说明?
    /// </summary>
    public class OrderReceiveAddressDataBll : OrderReceiveAddressData
    {
        #region field

        /// <summary>
        /// 操作数据的库名
        /// </summary>
        private string _dbName;

        /// <summary>
        /// 订单收货地址的数据访问类
        /// </summary>
        private OrderReceiveAddressDataDal orderreceiveaddressDal;

        #endregion

        #region constructor

        /// <summary>
        /// 构造函数
        /// </summary>
        public OrderReceiveAddressDataBll()
        {
            this._dbName = "";//默认数据库
            orderreceiveaddressDal = new OrderReceiveAddressDataDal();
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public OrderReceiveAddressDataBll(string dbName) : base(dbName)
        {
            // The name is passed both to the base class and to the data-access object, so both use
            // the same database.
            this._dbName = dbName;//默认数据库
            orderreceiveaddressDal = new OrderReceiveAddressDataDal(dbName);
        }

        #endregion
                
    }
}
