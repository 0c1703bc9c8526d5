/*
 * Business layer for stock settings whose only added method passes a setting to the DAL's
 * safe-quantity calculation.
 */
using BraveRel.Comm;
using BraveRel.Model;
using BraveRel.Model.Enum;
using BraveRel.DAL;

namespace BraveRel.BLL
{
	/// <summary>
	/// StockSetting
	/// </summary>
    public class StockSettingBll : StockSetting
    {
        private string _dbName = "";
        private readonly BraveRel.DAL.StockSettingDal _dal;
        public StockSettingBll() 
            :base()
        {
            _dbName = "";
            _dal = new BraveRel.DAL.StockSettingDal();
        }

        public StockSettingBll(string dbName)
            : base(dbName)
        {
            _dbName = dbName;
            _dal = new BraveRel.DAL.StockSettingDal(dbName);
        }

        /// <summary>
        /// Returns the DAL's result for the given setting unchanged.
        /// </summary>
        public bool CalSafeQty(BraveRel.Model.StockSetting item)
        {
            return _dal.CalSafeQty(item);
        }
    }
}
