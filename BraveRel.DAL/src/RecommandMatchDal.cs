/*
 * Adds only constructors to RecommandMatch: the parameterless one keeps an empty database key, and
 * the other passes the key to the base and also stores it.
 */
using System.Data.SqlClient;
using BraveRel.Comm;

namespace BraveRel.DAL
{
    public class RecommandMatchDal : RecommandMatch
    {
        private string _dbName;
        public RecommandMatchDal()
        {
            _dbName = "";
        }

        public RecommandMatchDal(string dbkey)
            : base(dbkey)
        {
            _dbName = dbkey;
        }

        #region  成员方法

        #region  ExtensionMethod

        #endregion  ExtensionMethod

        #endregion  成员方法
    }
}
