using System.Data;
using BraveRel.DAL;

namespace BraveRel.BLL
{
	/// <summary>
	/// 配送店铺地址，业务逻辑类ShopAddress
	/// </summary>
	public class ShopAddressBll:ShopAddress
	{
        private string _dbName;
        private readonly ShopAddressDal shopAddressDal;

        public ShopAddressBll()
        {
            _dbName = "";
            shopAddressDal = new ShopAddressDal();
        }
        public ShopAddressBll(string dbName)
            : base(dbName)
        {
            // dbName is kept and also passed to both the base class and the data-access object, so
            // they use the same database.
            _dbName = dbName;
            shopAddressDal = new ShopAddressDal(dbName);
        }

        /// <summary>
        /// 得到数据
        /// </summary>
        /// <param name="manufacturersId"></param>
        /// <param name="customerId"></param>
        /// <param name="longitude"></param>
        /// <param name="latitude"></param>
        /// <param name="topShop"></param>
        /// <returns></returns>
        public DataTable GetList(string manufacturersId, string customerId,float longitude,float latitude,int topShop)
        {
            // All five arguments pass through unchanged. How coordinates and topShop are applied
            // is decided in the data-access layer.
            return shopAddressDal.GetList(manufacturersId, customerId, longitude, latitude, topShop);
        }

        /// <summary>
        /// 得到数据
        /// </summary>
        /// <param name="manufacturersId"></param>
        /// <param name="customerId"></param>
        /// <param name="longitude"></param>
        /// <param name="latitude"></param>
        /// <param name="topShop"></param>
        /// <returns></returns>
        public DataTable GetListAll(string manufacturersId, string customerId, float longitude, float latitude, int topShop)
        {
            // Same arguments as GetList, but this calls GetListAll. The difference between the two
            // lies in the data-access layer.
            return shopAddressDal.GetListAll(manufacturersId, customerId, longitude, latitude, topShop);
        }
	}
}
