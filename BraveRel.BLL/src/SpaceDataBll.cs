/*
 * Business wrapper over SpaceDataDal, whose data layer follows the chosen database: the
 * parameterless constructor uses the default and the other uses the given name. Both methods
 * forward directly, and GetOrderIndexMax passes its where text through unchanged.
 */
using BraveRel.Model;
using BraveRel.DAL;
using BraveRel.Comm;

namespace BraveRel.BLL
{
    public class SpaceDataBll : SpaceData
    {
        private string _dbName = "";
        private SpaceDataDal spaceDal;
        public SpaceDataBll() : base()
        {
            spaceDal = new SpaceDataDal();
        }

        public SpaceDataBll(string dbName)
            : base(dbName)
        {
            _dbName = dbName;
            spaceDal = new SpaceDataDal(dbName);
        }

        /// <summary>
        /// 置顶展厅
        /// </summary>
        /// <param name="id">展厅id</param>
        /// <returns>成功返回true,失败返回false</returns>
        public bool UpdateSort(long id)
        {
          return  spaceDal.UpdateSort(id);
        }

        /// <summary>
        /// 获取最大的排序的number
        /// </summary>
        /// <param name="wheres">查询where条件</param>
        /// <returns></returns>
        public int GetOrderIndexMax(string wheres)
        {
            return spaceDal.GetOrderIndexMax(wheres);
        }

    }
}
