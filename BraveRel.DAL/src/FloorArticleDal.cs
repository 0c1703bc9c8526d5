/*
 * Data access for material articles, inherited from the base class, plus a lookup of the highest
 * OrderIndex.
 */
using BraveRel.Comm;
using System.Data.SqlClient;

namespace BraveRel.DAL
{
    /// <summary>
    /// 装修时，素材文章 数据表操作
    /// </summary>
    public class FloorArticleDal : FloorArticle
    {
        string _dbName = "";
        public FloorArticleDal() : base() { }

        public FloorArticleDal(string dbkey)
            : base(dbkey)
        {
            _dbName = dbkey;
        }

        /// <summary>
        /// 查询素材文章最大排序值
        /// </summary>
        public int GetOrderIndexMax(string wheres)
        {
            // Takes the highest OrderIndex among the FloorArticle rows matching wheres.
            return GetIntMax("FloorArticle", "OrderIndex", wheres);
        }
    }
}
