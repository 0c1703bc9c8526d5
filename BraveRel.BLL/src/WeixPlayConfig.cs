/*
 * Adds to the inherited DAL.WeixPlayConfig a lookup that returns one configuration row as a model.
 */
using BraveRel.Comm;

namespace BraveRel.BLL
{
    /// <summary>
    /// 微信支付配置
    /// </summary>
    public class WeixPlayConfig : DAL.WeixPlayConfig
    {
        public WeixPlayConfig()
            : base()
        {
        }

        public WeixPlayConfig(string dbname)
            : base(dbname)
        {
        }

        /// <summary>
        /// 得到一个对象实体，通过条件查询（无则返回null）
        /// </summary>
        public BraveRel.Model.WeixPlayConfig GetModel(string strWhere)
        {
            var list = GetList(strWhere).DataTableToList<BraveRel.Model.WeixPlayConfig>();
            // strWhere goes straight to the inherited GetList; with several matches only the first
            // mapped row is returned.
            return list.Count > 0 ? list[0] : null;
        }
    }
}
