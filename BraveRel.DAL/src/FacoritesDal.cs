/*
 * Data access for the Facorites table, all inherited from the base class; the keyed constructor
 * passes dbkey on and keeps it.
 */
using BraveRel.Comm;
using System.Data.SqlClient;

namespace BraveRel.DAL
{
	/// <summary>
	/// 商品、文章数据表操作
	/// </summary>
	public class FacoritesDal : Facorites
	{
        string _dbName = "";
        public FacoritesDal()
		{
            _dbName = "";
		}

        public FacoritesDal(string dbkey) : base(dbkey)
        {
            _dbName = dbkey;
        }
    }
}
