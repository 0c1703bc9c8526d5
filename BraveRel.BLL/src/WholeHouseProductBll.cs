/*
 * Business layer for whole-house products that extends WholeHouseProduct. The database name goes
 * both to the base class and to this class's own data-access object, and the class returns setting
 * prices as typed rows.
 */
using System.Collections.Generic;

namespace BraveRel.BLL
{
    public class WholeHouseProductBll : WholeHouseProduct
    {
        private string _dbName;
        private readonly BraveRel.DAL.WholeHouseProductDal wholeHouseProductDal;

        public WholeHouseProductBll()
        {
            this._dbName = "";
            this.wholeHouseProductDal = new BraveRel.DAL.WholeHouseProductDal();
        }

        public WholeHouseProductBll(string dbName) : base(dbName)
        {
            this._dbName = dbName;
            this.wholeHouseProductDal = new BraveRel.DAL.WholeHouseProductDal(dbName);
        }

        #region 获取指定的定制信息
        public IList<Model.Product_level_wholehouse_mid> GetWholeHouseSettingPrice(long wId, long levelId, string productIds)
        {
            // The DataTable from the data layer is mapped to Product_level_wholehouse_mid objects;
            // productIds is passed through unchanged.
            return Comm.DataTableHelper.DataTableToList<Model.Product_level_wholehouse_mid>(wholeHouseProductDal.GetWholeHouseSettingPrice(wId, levelId, productIds));
        }
        #endregion
    }
}
