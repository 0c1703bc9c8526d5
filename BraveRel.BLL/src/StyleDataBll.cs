/*
 * Business layer for style data that adds a sort update and a maximum order-index query, both
 * passed to StyleDataDal.
 */
using BraveRel.Comm;
using BraveRel.DAL;
using BraveRel.Model;
using BraveRel.Model.Enum;

namespace BraveRel.BLL
{
    /// <summary>
    /// 款式数据访问类
    /// </summary>
    public class StyleDataBll : StyleData
    {
        private string _dbName = "";
        BraveRel.DAL.StyleDataDal styleDal = null;
        public StyleDataBll() : base()
        {
            _dbName = "";
            styleDal = new BraveRel.DAL.StyleDataDal();
        }

        public StyleDataBll(string dbName)
            : base(dbName)
        {
            _dbName = dbName;
            styleDal = new BraveRel.DAL.StyleDataDal(dbName);
        }

        public bool UpdateSort(long id)
        {
            // Returns the DAL's result for the style with this id.
            return styleDal.UpdateSort(id);
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public int GetOrderIndexMax(string wheres)
        {
            // wheres goes to the DAL unchanged, and the int it returns is passed back as is.
            return styleDal.GetOrderIndexMax(wheres);
        }
    }
}
