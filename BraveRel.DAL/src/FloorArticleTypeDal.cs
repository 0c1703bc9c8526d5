/*
 * Data access for material article types, inherited from the base class, plus a lookup of the
 * highest OrderIndex.
 */
using BraveRel.Comm;
using System.Data.SqlClient;

namespace BraveRel.DAL
{
    /// <summary>
    /// 装修时，素材文章类型 数据表操作
    /// </summary>
    public class FloorArticleTypeDal : FloorArticleType
    {
        string _dbName = "";
        public FloorArticleTypeDal() : base() { }

        public FloorArticleTypeDal(string dbkey)
            : base(dbkey)
        {
            _dbName = dbkey;
        }

        /// <summary>
        /// 查询素材文章分类最大排序值
        /// </summary>
        public int GetOrderIndexMax(string wheres)
        {
            // Takes the highest OrderIndex among the FloorArticleType rows matching wheres.
            return GetIntMax("FloorArticleType", "OrderIndex", wheres);
        }
    }
}
