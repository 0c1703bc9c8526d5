/*
 * Business layer for whole-house styles that extends WholeHouseStyle. The optional database name
 * goes to both the base class and the style data-access object, which does the sort update and the
 * order-index lookup.
 */
namespace BraveRel.BLL
{
	public class WholeHouseStyleBll : WholeHouseStyle
	{
		private string _dbName;
		private readonly BraveRel.DAL.WholeHouseStyleDal styleDal;

		public WholeHouseStyleBll()
		{
			this._dbName = "";
			this.styleDal = new BraveRel.DAL.WholeHouseStyleDal();
		}

		public WholeHouseStyleBll(string dbName) : base(dbName)
		{
			this._dbName = dbName;
			this.styleDal = new BraveRel.DAL.WholeHouseStyleDal(dbName);
		}

        #region 更新Global的排序号

        public bool UpdateSort(long id)
        {
            return styleDal.UpdateSort(id);
        }
        #endregion

        #region 获取排序号最大值

        public int GetOrderIndexMax(string wheres)
        {
            // wheres is raw condition text passed to the data layer.
            return styleDal.GetOrderIndexMax(wheres);
        }
        #endregion
    }
}
